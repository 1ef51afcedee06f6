/*
 * Static helpers for the manager UI: showing a document in an in-app viewer with a fallback to the
 * operating system's associated program, picking import, export and report files through common
 * dialogs that remember the last folder in settings, and converting between strings and byte
 * arrays. DocumentView resolves a viewer form from an assembly path kept in settings, choosing the
 * newer viewer on systems above Windows XP when its file exists, and uses Process.Start when no
 * viewer applies. The import and export dialogs share the "Files" setting, while the report dialog
 * keeps one setting per report key.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

using BSource;
using ElleNex;
using BDataManager;
using BDocument;
using BDocument.Interfaces;
using BEmail;
using BFilter;
using ZalriLor;
using BReport;
using BReport.Interfaces;

using NLog;

namespace ZenveTro
{
    #region Functions
    public sealed partial class Functions
    {
        /// <summary>
        /// Class-wide NLog logger; only the document viewer lookup writes to it, at Trace level.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Document
        /// <summary>
        /// Display document
        /// </summary>
        /// <param name="fileName">Document file</param>
        /// <param name="caption">Form caption</param>
        /// <param name="parent">Parent form</param>
        public static bool DocumentView(BDocument.Interfaces.IFileViewer viewer, string fileName, string caption, Form parent, Guid key, bool useProcessIfNoViewer)
        {
            // Result stays false if anything throws, because the exception is swallowed.
            bool result = false;
            try
            {
                if (viewer != null)
                {
                    result = viewer.View(fileName);
                    // When the supplied viewer reports failure the file is opened with its
                    // associated program and success is returned, whatever useProcessIfNoViewer
                    // says; a null viewer defers to the overload below.
                    if (!result)
                    {
                        Process.Start(fileName);
                        result = true;
                    }
                }
                else
                    result = DocumentView(fileName, caption, parent, key, useProcessIfNoViewer);
            }
            catch(Exception ex){}

            return result;
        }
        /// <summary>
        /// Display document
        /// </summary>
        /// <param name="fileName">Document file</param>
        /// <param name="caption">Form caption</param>
        /// <param name="parent">Parent form</param>
        /// 
        public static bool DocumentView(string fileName, string caption, Form parent, Guid key, bool useProcessIfNoViewer)
        {
            bool result = false;
            try
            {
                #region Define file extension and looking existent viewer
                // Looks up document type info by the file's extension; only a defined type makes
                // the method try to load a viewer form.
                DocumentViewEditData data = DocumentData.GetDocumentTypeInfo(null, BDocument.Functions.Utility.FileNameExtension(fileName));

                bool tryAttach = false;
                if (data != null)
                    if (data.IsDefined)
                        tryAttach = true;
                if (tryAttach)
                {
                    // create viewer form
                    //.
                    object docForm = null;
                    string FormFile = "";
                    string FormVersion = "";
                    ZalriLor.WindowsVersion version = ZalriLor.Functions.GetOSVersion();
                    logger.Trace("Current os version : {0}", version);
                    // Compares enum ordinals, so only versions ordered above WXP try the newer
                    // viewer.
                    if ((int)version > (int)WindowsVersion.WXP)
                    {
                        #region New viewer (DocumentViewEx.dll)
                        FormVersion = "DocumentViewEx";
                        logger.Trace("Search for {0}", FormVersion);
                        // The setting name is the viewer name plus "Path"; if that file is
                        // missing, the name falls back to DocumentView and the path is read again
                        // below for whichever name remains.
                        FormFile = Convert.ToString(ZalriLor.Functions.GetSetting(FormVersion + "Path", ""));
                        if (!File.Exists(FormFile))
                        {
                            logger.Trace("Can't find {0}, use default viewer", FormFile);
                            FormVersion = "DocumentView";
                        }
                        #endregion
                    }
                    else
                    {
                        #region Old viewer (DocumentView.dll)
                        FormVersion = "DocumentView";
                        logger.Trace("Search for {0}", FormVersion);
                        #endregion
                    }
                    // Re-read so FormFile always matches the final FormVersion, covering both the
                    // fallback and the older-system case.
                    FormFile = Convert.ToString(ZalriLor.Functions.GetSetting(FormVersion + "Path", ""));
                    if (File.Exists(FormFile))
                    {
                        logger.Trace("Searching document viewer for {0}", FormFile);
                        // The type name is built from the viewer name, e.g.
                        // "DocumentViewEx.frmDocumentView".
                        docForm = ZalriLor.Functions.LoadMeByName(FormFile, FormVersion + ".frmDocumentView", null);
                    }
                    else
                        logger.Trace("Can't find document viewer file {0}", FormFile);
                    // Reached only when the form object was loaded; it is driven through
                    // IFileViewerForm, with an empty key replaced by a new Guid before Init, and
                    // its View result becomes the method result.
                    if (docForm != null)
                    {
                        #region Create and show viewer
                        // create instance
                        //.
                        BDocument.Interfaces.IFileViewerForm viewer = docForm as BDocument.Interfaces.IFileViewerForm;
                        // check identifier
                        //.
                        if (key == Guid.Empty)
                        key = Guid.NewGuid();
                        // assign form parameters
                        //.
                        viewer.Init(key);
                        result = viewer.View(fileName, parent, caption);
                        #endregion
                    }
                    else
                        logger.Trace("Could not resolve document viewer {0}", FormFile);
                }
                // Falls back when the type has no defined viewer, or when attaching failed and the
                // flag allows it; e.g. a defined type whose viewer file is missing leaves result
                // false, so Process.Start runs only if useProcessIfNoViewer is true.
                if ((!tryAttach) || ((!result) && (useProcessIfNoViewer != false)))
                {
                    // open with operation system associated process
                    //.
                    Process.Start(fileName);
                    // Counted as success once Process.Start returns without throwing.
                    result = true;
                }
                #endregion
            }
            catch (Exception ex)
            {}

            return result;
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when cancelled; the folder of a chosen file
        /// is saved to the "Files" setting so the next dialog opens there.
        /// </summary>
        public static string ChooseImportFile()
        {
            string result = "";
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FileName = "";
                dlg.Filter = "Manager files|" + ZalriLor.Constants.ExportFileExtension + "|All files|*.*";
                // FilterIndex is one-based, so 2 preselects the "All files" entry.
                dlg.FilterIndex = 2;
                // Environment variables such as %USERPROFILE% in the stored folder are expanded
                // before use.
                dlg.InitialDirectory = Environment.ExpandEnvironmentVariables(Convert.ToString(ZalriLor.Functions.GetSetting("Files", "")));
                // check result
                //.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    #region Get file name
                    result = dlg.FileName;
                    if (!String.IsNullOrEmpty(result))
                    {
                        ZalriLor.Functions.SetSetting("Files", Path.GetDirectoryName(result));
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Same pattern as ChooseImportFile, with a save dialog that asks before overwriting and is
        /// disposed by the using block; the result and setting are set only for a non-empty name.
        /// </summary>
        public static string ChooseExportFile(string defaultFileName)
        {
            string result = "";
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.FileName = defaultFileName;
                    dlg.DefaultExt = ZalriLor.Constants.ExportFileExtension;
                    dlg.Title = "Exported job file";
                    dlg.OverwritePrompt = true;
                    dlg.Filter = "Manager files|" + ZalriLor.Constants.ExportFileExtension + "|All files|*.*";
                    dlg.FilterIndex = 2;
                    dlg.AutoUpgradeEnabled = true;
                    dlg.InitialDirectory = Environment.ExpandEnvironmentVariables(Convert.ToString(ZalriLor.Functions.GetSetting("Files", "")));

                    // check result
                    //.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        #region Get file name
                        if (!String.IsNullOrEmpty(dlg.FileName))
                        {
                            result = dlg.FileName;
                            ZalriLor.Functions.SetSetting("Files", Path.GetDirectoryName(result));
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return result;
        }
        
        /// <summary>
        /// Builds the dialog filter from the report's own file filter, prefixed with the report
        /// name, and remembers the folder under "ReportFiles" plus report.Key so each report keeps
        /// its own last directory.
        /// </summary>
        public static string ChooseReportFile(IRtReport report)
        {
            string result = "";
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FileName = "";

                string filter = String.Format("Exported report {0}", BDocument.Consts.Filter.Inverse(report.FileFilter, report.Name + " | ", "|"));
                // filter is passed by ref, so the value assigned to the dialog is whatever
                // StrBetween leaves in it.
                string ext = BStrings.StrBetween(ref filter, "|", false);
                dlg.Filter = filter;
                dlg.FilterIndex = 2;
                dlg.InitialDirectory = Environment.ExpandEnvironmentVariables(Convert.ToString(ZalriLor.Functions.GetSetting("ReportFiles" + report.Key, "")));

                // check result
                //.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    #region Get file name
                    result = dlg.FileName;
                    if (!String.IsNullOrEmpty(result))
                    {
                        ZalriLor.Functions.SetSetting("ReportFiles" + report.Key, Path.GetDirectoryName(result));
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return result;
        }
        #endregion

        #region Common
        /// <summary>
        /// Decodes as UTF-16 little-endian (Encoding.Unicode), two bytes per character, e.g. {0x41,
        /// 0x00} gives "A"; a null array throws and the exception is rethrown.
        /// </summary>
        public static string ByteArrayToString(byte[] data)
        {
            string result = "";
            try
            {
                System.Text.Encoding encoding = System.Text.Encoding.Unicode;
                result = encoding.GetString(data);
            }
            catch (Exception ex)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Encodes as ASCII, one byte per character; characters outside ASCII become '?' bytes.
        /// </summary>
        public static byte[] StringToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }
        #endregion
    }
    #endregion
}
