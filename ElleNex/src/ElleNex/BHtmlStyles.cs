using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElleNex
{
    /// <summary>
    /// Fills the placeholders of a text (HTML or plain): «name» takes the value of that name.
    /// </summary>
    public static class BHtmlStyles
    {
        /// <summary>
        /// text with each «name» found in values replaced by its value, then its formula tags resolved by
        /// evaluate.
        /// </summary>
        public static string Resolve(string text, IDictionary<string, object> values, Func<string, string> evaluate)
        {
            string result = Regex.Replace(text ?? "", "«(?<name>[^«»]*)»", m =>
            {
                object value;
                return values != null && values.TryGetValue(m.Groups["name"].Value, out value) ? Convert.ToString(value) : m.Value;
            });
            return evaluate != null ? evaluate(result) : result;
        }
    }
}
