using System;
using System.IO;
using System.Windows.Forms;
using ElleNex;

namespace LantaRio
{
    public partial class Functions
    {
        /// <summary>
        /// Splits the arguments of ClearFunction: the formula control is the sender's parent and
        /// the parameter is the object passed with it (null when it is no Parameter).
        /// </summary>
        private static void GetFunctionParamTUple(object sender, object parameters, out FilterComponents.Parameter parameter, out IFormulaControl item)
        {
            item = GetFormulaControl(sender);
            parameter = parameters as FilterComponents.Parameter;
        }

        /// <summary>
        /// The ini file of a form: [form name].ini in the application data folder.
        /// </summary>
        private static string GetIniFileName(Form form)
        {
            return ZalriLor.Functions.GetAppDataFolderFilePath("", form.Name + ".ini");
        }

        /// <summary>
        /// Reads the value the form last wrote with WriteIni; empty when there is none.
        /// </summary>
        public static string ReadIni(Form form)
        {
            string file = GetIniFileName(form);
            if (!File.Exists(file))
                return "";
            return File.ReadAllText(file).Trim();
        }

        /// <summary>
        /// Writes the value for the form, replacing the one written before.
        /// </summary>
        public static void WriteIni(Form form, string value)
        {
            string file = GetIniFileName(form);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, value ?? "");
        }
    }
}
