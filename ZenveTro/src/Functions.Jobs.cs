using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BReport.Jobs;

namespace ZenveTro
{
    /// <summary>
    /// What the job editors (frmJobData, frmJobStep, frmJobStepConditions) call.
    /// </summary>
    public sealed partial class Functions
    {
        /// <summary>
        /// Saves a job (its XML) under parent in the store; the job's ID, 0 when it was not saved.
        /// </summary>
        public static int SaveJob(int jobID, string name, string description, string xmlData, int parent, bool isActive)
        {
            return BReport.DBTraffic.JobDataSave(jobID, name, description, xmlData, parent, isActive);
        }

        /// <summary>
        /// Opens the condition editor on a job-step condition; DialogResult.None when it could not
        /// be shown.
        /// </summary>
        public static DialogResult EditCondition(JobStepCondition condition)
        {
            return condition.ShowForm();
        }

        /// <summary>The user logged in.</summary>
        public static BReport.User CurrentUser
        {
            get { return BReport.User.GetInstance(); }
        }

        /// <summary>How often the editors marked the program's data changed since it started.</summary>
        public static int Modified { get; private set; }

        public static void SetModified(int count)
        {
            Modified += count;
        }

        /// <summary>Gives a job's code the namespace, usings and template of job code when it has none.</summary>
        public static void SetNamespace(ref BSource.CodeNamespace code)
        {
            code = BReport.GlobalFunctions.PrepareSourceCode(code, BReport.GlobalFunctions.GetSourceCodeType(true));
        }

        /// <summary>Drops the parameter panel's unsaved edits: it shows its owner's parameters again.</summary>
        public static void CancelRetResult(BReport.Controls.Parameters.BParameters parameters)
        {
            parameters.RefreshParameters();
        }

        /// <summary>Sets the parameter panel up for the job before its page is shown.</summary>
        public static bool PreConfigureReportJob(BReport.Controls.Parameters.BParameters parameters)
        {
            parameters.Prepare();
            return parameters.Loaded;
        }

        /// <summary>Prepares a job's connection against the program's store (its saved connections).</summary>
        public static void AttachConnection(BDataManager.ConnectionData connection, Job job)
        {
            if (connection != null)
                connection.PrepareConnection(cpe(), DatabaseContext.cos(), false);
        }

        public static bool IsConnectionValid(BDataManager.ConnectionData connection)
        {
            return connection != null && connection.IsValid;
        }

        /// <summary>A path's folder, name without extension, extension (with its dot) and file name.</summary>
        public static void SplitFileName(string path, ref string directory, ref string name, ref string extension, ref string fileName)
        {
            directory = Path.GetDirectoryName(path);
            name = Path.GetFileNameWithoutExtension(path);
            extension = Path.GetExtension(path);
            fileName = Path.GetFileName(path);
        }

        /// <summary>The namespaces a formula of a job (or of a report) works with.</summary>
        public static string[] GetImports(bool jobVersion)
        {
            List<string> imports = new List<string> { "System", "System.Data", typeof(FilterComponents.Parameter).Namespace, typeof(BReport.ReportBase).Namespace };
            if (jobVersion)
                imports.Add(typeof(Job).Namespace);
            return imports.ToArray();
        }

        /// <summary>
        /// Opens the formula editor on a control's formula in code, with the job's references.
        /// (The code model keeps no usings, so imports only name what the formula sees.)
        /// </summary>
        public static bool EditFormulaCode(ElleNex.IFormulaControl control, Type type, ref BSource.CodeNamespace code, string formulaName, string parameters, BSource.ReferencedAssemblies references, string[] imports)
        {
            if (code != null && references != null)
                code.SynchronizeReferences(references);
            return LantaRio.Functions.EditFunction(ref code, formulaName, type, control, Guid.Empty);
        }

        /// <summary>Opens the code editor on the whole of a job's code, with the job's references.</summary>
        public static bool EditCodeNamespace(ref BSource.CodeNamespace code, BSource.ReferencedAssemblies references, string[] imports)
        {
            if (code != null && references != null)
                code.SynchronizeReferences(references);
            return LantaRio.Functions.EditModule(ref code, Guid.Empty);
        }

        public static Guid GetMemberID(ZalriLor.Interfaces.IIdentifiedMember member)
        {
            return member != null ? member.IMID : Guid.Empty;
        }
    }
}
