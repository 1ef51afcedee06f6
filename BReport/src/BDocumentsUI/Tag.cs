/*
 * Holds a named value tied to a parent ID and parent name, with a runtime Type resolved from a
 * type-name string. Its key joins ParentID and Name with a pipe, and Tags uses that key for its
 * collection. Captions prefix the parent name. Instances can be loaded from an XML node's
 * attributes and deep-copied through Clone.
 */
namespace BDocumentsUI
{
    using ZalriLor;
    using ZalriLor.Interfaces;
    using System;
    using System.Xml;

    public partial class Tag : ICloneable, IXMLSupport
    {
        private int ParentIDField;
        private string ParentNameField;
        private string NameField;
        private Type TypeField;
        private object ValueField;

        /// <summary>
        /// The id argument becomes ParentID, not an ID of the tag itself. Type stays null if the
        /// type name cannot be resolved.
        /// </summary>
        public Tag(int id, string parent, string name, string type)
        {
            this.ParentID = id;
            this.Name = name;
            this.Type = Type.GetType(type);
            this.ParentName = parent;
        }

        /// <summary>
        /// Errors while reading the node are swallowed inside XMLNodeSet and the result flag is
        /// discarded. A tag built from a bad node therefore still exists, with fields set only up
        /// to the failure.
        /// </summary>
        public Tag(XmlNode node, string password, int options)
        {
            bool flag = this.XMLNodeSet(node, password, options);
        }

        public int ParentID
        {
            get
            {
                return this.ParentIDField;
            }
            set
            {
                this.ParentIDField = value;
            }
        }

        public string ParentName
        {
            get
            {
                return this.ParentNameField;
            }
            set
            {
                this.ParentNameField = value;
            }
        }

        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        public Type Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }

        public object Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }

        public string Key()
        {
            return GetKey(this.ParentID, this.Name);
        }

        /// <summary>
        /// Example: parentID 5 and name "Amount" give "5|Amount". A null name gives "5|".
        /// </summary>
        public static string GetKey(int parentID, string name)
        {
            return ("" + parentID.ToString() + "|" + name);
        }

        /// <summary>
        /// Returns the bare Name when id equals ParentID or the tag has no parent (ParentID 0), and
        /// the qualified form otherwise. Example: with ParentID 3, ParentName "Folder" and Name
        /// "Size", Caption(3) gives "Size" and Caption(7) gives "Folder.Size".
        /// </summary>
        public string Caption(int id)
        {
            string name = this.Name;
            if ((id != this.ParentID) && (this.ParentID != 0))
            {
                name = "" + this.ParentName + "." + this.Name;
            }
            return name;
        }

        /// <summary>
        /// Always qualifies, even when ParentID is 0. A null ParentName yields ".Size" for Name
        /// "Size".
        /// </summary>
        public string Caption()
        {
            return ("" + this.ParentName + "." + this.Name);
        }

        /// <summary>
        /// Reads the ParentID, Name and Type attributes, passing 0, an empty string and
        /// System.String as fallbacks. ParentName and Value are not read. An unresolvable type name
        /// gives a null Type without throwing. Returns false only if a step throws, and fields
        /// assigned before the failure keep their new values.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool flag = false;
            try
            {
                this.ParentID = XMLHelper.GetAttributeValue(node, "ParentID", 0);
                this.Name = XMLHelper.GetAttributeValue(node, "Name", "");
                this.Type = Type.GetType(XMLHelper.GetAttributeValue(node, "Type", "System.String"));
                flag = true;
            }
            catch (Exception)
            {
            }
            return flag;
        }

        public object Clone()
        {
            return BReport.DeepCopyUtils.Copy(this);
        }
    }
}
