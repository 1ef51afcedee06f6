// Stand-in for the SharePoint client object model (namespace Microsoft.SharePoint.Client), written for this
// project from its callers (001_ElleNex/src/DalviRex); not the vendor's code. There is no SharePoint server
// here: a context whose URL is a local folder (a path or a file:// URI) stores uploaded files in that folder;
// any other URL cannot be reached and ExecuteQuery/SaveBinaryDirect throw.
using System;
using System.Collections.Generic;
using System.IO;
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
    }

    public class ClientContext : IDisposable
    {
        private readonly string _url;

        public ClientContext(string webFullUrl)
        {
            if (string.IsNullOrEmpty(webFullUrl))
                throw new ArgumentException("The site URL is empty.", "webFullUrl");
            _url = webFullUrl;
            RequestTimeout = 180000;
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
    }

    public class Folder : ClientObject
    {
        public string ServerRelativeUrl { get; set; }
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
