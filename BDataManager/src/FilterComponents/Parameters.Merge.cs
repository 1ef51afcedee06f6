namespace FilterComponents
{
    public partial class Parameters
    {
        /// <summary>
        /// Adds the parameters of the other list that this one does not hold yet (by name); those
        /// it holds keep their settings.
        /// </summary>
        public void Merge(Parameters parameters)
        {
            if (parameters == null)
                return;
            foreach (Parameter parameter in parameters) {
                if (!Contains(parameter.Name))
                    Add((Parameter)parameter.Clone());
            }
        }
    }
}
