using System;
using ZalriLor;

namespace Col
{
    public static class BExtensions
    {
        /// <summary>
        /// The values of the enum type of value as list items: Text the name, Value its description.
        /// </summary>
        public static BListCollection GetAsBListCollection(this Enum value)
        {
            BListCollection items = new BListCollection();
            foreach (string name in Enum.GetNames(value.GetType()))
            {
                System.ComponentModel.DescriptionAttribute description = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(value.GetType().GetField(name), typeof(System.ComponentModel.DescriptionAttribute));
                items.Add(name, description != null ? description.Description : name);
            }
            return items;
        }
    }
}
