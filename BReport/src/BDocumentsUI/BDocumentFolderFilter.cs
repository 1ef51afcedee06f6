/*
 * Wraps a filter editor with a caption and a description label, and converts the criteria the user
 * builds into a Condition tree. Init stores the document folder and source condition, loads the
 * filter control and shows the first description. When the user clicks a clause element, ShowMenu
 * leads to ShowElementMenu, which opens a column or property dialog according to
 * VariableCollectionType. The dialog's result is written back with EditClause, and each filter
 * change rebuilds the Condition recursively from the CriteriaOperator tree and refreshes
 * lDescription. The fClick flag is shared between the dialog paths and NodesCollectionChanged so
 * that a clause written by a dialog does not reopen the dialog.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using BFilter;
using BFilter.Conditions;

using ElleNex;
using BSource;

using BDocuments;

using BDataManager;

using ZalriLor;

using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;



using System.Xml.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.ViewInfo;



namespace BDocumentsUI {
    public partial class BDocumentFolderFilter : XtraUserControl {

        /// <summary>
        /// Only builds the designer controls; the folder, the condition and the filter source stay
        /// unset until Init is called.
        /// </summary>
        public BDocumentFolderFilter() {
            InitializeComponent();
        }

        /// <summary>
        /// Columns already known to the filter. ShowOutputColumnsFilterForm appends columns picked
        /// in the dialog, and Fields or the four-argument Init can replace the collection. When it
        /// is null, no new column is registered.
        /// </summary>
        private ColumnsCollection _fields = new ColumnsCollection();

        /// <summary>
        /// Applied to the layout only when the CaptionWidth setter runs, which Init does once.
        /// </summary>
        private int _captionWidth = 100;

        /// <summary>
        /// The ref parameter lets a handler replace the criteria before conversion. It is raised
        /// only when the root element is a single operator, never for a root group.
        /// </summary>
        public delegate void ProcessConditionEventHandler(ref CriteriaOperator condition);
        public event ProcessConditionEventHandler ProcessCondition = null;

       

        /// <summary>
        /// Chooses the dialog that ShowElementMenu opens; the default value 0 selects
        /// OutputColumns.
        /// </summary>
        public enum VariableCollectionTypes {

            [Description("OutputColumns")]
            OutputColumns = 0,

            [Description("Property Fields")]
            Property = 1
        }

        private VariableCollectionTypes _variableCollectionType;
        public VariableCollectionTypes VariableCollectionType {
            get {
                return this._variableCollectionType;
            }
            set {
                _variableCollectionType = value;
            }
        }

        /// <summary>
        /// Reads and writes the label text directly, so there is no backing field.
        /// </summary>
        [Description("Gets or sets the caption's text.")]
        [SettingsBindable(true)]
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string Caption {
            get {
                return this.lCaption.Text;
            }
            set {
                this.lCaption.Text = value;
            }
        }

        public int CaptionWidth {
            get {
                return this._captionWidth;
            }
            // Places the filter control right of the caption and gives it the rest of the
            // control's current width, keeping its top and height. For example, Width 497 and
            // caption width 100 give the filter x = 100 and width 397. Zero hides the caption and
            // lets the filter fill the width. Later resizes do not repeat this layout.
            set {

                this._captionWidth = value;

                int width = this.Width - this._captionWidth;

                this.ucFilter.SetBounds(this._captionWidth, this.ucFilter.Top, width, this.ucFilter.Height);

                this.lCaption.Visible = (this._captionWidth == 0) ? false : true;
            }
        }

        /// <summary>
        /// The source condition. Its Descendents are copied into every rebuilt condition, and Init
        /// uses it to seed the filter control. Setting it directly does not refresh the display.
        /// </summary>
        private Condition _condition;
        public Condition Condition {
            get {
                return this._condition;
            }
            set {
                this._condition = value;
            }
        }

        /// <summary>
        /// Passed to both dialogs; its Props receive any new output column, so it must be set
        /// before a new column is chosen.
        /// </summary>
        private BDocuments.DocumentFolder _documentFolder;
        public BDocuments.DocumentFolder DocumentFolder {
            get {
                return this._documentFolder;
            }
            set {
                this._documentFolder = value;
            }
        }

        public ColumnsCollection Fields {
            get {
                return _fields;
            }
            set {
                _fields = value;
            }
        }



        /// <summary>
        /// Exceptions raised while a dialog is built or its result applied are reported through
        /// ZalriLor.Errors.Handle and then swallowed.
        /// </summary>
        private void ShowElementMenu(DevExpress.XtraEditors.Filtering.ClauseNode node) {
            try {
                switch (this.VariableCollectionType) {
                    case VariableCollectionTypes.OutputColumns:
                        this.ShowOutputColumnsFilterForm(node);
                        break;
                    case VariableCollectionTypes.Property:
                        this.ShowPropertyFilterForm(node);
                        break;
                }
            } catch (Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }


        /// <summary>
        /// With an existing clause, the dialog is preloaded with the clause's property, operation
        /// and operands, each operand keyed by its 1-based position. For example, a Between clause
        /// over 5 and 9 gives items "1"→5 and "2"→9, and a property operand is shown as its name in
        /// brackets. A null node opens an empty dialog for a new clause.
        /// </summary>
        private void ShowOutputColumnsFilterForm(ClauseNode node) {


            frmTagFilterItem tagFilter = new frmTagFilterItem();
            tagFilter.DocumentFolder = this._documentFolder;

            if (node != null) {
                tagFilter.ColumnName = node.FirstOperand.PropertyName;
                tagFilter.Comparison = node.Operation;
                Col.BListCollection values = new Col.BListCollection();
                for (int i = 0; i < node.AdditionalOperands.Count; i++) {
                    OperandValue operandValue = node.AdditionalOperands[i] as OperandValue;
                    if (!ReferenceEquals(operandValue, null)) {
                        values.Add(new Col.BListItem(Convert.ToString(i + 1), operandValue.Value));
                    } else {
                        OperandProperty operandProperty = node.AdditionalOperands[i] as OperandProperty;
                        values.Add(new Col.BListItem(Convert.ToString(i + 1), ("[" + operandProperty.PropertyName + "]")));
                    }
                }
                tagFilter.ColumnValues = values;
            }

            // fClick is raised around EditClause so that the FilterChanged event this edit
            // triggers does not open a dialog again. After that the description is rebuilt.
            if (tagFilter.ShowDialog() == DialogResult.OK) {

                fClick = true;

                string selectedColumnName = ZalriLor.Functions.Enum.GetText(VariableOriginTypes.Column) + tagFilter.ColumnName;
                if (this._fields != null) {
                    // A column not yet in _fields is given the type named by the dialog, added to
                    // the collection and registered in the folder's Props as "name,full type
                    // name". The filter control is then told that the focused element changed.
                    if (!this._fields.Contains(tagFilter.ColumnName)) {
                        Type columnType = Type.GetType(tagFilter.ColumnType);
                        ColumnData cd = new ColumnData(tagFilter.ColumnName, columnType);
                        this._fields.Add(cd);
                        int i = Support.AddOutputColumnField(this._documentFolder.Props, string.Format("{0},{1}", tagFilter.ColumnName, columnType.FullName));
                        this.ucFilter.FocusedElementChanged();
                    }
                }


                this.ucFilter.EditClause(selectedColumnName, tagFilter.Comparison, tagFilter.ColumnValues, node);
                fClick = false;

                this.ProcessFilterControl();
            }
        }
        /// <summary>
        /// Works like the column dialog, but registers no field. The chosen property name gets the
        /// same Column origin prefix.
        /// </summary>
        private void ShowPropertyFilterForm(ClauseNode node) {
            frmPropertyFilterItem propertyFilter = new frmPropertyFilterItem();
            propertyFilter.DocumentFolder = this._documentFolder;

            if (node != null) {
                propertyFilter.PropertyName = node.FirstOperand.PropertyName;
                propertyFilter.Comparison = node.Operation;
                Col.BListCollection values = new Col.BListCollection();
                for (int i = 0; i < node.AdditionalOperands.Count; i++) {
                    OperandValue operandValue = node.AdditionalOperands[i] as OperandValue;
                    if (!ReferenceEquals(operandValue, null)) {
                        values.Add(new Col.BListItem(Convert.ToString(i + 1), operandValue.Value));
                    } else {
                        OperandProperty operandProperty = node.AdditionalOperands[i] as OperandProperty;
                        values.Add(new Col.BListItem(Convert.ToString(i + 1), ("[" + operandProperty.PropertyName + "]")));
                    }
                }
                propertyFilter.PropertyValues = values;
            }

            if (propertyFilter.ShowDialog() == DialogResult.OK) {
                fClick = true;
                string selectedPropertyName = ZalriLor.Functions.Enum.GetText(VariableOriginTypes.Column) + propertyFilter.PropertyName;
                this.ucFilter.EditClause(selectedPropertyName, propertyFilter.Comparison, propertyFilter.PropertyValues, node);
                fClick = false;
                this.ProcessFilterControl();
            }
        }


        /// <summary>
        /// For an operation change that no dialog caused, a Between or NotBetween clause opens the
        /// dialog instead of being processed at once; the dialog refreshes the description itself
        /// when it closes with OK. Any other change, or any change made while fClick is set,
        /// refreshes immediately.
        /// </summary>
        private void NodesCollectionChanged(object sender, FilterChangedEventArgs e) {
            bool resumeProcessing = true;
            if (e.Action == FilterChangedAction.OperationChanged) {

                if (fClick == false) {
                    if (X.String.Contains(e.CurrentNode.ToString(), "Between") || X.String.StartsWith(e.CurrentNode.ToString(), "NotBetween")) {
                        resumeProcessing = false; // prevent from looping
                        DevExpress.XtraEditors.Filtering.ClauseNode node = e.CurrentNode as DevExpress.XtraEditors.Filtering.ClauseNode;
                        this.ShowElementMenu(node);
                    }
                }
            }

            if (resumeProcessing == true) {
                this.ProcessFilterControl();
            }
        }
        /// <summary>
        /// Rebuilds the Condition from the current criteria and shows its simple description; any
        /// error is reported instead of thrown.
        /// </summary>
        private void ProcessFilterControl() {
            try {

                Condition condition = this.ProcessFilterControl(false);

                this.lDescription.Text = Support.GetDescription(condition, Condition.DescriptionType.Simple, false, true);
            } catch (Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Builds a new Condition on every call and leaves _condition unchanged apart from copying
        /// its Descendents. A root group turns each operand into a child and copies its operator
        /// through an enum cast, so the numeric values of the two enums must match. A single root
        /// operator goes through ProcessCondition and gets And. An empty filter yields a condition
        /// with no children, and on an error the partly built condition is returned.
        /// </summary>
        public Condition ProcessFilterControl(bool getDescription) {

            BFilter.Conditions.Condition condition = new Condition();
            try {

                if (this._condition != null) {
                    Condition x = _condition;
                    foreach (Col.BListItem li in x.Descendents) {
                        condition.Descendents.Add(li);
                    }
                }

                condition.Conditions = new Conditions(condition);
                Conditions conditions = condition.Conditions;

                if (ucFilter.OperatorElement is GroupOperator) {
                    var group = ucFilter.OperatorElement as GroupOperator;
                    if (CriteriaConditions.IsGroupIsNotEmpty(group)) {
                        CriteriaOperatorCollection clist = group.Operands;
                        this.ProcessFilterControl(ref conditions, clist);
                        condition.LogicalOperator = (Condition.LogicalOperators)group.OperatorType;
                    }
                } else {
                    // Or a single operator
                    if (ucFilter.OperatorElement != null) {
                        CriteriaOperator co = ucFilter.OperatorElement;
                        if (CriteriaConditions.IsGroupIsNotEmpty(co)) {
                            if (this.ProcessCondition != null) {
                                this.ProcessCondition(ref co);
                            }
                            this.ProcessFilterControl(ref conditions, co);
                            condition.LogicalOperator = Condition.LogicalOperators.And;
                        }
                    }
                }

                if (getDescription) {
                    Support.GetDescription(condition, Condition.DescriptionType.Simple, false, false);
                }


            } catch (Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return condition;
        }
        /// <summary>
        /// The target is cleared first, so each call replaces the collection's content instead of
        /// adding to it. A null collection is replaced with a new one created with this control,
        /// and the ref hands it back to the caller.
        /// </summary>
        private void ProcessFilterControl(ref Conditions conditions, CriteriaOperatorCollection criteriaCollection) {

            if (conditions == null) {
                conditions = new Conditions(this);
            }
            conditions.Clear();

            foreach (CriteriaOperator co in criteriaCollection) {
                this.ProcessFilterControl(ref conditions, co);
            }
        }
        /// <summary>
        /// Turns one criteria operator into a Condition that is added to conditions only at the
        /// end, and only if it got a column name or child conditions.
        /// </summary>
        private void ProcessFilterControl(ref Conditions conditions, CriteriaOperator co) {
            string columnName = "";

            Condition condition = Conditions.NewCondition(conditions, false);

            object value = null;
            // ... taking care of operators first.
            if (co is BinaryOperator) {
                // The left operand is cast to OperandProperty, so a binary operator whose left
                // side is not a property throws here. A null right value adds no value.
                BinaryOperator bo = (BinaryOperator)co;
                columnName = URemoveColumnNamePlaceholder(((OperandProperty)bo.LeftOperand).PropertyName);
                condition.Comparison = ProcessFilterControl(bo.OperatorType);
                value = this.ProcessFilterControl((object)bo.RightOperand);
                if (value != null) {
                    condition.Values.Add(value);
                }

            } else if (co is BetweenOperator) {

                // The begin value is added before the end value, so Values[0] is the lower bound.
                // A null bound is skipped, which leaves fewer than two values.
                BetweenOperator bwo = (BetweenOperator)co;

                columnName = URemoveColumnNamePlaceholder(((OperandProperty)bwo.TestExpression).PropertyName);

                condition.Comparison = Comparisons.Between;

                value = this.ProcessFilterControl((object)bwo.BeginExpression);
                if (value != null) {
                    condition.Values.Add(value);
                }

                value = null;
                value = this.ProcessFilterControl((object)bwo.EndExpression);
                if (value != null) {
                    condition.Values.Add(value);
                }

            } else if (co is InOperator) {
                // foreach casts each operand to OperandValue, and null values are dropped. For
                // example, In(1, null, 3) gives Values [1, 3].
                InOperator io = (InOperator)co;

                columnName = URemoveColumnNamePlaceholder(((OperandProperty)io.LeftOperand).PropertyName);

                condition.Comparison = Comparisons.In;

                foreach (OperandValue oValue in io.Operands) {
                    if (oValue.Value != null) {
                        condition.Values.Add(oValue.Value);
                    }
                }
            } else if (co is UnaryOperator) {
                // IsNull becomes Missing on the operand's column. The other handled types set only
                // UnaryOperator and leave the column name empty.
                UnaryOperator unOp = (UnaryOperator)co;
                switch (unOp.OperatorType) {
                    case UnaryOperatorType.IsNull:
                        condition.Comparison = Comparisons.Missing;
                        columnName = URemoveColumnNamePlaceholder(((OperandProperty)unOp.Operand).PropertyName);
                        break;
                    case UnaryOperatorType.Minus:
                        condition.UnaryOperator = UnaryOperators.IsNotNull;
                        break;
                    case UnaryOperatorType.Not:
                        condition.UnaryOperator = UnaryOperators.Not;
                        break;
                    case UnaryOperatorType.BitwiseNot: break;
                    case UnaryOperatorType.Plus: break;
                }

                // Could be this is a 2nd  level group.
                
                if (unOp.OperatorType != UnaryOperatorType.IsNull) {
                    if (condition.Conditions == null) {
                        condition.Conditions = new Conditions(condition);
                    }
                    Conditions subConditions = condition.Conditions;
                    CriteriaOperatorCollection cc = new CriteriaOperatorCollection();
                    cc.Add(unOp.Operand);
                    this.ProcessFilterControl(ref subConditions, cc);
                }
            } else if (co is GroupOperator) {
                // A nested group recurses into its own child collection and casts its operator
                // type in the same way as the root group.
                GroupOperator go = (GroupOperator)co;

                if (condition.Conditions == null) {
                    condition.Conditions = new Conditions(condition);
                }
                Conditions conditions2 = condition.Conditions;

                condition.LogicalOperator = (Condition.LogicalOperators)go.OperatorType;

                this.ProcessFilterControl(ref conditions2, go.Operands);
            }


            // An operator that matched no branch leaves the name empty, and so is dropped unless
            // it got child conditions.
            if (!X.String.IsNullOrEmpty(columnName) || condition.Conditions != null) {
                condition.Element = columnName;
                conditions.Add(condition);
            }
        }
        /// <summary>
        /// Unwraps OperandValue to its raw value; any other operand, such as an OperandProperty, is
        /// returned as it is.
        /// </summary>
        private object ProcessFilterControl(object valueOperand) {

            object value = null;
            try {
                if (valueOperand is OperandValue) {
                    value = ((OperandValue)valueOperand).Value;
                } else {
                    // strings etc...
                    value = valueOperand;
                }
            } catch (Exception ex) {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }

            return value;
        }
        /// <summary>
        /// When the name contains the placeholder marker and starts with "[", the first and last
        /// characters are removed, so a name of length n becomes length n - 2. Any other name is
        /// returned unchanged.
        /// </summary>
        private string URemoveColumnNamePlaceholder(string s) {
            string x = s;
            try {
                if (X.String.Contains(s, "[[^^__]]")) {
                    if (X.String.StartsWith(s, "[")) {
                        x = s.Substring(1, s.Length - 2);
                    }
                }
            } catch (Exception ex) {
                 ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return x;
        }

        /// <summary>
        /// Binary types with no case here, such as the arithmetic ones, yield Comparisons.Unknown.
        /// </summary>
        private static Comparisons ProcessFilterControl(BinaryOperatorType boType) {
            Comparisons comparison = Comparisons.Unknown;
            try {
                switch (boType) {
                    case BinaryOperatorType.Less:
                        comparison = Comparisons.Less;
                        break;
                    case BinaryOperatorType.LessOrEqual:
                        comparison = Comparisons.LessOrEqual;
                        break;

                    case BinaryOperatorType.Like:
                        comparison = Comparisons.Like;
                        break;

                    case BinaryOperatorType.Greater:
                        comparison = Comparisons.Greater;
                        break;
                    case BinaryOperatorType.GreaterOrEqual:
                        comparison = Comparisons.GreaterOrEqual;
                        break;

                    case BinaryOperatorType.NotEqual:
                        comparison = Comparisons.NotEqual;
                        break;
                    case BinaryOperatorType.Equal:
                        comparison = Comparisons.Equal;
                        break;
                }
            } catch (System.Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return comparison;
        }

        /// <summary>
        /// True only while a dialog result is being written with EditClause; NodesCollectionChanged
        /// reads it.
        /// </summary>
        private bool fClick = false;
        /// <summary>
        /// Handles the filter control's ShowMenu event. Every listed element type marks the event
        /// handled and opens the dialog for the focused clause; when the focused node is not a
        /// ClauseNode, the node is null and the dialog opens empty. For None, handled is left as
        /// received.
        /// </summary>
        private void FocusedElementChanged(ElementType type, FilterControlFocusInfo info, ref bool handled) {

            DevExpress.XtraEditors.Filtering.ClauseNode node = info.Node as DevExpress.XtraEditors.Filtering.ClauseNode;

            switch (info.FocusedElementType) {
                // show context menu
                case ElementType.FieldAction:
                    handled = true;
                    this.ShowElementMenu(node);
                    break;
                case ElementType.NodeAction:
                    handled = true;
                    this.ShowElementMenu(node);
                    break;
                case ElementType.Group:
                    handled = true;
                    this.ShowElementMenu(node);
                    break;
                case ElementType.Value:
                    handled = true;
                    this.ShowElementMenu(node);
                    break;
                case ElementType.Property:
                    handled = true;
                    this.ShowElementMenu(node);
                    break;
                case ElementType.Operation:
                    handled = true;
                    this.ShowElementMenu(node);
                    break;

                    // prevent showing of context menu
                case ElementType.None:
                    break;

            }
        }

        /// <summary>
        /// The folder and condition are stored before the filter control is loaded and the caption
        /// layout applied. An existing condition is turned into its SimpleHeader description and
        /// loaded as the filter text, and the label description is refreshed last. Errors are
        /// reported, not thrown.
        /// </summary>
        public void Init(object filterSource, Condition condition, BDocuments.DocumentFolder documentFolder) {
            try {
                this._documentFolder = documentFolder;
                this._condition = condition;

                this.ucFilter.InitControl(filterSource);

                this.CaptionWidth = this._captionWidth;

                if (condition != null) {
                    string description = Support.GetDescription(condition, Condition.DescriptionType.SimpleHeader, false, true);
                    this.ucFilter.SetConditions(description);
                }
                this.ProcessFilterControl();
            } catch (Exception ex) {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Replaces _fields before the main Init runs, so the columns are in place when dialogs
        /// check for them; null here turns off column registration.
        /// </summary>
        public void Init(object filterSource, Condition condition, BDocuments.DocumentFolder documentFolder, ColumnsCollection fields) {
            _fields = fields;
            this.Init(filterSource, condition, documentFolder);
        }

    }

}
