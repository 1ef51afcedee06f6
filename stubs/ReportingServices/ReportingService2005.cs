// Stand-in for the ReportingService2005 web-service proxy (the "RS2005" web reference of
// RTReportingServices2008, namespace RTReportingServices2008.RS2005), written for this project from its
// callers; not the vendor's code. No report server is rebuilt: the proxy's Url (the server address setting)
// names a local folder, or a file:// address of one, holding the catalog: each sub-folder is a folder and
// each .rdl file a report, listed by ListChildren under its path ("/Sales/Monthly"). Any other address
// cannot be reached and ListChildren throws, as a proxy does when the server does not answer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace RTReportingServices2008.RS2005
{
    public enum ItemTypeEnum { Unknown, Folder, Report, Resource, LinkedReport, DataSource, Model }

    public class CatalogItem
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public ItemTypeEnum Type { get; set; }
    }

    public class ListChildrenCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly CatalogItem[] _result;

        internal ListChildrenCompletedEventArgs(CatalogItem[] result, Exception error, object userState)
            : base(error, false, userState)
        {
            _result = result;
        }

        public CatalogItem[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return _result;
            }
        }
    }

    public delegate void ListChildrenCompletedEventHandler(object sender, ListChildrenCompletedEventArgs e);

    public class ReportingService2005 : Component
    {
        public ReportingService2005()
        {
            Url = "";
        }

        public string Url { get; set; }

        public ICredentials Credentials { get; set; }

        public event ListChildrenCompletedEventHandler ListChildrenCompleted;

        /// <summary>The folders and reports under the item path, and below them when recursive.</summary>
        public CatalogItem[] ListChildren(string item, bool recursive)
        {
            string root = CatalogFolder();
            string folder = Path.Combine(root, (item ?? "").Trim('/').Replace('/', Path.DirectorySeparatorChar));
            if (!Directory.Exists(folder))
                throw new WebException("The item '" + item + "' cannot be found.", WebExceptionStatus.ProtocolError);
            List<CatalogItem> items = new List<CatalogItem>();
            AddChildren(root, folder, recursive, items);
            return items.ToArray();
        }

        /// <summary>Lists on a worker thread and raises ListChildrenCompleted where the call was made.</summary>
        public void ListChildrenAsync(string item, bool recursive)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                CatalogItem[] result = null;
                Exception error = null;
                try
                {
                    result = ListChildren(item, recursive);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                operation.PostOperationCompleted(delegate
                {
                    if (ListChildrenCompleted != null)
                        ListChildrenCompleted(this, new ListChildrenCompletedEventArgs(result, error, null));
                }, null);
            });
        }

        private string CatalogFolder()
        {
            string url = (Url ?? "").Trim();
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile)
                url = uri.LocalPath;
            if (url.Length == 0 || url.Contains("://") || !Directory.Exists(url))
                throw new WebException("Unable to connect to the report server " + Url + ".", WebExceptionStatus.ConnectFailure);
            return url;
        }

        private static void AddChildren(string root, string folder, bool recursive, List<CatalogItem> items)
        {
            foreach (string directory in Directory.GetDirectories(folder))
            {
                items.Add(new CatalogItem { Name = Path.GetFileName(directory), Path = CatalogPath(root, directory), Type = ItemTypeEnum.Folder });
                if (recursive)
                    AddChildren(root, directory, true, items);
            }
            foreach (string file in Directory.GetFiles(folder, "*.rdl"))
            {
                string report = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
                items.Add(new CatalogItem { Name = Path.GetFileNameWithoutExtension(file), Path = CatalogPath(root, report), Type = ItemTypeEnum.Report });
            }
        }

        private static string CatalogPath(string root, string path)
        {
            return "/" + path.Substring(root.TrimEnd(Path.DirectorySeparatorChar).Length).Trim(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
        }
    }
}
