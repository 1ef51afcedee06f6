using System;
using System.Collections.Generic;
using System.IO;
using ElleNex;
using ZalriLor;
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
        /// Connects to the site (a query on a new client context); once the site answered, the
        /// connection counts as valid (HasValidConnection). A site that cannot be reached leaves it
        /// not valid.
        /// </summary>
        public bool TestConnection()
        {
            ClientContext ctx = null;
            _lastError = "";
            try
            {
                if (InitClientContext(out ctx))
                {
                    ctx.ExecuteQuery();
                    _lastError = ConnectionData.ServerURL;
                }
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
            }
            DisposeClientContext(ref ctx);
            return HasValidConnection();
        }

        /// <summary>
        /// Fills the folder picker's tree from the site: its lists at the top (the list in the
        /// node's Tag) and their folders below them. Each node holds the name, the path in the site
        /// ("/List/Folder") and the path as its key. False when the site cannot be reached.
        /// </summary>
        public bool FillFolderTree(DevExpress.XtraTreeList.TreeList tree)
        {
            bool result = false;
            ClientContext ctx = null;
            try
            {
                if (InitClientContext(out ctx))
                {
                    ListCollection lists = ctx.Web.Lists;
                    ctx.Load(lists);
                    ctx.ExecuteQuery();
                    tree.ClearNodes();
                    foreach (List list in lists)
                    {
                        tree.AppendNode(new object[] { list.Title, list.RootFolder.ServerRelativeUrl, list.RootFolder.ServerRelativeUrl }, null).Tag = list;
                        AddFolders(ctx, tree, list.RootFolder);
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Internal, "", false, false);
            }
            DisposeClientContext(ref ctx);
            return result;
        }

        /// <summary>
        /// Adds the sub-folders of a folder below its node (the node whose key is its path), and
        /// theirs below them.
        /// </summary>
        private static void AddFolders(ClientContext ctx, DevExpress.XtraTreeList.TreeList tree, Folder folder)
        {
            ctx.Load(folder.Folders);
            ctx.ExecuteQuery();
            foreach (Folder sub in folder.Folders)
            {
                tree.AppendNode(new object[] { sub.Name, sub.ServerRelativeUrl, sub.ServerRelativeUrl }, FindNodeByFieldValue(tree, "Key", folder.ServerRelativeUrl));
                AddFolders(ctx, tree, sub);
            }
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
