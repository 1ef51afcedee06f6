using System;
using System.Collections.Generic;
using System.Data;

namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// Works out the parameter's values from its value source (ValueSourceData, a
        /// BDataManager.BValueSource naming the source): a literal is its own value, a parameter
        /// reference takes the values of the sibling parameter of that name, a recordset field the
        /// field of the row given, and a variable of the master job the statement the job's
        /// variables hold under that name. False when the source gives no value.
        /// </summary>
        public bool Resolve(Col.BListCollection variables, BSource.CodeNamespace code, DataRow values)
        {
            BDataManager.BValueSource source = ValueSourceData as BDataManager.BValueSource;
            if (source == null)
                return false;
            string name = Convert.ToString(source.Data);
            switch (source.Type)
            {
                case ValueSourceTypes.Literals:
                    Values = new List<object> { name };
                    return true;
                case ValueSourceTypes.ExpressionParameters:
                    Parameters siblings = _objParent as Parameters;
                    if (siblings == null)
                        return false;
                    foreach (Parameter sibling in siblings)
                        if (sibling != this && string.Equals(sibling.Name, name, StringComparison.OrdinalIgnoreCase))
                        {
                            Values = new List<object>(sibling.Values.Count > 0 ? sibling.Values : new List<object> { sibling.Value });
                            return true;
                        }
                    return false;
                case ValueSourceTypes.EnclosedJobFields:
                    if (values == null || !values.Table.Columns.Contains(name))
                        return false;
                    Values = new List<object> { values[name] };
                    return true;
                case ValueSourceTypes.Enclosed:
                    if (variables == null || !variables.Contains(name))
                        return false;
                    Values = new List<object> { variables[name].Value };
                    return true;
            }
            return false;
        }
    }
}
