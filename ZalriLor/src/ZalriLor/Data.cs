/*
 * Keeps an in-memory XML log and expands variable tokens inside text. XMLLogHelper holds one
 * XmlDocument whose root element is named after the log; each AddData call appends a stamped child
 * element and, when a Log was given, writes the same entry as one padded line to it. ValueParser
 * first scans a string for the Constants start and end markers, then replaces the tokens from last
 * to first with values looked up in a VariableSource.
 */
using System;
using System.Xml;
using ZalriLor.Interfaces;
using System.Data;
using System.Collections.ObjectModel;
using Microsoft.VisualBasic;
using System.CodeDom.Compiler;
using System.Security.Cryptography;

namespace ZalriLor
{
    public class XMLLogHelper
    {
        private XmlDocument _Document;
        private XmlElement _DocumentElement;
        /// <summary>
        /// Last id handed out automatically; it advances only for AddData calls with id 0.
        /// </summary>
        private int _Counter;
        private Log _LogFile;
        private string _Name = "";

        /// <summary>
        /// When IsNothingOrEmpty holds for name, both the root element and the log label become
        /// "Global". The name is used as an XML element name, so an invalid one makes CreateElement
        /// throw out of this constructor, which has no catch.
        /// </summary>
        public XMLLogHelper(string name, Log logFile)
        {
            _Document = new XmlDocument();

            if (name.IsNothingOrEmpty())
            {
                name = "Global";
            }

            _DocumentElement = _Document.CreateElement(name);
            XmlNode declareNode = _Document.AppendChild(_DocumentElement);

            _LogFile = logFile;
            _Name = name;
        }

        public XmlElement AddData(string name, int id, string data, XmlElement parent, LogDataTypes type)
        {
            XmlElement XMLNode = null;

            try
            {
                // One timestamp string feeds both the timehash attribute and the log line, so the
                // two always match.
                DateTime now = DateTime.Now;
                string timehash = now.ToSortableString(false);
                XMLNode = _Document.CreateElement(name);

                //id is a user definable identity that can be used to associate this with a particular table or concept
                if (id > -1)
                {
                    //if the value is 0 then auto choose the id
                    if (id == 0)
                    {
                        // Auto ids run 1, 2, 3 on their own and do not look at ids passed
                        // explicitly, so the two kinds can repeat.
                        _Counter++;
                        id = _Counter;
                    }

                    if (_Document.ForceXMLAttribute(ref XMLNode, "id", id.ToString()))
                    {
                    }
                }

                //type is a user definable type
                if (_Document.ForceXMLAttribute(ref XMLNode, "type", type.ToInt()))
                {
                }

                //timehash is a further modifier on name, it is system defined
                if (_Document.ForceXMLAttribute(ref XMLNode, "timehash", timehash))
                {
                }

                XMLNode.InnerText = data;

                // A null parent attaches the entry to the root element; passing an element
                // returned by an earlier call nests entries under it.
                if (parent == null)
                {
                    parent = _DocumentElement;
                }

                XmlNode node = parent.AppendChild(XMLNode);

                if (_LogFile != null)
                {
                    // Log line columns: name padded to 15, timehash to 17, the id right-aligned in
                    // 5 only when it is 0 or more, the type padded to 7, then the data, separated
                    // by ", ".
                    string stllog = (_Name.PadRight(15, ' ') + ", " + timehash.PadRight(17, ' ') + ", ");

                    if (id > -1)
                    {
                        stllog = stllog + id.ToString().PadLeft(5, ' ') + ", ";
                    }

                    stllog = stllog + type.ToString().PadRight(7, ' ') + ", " + data;
                    _LogFile.WriteToLogFile(stllog, false);
                }
            }
            catch (Exception ex)
            {
                // On failure the returned element is either null or one that may not have been
                // appended to the document.
                ex.Process();
            }

            return XMLNode;
        }

        public XmlDocument Document
        {
            get { return _Document; }
            set { _Document = value; }
        }
    }

    /// <summary>
    /// Span of one token found by ValueParser: Start is the index of its start marker and, after
    /// parsing, End is the index just past its closing markers, or -1 when none follows.
    /// </summary>
    public class ValueItem
    {
        public ValueItem()
        {
        }

        private int _Start;
        public int Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        private int _End;
        public int End
        {
            get { return _End; }
            set { _End = value; }
        }

        private string _Variable;
        /// <summary>
        /// just the variable name, do not use to setup a variable, just for info
        /// </summary>
        public string Variable
        {
            get { return _Variable; }
            set { _Variable = value; }
        }
    }

    public class ValueParser
    {
        public ValueParser()
        {
        }

        public static string GetValue(string value, VariableSource source)
        {
            string returnValue = value;

            try
            {
                Collection<ValueItem> set = new Collection<ValueItem>();

                int index = returnValue.IndexOf(Constants.Start);

                while (index > -1)
                {
                    ValueItem item = new ValueItem();

                    item.Start = index;

                    // The closing marker is searched from three characters after the start. E.g.
                    // for "««x»»" at index 0, the first closing marker from index 3 is at 3, so
                    // Subsection gets 2 and 1 and End becomes 5, just past both closing
                    // characters.
                    int Iend = returnValue.IndexOf(Constants.End, index + 3);
                    item.End = Iend;

                    if (item.End > item.Start)
                    {
                        item.Variable = value.Subsection(item.Start + 2, item.End - item.Start - 2);
                        item.End = Iend + 2;
                    }
                    else
                    {
                        // With no closing marker, End stays -1, which also stops the scan below.
                        item.Variable = null;
                    }

                    set.Add(item);

                    if (item.End > -1 && item.End + 1 < returnValue.Length)
                    {
                        index = returnValue.IndexOf(Constants.Start, item.End);
                    }
                    else
                    {
                        //we have an end of chars so set index to no more finds
                        index = -1;
                    }
                }

                // Replacing from the last token backwards keeps the Start and End of earlier
                // tokens valid, since each replacement only changes text after them. Any
                // exception, including one from the lookup, makes the catch return the original
                // text.
                for (int end = set.Count - 1; end > -1; end--)
                {
                    ValueItem item = set[end];

                    returnValue = returnValue.Subsection(0, item.Start) + source.GetValue(item.Variable, 1).ToString() + returnValue.Substring(item.End);
                }
            }
            catch (Exception ex)
            {
                ex.Process();
                returnValue = value;
            }

            return returnValue;
        }
    }
}
