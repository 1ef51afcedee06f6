namespace BReport
{
    /// <summary>
    /// Which parameter types take the values of which (the value source pick tree,
    /// GlobalFunctions.LoadParameters and GetFunctions).
    /// </summary>
    public static partial class BData
    {
        /// <summary>
        /// True when a value of type child can be given to a parameter of type parent: an Unknown
        /// or Object parent takes any value (also one of no known type, null), any other parent
        /// only its own type.
        /// </summary>
        public static bool IsParent(FilterComponents.ParameterTypes parent, FilterComponents.ParameterTypes? child)
        {
            if (parent == FilterComponents.ParameterTypes.Unknown || parent == FilterComponents.ParameterTypes.Object)
                return true;
            return child == parent;
        }

        /// <summary>
        /// The parameter type of a type name of the source code (a return type such as
        /// "System.String" or "Int32"); Unknown when the name is no type of the core library.
        /// </summary>
        public static FilterComponents.ParameterTypes GetBindType(string typeName)
        {
            System.Type type = ZalriLor.Functions.GetTypeFromString(typeName);
            return type == null ? FilterComponents.ParameterTypes.Unknown : FilterComponents.Extension.GetParameterType(type);
        }
    }
}
