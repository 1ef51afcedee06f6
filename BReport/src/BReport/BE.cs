using System;
using System.Reflection;

namespace BReport
{
    /// <summary>
    /// Runs the user functions of a compiled source code and hands a calculated value to its
    /// parameter (GlobalFunctions.CalculateValues).
    /// </summary>
    public static class BE
    {
        /// <summary>
        /// Calls the method of that name, without arguments, in the domain's compiled code and
        /// returns its result; null when the code has no such method.
        /// </summary>
        public static object ExecuteFunction(BSource.Domain app, string name)
        {
            foreach (Type type in app.Assembly.GetTypes())
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    object target = method.IsStatic ? null : Activator.CreateInstance(type);
                    return method.Invoke(target, null);
                }
            }
            return null;
        }

        /// <summary>
        /// The calculated value becomes the value the parameter passes to its command.
        /// </summary>
        public static void ShowNewValue(BDataManager.Parameter parameter, object value)
        {
            parameter.Value = value;
        }
    }
}
