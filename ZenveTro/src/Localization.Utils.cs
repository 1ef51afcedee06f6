using System;
using Col;

namespace Localization
{
    /// <summary>
    /// Lists of enum values for the forms' choice lists.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// Every value of the enum of except (its description shown, its number kept) but except
        /// itself, the "nothing chosen" value.
        /// </summary>
        public static BListCollection GetEnumNames(Enum except)
        {
            BListCollection list = new BListCollection();
            foreach (Enum value in Enum.GetValues(except.GetType()))
                if (!value.Equals(except))
                    list.Add(ZalriLor.Enums.GetDescription(value, null), Convert.ToInt32(value));
            return list;
        }
    }
}
