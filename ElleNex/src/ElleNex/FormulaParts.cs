using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElleNex
{
    /// <summary>
    /// The tagged parts found in a formula text (FormulaHelper.GetFormulaParts).
    /// </summary>
    public partial class FormulaParts : List<FormulaPart>
    {
    }

    /// <summary>
    /// One tag of a formula: the id of the object it belongs to, its command and kind, and where
    /// it stands in the text. A new part adds itself to its owner.
    /// </summary>
    public partial class FormulaPart
    {
        public FormulaPart(FormulaParts owner, string parentId, string command, FilterComponents.Parameter.ValueSourceTypes type, Match match)
        {
            ParentID = parentId;
            Command = command;
            SourceType = type;
            Match = match;
            if (owner != null)
                owner.Add(this);
        }

        public string ParentID { get; private set; }
        public string Command { get; private set; }
        public FilterComponents.Parameter.ValueSourceTypes SourceType { get; private set; }
        public Match Match { get; private set; }
    }
}
