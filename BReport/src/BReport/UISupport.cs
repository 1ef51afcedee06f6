/*
 * Fills a tree control with the job or report hierarchy that DBTraffic returns for the current
 * user's login name. Outside admin mode, each method trims the returned table to at most maxCount
 * non-folder rows. It then binds the table to either a DevExpress TreeList or a BDBTree, naming
 * the Id, ParentId and ImageIndex columns, and can select the first root node. LoadReports also
 * assigns an image index to each row it keeps. Both need User.GetInstance() to return a user, and
 * any other control type raises an ApplicationException.
 */
using System;
using System.Collections.Generic;
using RTShared.RTDataSets;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using ZalriLor;
using System.Data;
using ElleNex;

namespace BReport
{
    public class UISupport
    {
        #region Public Methods

        /// <summary>
        /// Loads user jobs into a supplied tree control
        /// </summary>
        /// <param name="tree">Supported types: DevExpress.XtraTreeList.TreeList, ElleNex.BDBTree</param>
        public static bool LoadJobs(object tree, bool refresh, bool adminMode, bool selectFirstNode, int maxCount)
        {
            bool ret = false;

            try
            {
                DataTable reportTreeDataTable;
                // User.GetInstance() must already have been set by User.Init; otherwise reading
                // LoginName throws.
                reportTreeDataTable = DBTraffic.JobTreeGet(User.GetInstance().LoginName, refresh, adminMode);

                //limit the number of reports shown if admin mode is disabled
                if (maxCount > -1)
                {

                    // Counts non-folder rows from the end of the table. A maxCount of -1 disables
                    // the limit.
                    int reportsViewed = 0;
                    // Walking backwards keeps the indices of rows not yet visited valid when a row
                    // is removed. Example: five report rows with maxCount 2 keep the two with the
                    // highest indices and remove the other three. Folder rows are never counted or
                    // removed.
                    for (int i = reportTreeDataTable.Rows.Count - 1; i > -1; i--)
                    {
                        if (Convert.ToInt32(reportTreeDataTable.Rows[i][(int)dsMiscData.ReportTreeIndexes.TreeTypeId]) == (int)TreeItem.Types.Folder)
                        {
                            continue;
                        }
                        reportsViewed++;
                        // In admin mode nothing is removed, although the loop still runs.
                        if (!adminMode && maxCount > -1 && reportsViewed > maxCount)
                        {
                            reportTreeDataTable.Rows.Remove(reportTreeDataTable.Rows[i]);
                            continue;
                        }
                    }
                }

                if (tree is TreeList)
                {
                    TreeList treeList = (TreeList)tree;

                    // ImageListProvider.Instance(null) supplies the images that the ImageIndex
                    // column points into.
                    treeList.SelectImageList = ImageListProvider.Instance(null).ImageList;
                    // The Id and ParentId columns let the TreeList build the hierarchy from the
                    // flat table.
                    treeList.KeyFieldName = "Id";
                    treeList.ParentFieldName = "ParentId";
                    treeList.ImageIndexFieldName = "ImageIndex";
                    treeList.DataSource = reportTreeDataTable;

                    if (selectFirstNode)
                    {
                        if (treeList.Nodes != null)
                        {
                            if (treeList.Nodes.Count > 0)
                            {
                                // Selects the first root node only. An empty table leaves the
                                // selection unchanged.
                                treeList.Selection.Set(treeList.Nodes[0]);
                            }
                        }
                    }
                    // For TreeList, success is assumed once the data is bound, and the tree is
                    // then fully expanded.
                    ret = true;
                    treeList.ExpandAll();
                }
                else if (tree is BDBTree)
                {
                    BDBTree tree2 = (BDBTree)tree;

                    tree2.ImageList = ImageListProvider.Instance(null).ImageList;
                    tree2.IDColumn = "Id";
                    tree2.NodeTypeColumn = "TreeTypeId";
                    tree2.ParentIDColumn = "ParentId";
                    tree2.ImageIndexFieldName = "ImageIndex";
                    tree2.TextColumn = "Title";
                    tree2.DataSource = reportTreeDataTable;
                    // For BDBTree, the result comes from SetNodeImages instead.
                    ret = tree2.SetNodeImages();
                    if (selectFirstNode)
                    {
                        if (tree2.Nodes != null)
                        {
                            if (tree2.Nodes.Count > 0)
                            {
                                tree2.SelectedNode = tree2.Nodes[0];
                            }
                        }
                    }
                }
                else
                {
                    // Reached for any other control type, including a null argument.
                    throw new ApplicationException(RTShared.Resources.ERROR_GENERAL);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }


        /// <summary>
        /// Loads user reports into a supplied tree control
        /// </summary>
        /// <param name="tree">Type of supported controls: DevExpress.XtraTreeList.TreeList, ElleNex.BDBTree</param>
        public static bool LoadReports(object tree, bool refresh, bool adminMode, bool selectFirstNode, int maxCount)
        {
            bool ret = false;
            try
            {
                dsMiscData.ReportTreeDataTable reportTreeDataTable;
                reportTreeDataTable = DBTraffic.ReportTreeGet(User.GetInstance().LoginName, refresh, true, adminMode);

                // Maps a report type id to a position in the shared image list. Folders use type
                // 0.
                ImageListIndexer imageListIndexer = new ImageListIndexer(ImageListProvider.Instance(null));

                //do row management: images, don't allow to display too many rows
                int reportsViewed = 0;
                // Unlike in LoadJobs, this loop always runs, because each kept row needs its image
                // index set. Rows are removed only outside admin mode and when maxCount is not -1.
                for (int i = reportTreeDataTable.Rows.Count - 1; i > -1; i--)
                {
                    dsMiscData.ReportTreeRow row = reportTreeDataTable.Rows[i] as dsMiscData.ReportTreeRow;
                    if (row.TreeTypeId == (int)TreeItem.Types.Folder)
                    {
                        //folder image
                        row.ImageIndex = imageListIndexer.GetImageIndex(0);
                    }
                    else
                    {
                        reportsViewed++;

                        if (!adminMode && maxCount > -1 && reportsViewed > maxCount)
                        {
                            // The removed row becomes detached and gets no image index.
                            reportTreeDataTable.Rows.Remove(row);
                        }
                        else
                        {
                            row.ImageIndex = imageListIndexer.GetImageIndex(row.ReportTypeId);
                        }
                    }

                    // Accepting the ImageIndex edit puts each kept row back in the unchanged
                    // state, so the table bound to the tree carries no pending modifications.
                    // Removed, detached rows are skipped.
                    if (row.RowState != DataRowState.Detached)
                    {
                        row.AcceptChanges();
                    }
                }


                if (tree is TreeList)
                {
                    TreeList treeList = (TreeList)tree;

                    treeList.SelectImageList = ImageListProvider.Instance(null).ImageList;
                    treeList.KeyFieldName = "Id";
                    treeList.ParentFieldName = "ParentId";
                    treeList.ImageIndexFieldName = "ImageIndex";
                    treeList.DataSource = reportTreeDataTable;

                    if (selectFirstNode)
                    {
                        if (treeList.Nodes != null)
                        {
                            if (treeList.Nodes.Count > 0)
                            {
                                treeList.Selection.Set(treeList.Nodes[0]);
                            }
                        }
                    }
                    ret = true;
                    treeList.ExpandAll();
                }
                else if (tree is BDBTree)
                {
                    BDBTree tree2 = (BDBTree)tree;

                    tree2.ImageList = ImageListProvider.Instance(null).ImageList;
                    tree2.IDColumn = "Id";
                    tree2.NodeTypeColumn = "TreeTypeId";
                    tree2.ParentIDColumn = "ParentId";
                    tree2.ImageIndexFieldName = "ImageIndex";
                    tree2.TextColumn = "Title";
                    tree2.DataSource = reportTreeDataTable;
                    ret = tree2.SetNodeImages();
                    if (selectFirstNode)
                    {
                        if (tree2.Nodes != null)
                        {
                            if (tree2.Nodes.Count > 0)
                            {
                                tree2.SelectedNode = tree2.Nodes[0];
                            }
                        }
                    }
                }
                else
                {
                    throw new ApplicationException(RTShared.Resources.ERROR_GENERAL);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }
        #endregion
    }
}
