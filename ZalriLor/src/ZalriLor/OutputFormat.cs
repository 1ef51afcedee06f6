/*
 * Holds the set of output formats read from an XML list, keyed by each format's integer Key. The
 * OutputFormats constructor parses a ListOfFormats element and turns each child node's attributes
 * into an OutputFormat. It keeps the first format for each key and picks a default. Formats can
 * then be looked up by key, by extension or by position. OutputFormat itself is a plain property
 * holder.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Collections.ObjectModel;

using NLog;

namespace ZalriLor
{
    /// <summary>
    /// Description of OutputFormat.
    /// </summary>
    public class OutputFormats : System.Collections.ObjectModel.KeyedCollection<int, OutputFormat>
    {
        OutputFormat _DefaultFormat = null;
        public OutputFormats(string xml)
            : base()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);

                XmlNode outputFormats = doc.SelectSingleNode("ListOfFormats");
                // Any parse error, including a missing ListOfFormats root, is swallowed by the
                // catch below. That leaves the formats added so far and possibly no default.
                foreach (XmlNode node in outputFormats.ChildNodes)
                {
                    OutputFormat of = new OutputFormat();
                    of.Name = Common.GetXmlAttribute(node, "Name", "");
                    of.Key = Common.GetXmlAttribute(node, "Key", 0);
                    of.Tag = Common.GetXmlAttribute(node, "Tag", "");
                    of.IsDefault = Common.ToBool(Common.GetXmlAttribute(node, "IsDefault", 0));
                    of.Extension = Common.GetXmlAttribute(node, "Extension", "");
                    bool isFile = Common.ToBool(Common.GetXmlAttribute(node, "IsFile", 1));
                    // A format counts as a file only when the IsFile attribute is true and it has
                    // a non-empty extension. Appending "" turns a null extension into "" for the
                    // check.
                    of.IsFile = isFile && (of.Extension + "") != "";
                    of.RequireInternalViewer = Common.GetXmlAttribute(node, "RequireInternalViewer", false);

                    // With int keys, Contains(int) resolves to the key lookup, not to item
                    // equality. A repeated key is skipped entirely, even if the later node is
                    // marked IsDefault.
                    if (this.Contains(of.Key) == false)
                    {
                        this.Add(of);
                        if (of.IsDefault == true)
                        {
                            // If several kept nodes are marked IsDefault, the last one wins.
                            _DefaultFormat = of;
                        }
                    }
                }
                if (this.DefaultFormat == null && this.Count > 0)
                {
                    // With no IsDefault node, the first added format becomes the default. An empty
                    // list leaves the default null.
                    _DefaultFormat = this.Items[0];
                }
            }
            catch (Exception ex)
            {
            }
        }

        public OutputFormat DefaultFormat
        {
            get
            {
                return _DefaultFormat;
            }
        }

        public OutputFormat GetByFileExtension(string extension)
        {
            OutputFormat of = null;
            try
            {
                foreach (OutputFormat item in this)
                {
                    // Case-insensitive match on the extension exactly as it came from the XML, so
                    // "PDF" matches "pdf", but a leading dot must match too. The first hit wins,
                    // and no match returns null.
                    if (String.Compare(item.Extension, extension, true) == 0)
                    {
                        of = item;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }
            return of;
            
        }

        /// <summary>
        /// The key is read when an item is added. Changing Key on an item already in the collection
        /// does not update key lookups.
        /// </summary>
        protected override int GetKeyForItem(OutputFormat item)
        {
            return item.Key;
        }

        /// <summary>
        /// Walks the items in insertion order because, with int keys, this[int] looks items up by
        /// Key rather than by position. An index out of range returns null instead of throwing.
        /// </summary>
        public OutputFormat GetItemByIndex(int index)
        {
            OutputFormat of = null;
            try
            {
                int i = 0;
                foreach (OutputFormat item in this)
                {
                    if (i == index)
                    {
                        of = item;
                        break;
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
            }
            return of;
        }
    }

    public class OutputFormat
    {
        int _Key = 0;
        public OutputFormat() : base()
        { 
        }
        /// <summary>
        /// Stores the values as given, without the non-empty extension check that the XML
        /// constructor applies to IsFile.
        /// </summary>
        public OutputFormat(int key, string name, bool isDefault, string extension, bool isFile, string tag, bool internalViewer) : base()
        {
            this.Key = key;
            this.Name = name;
            this.IsDefault = isDefault;
            this.Extension = extension;
            this.IsFile = isFile;
            this.Tag = tag;
            this.RequireInternalViewer = internalViewer;
        }
        public int Key 
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
        string _Name = "";
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        bool _IsDefault = false;
        public bool IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                _IsDefault = value;
            }
        }
        string _Extension = "";
        public string Extension
        {
            get
            {
                return _Extension;
            }
            set
            {
                _Extension = value;
            }
        }
        bool _IsFile = false;
        public bool IsFile
        {
            get
            {
                return _IsFile;
            }
            set
            {
                _IsFile = value;
            }
        }
        string _Tag;
        public string Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        bool _RequireInternalViewer = false;
        public bool RequireInternalViewer
        {
            get
            {
                return _RequireInternalViewer;
            }
            set
            {
                _RequireInternalViewer = value;
            }
        }
    }
}
