namespace BSource
{
    using System.Reflection;

    /// <summary>
    /// Values of the compiled user code of a domain.
    /// </summary>
    public static class SourceExtensions
    {
        /// <summary>
        /// The default value of the type of the code's public static field or property name: the zero
        /// value of a value type, else null (also when the code has no such member).
        /// </summary>
        public static object GetDataDefaultValue(Domain app, string name)
        {
            if (app == null || app.Assembly == null)
                return null;
            foreach (System.Type type in app.Assembly.GetTypes())
            {
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Static);
                System.Type valueType = field != null ? field.FieldType : property != null ? property.PropertyType : null;
                if (valueType != null)
                    return valueType.IsValueType ? System.Activator.CreateInstance(valueType) : null;
            }
            return null;
        }
    }
}
