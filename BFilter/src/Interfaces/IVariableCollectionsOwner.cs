using BFilter.Conditions;

namespace BFilter.Interfaces {
    /// <summary>
    /// Represents a class with a VariableCollections Property that is settable and gettable
    /// </summary>
    public interface IVariableCollectionsOwner {
        /// <summary>
        /// Settable, so callers may replace the whole collection set, not just read it.
        /// </summary>
        ConditionVariableCollections VariableCollections { get; set; }
    }
}
