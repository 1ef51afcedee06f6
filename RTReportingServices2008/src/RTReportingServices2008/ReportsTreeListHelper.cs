/*
 * Turns a Reporting Services catalog listing into a DevExpress tree of folders and reports, and
 * builds the credentials used to reach the server. Prepare is a blocking variant: it lists every
 * item under the root, disposes the proxy and passes the items to BuildTree, which the
 * asynchronous ReportsTreeList also calls. BuildTree keeps only report items and hands each path,
 * split on slashes, to Buildnodes. Buildnodes walks the segments recursively, reusing a node whose
 * Text already matches a segment and creating the rest.
 */
namespace RTReportingServices2008
{
    using BReport;
    using ZalriLor;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using NLog;
    using RTReportingServices2008.RS2005;
    using System;
    using System.Net;
    using DevExpress.XtraTreeList.Columns;

    public static class ReportsTreeListHelper
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Reads the domain, user and password from the report's address data through Report, then
        /// defers to the string overload.
        /// </summary>
        public static ICredentials CreateCredentials(AdditionalData reportAddress)
        {
            ICredentials retValue = CredentialCache.DefaultCredentials;
            try
            {
                string domain = Report.GetDatabaseDomain(reportAddress);
                string user = Report.GetDatabaseUser(reportAddress);
                string password = Report.GetDatabasePassword(reportAddress);
                retValue = CreateCredentials(user, password, domain);

            }
            catch
            {
                throw;
            }
            return retValue;
        }
        /// <summary>
        /// A null or empty user yields CredentialCache.DefaultCredentials, the identity the process
        /// runs under. Otherwise a NetworkCredential with the given domain, user and password is
        /// returned.
        /// </summary>
        public static ICredentials CreateCredentials(string user, string password, string domain)
        {
            ICredentials retValue = CredentialCache.DefaultCredentials;
            try
            {
                if (string.IsNullOrEmpty(user) == false)
                {
                    NetworkCredential nc = new NetworkCredential();
                    nc.Domain = domain;
                    nc.UserName = user;
                    nc.Password = password;
                    retValue = nc;
                }
            }
            catch
            {
                throw;
            }
            return retValue;
        }
        public static bool Prepare(this TreeList tree, string server, string user, string password, string domain)
        {
            bool retValue = false;
            try
            {
                RS2005.ReportingService2005 reportService = new ReportingService2005();

                if (string.IsNullOrEmpty(server) == false)
                {
                    reportService.Url = server;
                }
                reportService.Credentials = CreateCredentials(user, password, domain);

                // The true argument asks for the whole catalog beneath the root, so one call
                // returns every nested folder and report.
                var result = reportService.ListChildren(@"/", true);
                reportService.Dispose();
                BuildTree(tree, result);

                retValue = true;

            }
            catch
            {
                throw;
            }
            return retValue;
        }
        private const string Text = "Text";
        private const string Type = "Type";
        public delegate void BuildTreeDelegate(TreeList tree, CatalogItem[] catalogItems);
        /// <summary>
        /// Off the UI thread, as when called from the asynchronous completion handler, the call is
        /// re-run on the tree's thread through Invoke and this pass returns. The tree is cleared
        /// first, so each call replaces its contents, and a null array leaves it empty. Failures go
        /// to Errors.Handle and are not rethrown.
        /// </summary>
        public static void BuildTree(TreeList tree, CatalogItem[] catalogItems)
        {
            logger.Trace("Building the tree..");
           
            try
            {
                if (tree.InvokeRequired)
                {
                    logger.Trace("Invoking required. Invoking...");
                    tree.Invoke(new BuildTreeDelegate(BuildTree), new object[] { tree, catalogItems });
                    return;
                }
                logger.Trace("Attempting to clear the Nodes");
                tree.Nodes.Clear();
                if (catalogItems != null)
                {
                    logger.Trace("Processing returned catalogItems");
                    foreach (CatalogItem item in catalogItems)
                    {
                        // Folder catalog items are not added themselves; folders appear only as
                        // the inner segments of report paths.
                        if (item.Type == ItemTypeEnum.Report)
                        {
                            logger.Trace("item.Path: {0}", item.Path);
                            string fullPath = item.Path;

                            // A path such as /Sales/Monthly splits into an empty segment, Sales
                            // and Monthly.
                            string[] paths = fullPath.Split(@"/".ToCharArray());
                            logger.Trace("Calling buildnodes() to buld the TreeListNodes to add to the tree");
                            Buildnodes(tree, paths, 0, null, fullPath);
                        }
                    }
                    logger.Trace("exited processing loop");
                }
                else
                {
                    logger.Trace("result was null");
                }
            }
            catch(Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Handles segment i under parentNode, where null means the tree root, and recurses with
        /// i+1 until the segments run out. For /Sales/Monthly, index 0 is empty, so nothing is
        /// added and the parent stays null. Index 1 finds or appends a root node named Sales. Index
        /// 2 appends Monthly beneath it as a report. Empty segments from doubled or trailing
        /// slashes are passed over with the parent unchanged.
        /// </summary>
        private static void Buildnodes(TreeList tree, string[] paths, int i, TreeListNode parentNode, string fullPath)
        {
            TreeListNode treeNode = null;
            string path = paths[i];
            if (string.IsNullOrEmpty(path) == false)
            {
                TreeListNodes nodes = null;
                if (parentNode != null)
                {
                    nodes = parentNode.Nodes;
                }
                else
                {
                    nodes = tree.Nodes;
                }
                for (int j = 0; j < nodes.Count; j++)
                {
                    if ((nodes[j].GetValue("Text").ToString()).Equals(path))
                    {
                        treeNode = nodes[j];
                        break;
                    }
                }
            }
            if (treeNode == null)
            {
                if (string.IsNullOrEmpty(path) == false)
                {
                    treeNode = tree.AppendNode(null, parentNode);
                    treeNode.SetValue("Text", path);
                    parentNode = treeNode;
                    // Only the last segment becomes a report, with image 1, Type 1 and the full
                    // path in Tag. Earlier segments become folders with image 0 and Type 0.
                    if (paths.Length - 1 == i)
                    {
                        treeNode.StateImageIndex = 1;
                        treeNode.ImageIndex = 1;
                        treeNode.SetValue("Type", 1);
                        treeNode.Tag = fullPath;
                    }
                    else
                    {
                        treeNode.StateImageIndex = 0;
                        treeNode.ImageIndex = 0;
                        treeNode.SetValue("Type", 0);
                    }
                }
            }
            else
            {
                parentNode = treeNode;
            }
            i++;

            if (paths.Length > i)
            {
                Buildnodes(tree, paths, i, parentNode, fullPath);
            }
        }
    }
}
