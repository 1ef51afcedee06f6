using System;

namespace FilterComponents
{
    public partial class Parameters
    {
        /// <summary>
        /// Checks that every visible parameter the user must fill has a value; the names of those
        /// without one are added to error, one a line. True when all have one.
        /// </summary>
        public bool Validate(ref string error)
        {
            bool valid = true;
            foreach (Parameter parameter in this)
            {
                if (!parameter.Visible || parameter.HasValue)
                    continue;
                error = string.Concat(error, parameter.Name, Environment.NewLine);
                valid = false;
            }
            return valid;
        }
    }
}
