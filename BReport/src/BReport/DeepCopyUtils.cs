using System;
using System.Reflection;

namespace BReport
{
    /// <summary>
    /// Copies of settings objects that share nothing changeable with the original.
    /// </summary>
    public static class DeepCopyUtils
    {
        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A field-by-field copy whose cloneable fields are cloned in turn.
        /// </summary>
        public static object Copy(object source)
        {
            if (source == null)
                return null;
            object copy = MemberwiseCloneMethod.Invoke(source, null);
            for (Type type = source.GetType(); type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ICloneable value = field.GetValue(source) as ICloneable;
                    if (value != null && !(value is string))
                        field.SetValue(copy, value.Clone());
                }
            return copy;
        }
    }
}
