namespace BDataManager
{
    /// <summary>
    /// What the controls (ElleNex) keep with a value: whether its option is switched on, and the
    /// name of the embedded reference (the report field or parameter the value points at).
    /// </summary>
    public partial class ValueFromFunction
    {
        private string _embeddedReferenceName = "";

        /// <summary>
        /// True while the option the value belongs to is switched on.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Switches the option on or off; the value then comes from activeType or, while off,
        /// from inactiveType.
        /// </summary>
        public bool SetActive(bool active, FilterComponents.Parameter.ValueSourceTypes activeType, FilterComponents.Parameter.ValueSourceTypes inactiveType)
        {
            Active = active;
            this.SetTypeIf(active, activeType, inactiveType);
            return Active;
        }

        public string GetEmbeddedReferenceName()
        {
            return _embeddedReferenceName;
        }

        public void SetEmbeddedReferenceName(string name)
        {
            _embeddedReferenceName = name ?? "";
        }
    }
}
