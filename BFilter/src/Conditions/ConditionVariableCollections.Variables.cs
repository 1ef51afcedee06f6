using System.Collections.Generic;

namespace BFilter.Conditions
{
    public partial class ConditionVariableCollections
    {
        private readonly Dictionary<VariableOriginTypes, object> _variables = new Dictionary<VariableOriginTypes, object>();

        /// <summary>
        /// The variables of one origin (a command's result columns, a parameter list); null when
        /// none were set and create is false. With create, the result columns of CommandResult
        /// and the parameters of Parameter start as empty lists.
        /// </summary>
        public virtual object Variables(VariableOriginTypes origin, bool create)
        {
            object variables;
            if (!_variables.TryGetValue(origin, out variables) && create)
            {
                if (origin == VariableOriginTypes.CommandResult)
                    variables = new BDataManager.ColumnsCollection();
                else if (origin == VariableOriginTypes.Parameter)
                    variables = new FilterComponents.Parameters(Owner);
                if (variables != null)
                    _variables[origin] = variables;
            }
            return variables;
        }

        public void SetVariables(VariableOriginTypes origin, object variables)
        {
            _variables[origin] = variables;
        }
    }
}
