using System;
using System.Windows.Forms;
using BReport;
using BReport.Interfaces;
using BReport.Jobs;
using DevExpress.XtraEditors;

namespace ZenveTro
{
    /// <summary>
    /// The messages of the job-step editor (frmJobStep).
    /// </summary>
    internal static class RToolsStrs
    {
        public const string ReportNotSelected = "No report is selected.";
        public const string ConnectionNotValid = "The connection is not valid.";
        public const string CommandNotSelected = "No command is selected.";
        public const string NameNotSet = "The step has no name.";

        /// <summary>The exception's message followed by those of its inner exceptions.</summary>
        public static string GetExceptionMessage(Exception e)
        {
            string message = "";
            for (Exception inner = e; inner != null; inner = inner.InnerException)
                message += (message.Length > 0 ? Environment.NewLine : "") + inner.Message;
            return message;
        }
    }

    internal static class MessagesHelper
    {
        public static void ShowErrors(string errors)
        {
            XtraMessageBox.Show(errors, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    internal static class Tools
    {
        /// <summary>Reads a report of the store for a step (see BReport.Report.Load).</summary>
        public static bool LoadReport(int reportId, ref int count, ref IRtReport report, Modes mode, bool refresh, object[] args)
        {
            ReportBase loaded = null;
            bool result = Report.Load(reportId, ref count, ref loaded, mode, refresh, args);
            report = loaded;
            return result;
        }
    }

    internal static class ServicesHelper
    {
        /// <summary>
        /// Takes a step the editor accepted: it is no longer in error. The job, with the step, is
        /// saved when the job editor finishes.
        /// </summary>
        public static bool SaveJobStep(JobStep step, bool refresh)
        {
            step.HasError = false;
            return true;
        }
    }

    /// <summary>The code of a job as the step editor's formulas edit it.</summary>
    internal static class FunctionsCC
    {
        public static BSource.CodeNamespace CreateCodeNamespace(Job job)
        {
            return GlobalFunctions.PrepareSourceCode(job.CodeNamespace, GlobalFunctions.SourceCodeTypes.Job);
        }

        public static void SetCodeNamespace(Job job, BSource.CodeNamespace code)
        {
            job.CodeNamespace = code;
        }
    }

    /// <summary>The formula and code editors as the step editor opens them on a job's code.</summary>
    internal static class FormsFunctions
    {
        public static bool EditFormula(FilterComponents.Parameter parameter, ElleNex.IFormulaControl control, ref BSource.CodeNamespace code, string methodPrefix, string formulaName, BDataManager.ConnectionData connection, string[] imports)
        {
            return GlobalFunctions.EditFunction(parameter, control, ref code, methodPrefix, formulaName, Guid.Empty, GlobalFunctions.SourceCodeTypes.Job);
        }

        public static bool EditFormula(ElleNex.IFormulaControl control, Type type, ref BSource.CodeNamespace code, string methodPrefix, string formulaName, BDataManager.ConnectionData connection, string[] imports)
        {
            return GlobalFunctions.EditFunction(control, type, ref code, methodPrefix, formulaName, Guid.Empty, GlobalFunctions.SourceCodeTypes.Job);
        }

        public static bool SQLEditor(ref BSource.CodeNamespace code, BDataManager.ConnectionData connection, string[] imports)
        {
            return GlobalFunctions.EditFunction(ref code, Guid.Empty, GlobalFunctions.SourceCodeTypes.Job);
        }
    }
}
