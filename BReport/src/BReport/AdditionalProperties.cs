/*
 * Keeps AdditionalProperty entries keyed by Name, so lookups by name use the KeyedCollection
 * index. AddItem builds and stores one entry, and RetrievePropertyValue reads an entry back
 * converted to its stored Type.
 */
using System;
using System.Collections.ObjectModel;
using BDataManager;

namespace BReport
{
    public class AdditionalProperties : KeyedCollection<string, AdditionalProperty>
    {
        #region Public Constructors

        public AdditionalProperties() { }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Name is the key, so adding a second item with the same name makes the base Add throw an
        /// ArgumentException.
        /// </summary>
        protected override string GetKeyForItem(AdditionalProperty item)
        {
            return item.Name;
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Returns the stored instance so the caller can change it in place. The catch only
        /// rethrows.
        /// </summary>
        public AdditionalProperty AddItem(string name, string title, Type type, object value)
        {
            try
            {
                AdditionalProperty property = new AdditionalProperty(name, title, type, value);
                base.Add(property);
                return property;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// If the name is absent, value is left as the caller passed it. A null Value gives
        /// defaultValue. Otherwise Value is converted to Type, so a stored "5" with Type int gives
        /// 5.
        /// </summary>
        public void RetrievePropertyValue(string propertyName, ref object value, object defaultValue)
        {
            try
            {
                // Set Property Values
                if (Contains(propertyName) == true)
                {
                    AdditionalProperty property = this[propertyName];
                    if (property.Value == null)
                    {
                        value = defaultValue;
                    }
                    else
                    {
                        // A value that cannot be converted throws here, and the exception reaches
                        // the caller.
                        value = Convert.ChangeType(property.Value, property.Type);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Public Methods
    }
}
