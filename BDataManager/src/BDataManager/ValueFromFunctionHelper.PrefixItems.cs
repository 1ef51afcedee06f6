using System;
using System.Linq;
using ZalriLor;
using static FilterComponents.Parameter;

namespace BDataManager
{
    public static partial class ValueFromFunctionHelper
    {
        /// <summary>
        /// The value source kinds as list items: the kind's name (its description) and its number.
        /// None gives every kind, another type only that one.
        /// </summary>
        public static Col.BListCollection GetPrefixItems(ValueSourceTypes type)
        {
            Col.BListCollection items = new Col.BListCollection();
            foreach (ValueSourceTypes kind in Enum.GetValues(typeof(ValueSourceTypes)).Cast<ValueSourceTypes>().Distinct())
            {
                if (kind == ValueSourceTypes.None || (type != ValueSourceTypes.None && kind != type))
                    continue;
                string name = kind.DescriptionData<ValueSourceTypes>(kind.ToString());
                if (!items.Contains(name))
                    items.Add(name, (int)kind);
            }
            return items;
        }
    }
}
