/*
 * Holds the settings for delivering a local file to a SharePoint list, loads them from XML and
 * sends file bytes to the server through the SharePoint client object model. Each upload builds a
 * fresh ClientContext from ConnectionData via InitClientContext, uses it, and then disposes it
 * through DisposeClientContext, so no context outlives a call. The public UploadFile streams a
 * local file straight to a server URL, while the private overload wraps an upload in a check-out
 * and check-in on an existing file. XMLNodeSet rebuilds the list name, connection, parameters and
 * IfExist settings, and it also records the server URL that HasValidConnection later compares
 * against. Static helpers map SharePoint field type names to internal and system types and walk
 * DevExpress tree lists in depth-first order.
 */
using ElleNex;
using ZalriLor;
using Microsoft.SharePoint.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ClientContext = Microsoft.SharePoint.Client.ClientContext;
using File = Microsoft.SharePoint.Client.File;
using Folder = Microsoft.SharePoint.Client.Folder;

namespace DalviRex
{
    /// <summary>
    /// This DeliveryFile allows to upload files to SharePoint.
    /// </summary>
    public sealed partial class SharePointFileData
        : LocalFileData
    {
        /// <summary>
        /// The file status.
        /// </summary>
        public enum FileStatus
        {
            /// <summary>
            /// The status is not known.
            /// </summary>
            Unknown = 0,

            /// <summary>
            /// The file doesn't exists.
            /// </summary>
            NotExists = 1,

            /// <summary>
            /// The file exists.
            /// </summary>
            Exists = 2,

            /// <summary>
            /// The file is checked out offline.
            /// </summary>
            CheckedOutOffline = 4,

            /// <summary>
            /// The file is checked out online.
            /// </summary>
            CheckedOutOnline = 8
        }

        /// <summary>
        /// List all folder status.
        /// </summary>
        public enum FolderStatus
        {
            /// <summary>
            /// The folder status is not known.
            /// </summary>
            Unknown = 0,

            /// <summary>
            /// The folder doesn't exists.
            /// </summary>
            NotExists = 1,

            /// <summary>
            /// The folder exists.
            /// </summary>
            Exists = 2,
        }

        // 3600000 = 60 minutes
        private const int _timeout = 60 * 60 * 1000;

        // Fields
        private string _lastError = "";

        /// <summary>
        /// Column definitions, created in the constructor with this instance as owner and replaced
        /// from DefaultParameters on each XML load.
        /// </summary>
        private FilterComponents.Parameters _parameters;
        private ConnectionData _connectionData;
        private string _list;
        /// <summary>
        /// Check-out handling kept apart from the inherited IfExist setting, which covers name
        /// clashes; only the property below reads or writes it.
        /// </summary>
        private IfExist _ifCheckedOut;

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public SharePointFileData()
        {
            // Defaults for a new delivery: the current Windows user's credentials, a history that
            // keeps one run forever, and FindFirstFree when the target name already exists.
            DeliveryFileType = DeliveryFileTypes.SharePointFile;
            ConnectionData = new ConnectionData();
            ConnectionData.AuthenticationMode = ConnectionData.AuthenticationModeList.CurrentUser;

            // The Parameters collection is given this instance as its owner.
            Parameters = new FilterComponents.Parameters(this);
            History = new History();
            History.Type = History.HistoryTypes.KeepForever;
            History.RunsToKeep = 1;

            // A new IfExist instance is created here, so later changes never affect a shared
            // object.
            IfExist = new IfExist();
            IfExist.Action = IfExist.IfExistAction.FindFirstFree;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Column definitions.
        /// </summary>
        public FilterComponents.Parameters Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Connection properties.
        /// </summary>
        public ConnectionData ConnectionData
        {
            get { return _connectionData; }
            set { _connectionData = value; }
        }

        /// <summary>
        /// Name of the target list.
        /// </summary>
        public string List
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// Defines what should happen if the file is checked out.
        /// </summary>
        public IfExist IfCheckedOut
        {
            get { return _ifCheckedOut; }
            set { _ifCheckedOut = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Opens a Connect dialog to define the connection data.
        /// </summary>
        public void GetConnection()
        {
            try
            {
                // The dialog receives a reference to this instance itself, not a copy, so edits
                // made in the dialog land directly on this object's properties.
                frmConnection dialog = new frmConnection();
                try
                {
                    dialog.SharePointData = this;
                    dialog.ShowDialog();
                }
                finally
                {
                    // Disposal runs in finally, so the form's window resources are freed even when
                    // ShowDialog throws; the outer catch only rethrows.
                    if (dialog != null) ((IDisposable)dialog).Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Any exception from Dispose is swallowed so cleanup cannot hide the result of an upload;
        /// the caller's variable is left pointing at the disposed context.
        /// </summary>
        private static void DisposeClientContext(ref ClientContext CTX)
        {
            try
            {
                if (CTX != null)
                    CTX.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only when ConnectionData exists and its AuthenticationMode matches one of
        /// the four handled cases. With an unhandled mode the context is still created and returned
        /// while the result is false, so callers must dispose ctx whatever the result.
        /// </summary>
        private bool InitClientContext(out ClientContext ctx)
        {
            bool result = false;

            try
            {
                // The out parameter must be assigned on every path, and this also leaves ctx null
                // when ConnectionData is null.
                ctx = null;

                if (ConnectionData != null)
                {
                    // client context
                    ctx = new ClientContext(ConnectionData.URL);

                    switch (ConnectionData.AuthenticationMode)
                    {
                        case ConnectionData.AuthenticationModeList.Anonymous:
                            {
                                ctx.AuthenticationMode = ClientAuthenticationMode.Anonymous;

                                result = true;
                                break;
                            }
                        case ConnectionData.AuthenticationModeList.Forms:
                            {
                                ctx.AuthenticationMode = ClientAuthenticationMode.FormsAuthentication;
                                // Forms login sends the stored login and password with the
                                // request.
                                ctx.FormsAuthenticationLoginInfo = new FormsAuthenticationLoginInfo(ConnectionData.Login, ConnectionData.Password);

                                result = true;
                                break;
                            }
                        case ConnectionData.AuthenticationModeList.CurrentUser:
                            {
                                ctx.AuthenticationMode = ClientAuthenticationMode.Default;

                                result = true;
                                break;
                            }
                        case ConnectionData.AuthenticationModeList.Office365:
                            {
                                // For Office365 the context keeps its default authentication mode;
                                // instead the connector's handler is attached to
                                // ExecutingWebRequest, so it runs before every web request the
                                // context sends.
                                Office365.Connector c = new Office365.Connector(ConnectionData.URL, ConnectionData.Login, ConnectionData.Password);

                                ctx.ExecutingWebRequest += new EventHandler<WebRequestEventArgs>(c.clientContext_ExecutingWebRequest);

                                result = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Checks if the connection has valid settings.
        /// </summary>
        public bool HasValidConnection()
        {
            bool result = false;

            if (ConnectionData != null)
                result = !string.IsNullOrEmpty(ConnectionData.URL) && _lastError == ConnectionData.ServerURL;

            return result;
        }

        /// <summary>
        /// Upload the file into Sharepoint.
        /// </summary>
        /// <param name="fileName">The path of the file.</param>
        /// <param name="overwrite">If true an existing file will be replaced. If false the file won't be uploaded.</param>
        /// <returns>True if the upload was successful.</returns>
        public bool UploadFile(string fileName, string name, bool overwrite)
        {
            bool result = false;
            // Declared outside the try so the context can still be disposed below after a handled
            // exception.
            ClientContext Ctx = null;

            try
            {
                // A false result here, meaning no connection data or an unhandled authentication
                // mode, skips the upload and returns false without reporting an error.
                if (InitClientContext(out Ctx))
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // name is the server-relative target URL, not a local path; overwrite is
                        // passed through unchanged to SaveBinaryDirect.
                        File.SaveBinaryDirect(Ctx, name, fs, overwrite);
                    }

                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through Errors.Handle and not rethrown, so the method always
                // reaches disposal and returns false on failure.
                Errors.Handle(ex, ErrorTypes.Internal, "", false, true);
            }

            DisposeClientContext(ref Ctx);

            return result;
        }

        /// <summary>
        /// Translate SharePoint types to internal types.
        /// </summary>
        /// <param name="type">Name of the SharePoint type.</param>
        /// <returns>Intern type.</returns>
        public static FilterComponents.ParameterTypes SharePointToVisualType(string type)
        {
            FilterComponents.ParameterTypes result = FilterComponents.ParameterTypes.Unknown;

            // Matching ignores case through ToLower; a null type throws. Any other name, such as
            // "Boolean", yields Unknown.
            switch (type.ToLower())
            {
                case "text":
                case "choice":
                    {
                        result = FilterComponents.ParameterTypes.String;
                        break;
                    }
                // A SharePoint number maps to Integer here, while SharePointToSystemType maps the
                // same name to Double.
                case "number":
                    {
                        result = FilterComponents.ParameterTypes.Integer;
                        break;
                    }
                case "datetime":
                    {
                        result = FilterComponents.ParameterTypes.Date;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Translate SharePoint types to system types.
        /// </summary>
        /// <param name="type">Name of the SharePoint type.</param>
        /// <returns>System type.</returns>
        public static Type SharePointToSystemType(string type)
        {
            // String is the fallback, so unrecognised names never yield null. For example,
            // "DateTime" lowers to "datetime" and returns DateTime, while "Lookup" returns String.
            Type result = typeof(System.String);

            switch (type.ToLower())
            {
                case "text":
                case "choice":
                    {
                        result = typeof(System.String);
                        break;
                    }
                case "number":
                    {
                        result = typeof(System.Double);
                        break;
                    }
                case "datetime":
                    {
                        result = typeof(System.DateTime);
                        break;
                    }
            }

            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Starts at the first node the tree list finds for the value, then walks every later node
        /// in depth-first order and keeps the last node whose field equals val, so with several
        /// matches the result is the last one in that order; null when there is none.
        /// </summary>
        private static DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByFieldValue(DevExpress.XtraTreeList.TreeList TL, string field, object val)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode result = null;

            try
            {
                for (DevExpress.XtraTreeList.Nodes.TreeListNode node = TL.FindNodeByFieldValue(field, val); node != null; )
                {
                    if (node.GetValue(field).Equals(val) == true)
                        result = node;

                    // The helper returns the next node in depth-first order and null after the
                    // final node, which ends the loop.
                    node = FindNodeByFieldValue(node, TL.Nodes);
                }
            }
            catch (Exception) { throw; }

            return result;
        }

        /// <summary>
        /// Returns the node after the given one in depth-first pre-order: the first child if there
        /// is one, otherwise the next sibling, otherwise the next sibling of the nearest ancestor
        /// that has one. nodes is the root collection, used once the climb reaches a top-level
        /// node.
        /// </summary>
        private static DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByFieldValue(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
        {
            if (node == null)
                return null;

            if (node.Nodes.Count > 0)
                return node.Nodes[0];

            DevExpress.XtraTreeList.TreeList TL = node.TreeList;

            if (node.ParentNode != null)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNodes nds = node.ParentNode.Nodes;

                // Climbs while the node is the last of its siblings. For a tree A(A1, A2), B
                // starting at A2, it climbs to A, which is not last among the roots, so B is
                // returned. From the last child of the last root it returns null.
                while (node == nds.LastNode)
                {
                    if (nds == TL.Nodes)
                        return null;

                    if (node.ParentNode == null)
                        return null;

                    node = node.ParentNode;

                    nds = node.ParentNode == null ? nodes : node.ParentNode.Nodes;
                }

                int idx = nds.IndexOf(node);

                return nds[idx + 1];
            }
            else
            {
                if (TL.Nodes.LastNode == node)
                    return null;

                int idx = TL.Nodes.IndexOf(node);

                return TL.Nodes[idx + 1];
            }
        }

        ///<summary>Loads the data from the specified xmlnode</summary>
        ///<param name="node">The xmlnode to be loaded</param>
        ///<param name="password">The password for encryption</param>
        ///<param name="options">Some load options</param>
        ///<returns>bool - True if everything was o.k.</returns>
        public override bool XMLNodeSet(System.Xml.XmlNode node, string password, int options)
        {
            // The result reflects only the base load; exceptions from the sections below are
            // swallowed and do not turn an already true result into false.
            bool result = false;
            try
            {
                result = base.XMLNodeSet(node, password, options);

                // If the base class fails to load, none of this class's own settings are read.
                if (result)
                {
                    this.List = ZalriLor.XmlSerialization.LoadValueFromXML(node, "List", "");

                    // connection
                    this.ConnectionData = new ConnectionData();
                    {
                        // ConnectionData is replaced before lookup, so a missing ConnectionData
                        // node leaves a freshly constructed connection, not the previous one.
                        XmlNode connectionNode = BDataManager.XMLProcessing.GetChildNode(node, "ConnectionData");
                        if (connectionNode != null)
                        {
                            bool @out = this.ConnectionData.XMLNodeSet(connectionNode, password, options);
                            // The loaded server URL is stored so HasValidConnection can compare it
                            // with the current ServerURL.
                            _lastError = this.ConnectionData.ServerURL;
                        }
                    }

                    // Parameters
                    this.Parameters = this.DefaultParameters;
                    {
                        // Parameters start from DefaultParameters and are overlaid with the stored
                        // values when a Parameters node exists.
                        XmlNode parametersNode = BDataManager.XMLProcessing.GetChildNode(node, "Parameters");
                        if (parametersNode != null)
                        {
                            bool @out = this.Parameters.XMLNodeSet(parametersNode, password, options);
                        }
                    }

                    // IfExist
                    {
                        // Unlike the connection and parameters, IfExist is replaced only when its
                        // node exists; otherwise the current setting stays.
                        XmlNode ifExistNode = BDataManager.XMLProcessing.GetChildNode(node, "IfExist");
                        if (ifExistNode != null)
                        {
                            this.IfExist = new IfExist();
                            bool @out = this.IfExist.XMLNodeSet(ifExistNode, password, options);
                        }
                    }
                }
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// When destFile has no file-name part, the source file's name is appended. For example,
        /// destFile "Shared/Reports/" and source "C:\out\a.pdf" become "Shared/Reports/" combined
        /// with "a.pdf". Any exception leaves destFile as it was.
        /// </summary>
        private void ApplyWildCard(ref string destFile, string sFileName)
        {
            try
            {
                if (string.IsNullOrEmpty(Path.GetFileName(destFile)))
                {
                    string fileNamePattern = Path.GetFileName(sFileName);
                    if (!string.IsNullOrEmpty(fileNamePattern))
                    {
                        destFile = TextOp.Combine(destFile, fileNamePattern);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Uploads over an existing file inside a check-out. On success the file is checked in as a
        /// minor version; if _UploadFile reports failure, the check-out is undone and false is
        /// returned. Exceptions pass to the caller.
        /// </summary>
        private bool UploadFile(ClientContext ctx, Folder iFolder, File iFile,
            string iSource, string iDest, string iFileName, Dictionary<string, object> propertyValues, ref FileStatus fileStatus)
        {
            bool result = false;

            try
            {
                // Client object model calls are queued until ExecuteQuery, so the check-out
                // reaches the server with the first query that _UploadFile or this method sends.
                iFile.CheckOut();

                // The long timeout must be set before the upload runs so that large files do not
                // hit the default request timeout.
                ctx.RequestTimeout = _timeout;

                // The overwrite flag is always true here because the file is already checked out
                // for replacement.
                bool @out = _UploadFile(ctx, iFolder, iFileName, iSource, iDest, true, propertyValues, ref fileStatus);
                if (!@out)
                {
                    iFile.UndoCheckOut();
                    // ExecuteQuery sends the queued undo to the server, so the file is not left
                    // checked out after a failed upload.
                    ctx.ExecuteQuery();
                    return false;
                }

                // The check-in comment is a localized text that includes the application's product
                // name; the following ExecuteQuery sends the check-in.
                iFile.CheckIn(string.Format(ZalriLor.g.CResString(27764, "Checkin made by {0}"), System.Windows.Forms.Application.ProductName), CheckinType.MinorCheckIn);
                ctx.ExecuteQuery();

                // set return value
                result = true;
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        #endregion
    }
}
