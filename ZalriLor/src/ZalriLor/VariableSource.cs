using System;
using System.Collections;

namespace ZalriLor
{
    public class VariableSource : Hashtable
    {
        private string m_Key;

        public VariableSource()
        {}

 
        public string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }


        /// <summary>
        /// Holds the data in a table by key. For example [Sl][ses1][ses2] =value
        /// The indent is 2 then.
        /// </summary>
        /// <param name="key"> Means: Sl 1 2</param>
        /// <returns></returns>
        public bool AddValue(string key, object value, int indent)
        {
            bool wasAdded = false;

            try
            {
                Hashtable table = this;
                string cKey;

                // Missing levels are created as they are needed. A key shorter than indent makes
                // Substring throw, and the error is only shown.
                for (int i = 0; i < indent; i++)
                { 
                    cKey = key.Substring(0, 1);
                    key = key.Substring(1);
                   
                    if (!table.ContainsKey(cKey))
                        table.Add(cKey, new Hashtable());


                    table = (Hashtable)table[cKey];
                }

                if (!table.ContainsKey(key))
                    table.Add(key, value);
                else
                    table[key] = value;

                wasAdded = true;

            }
            catch (Exception ex)
            {
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Information);
            }

            // Returns true when the value was stored.
            return wasAdded;
        }


        /// <summary>
        ///  [Sl][ses1][ses2] 
        ///  the indent is 2.
        ///  So you have to give sl as key and the indent 2
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indent"></param>
        /// <returns></returns>
        public object GetValue(string key, int indent)
        {
            object value = null;

            try
            {
                Hashtable table = this;
                string cKey;

                for (int i = 0; i < indent; i++)
                { 
                    cKey = key.Substring(0, 1);
                    key = key.Substring(1);
                   

                    table = (Hashtable)table[cKey];
                }

                value = table[key];

            }
            catch (Exception ex)
            {
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Information);
            }

            return value;
        }


    }
}
