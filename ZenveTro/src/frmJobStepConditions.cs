/*
 * Edits one job step condition in a dialog. When the form is shown, it fills the table tree and
 * filter columns from the parent collection and lists the steps the condition can jump to. It then
 * loads the condition's current SQL expression into the filter control. Each change to the filter
 * or to the chosen step parses the filter tree into Conditions again and refreshes the description
 * label. On OK the parse runs once more and writes into _stepCondition; if nothing can be parsed,
 * the dialog stays open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZalriLor;
using BReport.Jobs;
using ElleNex;
using DevExpress.Data.Filtering;
using BFilter.Conditions;
using Col;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;

namespace ZenveTro
{
    public sealed partial class frmJobStepConditions : XtraForm
    {
        /// <summary>
        /// The condition being edited; GetFilterStringData writes into it only after a successful
        /// parse, and the caller reads it back through StepCondition.
        /// </summary>
        private JobStepCondition _stepCondition;
        /// <summary>
        /// Filled by reference in FillTree on Shown and read by FillConditionFilterSource right
        /// after, so it is null before the form is shown.
        /// </summary>
        private FilterColumnCollection _filterCols;
        private BListCollection _existingSteps;
        private BFilterSourceControl _filterSource;
        /// <summary>
        /// Rebuilt every time a field element's menu is requested and hidden when a table node is
        /// picked.
        /// </summary>
        private BPopup dragDropPopup;

        #region constructors
        /// <summary>
        /// Only stores the condition; nothing is loaded until the Shown event, so the parent
        /// collection must be set by then.
        /// </summary>
        public frmJobStepConditions(JobStepCondition condition)
        {
            _stepCondition = condition;
            InitializeComponent();
        }
        #endregion

        #region properties
        public string FilterString { get; set; }
        public BListCollection ExistingSteps { set { _existingSteps = value; } }           
        public JobStepCondition StepCondition { get { return _stepCondition; } }
        #endregion

        #region events        
        #region form events
        /// <summary>
        /// FillTree must run first because it supplies _filterCols to FillConditionFilterSource. If
        /// the condition has no goto step yet, it takes the combo's current item, which is index 0,
        /// the first fixed step, after LoadJobSteps. Any exception is reported through
        /// Errors.Handle and leaves the form partly filled.
        /// </summary>
        private void frmJobStepConditions_Shown(object sender, EventArgs e)
        {
            try
            {
                _stepCondition.ParentCollection.FillTree(ref this.dbTables, ref _filterCols);                                            
                LoadJobSteps();
                GoToStepData step = _stepCondition.GotoStep;
                if (null != step)
                {
                    // Fixed steps are matched by their enum key and job steps by their string key,
                    // with a different flag passed to SelectListItem for each.
                    if (step.FixedStepKey != FixedSteps.None)
                        BUtility.SelectListItem(cbJobSteps, step.FixedStepKey, true, true);
                    else
                        BUtility.SelectListItem(cbJobSteps, step.StepKey, false, true);                                                
                }
                else
                    _stepCondition.GotoStep = GetSelectedStep();

                _filterSource = BUtility.CreateConditionFilterSource();
                BUtility.FillConditionFilterSource(_filterSource, _filterCols);

                fcDefinition.FilterSource = _filterSource;
                // Two filters are appended in order: the logical operator menu result first, then
                // the condition rendered as an SQL expression.
                BUtility.AppendFilterToCollection(fcDefinition, BUtility.ShowLogicalOperatorMenu(this));
                BUtility.AppendFilterToCollection(fcDefinition, JobStepCondition.ToStringR(_stepCondition, 0, Condition.DescriptionType.SQLExpression, false, true));

                lDescription.Text = JobStepCondition.ToStringR(_stepCondition, 0, Condition.DescriptionType.Description, false, true);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", true, false);
            }
        }
        private void cbJobs_EditValueChanged(object sender, EventArgs e)
        {
            EnableDisableOK(false);
        }
        #endregion

        #region combobox events
        /// <summary>
        /// Rebuilds the list from scratch: seven fixed steps, then a single "NEW" marker with
        /// FixedSteps.None, then every job step except the one that owns this condition. For a job
        /// with steps A, B, C where the condition belongs to B, the items are 7 fixed, NEW, A, C,
        /// which makes 10 in total.
        /// </summary>
        private void LoadJobSteps()
        {
            //Load fixed steps first
            try
            {
                 cbJobSteps.Properties.Items.Clear();
                cbJobSteps.Properties.Items.Add(new BListItem(Properties.Resources.PreviousLeaseInactivity, FixedSteps.PreviousLeaseInactivity, true));
                cbJobSteps.Properties.Items.Add(new BListItem(Properties.Resources.LastPeriodStatement, FixedSteps.LastPeriodStatement, true));
                cbJobSteps.Properties.Items.Add(new BListItem(Properties.Resources.ThisLease, FixedSteps.ThisLease, true));
                cbJobSteps.Properties.Items.Add(new BListItem(Properties.Resources.TemplateEmail, FixedSteps.TemplateEmail, true));
                cbJobSteps.Properties.Items.Add(new BListItem(Properties.Resources.ClientInvoiceAndStatement, FixedSteps.ClientInvoiceAndStatement, true));
                cbJobSteps.Properties.Items.Add(new BListItem(Properties.Resources.ActivityProcessing, FixedSteps.ActivityProcessing, true));
                cbJobSteps.Properties.Items.Add(new BListItem(Properties.Resources.Invoicing, FixedSteps.Invoicing, true));

                Job currentJob = null;

                // If the job cannot be reached, currentJob stays null and only the fixed steps are
                // listed.
                try
                {
                    currentJob = _stepCondition.ParentCollection.Job;
                }
                catch (Exception ex){}
                bool newItemAdded = false;
                if ((null != currentJob) && (currentJob.Steps.Count > 0))
                {
                    foreach (JobStep step in currentJob.Steps)
                    {
                          if (step != _stepCondition.ParentCollection.JobStep)
                          {
                              // The marker is added at most once, and only when at least one other
                              // step exists.
                              if (!newItemAdded)
                              {
                                  cbJobSteps.Properties.Items.Add(new BListItem("NEW", FixedSteps.None));
                                  newItemAdded = true;
                              }
                              cbJobSteps.Properties.Items.Add(new BListItem(step.Description, step.Key, false));
                          }
                    }     
                }
                cbJobSteps.SelectedIndex = 0;   
                if (null == _stepCondition.GotoStep)
                    EnableDisableOK(false);
            }
            catch (Exception ex)
            {
            }
        }
        private void cbJobSteps_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateFilterString();
        }
        /// <summary>
        /// Returns null when nothing is selected. An item whose Tag is boolean true becomes a fixed
        /// step with an empty key; any other item becomes a step keyed by its value converted to a
        /// string, with FixedSteps.None.
        /// </summary>
        private GoToStepData GetSelectedStep()
        {
            GoToStepData step = null;
            BListItem item = cbJobSteps.SelectedItem as BListItem;
            if (null != item)
            {
                if ((null != item.Tag) && (item.Tag is bool) && ((bool)item.Tag))
                    step = new GoToStepData("", (FixedSteps)item.Value);
                else
                     step = new GoToStepData(Convert.ToString(item.Value), FixedSteps.None);
            }
            return step;
        }  
        #endregion
       
        #region button events

        /// <summary>
        /// The flag does not toggle a button. A false call only recurses once with true. On both
        /// passes, a selected item whose value is FixedSteps.None (the NEW marker) moves the
        /// selection back one place, so the marker cannot stay chosen. The true pass refreshes
        /// GotoStep only when one already exists, then redraws the description.
        /// </summary>
        private void EnableDisableOK(bool e)
        {
            try
            {
                BListItem item = (BListItem)cbJobSteps.SelectedItem;
                if (item.Value is FixedSteps)
                {
                    if ((FixedSteps)item.Value == FixedSteps.None)
                        cbJobSteps.SelectedIndex--;
                }
                if (!e)
                    EnableDisableOK(true);
                else
                {
                    if ((null != item) &&
                        (null != _stepCondition.GotoStep))
                        _stepCondition.GotoStep = GetSelectedStep();
                    lDescription.Text = JobStepCondition.ToStringR(_stepCondition, Condition.DescriptionType.Description, false);
                }

            }
            catch (Exception ex)
            {
            }

        }
        /// <summary>
        /// bOK carries DialogResult.OK, so the form closes unless this resets the result to None
        /// after a failed parse.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {                       
            if (!GetFilterStringData())
                DialogResult = DialogResult.None;
        }
        #endregion
  
        #region fcDefinition events
        /// <summary>
        /// Acts only on property (field) elements, and sets handled to suppress the default menu.
        /// The popup with dbTables is placed just right of the field label and shifted by the
        /// horizontal scroll. For example, a label at X=40 with width 60 and a scroll of 20 gives X
        /// = 100 - 20 = 80.
        /// </summary>
        private void ShowDragDropForm(ElementType toTargetType, FilterControlFocusInfo info, ref bool handled)
        {
            if (info.FocusedElementType == ElementType.Property)
            {
                handled = true;
                FilterLabelInfoTextViewInfo lblInfoTextVI = fcDefinition.ViewInfo.GetRow(info.Node).Items[0] as FilterLabelInfoTextViewInfo;
                Point ptLocation = lblInfoTextVI.Bounds.Location;
                ptLocation.X = ptLocation.X + lblInfoTextVI.Bounds.Width;

                if (null != dragDropPopup)
                    dragDropPopup = null;
                dragDropPopup = BUtility.NewPopupFormForDragDrop(PopupType.None);
                BUtility.AlignPopup(dragDropPopup, dbTables, fcDefinition, ptLocation.Y, -fcDefinition.HorizontalScrollBar.Value + ptLocation.X, Position.BottomLeft, 0);
            }
        }
        /// <summary>
        /// The clicked node's key becomes the field of the condition element currently being
        /// edited.
        /// </summary>
        private void dbTables_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (null != dragDropPopup)
                dragDropPopup.HidePopup();

            BUtility.AddFilterToConditionElement(fcDefinition, Convert.ToString(((BDBTree.DBNode)e.Node).NodeKey));
        }
        private void fcDefinition_FilterChanged(object sender, FilterChangedEventArgs e)
        {
            UpdateFilterString();
        }
        /// <summary>
        /// Runs on every filter change and on every step selection. The parsed logical operator is
        /// not written back here; only the conditions and the goto step are.
        /// </summary>
        private void UpdateFilterString()
        {
            try
            {
                // This path edits the parent's StepCondition rather than _stepCondition.
                JobStepConditions condition = _stepCondition.ParentCollection;
                JobStepCondition sCondition = condition.StepCondition;
                Condition.LogicalOperators logicalOperator = sCondition.LogicalOperator;
                sCondition.StepCondition = ParseFilterControlElement(ref logicalOperator);
                sCondition.GotoStep = GetSelectedStep();
                lDescription.Text =  JobStepCondition.ToStringR(sCondition, Condition.DescriptionType.Description, false);                
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", true, false);
            }
        }
        /// <summary>
        /// Returns true only when the filter tree yields Conditions. Only then are the conditions,
        /// the operator and the goto step copied into _stepCondition, so a failed parse leaves it
        /// as it was.
        /// </summary>
        private bool GetFilterStringData()
        {
            bool fSaved = false;
            try
            {
                Condition.LogicalOperators logicalOperator = _stepCondition.LogicalOperator;
                Conditions conditions = ParseFilterControlElement(ref logicalOperator);

                fSaved = conditions != null;

                if (fSaved)
                {
                    _stepCondition.StepCondition = conditions;
                    _stepCondition.LogicalOperator = logicalOperator;
                    _stepCondition.GotoStep = GetSelectedStep();                    
                }

            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", true, false);
            }
            return fSaved;
        }        
        /// <summary>
        /// Strips one pair of enclosing brackets, so "[Amount]" becomes "Amount", "[]" becomes ""
        /// and "Amount" is returned unchanged. A null input throws inside the try, is reported, and
        /// null is returned.
        /// </summary>
        private string PrepareFieldValue(string fieldValue)
        {
            string retVal = fieldValue;

            try
            {
                if ((fieldValue.StartsWith("[")) && (fieldValue.EndsWith("]")))
                    retVal = fieldValue.Substring(1, fieldValue.Length - 2);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", true, false);
            }

            return retVal;
        }
        /// <summary>
        /// Anything that is not an OperandValue fails the cast, is reported as a warning, and
        /// yields null.
        /// </summary>
        private object PrepareValue(object value)
        {
            object retVal = null;

            try
            {
                retVal = BUtility.GetConstValue((OperandValue)value);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", true, false);
            }

            return retVal;
        }
        /// <summary>
        /// Maps seven binary operators; any other operator type leaves Comparisons.Unknown.
        /// </summary>
        private static Comparisons ToComparisons(DevExpress.Data.Filtering.BinaryOperatorType opType)
        {
            Comparisons comparisons = Comparisons.Unknown;

            try
            {
                switch (opType)
                {
                    case DevExpress.Data.Filtering.BinaryOperatorType.Equal: comparisons = Comparisons.Equals; break;
                    case DevExpress.Data.Filtering.BinaryOperatorType.Like: comparisons = Comparisons.Like; break;
                    case DevExpress.Data.Filtering.BinaryOperatorType.Less: comparisons = Comparisons.Less; break;
                    case DevExpress.Data.Filtering.BinaryOperatorType.Greater: comparisons = Comparisons.Greater; break;
                    case DevExpress.Data.Filtering.BinaryOperatorType.GreaterOrEqual: comparisons = Comparisons.GreaterOrEqual; break;                    
                    case DevExpress.Data.Filtering.BinaryOperatorType.NotEqual: comparisons = Comparisons.DoesNotEqual; break;
                    case DevExpress.Data.Filtering.BinaryOperatorType.LessOrEqual: comparisons = Comparisons.LessOrEqual; break;                    
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", true, false);
            }

            return comparisons;
        }
        /// <summary>
        /// Handles three cases: a group root, a single ungrouped criterion, and an empty or
        /// non-extractable root. The last case returns null and leaves logicalOperator unchanged,
        /// which is what makes OK keep the dialog open.
        /// </summary>
        private Conditions ParseFilterControlElement(ref Condition.LogicalOperators logicalOperator)
        {
            Conditions conditions = null;
            try
            {
                if (fcDefinition.OperatorElement is GroupOperator)
                {
                    GroupOperator groupOperator = fcDefinition.OperatorElement as GroupOperator;
                    if (BUtility.ConditionCanBeAxtracted(BUtility.GetFilterElement(groupOperator, null)))                    
                    {
                        CriteriaOperatorCollection innerNodes = BUtility.GetOperands(groupOperator);
                        conditions = BUtility.NewConditions(_stepCondition.FindSource());
                        ParseFilterElements(ref conditions, innerNodes);
                        // Cast by underlying value, so the LogicalOperators members must share
                        // GroupOperatorType's numbering.
                        logicalOperator = (Condition.LogicalOperators)groupOperator.OperatorType;
                    }
                }
                else if (null != fcDefinition.OperatorElement)
                {
                    CriteriaOperator opElement = fcDefinition.OperatorElement;
                    if (BUtility.ConditionCanBeAxtracted(BUtility.GetFilterElement(opElement, null)))                    
                    {
                        // A single, ungrouped criterion goes into new conditions, as a group's
                        // do, and is always treated as AND.
                        conditions = BUtility.NewConditions(_stepCondition.FindSource());
                        BUtility.ClearConditions(conditions);
                        ParseFilterElements(ref conditions, opElement);
                        logicalOperator = Condition.LogicalOperators.And;
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", true, false);
            }

            return conditions;
        }        
        /// <summary>
        /// Clears once, then lets each operand add its part in order through the overload that
        /// takes a single criterion.
        /// </summary>
        private void ParseFilterElements(ref Conditions conditions, CriteriaOperatorCollection criteria)
        {
            BUtility.ClearConditions(conditions);                                                           
            foreach (var c in criteria)
                ParseFilterElements(ref conditions, c);
        }
        #endregion

        #endregion        
    }
}
