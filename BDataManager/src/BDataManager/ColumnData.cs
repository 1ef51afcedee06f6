/*
 * Holds one grid column's definition and converts it to and from XML. Columns are built either
 * from a name, type and optional parent, or from an XML node through XMLNodeSet. XMLNodeGet writes
 * each property as a text child of a single element. The properties are plain wrappers over the
 * fields, except for three. IMID creates its id on first read, Title falls back to Name, and
 * VisualType is derived from the CLR type. CompareTo orders columns by OrderIndex, which is what
 * ColumnsCollection.Sort relies on.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using ZalriLor;
using ZalriLor.Interfaces;

using FilterComponents;

namespace BDataManager
{
    /// <summary>
    /// Grid column definition: name, CLR type, parent, display settings and value/display role,
    /// ordered by OrderIndex.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public partial class ColumnData : IAttachedFunctionOwner, IIdentifiedMember, IOrdered, IXMLSupport, ICloneable, IComparable
    {
        #region Variables

        /// <summary>
        /// Stays empty until IMID is first read. XMLNodeGet reads this field rather than the
        /// property, so an id that was never read is written without the lazy assignment.
        /// </summary>
        protected Guid _imid;

        private String _strName = "";
        /// <summary>
        /// Only the default constructor and XMLNodeSet set a default here. The name/type
        /// constructors store whatever type the caller passes.
        /// </summary>
        private Type _typeType;
        private int _iOrderIndex = 0;
        private ColumnTypes _type = ColumnTypes.Normal;
        private bool _bIsKey = false;
        /// <summary>
        /// Unlike the other strings, this is not initialised to "". It stays null unless a
        /// constructor or XMLNodeSet sets it, and XMLNodeSet loads "" when the value is absent.
        /// </summary>
        private String _strParent;
        private String _Format = "";
        /// <summary>
        /// Empty means "use Name"; see the Title getter.
        /// </summary>
        private String _Title = "";
        /// <summary>
        /// Holds an operation name picked in the property grid through StringListConverter on the
        /// Subtotal property.
        /// </summary>
        private String _Subtotal = "";
        private bool _visible = true;
        /// <summary>
        /// -1 means no width set; XML loading uses the same default.
        /// </summary>
        private int _Width = -1;

        #endregion

        #region Constructors

        public ColumnData()
        {
            // Resolves the string type by name through BUtility, the same default XMLNodeSet uses
            // when no type is stored.
            _typeType = BUtility.GetType(BConstants.TypeName_String);
        }

        /// <summary>
        /// Name and Parent must be final before the column is added to a ColumnsCollection, because
        /// its key is computed from them at Add time.
        /// </summary>
        public ColumnData(String name, Type type, String parent)
        {
            _strName = name;
            _typeType = type;
            this.Parent = parent;
        }

        public ColumnData(String name, Type type)
        {
            _strName = name;
            _typeType = type;
        }

        public ColumnData(XmlNode node, string password, int options)
        {
            // XMLNodeSet swallows its own exceptions. A malformed node therefore gives a partly
            // filled column instead of an exception, and its bool result is discarded here.
            XMLNodeSet(node, password, options);
        }

        /// <summary>
        /// The element is always named by BConstants.Node_Attributes; the name argument is not
        /// used.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            // Stays null only if CreateElement itself fails. A failure after that returns the
            // element with only the children added so far, because the catch is empty.
            XmlElement xe = null;
            try
            {
                xe = xmlDoc.CreateElement(BConstants.Node_Attributes);
                // Each bool result is overwritten and never checked.
                bool added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Id, _imid);

                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Name, this.Name);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Type, _typeType.FullName);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Parent, this.Parent);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Format, this.Format);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Subtotal, this.Subtotal);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Title, this.Title);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Visible, this.Visible);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_OrderIndex, this.OrderIndex);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_ColumnType, this.ColumnType);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Unique, this.Unique);
                // Written as an int, with -1 meaning no width, matching the default XMLNodeSet
                // reads back.
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Width, (int)this.Width);
            }
            catch (Exception)
            {
            }
            return xe;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            // Set to true only after every read has succeeded. An exception part way leaves
            // earlier properties assigned and returns false.
            bool ret = false;
            try
            {
                // An empty id loads as empty; the IMID getter then replaces it on first read.
                this.IMID = BXMLFunctions.GetGuidAttribute(node, BConstants.Attribute_Id, Guid.Empty);
                this.Name = BXMLFunctions.GetStringAttribute(node, BConstants.Attribute_Name, "");
                this.Parent = BXMLFunctions.GetStringAttribute(node, BConstants.Attribute_Parent, "");
                this.Format = BXMLFunctions.GetStringAttribute(node, BConstants.Attribute_Format, "");
                this.Subtotal = BXMLFunctions.GetStringAttribute(node, BConstants.Attribute_Subtotal, "");
                this.Title = BXMLFunctions.GetStringAttribute(node, BConstants.Attribute_Title, "");
                // A missing Visible attribute loads as hidden, while a new column defaults to
                // visible.
                this.Visible = BXMLFunctions.GetBoolAttribute(node, BConstants.Attribute_Visible, false);
                // An unknown type name is resolved by BUtility.StringToType, defaulting to the
                // string type name when absent.
                this.Type = BUtility.StringToType(BXMLFunctions.GetStringAttribute(node, BConstants.Attribute_Type, BConstants.TypeName_String));
                // Defaults to 0, so columns without an index compare as equal. List.Sort is not
                // stable, so their relative order after ColumnsCollection.Sort is not guaranteed.
                this.OrderIndex = BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_OrderIndex, 0);
                // The stored int is cast without a range check. A number outside ColumnTypes is
                // kept as that raw value and matches neither Value nor Display.
                this.ColumnType = (ColumnTypes)BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_ColumnType, (int)ColumnTypes.Normal);
                this.Unique = BXMLFunctions.GetBoolAttribute(node, BConstants.Attribute_Unique, false);
                this.Width = BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_Width, -1);
                ret = true;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        #endregion

        #region IIdentifiedMember Members
        /// <summary>
        /// Reading IMID assigns a new Guid when it is empty, so the first read of a loaded empty id
        /// gives a fresh value.
        /// </summary>
        [BrowsableAttribute(false)]
        public Guid IMID
        {
            get
            {
                // Passes the field by ref so the new Guid is stored, and later reads return the
                // same value.
                BUtility.NewGuidIfEmpty(ref _imid);
                return _imid;
            }
            set { _imid = value; }
        }

        #endregion

        #region IAttachedFunctionOwner Members

        /// <summary>
        /// Adds nothing, so a caller's collection comes back unchanged.
        /// </summary>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }

        #endregion


        /// <summary>
        /// Setting this directly does not clear other columns. Keeping only one Value or Display
        /// column per collection is done by ColumnsCollection.SetColumnType.
        /// </summary>
        public ColumnTypes ColumnType
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool Unique
        {
            get { return _bIsKey; }
            set { _bIsKey = value; }
        }

        /// <summary>
        /// Part of the collection key when UseParentInKey is on. After a change, call
        /// ColumnsCollection.UpdateKey, or lookups still use the old key.
        /// </summary>
        public String Parent
        {
            get { return _strParent; }
            set { _strParent = value; }
        }

        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        //Browsable

        /// <summary>
        /// Column Name
        /// </summary>
        public String Name
        {
            // Used in the collection key and as the Title fallback. Renaming after Title was first
            // read does not change the title.
            get { return _strName; }
            set { _strName = value; }
        }

        /// <summary>
        /// Column Type
        /// </summary>
        public Type Type
        {
            get { return _typeType; }
            set { _typeType = value; }
        }

        /// <summary>
        /// Format
        /// </summary>
        [DisplayName("Format"),
        CategoryAttribute("Behavior"),
        Description("Column Format"),
        DefaultValue("")]
        public String Format
        {
            get { return _Format; }
            set { _Format = value; }
        }

        [DisplayName("Title"),
        CategoryAttribute("Appearance"),
        Description("Column Title"),
        DefaultValue("")]
        public String Title
        {
            // The getter stores Name into _Title when empty, so the title then stays fixed even if
            // Name changes later.
            get
            {
                if (BUtility.IsNothing(_Title))
                {
                    _Title = this.Name;
                }

                return _Title;
            }
            set { _Title = value; }
        }

        [DisplayName("Subtotal"),
         CategoryAttribute("Behavior"),
         Description("Subtotal Operation, i.e. SUM, AVG, etc."),
         DefaultValue(""),
         TypeConverter(typeof(StringListConverter))]
        public String Subtotal
        {
            get { return _Subtotal; }
            set { _Subtotal = value; }
        }

        [DisplayName("Visible"),
        CategoryAttribute("Behavior"),
        Description("Column Visible in the grid"),
        DefaultValue(true)]
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        [Browsable(false)]
        public string VisualTypeString
        {
            // The enum member name of VisualType.
            get { return this.VisualType.ToString(); }
        }

        [Browsable(false)]
        public ParameterTypes VisualType
        {
            // Recomputed from the CLR type on every read, so changing Type changes this
            // immediately.
            get { return BUtility.TypeToParameterType(_typeType); }
        }

        //NonBrowsable

        public int OrderIndex
        {
            get { return _iOrderIndex; }
            set { _iOrderIndex = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Orders by OrderIndex only; equal indexes, or an object that is not IOrdered, compare as
        /// equal.
        /// </summary>
        int IComparable.CompareTo(object o)
        {
            // Stays 0 when the cast fails or o is null. For null, the cast succeeds but reading
            // OrderIndex throws, and the catch returns 0.
            int ret = 0;
            try
            {
                IOrdered aux = (IOrdered)o;
                // Example: this.OrderIndex 3 against 5 gives -1; 5 against 3 gives 1; 4 against 4
                // gives 0.
                if (this.OrderIndex > aux.OrderIndex)
                {
                    ret = 1;
                }
                else if (this.OrderIndex < aux.OrderIndex)
                {
                    ret = -1;
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Used by AddFrom; whether the copy is deep depends on AClone.
        /// </summary>
        public object Clone()
        {
            // AClone decides what is copied, so whether the cloned columns share field objects
            // with the source depends on AClone.
            return AClone.Clone(this);
        }


        #endregion
    }
}
