using System;
using System.Collections.Generic;
using System.Xml;
using ZalriLor.Interfaces;

namespace BFilter.Conditions
{
    /// <summary>
    /// One condition of a filter: a field (Element) compared with values, in a group of
    /// conditions joined by a logical operator.
    /// </summary>
    public partial class Condition : IXMLSupport, ICloneable
    {
        public enum LogicalOperators
        {
            And,
            Or
        }

        protected string _strKey = "";
        protected Conditions _conditions;

        public Condition()
        {
            Values = new List<object>();
            Enabled = true;
        }

        /// <summary>
        /// A condition of the given list, read from its XML node.
        /// </summary>
        public Condition(Conditions conditions, bool isNew, XmlNode node, string password, int options)
            : this()
        {
            ConditionParent = conditions;
            if (node != null)
                XMLNodeSet(node, password, options);
        }

        public string Key
        {
            get { return _strKey; }
            set { _strKey = value ?? ""; }
        }

        public string GroupKey { get; set; }

        public string Element { get; set; }

        public Comparisons Comparison { get; set; }

        public UnaryOperators UnaryOperator { get; set; }

        public LogicalOperators LogicalOperator { get; set; }

        public bool Enabled { get; set; }

        public List<object> Values { get; private set; }

        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute("Key", Key);
            element.SetAttribute("GroupKey", GroupKey ?? "");
            element.SetAttribute("Element", Element ?? "");
            element.SetAttribute("Comparison", Comparison.ToString());
            element.SetAttribute("UnaryOperator", UnaryOperator.ToString());
            element.SetAttribute("LogicalOperator", LogicalOperator.ToString());
            element.SetAttribute("Enabled", Enabled.ToString());
            foreach (object value in Values)
            {
                XmlElement valueElement = xmlDoc.CreateElement("Value");
                valueElement.InnerText = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                element.AppendChild(valueElement);
            }
            return element;
        }

        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return false;
            Key = element.GetAttribute("Key");
            GroupKey = element.GetAttribute("GroupKey");
            Element = element.GetAttribute("Element");
            Comparison = ParseEnum(element.GetAttribute("Comparison"), Comparisons.Unknown);
            UnaryOperator = ParseEnum(element.GetAttribute("UnaryOperator"), UnaryOperators.Empty);
            LogicalOperator = ParseEnum(element.GetAttribute("LogicalOperator"), LogicalOperators.And);
            bool enabled;
            Enabled = !bool.TryParse(element.GetAttribute("Enabled"), out enabled) || enabled;
            Values.Clear();
            foreach (XmlNode child in element.ChildNodes)
                if (child.Name == "Value")
                    Values.Add(child.InnerText);
            return true;
        }

        private static T ParseEnum<T>(string text, T defaultValue) where T : struct
        {
            T value;
            return Enum.TryParse(text, out value) ? value : defaultValue;
        }

        public virtual object Clone()
        {
            Condition copy = (Condition)MemberwiseClone();
            copy.Values = new List<object>(Values);
            return copy;
        }
    }

    /// <summary>
    /// The variables the conditions of a list can compare (variables, output columns, parameters).
    /// </summary>
    public partial class ConditionVariableCollections
    {
        public ConditionVariableCollections(Conditions owner)
        {
            Owner = owner;
        }

        public Conditions Owner { get; private set; }
    }
}
