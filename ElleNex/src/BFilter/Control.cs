using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace BFilter
{
    /// <summary>
    /// Holds control data 
    /// </summary>
    public partial class ItemControl : Control, ZalriLor.Interfaces.IBaseKeyOwner, IKnownControl
    {
        /// <summary>
        /// The value of the given item 
        /// </summary>
        protected object _objValue;

        /// <summary>
        /// Base Key 
        /// </summary>
        protected string _strKey;

        /// <summary>
        /// The order of this control 
        /// </summary>
        protected int _intOrder;      // Order
        /// <summary>
        /// Type of control 
        /// </summary>
        protected FilterComponents.ParameterTypes _enType = FilterComponents.ParameterTypes.String;
        /// <summary>
        /// Control that represents the value of a specified item 
        /// </summary>
        protected Control _objValueControl;
        /// <summary>
        /// Type of control that this is 
        /// </summary>
        protected ControlInternalType _enControlType;
        /// <summary>
        /// The distance between the left of the control and the value control 
        /// </summary>
        protected int _intAttachedLeftMargin;
        private int _intAttachedRightMargin;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="key"></param>
        /// <param name="valueControl"></param>
        public ItemControl(ControlInternalType controlType, string key, Control valueControl)
        {
            _enControlType = controlType;
            _objValueControl = valueControl;
            _strKey = key;
        }

        /// <summary>
        /// The distance between the right of the control and the value control 
        /// </summary>
        public int AttachedRightMargin
        {
            get
            {
                return _intAttachedRightMargin;
            }
            set
            {
                _intAttachedRightMargin = value;
            }
        }
        /// <summary>
        /// The distance between the left of the control and the value control 
        /// </summary>
        public int AttachedLeftMargin
        {
            get
            {
                return _intAttachedLeftMargin;
            }
            set
            {
                _intAttachedLeftMargin = value;
            }
        }
        /// <summary>
        /// Gets or sets the Control internal type 
        /// </summary>
        public ControlInternalType ControlType
        {
            get
            {
                return _enControlType;
            }
            set
            {
                _enControlType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Controlcalue of a given item 
        /// </summary>
        public Control ValueControl
        {
            get
            {
                return _objValueControl;
            }
            set
            {
                _objValueControl = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of value of the given item 
        /// </summary>
        public FilterComponents.ParameterTypes Type
        {
            get
            {
                return _enType;
            }
            set
            {
                _enType = value;
            }
        }

        /// <summary>
        /// Gets or sets the order in which the items are sorted 
        /// </summary>
        public int Order
        {
            get
            {
                return _intOrder;
            }
            set
            {
                _intOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the key of the given item 
        /// </summary>
        public string Key
        {
            get
            {
                return _strKey;
            }
            set
            {
                _strKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the given item 
        /// </summary>
        public object Value
        {
            get
            {
                return _objValue;
            }
            set
            {
                // The value is converted to the current Type when it is assigned, so Type must be
                // set before Value. Changing Type later does not reconvert the stored value.
                _objValue = DataCaster.Cast(value, _enType);
            }
        }
        #region IBaseKeyOwner Members

        /// <summary>
        /// Returns the base key 
        /// </summary>
        /// <returns></returns>
        public string BaseKey
        {
            get
            {
                string ret = this.Key;
                // The base key is the text before the first '«', which strips the suffix
                // GetFreeKey adds. For example, "Name«2" gives "Name".
                int index = ret.IndexOf('«');
                if (index > -1)
                {
                    ret = ret.Substring(0, index);
                }
                return ret;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds a list of ItemControl objects 
    /// </summary>
    public class ItemControls : KeyedCollection<string, ItemControl>
    {
        private Item _objOwner;
        private int _intInterControlOffset;
        private int _intVerticalDistance;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="owner"></param>
        public ItemControls(Item owner)
        {
            _objOwner = owner;
            // The spacing is copied once from a BContainer parent. For any other parent both
            // distances stay 0 unless set later.
            if (_objOwner.Owner is BFilter.BContainer)
            {
                BContainer pc = (BContainer)_objOwner.Owner;
                _intInterControlOffset = pc.InternalControlOffset;
                _intVerticalDistance = pc.VerticalDistance;
            }
        }

        /// <summary>
        /// Gets or sets the distance between rows 
        /// </summary>
        public int VerticalDistance
        {
            get
            {
                return _intVerticalDistance;
            }
            set
            {
                _intVerticalDistance = value;
            }
        }
        /// <summary>
        /// Gets or sets the horizontal distance between controls 
        /// </summary>
        public int InternalControlOffset
        {
            get
            {
                return _intInterControlOffset;
            }
            set
            {
                _intInterControlOffset = value;
            }
        }
        /// <summary>
        /// Gets or sets the owner of these controls 
        /// </summary>
        public Item Owner
        {
            get { return _objOwner; }
            set { _objOwner = value; }
        }
        /// <summary>
        /// Returns the first unused key given a base key 
        /// </summary>
        /// <param name="baseKey"></param>
        /// <returns></returns>
        public string GetFreeKey(string baseKey)
        {
            int iter = 0;
            string key = baseKey;
            try
            {
                // Suffixes are tried upward from 1 until one is unused. For example, "Name" and
                // "Name«1" being taken yields "Name«2".
                while (this.Contains(key))
                {
                    iter++;
                    key = baseKey + '«' + iter.ToString();
                }
            }
            catch (Exception ex)
            {
            }
            return key;
        }

        /// <summary>
        /// Adds a given control and handles positioning 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="newRowAfter"></param>
        /// <returns></returns>
        public ItemControl Add(ItemControl control, int left, int top, int width, int height, bool newRowAfter)
        {
            ItemControl ret = null;
            try
            {
                // A clash is resolved from the base key, so re-adding "Name«1" may come back as
                // "Name«2" rather than "Name«1«1".
                if (this.Contains(control.Key))
                    control.Key = this.GetFreeKey(control.BaseKey);
                // The control is placed on the owner before it joins this collection. If placement
                // fails it is left out of the collection and null is returned.
                if (AddControl(control, left, top, width, height, newRowAfter))
                {
                    base.Add(control);
                    ret = control;
                }

            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        /// <summary>
        /// Returns the index of the first control of given type 
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int FirstControlTypeIndex(ControlInternalType type)
        {
            int ret = -1;
            try
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (this[i].ControlType == type)
                    {
                        ret = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return ret;
        }

        /// <summary>
        /// Called by the base class to retrieve the key of element in this collection object. The Key is what is used to 
        /// check for existance in the collection. 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override string GetKeyForItem(ItemControl item)
        {
            return item.Key;
        }

        /// <summary>
        /// Adds a control object to the Controls collection of the owner item. 
        /// </summary>
        /// <param name="itemControl"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="newRowAfter"></param>
        /// <returns></returns>
        protected bool AddControl(ItemControl itemControl, int left, int top, int width, int height, bool newRowAfter)
        {
            bool ret = false;
            try
            {
                Control cntl = itemControl.ValueControl;
                // Read before parenting, so an owner that is not yet shown does not hide it.
                bool cntlVisible = cntl.Visible;
                // The control is added to the owner before its layout is set, so it stays on the
                // owner even if a later step throws.
                _objOwner.Controls.Add(cntl);
                // A negative left or top means "continue the flow": the next free column and the
                // current row of the owner.
                if (height <= 0)
                    height = cntl.Height;
                if (left < 0)
                    left = _objOwner.CurrentLeft;
                if (top < 0)
                    top = _objOwner.CurrentTop;

                // Width is clipped so the control ends one offset before the owner's right edge.
                // For example, an owner 300 wide with left 100 and offset 5 caps width at 195, and
                // a large left can push it to zero or below.
                if (width > _objOwner.Width - left - _intInterControlOffset)
                    width = _objOwner.Width - left - _intInterControlOffset;

                cntl.SetBounds(left, top, width, height);
                // Hidden controls do not take up horizontal space, so the next control starts
                // where this one would have.
                if (cntlVisible)
                    _objOwner.CurrentLeft = left + width + _intInterControlOffset;

                if (newRowAfter)
                    _objOwner.CurrentTop = (top + height + _intVerticalDistance);

                switch (itemControl.ControlType)
                {
                    // Value controls stretch with the owner's width, while additional controls
                    // stay pinned to the right edge.
                    case ControlInternalType.Value:
                        cntl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        break;
                    case ControlInternalType.Additional:
                        cntl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        break;
                    case ControlInternalType.Title:
                        break;
                }
                ret = true;

            }
            catch (Exception ex)
            {
            }
            return ret;
        }
    }

}
