// Stand-in for the SharePoint client object model (namespace Microsoft.SharePoint.Client), written for this
// project from its callers (ElleNex/src/DalviRex); not the vendor's code. There is no SharePoint server
// here: a context whose URL is a local folder (a path or a file:// URI) stores uploaded files in that folder,
// its sub-folders are the site's lists and theirs the lists' folders; any other URL cannot be reached and
// ExecuteQuery/SaveBinaryDirect throw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Microsoft.SharePoint.Client
{
    public enum ClientAuthenticationMode { Default, FormsAuthentication, Anonymous }

    public enum CheckinType { MinorCheckIn, MajorCheckIn, OverwriteCheckIn }

    public class FormsAuthenticationLoginInfo
    {
        public FormsAuthenticationLoginInfo(string loginName, string password)
        {
            LoginName = loginName;
            Password = password;
        }

        public string LoginName { get; private set; }
        public string Password { get; private set; }
    }

    /// <summary>
    /// Passed to ExecutingWebRequest before a request goes to the server; a handler may set the
    /// credentials the request is sent with.
    /// </summary>
    public class WebRequestEventArgs : EventArgs
    {
        public ICredentials Credentials { get; set; }
    }

    public class ClientObject
    {
        /// <summary>Reads the object's data from the site's folder (what a query loads).</summary>
        internal virtual void Retrieve(string root)
        {
        }
    }

    public class ClientContext : IDisposable
    {
        private readonly string _url;
        private readonly List<ClientObject> _toLoad = new List<ClientObject>();

        public ClientContext(string webFullUrl)
        {
            if (string.IsNullOrEmpty(webFullUrl))
                throw new ArgumentException("The site URL is empty.", "webFullUrl");
            _url = webFullUrl;
            RequestTimeout = 180000;
            Web = new Web();
        }

        public Web Web { get; private set; }

        /// <summary>
        /// Asks for the object's data with the next ExecuteQuery; until then it holds none.
        /// </summary>
        public void Load<T>(T clientObject) where T : ClientObject
        {
            _toLoad.Add(clientObject);
        }

        public string Url { get { return _url; } }

        public ClientAuthenticationMode AuthenticationMode { get; set; }
        public FormsAuthenticationLoginInfo FormsAuthenticationLoginInfo { get; set; }
        public int RequestTimeout { get; set; }

        public event EventHandler<WebRequestEventArgs> ExecutingWebRequest;

        /// <summary>
        /// The local folder the site stands for, or null when the URL names a remote server.
        /// </summary>
        internal string LocalRoot
        {
            get
            {
                Uri uri;
                if (Uri.TryCreate(_url, UriKind.Absolute, out uri) && uri.IsFile)
                    return uri.LocalPath;
                if (Path.IsPathRooted(_url))
                    return _url;
                return null;
            }
        }

        /// <summary>
        /// Sends the pending requests: asks the ExecutingWebRequest handlers for the credentials,
        /// then needs a reachable site.
        /// </summary>
        public void ExecuteQuery()
        {
            WebRequestEventArgs args = new WebRequestEventArgs();
            if (ExecutingWebRequest != null)
                ExecutingWebRequest(this, args);
            if (LocalRoot == null || !Directory.Exists(LocalRoot))
                throw new WebException(string.Format("The SharePoint site '{0}' cannot be reached.", _url));
            foreach (ClientObject clientObject in _toLoad)
                clientObject.Retrieve(LocalRoot);
            _toLoad.Clear();
        }

        public void Dispose()
        {
        }
    }

    public class Field : ClientObject
    {
        public string Title { get; set; }
        public bool Hidden { get; set; }
        public bool ReadOnlyField { get; set; }
        public string TypeAsString { get; set; }
    }

    public class FieldCollection : ClientObject
    {
        private readonly List<Field> _fields = new List<Field>();

        public int Count { get { return _fields.Count; } }
        public Field this[int index] { get { return _fields[index]; } }

        public void Add(Field field)
        {
            _fields.Add(field);
        }
    }

    public class List : ClientObject
    {
        private readonly FieldCollection _fields = new FieldCollection();

        public string Title { get; set; }
        public FieldCollection Fields { get { return _fields; } }
        public Folder RootFolder { get; internal set; }
    }

    public class Web : ClientObject
    {
        private readonly ListCollection _lists = new ListCollection();

        public ListCollection Lists { get { return _lists; } }
    }

    /// <summary>
    /// The lists of the site: once loaded, one for each folder at the top of the site's folder.
    /// </summary>
    public class ListCollection : ClientObject, IEnumerable<List>
    {
        private readonly List<List> _lists = new List<List>();

        internal override void Retrieve(string root)
        {
            _lists.Clear();
            foreach (string directory in Directory.GetDirectories(root).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                string name = Path.GetFileName(directory);
                _lists.Add(new List { Title = name, RootFolder = new Folder { Name = name, ServerRelativeUrl = "/" + name } });
            }
        }

        public IEnumerator<List> GetEnumerator() { return _lists.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Folder : ClientObject
    {
        public Folder()
        {
            Folders = new FolderCollection(this);
        }

        public string Name { get; set; }
        public string ServerRelativeUrl { get; set; }
        public FolderCollection Folders { get; private set; }
    }

    /// <summary>
    /// The sub-folders of a folder: once loaded, the folders below it in the site's folder.
    /// </summary>
    public class FolderCollection : ClientObject, IEnumerable<Folder>
    {
        private readonly Folder _parent;
        private readonly List<Folder> _folders = new List<Folder>();

        internal FolderCollection(Folder parent)
        {
            _parent = parent;
        }

        internal override void Retrieve(string root)
        {
            _folders.Clear();
            string path = Path.Combine(root, _parent.ServerRelativeUrl.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
            foreach (string directory in Directory.GetDirectories(path).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                string name = Path.GetFileName(directory);
                _folders.Add(new Folder { Name = name, ServerRelativeUrl = _parent.ServerRelativeUrl + "/" + name });
            }
        }

        public IEnumerator<Folder> GetEnumerator() { return _folders.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class File : ClientObject
    {
        public string ServerRelativeUrl { get; set; }
        public bool CheckedOut { get; private set; }
        public string CheckInComment { get; private set; }

        public void CheckOut()
        {
            CheckedOut = true;
        }

        public void UndoCheckOut()
        {
            CheckedOut = false;
        }

        public void CheckIn(string comment, CheckinType checkInType)
        {
            CheckedOut = false;
            CheckInComment = comment;
        }

        /// <summary>
        /// Writes the stream to the file at serverRelativeUrl below the site.
        /// </summary>
        public static void SaveBinaryDirect(ClientContext context, string serverRelativeUrl, Stream stream, bool overwriteIfExists)
        {
            string root = context.LocalRoot;
            if (root == null || !Directory.Exists(root))
                throw new WebException(string.Format("The SharePoint site '{0}' cannot be reached.", context.Url));
            string target = Path.Combine(root, serverRelativeUrl.TrimStart('/', '\\').Replace('/', Path.DirectorySeparatorChar));
            if (System.IO.File.Exists(target) && !overwriteIfExists)
                throw new IOException(string.Format("The file '{0}' already exists.", serverRelativeUrl));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                stream.CopyTo(output);
        }
    }
}
