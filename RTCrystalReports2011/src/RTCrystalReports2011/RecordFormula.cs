/*
 * A settings panel for viewing and editing a Crystal Reports record selection formula, backed by a
 * RecordFormulaData object. Assigning ParentObject fills the formula editor and the checkbox from
 * that data and wires the property grid's handlers. DataUpdate later copies both values back. The
 * Insert button reloads the formula from the report's ReportDocument. The property grid on the
 * right is filled through the NodePrepare action, and choosing a node there inserts its property
 * name into the editor. SetReport stores the report that the grid handlers and the Insert button
 * read through iReport.
 */
using System;
using BReport;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ElleNex;
using ZalriLor;
using BReport.Interfaces;
using BSource;
using CrystalDecisions.CrystalReports.Engine;

namespace RTCrystalReports2011
{
    #region RecordFormula
    public sealed partial class RecordFormula : BReportSettingsControl
    {
        #region "-- VARIABLES --"

        /// <summary>
        /// The data object this panel edits; every handler and DataUpdate read and write it, so it
        /// is set through ParentObject before use.
        /// </summary>
        private RecordFormulaData m_ParentObject;

        #endregion

        #region "-- PROPERTIES --"

        public IReportSettingsControl ParentObject
        {
            // Reading the property sets the base Dirty flag as well as returning the data object.
            get
            {
                base.Dirty = true;
                return this.m_ParentObject;
            }
            set
            {
                // Only a RecordFormulaData is kept; any other value stores null.
                if (value is RecordFormulaData)
                {
                    this.m_ParentObject = value as RecordFormulaData;
                }
                else
                {
                    this.m_ParentObject = null;
                }
                // Runs after every assignment, so the editor, checkbox and grid handlers follow
                // the newly assigned data.
                this.ParentObjectChanged();
            }
        }

        #endregion

        #region "-- FORM EVENTS --"

        /// <summary>
        /// Replaces the editor contents with the record selection formula read from the current
        /// report.
        /// </summary>
        private void btnApplyRecordSelectionFormula_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.progress.Show(this, 10, ApplicationInfo.ApplicationTitle);

                // Formula and editor are cleared first, so both stay empty if the report or its
                // source is missing or the source is not a ReportDocument.
                this.m_ParentObject.Formula = "";

                this.txtFormula.Text = "";

                this.ApplyDesigner(this, this, ApplicationInfo.CrystalReportsMenusInteface);

                if (((this.m_ParentObject.Report) != null))
                {
                    if ((((this.m_ParentObject.Report).ReportSource) != null))
                    {
                        // The report source is used only when it is a ReportDocument; the document
                        // is cached in ReportObject before its RecordSelectionFormula is copied
                        // into Formula.
                        if (((this.m_ParentObject.Report).ReportSource as ReportDocument) != null)
                        {
                            this.m_ParentObject.ReportObject = (this.m_ParentObject.Report).ReportSource as ReportDocument;

                            this.m_ParentObject.Formula = this.m_ParentObject.ReportObject.RecordSelectionFormula;

                            // The editor shows the text produced by ConvertObjectNames from the
                            // data object, not Formula assigned directly.
                            this.txtFormula.Text = TextAssistant.ConvertObjectNames(this.m_ParentObject);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, but the finally block still restores the
                // cursor and hides the progress display.
                throw;
            }
            finally
            {
                this.Cursor = Cursors.Default;

                // Hide is given the same 10 that was passed to Show.
                this.progress.Hide(10);
            }
        }

        #endregion

        #region "-- METHODS --"

        /// <summary>
        /// The two grid handlers are taken off before they are added, so assigning ParentObject
        /// again leaves each subscribed once.
        /// </summary>
        private void ParentObjectChanged()
        {
            // The editor text is built from the data object by ConvertObjectNames rather than
            // copied from Formula.
            this.txtFormula.Text = TextAssistant.ConvertObjectNames(this.m_ParentObject);

            this.chkUseRecordSelectionFormula.Checked = this.m_ParentObject.UseFormula;

            this.propertiesGridControl1.FormulaButtonClick -= new FormulaButtonEventHandler(frmButton_Click);
            this.propertiesGridControl1.FormulaButtonPrepareAction -= new FormulaButtonPrepareActionEventHandler(frmButton_PopulateButtonNeeded);
            this.propertiesGridControl1.FormulaButtonClick += new FormulaButtonEventHandler(frmButton_Click);
            this.propertiesGridControl1.FormulaButtonPrepareAction += new FormulaButtonPrepareActionEventHandler(frmButton_PopulateButtonNeeded);
        }

        #endregion

        #region "-- DATAVIEWER EVENTS --"

        /// <summary>
        /// Copies the editor text and the checkbox state back into the data object; this is the
        /// only path from the panel to Formula and UseFormula.
        /// </summary>
        public override void DataUpdate()
        {
            if (this.txtFormula.Text != null)
            {
                this.m_ParentObject.Formula = this.txtFormula.Text.ToString();
            }

            this.m_ParentObject.UseFormula = this.chkUseRecordSelectionFormula.Checked;
        }

        #endregion

        #region "-- UI EVENTS --"

        /// <summary>
        /// Errors while storing the report are passed to Errors.Handle instead of reaching the
        /// caller.
        /// </summary>
        public override void  SetReport(ReportBase report)
        {
 	        try
            {
                this.iReport.Report = report;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Application, "", false, false);
            }
        }

