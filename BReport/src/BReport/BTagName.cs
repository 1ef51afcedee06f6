using System;

namespace BReport
{
    /// <summary>
    /// A look-up of the tag names of one parameter type, read from the store's tag list.
    /// </summary>
    public class BTagName : DevExpress.XtraEditors.LookUpEdit
    {
        private FilterComponents.ParameterTypes _parameterType = FilterComponents.ParameterTypes.None;

        /// <summary>
        /// The tags are read when the parameter type is set.
        /// </summary>
        public bool AutoLoad { get; set; }

        /// <summary>
        /// The list starts with an empty item.
        /// </summary>
        public bool ShowAll { get; set; }

        public bool ShowTemporalButton { get; set; }

        public FilterComponents.ParameterTypes ParameterType
        {
            get { return _parameterType; }
            set
            {
                _parameterType = value;
                if (AutoLoad && !DesignMode)
                    LoadTags();
            }
        }

        /// <summary>
        /// Reads the tags of the parameter type from the store.
        /// </summary>
        public void LoadTags()
        {
            Properties.DataSource = DBTraffic.TagListGet(_parameterType, ShowAll);
        }

        /// <summary>
        /// Selects the tag with this ID; text names a tag not (yet) in the list.
        /// </summary>
        public void SetTagValue(int id, string text)
        {
            EditValue = id;
            if (id == 0 && !string.IsNullOrEmpty(text))
                Text = text;
        }
    }
}
