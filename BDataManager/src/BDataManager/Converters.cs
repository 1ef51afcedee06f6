using System;
using System.Collections;
using System.ComponentModel;

namespace BDataManager
{
    /// <summary>
    /// Shows the properties of a column in a property grid in alphabetical order of their
    /// display names.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            ArrayList names = new ArrayList();
            foreach (PropertyDescriptor pd in pdc)
                names.Add(pd.DisplayName);
            names.Sort();
            PropertyDescriptor[] sorted = new PropertyDescriptor[pdc.Count];
            int i = 0;
            foreach (string name in names)
            {
                foreach (PropertyDescriptor pd in pdc)
                {
                    if (pd.DisplayName == name && Array.IndexOf(sorted, pd) < 0)
                    {
                        sorted[i++] = pd;
                        break;
                    }
                }
            }
            return new PropertyDescriptorCollection(sorted);
        }
    }

    /// <summary>
    /// The subtotal operations a column offers in a property grid ("" for none).
    /// </summary>
    public class StringListConverter : StringConverter
    {
        private static readonly string[] _operations = { "", "SUM", "AVG", "MIN", "MAX", "COUNT" };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(_operations);
        }
    }
}
