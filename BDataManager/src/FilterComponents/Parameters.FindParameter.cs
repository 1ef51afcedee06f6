namespace FilterComponents
{
    public partial class Parameters
    {
        /// <summary>
        /// The parameter with this name, or null when the list holds none.
        /// </summary>
        public Parameter FindParameter(string name)
        {
            return this.Contains(name) ? this[name] : null;
        }
    }
}
