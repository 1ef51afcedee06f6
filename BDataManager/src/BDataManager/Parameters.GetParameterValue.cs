namespace BDataManager
{
    public partial class Parameters
    {
        /// <summary>
        /// The value of the parameter of this name (a missing name throws).
        /// </summary>
        public object GetParameterValue(string name)
        {
            return this[name].Value;
        }
    }
}
