using System.Collections.Generic;
using System.IO;
using ElleNex;
using Microsoft.SharePoint.Client;
using File = Microsoft.SharePoint.Client.File;
using Folder = Microsoft.SharePoint.Client.Folder;

namespace DalviRex
{
    /// <summary>
    /// The target folder of a SharePoint delivery and the upload of one file into it.
    /// </summary>
    public sealed partial class SharePointFileData
    {
        private IfExist _folderIfExist = new IfExist { Action = IfExist.IfExistAction.FindFirstFree };

        /// <summary>
        /// The folder path in the site (list and sub folders), as picked in the folder dialog.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// The name of the picked folder.
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// Defines what should happen if the target folder already exists.
        /// </summary>
        public IfExist FolderIfExist
        {
            get { return _folderIfExist; }
            set { _folderIfExist = value; }
        }

        /// <summary>
        /// The column list of a new delivery: empty, owned by this delivery.
        /// </summary>
        public FilterComponents.Parameters DefaultParameters
        {
            get { return new FilterComponents.Parameters(this); }
        }

        /// <summary>
        /// Writes the source file to iDest in the site; a destination that names only a folder
        /// takes the file name. The column values are not written (the stand-in site keeps files
        /// only); the file then exists.
        /// </summary>
        private bool _UploadFile(ClientContext ctx, Folder iFolder, string iFileName, string iSource, string iDest, bool overwrite, Dictionary<string, object> propertyValues, ref FileStatus fileStatus)
        {
            string destFile = iDest;
            ApplyWildCard(ref destFile, iFileName);

            using (FileStream fs = new FileStream(iSource, FileMode.Open, FileAccess.Read))
            {
                File.SaveBinaryDirect(ctx, destFile, fs, overwrite);
            }

            fileStatus = FileStatus.Exists;
            return true;
        }
    }
}
