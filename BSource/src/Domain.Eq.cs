namespace BSource
{
    public partial class Domain
    {
        /// <summary>
        /// The value of the compiled code's variable with this name (null when there is none).
        /// </summary>
        public object Eq(string name)
        {
            return GetVariable(name).Value;
        }
    }
}
