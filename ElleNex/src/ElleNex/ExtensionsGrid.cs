/*
 * Extension methods for DevExpress grids: binding a DataSet as a master-detail grid, saving and
 * restoring view layouts to files, strings or other views, finding rows, describing columns as
 * ColumnData collections, and adding or clearing columns. SetDataSource and LayoutLoad share one
 * pattern for layout files: when the file is missing they call the MissingLayoutEventHandler, then
 * save the view's current layout with LayoutSave if the file still does not exist. Many methods
 * report failure through ZalriLor.Errors.Handle or swallow it and return false, while the
 * summary-column and in-memory layout transfers rethrow.
 */
using System;
using System.Data;
using System.IO;

using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using BDataManager;

namespace ElleNex
{
    //Класс расширения grid'а (DevExpress.XtraGrid)
    public static class ExtensionsGrid
    {
        /// <summary>
        /// Called when a layout file is missing, with the view and the full path. Callers check the
        /// file again afterwards, so a handler that writes the file keeps it from being overwritten
        /// by a save of the current layout.
        /// </summary>
        public delegate void MissingLayoutEventHandler(GridView view, string fileName);


        /// <summary>
        /// Returns null when the view is not a GridView, because of the as cast.
        /// </summary>
        public static GridView GetView(this BaseView view)
        {
            return view as GridView;
        }

