namespace BDataManager
{
    public partial class Parameters
    {
        /// <summary>The parameter of this name; null when there is none.</summary>
        public Parameter GetByName(string name)
        {
            return name != null && Contains(name) ? this[name] : null;
        }
    }
}
