using ZalriLor.Interfaces;

namespace BDataManager
{
    /// <summary>
    /// The element name of a parameter in the XML form of a parameter list.
    /// </summary>
    public enum ElementTypes
    {
        PARAMETER,
    }

    public partial class Parameters
    {
        /// <summary>
        /// Attaches the parameters to the object that owns them.
        /// </summary>
        public static void AddFailEvent(Parameters parameters, object owner)
        {
            parameters.ParentObject = owner;
        }
    }

    public partial class Parameter : ISupportParent
    {
        public void SetParent(object parent)
        {
            this._objParent = parent;
        }
    }
}
