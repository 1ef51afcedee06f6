using System;

namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// The number the store knows the parameter by (0 for one not saved); expression tables
        /// name its column after it.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// The type of the parameter's value (its DataType).
        /// </summary>
        public Type Type
        {
            get { return DataType; }
            set { DataType = value; }
        }
    }
}
