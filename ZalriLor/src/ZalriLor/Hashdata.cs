using System;
using System.Collections;

namespace ZalriLor
{
    /// <summary>
    /// Custom Hashtable to return value which is in int
    /// </summary>
    [Serializable(),]
    public class Hashdata : Hashtable
    {
        public Hashdata() : base()
        {
        }
        protected Hashdata(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Returns the integer value of given key from hashtable
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns></returns>
        public int ToInt(object key)
        {
            int i = 0;
            try
            {
                if (this[key] != null)
                {
                    i = this[key].ToString().ToInt32();
                }
            }
            catch (Exception ex)
            {
                i = 0;
            }
            return i;
        }
    }
}
