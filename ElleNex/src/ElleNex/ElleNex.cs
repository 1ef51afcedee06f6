/*
 * Extends the library's filter editor and defines the column type it filters on. BFilterControl
 * lets ShowMenu subscribers suppress the built-in element menu. It can also fill the focused
 * clause, or a newly added one, with a property, an operator and value operands built from a
 * BListCollection, or retarget the focused clause to another column while resetting its first
 * value. BFilterColumn maps its field's Type to a visual parameter type, and from that builds both
 * the value editor and the clause class the filter control uses for the column.
 */
namespace ElleNex
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Security.Permissions;

	using ZalriLor;
	using Col;
	using FilterComponents;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.Data;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Filtering;
    using DevExpress.Data.Filtering;
    using FilterColumnClauseClass = DevExpress.Data.Filtering.Helpers.FilterColumnClauseClass;

    public partial class BFilterControl : DevExpress.XtraEditors.FilterControl
	{
        /// <summary>
        /// A handler sets consume to true to stop the default element menu from appearing.
        /// </summary>
        public delegate void ShowElementMenuDelegate( DevExpress.XtraEditors.Filtering.ElementType type, DevExpress.XtraEditors.Filtering.FilterControlFocusInfo focusInfo, ref bool consume );

		public BFilterControl()
		{}

        public event ShowElementMenuDelegate ShowMenu;

        /// <summary>
        /// The base menu appears only when at least one ShowMenu handler is attached and none of
        /// them set consume. With no subscribers, no menu is shown at all.
        /// </summary>
        protected override void ShowElementMenu( ElementType type )
        {
            if ( this.ShowMenu != null )
            {
                bool blnConsume = false;

                this.ShowMenu( type, this.FocusInfo, ref blnConsume );

                if ( !blnConsume )
                    base.ShowElementMenu( type );
            }
        }

        /// <summary>
        /// Returns null when focus is on a group or another node that is not a clause.
        /// </summary>
        public ClauseNode GetFocusedClauseNode()
        {
            FilterControlFocusInfo finfo = this.FocusInfo;
            return finfo.Node as ClauseNode;
        }

        /// <summary>
        /// Uses node when it is given, then the focused clause. Failing both, it treats the focused
        /// node as a group, adds a criterion and relies on the new clause taking focus. All
        /// existing value operands are replaced, and an empty values collection leaves the clause
        /// with none. Errors, such as a focused node that is not a group, go to Errors.Handle as
        /// input errors.
        /// </summary>
        public void EditClause( string propertyName , DevExpress.Data.Filtering.Helpers.ClauseType clauseType , BListCollection values , ClauseNode node )
        {
            try
            {
                ClauseNode cnode = node;
                if ( cnode == null )
                {
                    FilterControlFocusInfo finfo = this.FocusInfo;
                    cnode = finfo.Node as ClauseNode;
                }

                if ( cnode == null )
                {
                    FilterControlFocusInfo finfo = this.FocusInfo;
                    GroupNode gn = ( GroupNode )finfo.Node;
                    gn.AddCriterion();
                    finfo = this.FocusInfo;
                    cnode = ( ClauseNode )finfo.Node;
                }

                cnode.FirstOperand.PropertyName = propertyName;
                cnode.Operation = clauseType;
                cnode.AdditionalOperands.Clear();

                OperandValue ov;
                Parameter.ValueSourceTypes tp;

                foreach ( BListItem li in values )
                {
                    ov = new OperandValue();

                    // Each item's Value carries its value source type, and Text carries the
                    // raw value. List items keep their text unchanged, and other sources are
                    // converted through ValueFromFunctionHelper.ConditionValueFormat.
                    tp = ( Parameter.ValueSourceTypes )li.Value;

                    if ( tp == Parameter.ValueSourceTypes.List )
                        ov.Value = li.Text;
                    else
                        ov.Value = BDataManager.ValueFromFunctionHelper.ConditionValueFormat( tp , li.Text );

                    cnode.AdditionalOperands.Add( ov );
                }
            }
            catch ( Exception ex )
            {
                Errors.Handle( ex , ErrorTypes.Input , "" , false , false );
            }
        }

        /// <summary>
        /// The focused node must be a clause and value must name a known column; otherwise the
        /// casts throw, since nothing is caught here. Only the first value operand is reset:
        /// integer, double and date become 0, char becomes "", and DateTime becomes
        /// Globals.DateTimeCorrectMin. Other types keep their old value.
        /// </summary>
        public void SetFocusInfoFirstOperand( string value )
        {
            FilterControlFocusInfo finfo = this.FocusInfo;
            ClauseNode cnode = ( ClauseNode )finfo.Node;
            cnode.FirstOperand.PropertyName = value;
            BFilterColumn bfc = ( BFilterColumn )this.FilterColumns[ value ];
            ParameterTypes tp = Globals.AdoToVisual( bfc.ColumnType );

            if ( cnode.AdditionalOperands != null && cnode.AdditionalOperands.Count > 0 )
            {
                OperandValue ov = ( OperandValue )cnode.AdditionalOperands[ 0 ];

                switch ( tp )
                {
                    case ParameterTypes.Integer:
                        ov.Value = 0;
                        break;
                    case ParameterTypes.Double:
                        ov.Value = 0;
                        break;
                    case ParameterTypes.Char:
                        ov.Value = "";
                        break;
                    case ParameterTypes.Date:
                        ov.Value = 0;
                        break;
                    case ParameterTypes.DateTime:
                        ov.Value = Globals.DateTimeCorrectMin;
                        break;
                }
            }

            // Listeners are notified after the operand has been reset, so they see the new property
            // together with its default value.
            if ( this.PropertyChanged != null ) this.PropertyChanged( this , value );
        }
	}

	/// <summary>
	/// Describes one filterable field with a fixed caption, type and name. It owns the value
	/// editor, which is released in Dispose.
	/// </summary>
	public class BFilterColumn : FilterColumn
	{
		private string strColumnCaption = "";
		private Type tpColumnType = null;
		private string strFieldName = "";

		private RepositoryItem repieFilter = null;
		private FilterColumnClauseClass fcccClass;
		private ParameterTypes ptVisualType = ParameterTypes.Unknown;

		/// <summary>
		/// Optional list values. Only the constructor that takes no visual type or collection fills
		/// it.
		/// </summary>
		private BListCollection colListValues;

		/// <summary>
		/// Maps type to a visual type, then creates Items with a single entry whose value is 1 and
		/// whose text comes from the string table.
		/// </summary>
		public BFilterColumn( string caption , string name , Type type )
		{
			strColumnCaption = caption;
			tpColumnType = type;
			strFieldName = name;
			ptVisualType = Globals.AdoToVisual( type );
			repieFilter = Globals.CreateRepositoryItem( ptVisualType );
			fcccClass = CreateFilterColumnClauseClass( ptVisualType );
			this.Items = new BListCollection();
			this.Items.Add( new BListItem( Globals.ConvertString.GetStr( 4973 ) , 1 ) );
		}

		/// <summary>
		/// The supplied visual type replaces the mapping from type, and Items is left null.
		/// </summary>
		public BFilterColumn( string caption , string name , Type type , ParameterTypes visualType )
		{
			strColumnCaption = caption;
			tpColumnType = type;
			strFieldName = name;
			ptVisualType = visualType;
			repieFilter = Globals.CreateRepositoryItem( ptVisualType );
			fcccClass = CreateFilterColumnClauseClass( ptVisualType );
		}

        /// <summary>
        /// The editor is built from col and the clause class becomes Blob. Items is not filled from
        /// col.
        /// </summary>
        public BFilterColumn( string caption , string name , Type type , BListCollection col )
        {
            strColumnCaption = caption;
            tpColumnType = type;
            strFieldName = name;
            ptVisualType = ParameterTypes.List;
            repieFilter = Globals.CreateRepositoryItem( col );
            fcccClass = CreateFilterColumnClauseClass( ptVisualType );
        }

        public BListCollection Items
        {
            get { return this.colListValues; }
            set { this.colListValues = value; }
        }

        /// <summary>
        /// Integer, Double and DateTime map to Lookup, Char maps to String, and List maps to Blob.
        /// Date, Unknown and any other value stay Generic.
        /// </summary>
        private FilterColumnClauseClass CreateFilterColumnClauseClass( ParameterTypes e )
        {
            FilterColumnClauseClass clsResult = FilterColumnClauseClass.Generic;

            try
            {
                switch ( e )
                {
                    case ParameterTypes.Integer:
                        {
                            clsResult = FilterColumnClauseClass.Lookup;
                            break;
                        }
                    case ParameterTypes.Double:
                        {
                            clsResult = FilterColumnClauseClass.Lookup;
                            break;
                        }
                    case ParameterTypes.Char:
                        {
                            clsResult = FilterColumnClauseClass.String;
                            break;
                        }
                    case ParameterTypes.Date:
                        {
                            clsResult = FilterColumnClauseClass.Generic;
                            break;
                        }
                    case ParameterTypes.DateTime:
                        {
                            clsResult = FilterColumnClauseClass.Lookup;
                            break;
                        }
                    case ParameterTypes.List:
                        {
                            clsResult = FilterColumnClauseClass.Blob;
                            break;
                        }
                    case ParameterTypes.Unknown:
                        {
                            clsResult = FilterColumnClauseClass.Generic;
                            break;
                        }
                    default:
                        break;
                }
            }
            catch ( Exception exp )
            {}

            return clsResult;
        }

        /// <summary>
        /// Disposes the editor once. A second call finds the field null and does nothing to it.
        /// </summary>
        public override void Dispose()
        {
            if ( repieFilter != null )
            {
                repieFilter.Dispose();
                repieFilter = null;
            }

            GC.SuppressFinalize( this );
        }

		public override string ColumnCaption
		{
			get { return strColumnCaption; }
		}

		public override Type ColumnType
		{
			get { return tpColumnType; }
		}
		public override string FieldName
		{
			get { return strFieldName; }
		}
		public override DevExpress.XtraEditors.Repository.RepositoryItem ColumnEditor
		{
			get { return repieFilter; }
		}
		/// <summary>
		/// Columns of this type never show an image.
		/// </summary>
		public override System.Drawing.Image Image
		{
			get { return null; }
		}

		public override FilterColumnClauseClass ClauseClass
		{
			get { return fcccClass; }
		}
	}
}
