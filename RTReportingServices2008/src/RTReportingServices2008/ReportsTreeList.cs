/*
 * Loads the report catalog of a Reporting Services server into a DevExpress tree without blocking
 * the caller. The constructor only stores the connection settings. Prepare builds a
 * ReportingService2005 proxy, points it at the server with the credentials, subscribes to
 * ListChildrenCompleted and starts a recursive listing from the root. When the listing ends, the
 * handler releases the proxy, passes the items to ReportsTreeListHelper.BuildTree and raises
 * TreePrepareCompleted, on failure as well as on success.
 */
namespace RTReportingServices2008
{
    using BReport;
    using ZalriLor;
    using DevExpress.XtraTreeList;
    using NLog;
    using RTReportingServices2008.RS2005;
    using System;

    public sealed class ReportsTreeList
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private DevExpress.XtraTreeList.TreeList tree;
        private string server;
        private string user;
        private string password;
        private string domain;
        /// <summary>
        /// Holds the proxy from Prepare until its completion handler unsubscribes and disposes it.
        /// </summary>
        private RS2005.ReportingService2005 reportService;

        public event TreePrepareCompletedEventHandler TreePrepareCompleted;

        public ReportsTreeList(DevExpress.XtraTreeList.TreeList tree, string server, string user, string password, string domain)
        {
            this.tree = tree;
            this.server = server;
            this.user = user;
            this.password = password;
            this.domain = domain;
        }

        /// <summary>
        /// Runs when the asynchronous listing ends. Unsubscribing first keeps the disposed proxy
        /// from calling back again. On error, listeners are still notified so they can stop
        /// waiting. The rethrown error lands in the catch below and goes to Errors.Handle instead
        /// of escaping.
        /// </summary>
        private void ListChildrenCompleted(object sender, ListChildrenCompletedEventArgs e)
        {
            try
            {
                logger.Trace("Created the event args object");
                reportService.ListChildrenCompleted -= new RS2005.ListChildrenCompletedEventHandler(this.ListChildrenCompleted);
                reportService.Dispose();
                if (e.Error != null)
                {
                    logger.Error("Error occurred in ListChildrenCompleted event handler");
                    if (this.TreePrepareCompleted != null)
                    {
                        this.TreePrepareCompleted(this.tree, new EventArgs());
                    }
                    throw e.Error;
                }
                else
                {
                    logger.Trace("No Exception occurred");
                    ReportsTreeListHelper.BuildTree(this.tree, e.Result);
                    if (this.TreePrepareCompleted != null)
                    {
                        this.TreePrepareCompleted(this.tree, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);	
            }
        }

        /// <summary>
        /// Returns true as soon as the request is started, not when data arrives, because the tree
        /// is filled later in ListChildrenCompleted. An empty server keeps the proxy's default Url.
        /// </summary>
        public bool Prepare()
        {
            bool retValue = false;
            try
            {
                logger.Trace("Attempting to create a new RS2005.RSServicePort class");
                reportService = new ReportingService2005();

                if (string.IsNullOrEmpty(this.server) == false)
                {
                    reportService.Url = this.server;
                }
                reportService.Credentials = ReportsTreeListHelper.CreateCredentials(this.user, this.password, this.domain);
                logger.Trace("Attaching to the ListChildrenCompleted event");
                reportService.ListChildrenCompleted += new ListChildrenCompletedEventHandler(this.ListChildrenCompleted);


                logger.Trace("Calling ListChildrenAsync to get the tree data");
                reportService.ListChildrenAsync(@"/", true);

                logger.Trace("exited try block");
                retValue = true;

            }
            catch
            {
                throw;
            }
            return retValue;
        }

        public delegate void TreePrepareCompletedEventHandler(object sender, EventArgs e);
    }
}