        /// <summary>
        /// Produces one ColumnData per group summary item whose type is neither Custom nor None,
        /// skipping the item equal to ignoreGroupSummaryItem. Each name comes from the
        /// ColumnNamePattern setting, with {0} as the summary type and {1} as the field name.
        /// </summary>
        public static ColumnsCollection GetGroupSummaruColumnsCollection(this GridView view, GridGroupSummaryItem ignoreGroupSummaryItem)
        {
            ColumnsCollection columns = new ColumnsCollection();
            try
            {
                foreach (GridGroupSummaryItem item in view.GroupSummary)
                {
                    if ((item.SummaryType != SummaryItemType.Custom)
                        && (item.SummaryType != SummaryItemType.None))
                    {
                        if (ignoreGroupSummaryItem != null && item.Equals(ignoreGroupSummaryItem))
                            continue;

                        ColumnData fColumnData = new ColumnData();
                        fColumnData.Name = string.Format(ElleNex.Properties.Settings.Default.ColumnNamePattern,
                            item.SummaryType, item.FieldName);
                        // Whether two entries count as duplicates depends on how ColumnsCollection
                        // compares ColumnData items.
                        if (!columns.Contains(fColumnData))
                            columns.Add(fColumnData);
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions reach the caller unchanged.
                throw;
            }
            return columns;
        }

        /// <summary>
        /// Lists the grid columns in collection order, one ColumnData named by FieldName each, with
        /// no duplicate check. On an error it reports it and returns the items built so far.
        /// </summary>
        public static ColumnsCollection GetResultColumnsCollecton(this GridColumnCollection columns)
        {
            ColumnsCollection result = new ColumnsCollection();
            try
            {
                foreach (GridColumn column in columns)
                {
                    // Создание объекта представляющего колонку лижета.
                    ColumnData cData = new ColumnData();
                    cData.Name = column.FieldName;
                    result.Add(cData);
                }
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Copy, "", false, false);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when every step below completes. Any exception, such as a DataSet with
        /// no tables failing at Tables[0], is reported and gives false.
        /// </summary>
        public static bool SetDataSource(this GridControl grd, DataSet dataSet, bool useLayout, MissingLayoutEventHandler missingFile)
        {
            bool result = false;
            try
            {
                grd.DataSource = dataSet;

                // Определение того, каким должен быть параметр объекта представления Master определяемый по деталям...
                bool FMaster = dataSet.Tables.Contains(ElleNex.Properties.Settings.Default.NameMaster);
                if (FMaster)
                    grd.DataMember = ElleNex.Properties.Settings.Default.NameMaster;
                else
                    grd.DataMember = dataSet.Tables[0].TableName;

                grd.ForceInitialize();
                grd.ViewCollection[0].ViewCaption = dataSet.Tables[0].TableName;

                // Each relation becomes a detail level: a non-editable GridView used as the level
                // template, keyed by the relation name, with columns generated from the relation's
                // child table.
                for (int i = 0; i < dataSet.Relations.Count; i++)
                {
                    string fDataMember = dataSet.Relations[i].RelationName;
                    GridView fView = new GridView();
                    fView.GridControl = grd;

                    fView.ViewCaption = fDataMember;
                    fView.OptionsBehavior.Editable = false;
                    GridLevelNode fChildNode = new GridLevelNode();
                    fChildNode.LevelTemplate = fView;
                    fChildNode.RelationName = fDataMember;
                    grd.LevelTree.Nodes.Add(fChildNode);

                    fView.PopulateColumns(dataSet.Relations[i].ChildTable);
                    grd.ViewCollection.Add(fView);
                }

                // The top view is made read-only with master view mode enabled, and the first row
                // is focused.
                bool FMainIsReadOnly = true;
                // Определение и форматирование столбцов.
                GridView FView = grd.ViewCollection[0] as GridView;
                FView.OptionsDetail.EnableMasterViewMode = FMainIsReadOnly;
                FView.OptionsBehavior.ReadOnly = FMainIsReadOnly;
                FView.FocusedRowHandle = 0;
                // Handles the top view and every detail view added above, in ViewCollection order.
                for (int i = 0; i < grd.ViewCollection.Count; i++)
                {
                    GridView FGridView = grd.ViewCollection[i] as GridView;
                    if (useLayout)
                    {
                        // Layouts live in a Layouts folder resolved against the current directory.
                        // For example, a grid named grdMain with level name Orders uses
                        // Layouts\grdMain-Orders.lyt.
                        string fLayoutFileName = Path.GetFullPath(
                            string.Format("Layouts\\{0}-{1}.lyt", grd.Name, grd.ViewCollection[i].LevelName));

                        // Если файл не найден, то вызывается событие, если есть его обработчик...
                        if (!File.Exists(fLayoutFileName))
                        {
                            // With no handler, and only when a master table is bound, the master
                            // column is hidden before the first save, so the saved layout keeps it
                            // hidden.
                            if (missingFile != null)
                                missingFile(FGridView, fLayoutFileName);
                            else
                                if (FMaster)
                                {
                                    // The Columns indexer looks a column up by field name. The
                                    // branch without layouts uses ColumnByName, which matches the
                                    // column Name instead.
                                    GridColumn fMasterColumn = FGridView.Columns[ElleNex.Properties.Settings.Default.MasterColumnName];
                                    if (fMasterColumn != null)
                                    {
                                        fMasterColumn.Visible = false;
                                        fMasterColumn.OptionsColumn.ShowInCustomizationForm = false;
                                    }
                                }
                            if (!File.Exists(fLayoutFileName))
                                FGridView.LayoutSave(fLayoutFileName);
                        }

                        // Also runs right after a first save, so the view is reloaded from the
                        // layout it just wrote, using FullLayout options.
                        if (File.Exists(fLayoutFileName))
                            grd.ViewCollection[i].RestoreLayoutFromXml(fLayoutFileName, OptionsLayoutBase.FullLayout);
                    }
                    else
                        if (FMaster)
                        {
                            GridColumn fColumn = FGridView.Columns.ColumnByName(ElleNex.Properties.Settings.Default.MasterColumnName);
                            if (fColumn != null)
                            {
                                fColumn.Visible = false;
                                fColumn.OptionsColumn.ShowInCustomizationForm = false;
                            }
                        }
                }
                result = true;
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Copy, "", false, false);
            }
            return result;
        }

        /// <summary>
        /// Scans row handles 0 through RowCount - 1 and compares DataRow references. Group rows
        /// have negative handles and are never checked.
        /// </summary>
        public static int FindRowHandleByDataRow(this GridView view, DataRow row)
        {
            // Stays InvalidRowHandle for a null row, or for a row that is not among the view's
            // rows, for example because it was filtered out.
            int result = GridControl.InvalidRowHandle;
            try
            {
                if (row != null)
                {
                    for (int rowHandle = 0; rowHandle <= view.RowCount - 1; rowHandle++)
                    {
                        if (row == view.GetDataRow(rowHandle))
                        {
                            result = rowHandle;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Copy, "", false, false);
            }
            return result;
        }

        /// <summary>
        /// Returns false only when an exception occurs.
        /// </summary>
        public static bool LayoutLoad(this GridView view, string fileName, MissingLayoutEventHandler missingFile)
        {
            bool result = false;
            try
            {
                // When the file is missing, the view keeps its current layout: the handler may
                // create the file, otherwise the current layout is written. It returns true
                // without restoring anything.
                if (!File.Exists(fileName))
                {
                    if (missingFile != null)
                        missingFile(view, fileName);

                    if (!File.Exists(fileName))
                        view.LayoutSave(fileName);

                    return true;
                }
                else
                {
                    // AddNewColumns and RemoveOldColumns let the saved layout follow the view's
                    // current columns. Appearance is restored, but not every column option.
                    var FOptions = new OptionsLayoutGrid();
                    FOptions.Columns.AddNewColumns = true;
                    FOptions.Columns.RemoveOldColumns = true;
                    FOptions.Columns.StoreAllOptions = false;
                    FOptions.StoreAppearance = true;
                    view.RestoreLayoutFromXml(fileName, FOptions);
                    result = true;
                }
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Copy, "", false, false);
            }
            return result;
        }

        public static bool LayoutSave(this GridView view, string fileName)
        {
            bool result = false;
            try
            {
                FileStream fs = null;
                // An existing file is truncated and rewritten. Otherwise CreateNew makes a new
                // file.
                if (File.Exists(fileName))
                    fs = File.Open(fileName, FileMode.Truncate);
                else
                    fs = File.Open(fileName, FileMode.CreateNew);

                // Filtering is turned off on every column of the live view before saving, so the
                // saved layout also has filtering disabled.
                foreach (GridColumn column in view.Columns)
                    column.OptionsFilter.AllowFilter = false;

                var FOptions = new OptionsLayoutGrid();
                FOptions.Columns.AddNewColumns = true;
                FOptions.Columns.RemoveOldColumns = true;
                FOptions.Columns.StoreAllOptions = false;
                FOptions.StoreAppearance = true;
                view.SaveLayoutToStream(fs, FOptions);
                fs.Close();
                fs.Dispose();

                // Success means only that the file exists afterwards. Any exception is swallowed
                // and gives false.
                result = File.Exists(fileName);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// A null stream from StringToStream gives false. Other errors reach the caller.
        /// </summary>
        public static bool LayoutLoadFromString(this GridView toView, string layout)
        {
            bool result = false;
            try
            {
                MemoryStream layoutStream = ZalriLor.Functions.StringToStream(layout);
                if (layoutStream != null)
                {
                    OptionsLayoutGrid options = new OptionsLayoutGrid();
                    options = new OptionsLayoutGrid();
                    options.StoreAppearance = true;
                    // AddNewColumns is false, so columns present only in the string are not
                    // created. RemoveOldColumns drops view columns that are missing from it.
                    options.Columns.StoreAllOptions = true;
                    options.Columns.RemoveOldColumns = true;
                    options.Columns.AddNewColumns = false;
                    // Rewinds the stream so the restore reads the layout from its start.
                    layoutStream.Seek(0, SeekOrigin.Begin);

                    toView.RestoreLayoutFromStream(layoutStream, options);

                    layoutStream.Close();
                    layoutStream.Dispose();

                    result = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Serializes the view's layout, including appearance, into a string using the same options
        /// as LayoutLoadFromView. Errors reach the caller.
        /// </summary>
        public static string LayoutGetString(this GridView view)
        {
            string result = string.Empty;
            try
            {
                Stream layoutStream = new MemoryStream();
                OptionsLayoutGrid options = new OptionsLayoutGrid();
                options.Columns.AddNewColumns = false;
                options.Columns.RemoveOldColumns = true;
                options.Columns.StoreAllOptions = false;
                options.StoreAppearance = true;
                view.SaveLayoutToStream(layoutStream, options);
                if (layoutStream != null)
                {
                    result = ZalriLor.Functions.StreamToString(layoutStream);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Copies a layout from fromView to toView through an in-memory stream, without touching
        /// the file system. Errors reach the caller.
        /// </summary>
        public static bool LayoutLoadFromView(this GridView toView, GridView fromView)
        {
            bool result = false;
            try
            {
                Stream layoutStream = new MemoryStream();
                OptionsLayoutGrid options = new OptionsLayoutGrid();
                options.Columns.AddNewColumns = false;
                options.Columns.RemoveOldColumns = true;
                options.Columns.StoreAllOptions = false;
                options.StoreAppearance = true;
                fromView.SaveLayoutToStream(layoutStream, options);
                if (layoutStream != null)
                {
                    options = new OptionsLayoutGrid();
                    options.StoreAppearance = true;
                    options.Columns.StoreAllOptions = false;
                    options.Columns.RemoveOldColumns = true;
                    options.Columns.AddNewColumns = false;
                    // SaveLayoutToStream leaves the position at the end of the stream. Without
                    // this rewind, the restore would start reading at the end of the data.
                    layoutStream.Seek(0, SeekOrigin.Begin);

                    toView.RestoreLayoutFromStream(layoutStream, options);

                    layoutStream.Close();
                    layoutStream.Dispose();

                    result = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Removes all columns between BeginUpdate and EndUpdate, so the view is updated once.
        /// EndUpdate sits in finally so the update lock is released even if removing the columns
        /// throws.
        /// </summary>
        public static void Clear(this GridView view)
        {
            try
            {
                view.BeginUpdate();
                view.Columns.Clear();
            }
            catch (Exception)
            {
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Detaches the data source and refreshes the grid. Errors are swallowed.
        /// </summary>
        public static void Clear(this GridControl grid, GridView view)
        {
            try
            {
                grid.DataSource = null;
                grid.ForceInitialize();
                grid.RefreshDataSource();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches column Name, not FieldName, with a case-sensitive ordinal comparison, and
        /// returns the first match or null. A column made by AddColumn for field Price is found as
        /// "_Price".
        /// </summary>
        public static GridColumn GetColumn(this GridView view, string columnName)
        {
            GridColumn result = null;
            try
            {
                foreach (GridColumn column in view.Columns)
                    if (string.Equals(column.Name, columnName))
                    {
                        result = column;
                        break;
                    }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// The column is named "_" plus the field name. If a step fails, the error is reported and
        /// the column object is still returned, possibly without having been added to the view.
        /// </summary>
        public static GridColumn AddColumn(this GridView view, string caption, string fieldName, bool visible, int visibleIndex, int width, bool readOnly, bool allowFilter)
        {
            GridColumn result = new GridColumn();

            try
            {
                // Определение имени колонки представления...
                result.Caption = caption;
                result.FieldName = fieldName;
                result.Name = "_" + fieldName;

                result.OptionsFilter.AllowFilter = allowFilter;
                result.VisibleIndex = visibleIndex;
                result.Width = width;
                result.Visible = visible;
                result.OptionsColumn.ReadOnly = readOnly;
                view.Columns.Add(result);
            }
            catch (Exception e)
            {
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Copy, "", false, false);
            }

            return result;
        }
    }
}