        /// <summary>
        /// Reruns the NodePrepare branch with null sender and argument. The tree is rebuilt, but
        /// ExpandAll is skipped because no TreeView is passed.
        /// </summary>
        public override void  Refresh()
        {
 	        try
            {
                frmButton_PopulateButtonNeeded(null, ElleNex.BFormulaProperties.PropertyActions.NodePrepare, null);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Application, "", false, false);
            }
        }

        /// <summary>
        /// Acts only when a ToolStripButton tagged "Parameter" is clicked. The report's compiled
        /// source is compiled against its ReportDocument and written back only on success, and then
        /// the panel is closed.
        /// </summary>
        private void frmButton_Click(object sender, FormulaButtonEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.progress.Show(this, 1, ApplicationInfo.ApplicationTitle);


                Report crystalreport = this.iReport.Report as Report;

                if (crystalreport != null)
                {
                    // The Report is used through its ISourceCodeOwner interface to read and
                    // replace CompiledSource.
                    ISourceCodeOwner editorObject = crystalreport;

                    if (editorObject != null)
                    {
                        CodeNamespace propertyNamespace = editorObject.CompiledSource;
                        if (e.ButtonObject is System.Windows.Forms.ToolStripButton) //IS A BUTTON BAR ITEM
                        {
                            System.Windows.Forms.ToolStripButton btn = (System.Windows.Forms.ToolStripButton)e.ButtonObject;
                            string btnName;
                            btnName = btn.Tag.ToString();

                            if (btnName != null)
                            {
                                if ((btnName == "Parameter"))
                                {
                                    // CompileFormula may replace propertyNamespace through the ref
                                    // parameter. The new value is stored only when it returns
                                    // true, so a failed compile leaves CompiledSource as it was.
                                    if ((CrystalEngine.CompileFormula(ref propertyNamespace, crystalreport.ReportDocument, false) == true))
                                    {
                                        editorObject.CompiledSource = propertyNamespace;

                                        this.OnPanelClose();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Application, "", false, false);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles two grid actions. NodePrepare fills the property tree for the current report.
        /// NodeSelectChange inserts the chosen node's property name into the formula editor.
        /// </summary>
        private void frmButton_PopulateButtonNeeded(object sender, ElleNex.BFormulaProperties.PropertyActions action, object userArgument)
        {
            try
            {
                Report crystalreport = this.iReport.Report as Report;

                if (crystalreport != null)
                {
                    if ((action == ElleNex.BFormulaProperties.PropertyActions.NodePrepare))
                    {
                        FilterComponents.Parameter currentparam = null;

                        // When iReport is itself a FilterComponents.Parameter it is passed as the
                        // current parameter; otherwise null is passed.
                        if (this.iReport is FilterComponents.Parameter) currentparam = (FilterComponents.Parameter)this.iReport;

                        FormulaProperties.PopulatePropertyButtons(
                            crystalreport,
                            currentparam,
                            sender,
                            action,
                            this.propertiesGridControl1.Tree,
                            "",
                            "",
                            BReport.PredefinedValues.PredefinedValuesList.Undefined,
                            null,
                            "",
                            true,
                            false,
                            true,
                            IgnorePropertyList.None);

                        // The tree is expanded only when the caller passes a TreeView as
                        // userArgument.
                        System.Windows.Forms.TreeView treeicon = userArgument as System.Windows.Forms.TreeView;
                        if ((treeicon != null))
                        {
                            treeicon.ExpandAll();
                        }
                    }
                    else if ((action == ElleNex.BFormulaProperties.PropertyActions.NodeSelectChange))
                    {
                        if ((userArgument is System.Windows.Forms.TreeNode))
                        {
                            System.Windows.Forms.TreeNode argumentnode = (System.Windows.Forms.TreeNode)userArgument;

                            // The node's Tag is converted to the text that gets inserted.
                            string propertyName = FormulaProperties.GetStringProperty(argumentnode.Tag.ToString(), null, "");

                            // Assigning SelectedText inserts the name at the caret, replacing any
                            // selected text in the editor.
                            this.txtFormula.SelectedText = propertyName;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Application, "", false, false);
            }
        }


        /// <summary>
        /// Each time the panel's visibility changes, the property grid is filled again and the
        /// listed entries are made editable; any error goes to Errors.Handle.
        /// </summary>
        private void RecordFormula_PanelVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                this.propertiesGridControl1.PopulateProperties();

                // The entry keyed "R$" and the entry at index 2 are set to not read-only after the
                // grid is filled.
                this.propertiesGridControl1.VisiblePropertiesPageControl.Properties["R$"].ReadOnly = false;

                this.propertiesGridControl1.VisiblePropertiesPageControl.Properties["R$"].ReadOnly = false;

                this.propertiesGridControl1.VisiblePropertiesPageControl.Properties[2].ReadOnly = false;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Application, "", false, false);
            }
        }


        #endregion

        #region "-- FORM DISPOSE --"

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        	if (disposing) {
        		if (components != null) {
        			components.Dispose();
                }
            }
        	base.Dispose(disposing);
        }
        #endregion
    }
    #endregion
}
