/*
 * Converts formula tags between a stored form, where a value source type is written as its integer
 * inside guillemets («N»), and a display form that uses the ValueFromFunctionHelper prefixes. It
 * also pulls type, parent ID and formula text out of tag strings with regular expressions.
 * CanBeResolved picks the direction by trying the numeric marker scan (GetToShowPrefix) before the
 * display prefix scan (GetToSavePrefix); both scans build their markers with FormatPrefix.
 * GetResolvedNameToShow parses one tag and replaces its numeric parent ID with a short name from
 * GetParentShortNameFromID and its numeric type marker with a display prefix;
 * FormulaHelper.ParseMatches calls it once per match. The members keep no shared state and pass
 * exceptions up unchanged.
 */
#region Using Directives

using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using FilterComponents;

using BDataManager;
using System.ServiceModel;

using ValueSourceTypes = FilterComponents.Parameter.ValueSourceTypes;

#endregion

namespace ElleNex
{
    /// <summary>
    /// Contains formula functions.
    /// </summary>
    public partial class FormulaFunctions
    {
        #region Constructor

        /// <summary>
        /// Every member shown in this class is static, so an instance holds no state of its own.
        /// </summary>
        public FormulaFunctions() { }



        #endregion

        #region CanBeResolved
        /// <summary>
        /// Checks whether formula value (data) can be resolved.
        /// </summary>
        /// <param name="data">
        /// String value to be checked
        /// </param>
        /// <param name="resolveType">
        /// <see cref="ElleNex.ResolveTypes">Resolve types</see>.
        /// </param>
        /// <returns>
        /// true/false
        /// </returns>
        public static bool CanBeResolved(string data, ref ResolveTypes resolveType)
        {
            // Stays false unless one of the two prefix scans sets a source type; in that case
            // resolveType is also left as the caller passed it.
            bool result = false;

            try
            {
                string prefix = "";
                string newPrefix = "";
                // Starting at None matters: both scans assign their ref arguments only on a hit,
                // so a type still equal to None afterwards means that no prefix matched.
                ValueSourceTypes type = ValueSourceTypes.None;

                // Numeric markers are tested before display prefixes. A hit here means the text is
                // in stored form and has to be converted for display.
                FormulaFunctions.GetToShowPrefix(data, ref prefix, ref newPrefix, ref type);

                if (type != ValueSourceTypes.None)
                {
                    result = true;
                    resolveType = ResolveTypes.ToShow;
                }
                else
                {
                    // Reached only when no numeric marker leads the text. A leading
                    // ValueFromFunctionHelper prefix means the text is in display form and has to
                    // be converted for saving.
                    FormulaFunctions.GetToSavePrefix(data, ref prefix, ref newPrefix, ref type);
                    if (type != ValueSourceTypes.None)
                    {
                        result = true;
                        resolveType = ResolveTypes.ToSave;
                    }
                }

            }
            catch (Exception) { throw; }

            return result;
        }

        /// <summary>
        /// Checks whether formula value (data) can be resolved.
        /// </summary>
        /// <param name="data">
        /// String value to be checked
        /// </param>
        /// <param name="resolveType">
        /// <see cref="ElleNex.ResolveTypes">Resolve type</see>.
        /// </param>
        /// <param name="sourceType">
        /// <see cref="FilterComponents.Parameter.ValueSourceTypes">Value source type</see>.
        /// </param>
        /// <returns>
        /// true/false
        /// </returns>
        public static bool CanBeResolved(string data, ref ResolveTypes resolveType, ref string prefix, ref string newPrefix, ref ValueSourceTypes sourceType)
        {
            // Unlike the first overload, this one hands the prefixes and source type it finds back
            // to the caller. The caller must pass sourceType as None, because the scans leave it
            // untouched on a miss and any other starting value makes the method return true.
            bool result = false;
            try
            {
                FormulaFunctions.GetToShowPrefix(data, ref prefix, ref newPrefix, ref sourceType);

                if (sourceType != ValueSourceTypes.None)
                {
                    result = true;
                    resolveType = ResolveTypes.ToShow;
                }
                else
                {
                    // A failed ToShow scan also leaves prefix and newPrefix untouched, so the
                    // caller sees only what this ToSave scan writes.
                    FormulaFunctions.GetToSavePrefix(data, ref prefix, ref newPrefix, ref sourceType);
                    if (sourceType != ValueSourceTypes.None)
                    {
                        result = true;
                        resolveType = ResolveTypes.ToSave;
                    }
                }
            }
            catch (Exception) { throw; }

            return result;
        }
        #endregion

        #region FormatPrefix
        /// <summary>
        /// Returns prefix of the given <see cref="FilterComponents.Parameter.ValueSourceTypes">ValueSourceTypes</see>
        /// </summary>
        /// <param name="data">
        /// Formula type
        /// </param>
        /// <returns>
        /// Prefix string
        /// </returns>
        public static string FormatPrefix(ValueSourceTypes data, out string prefix)
        {
            try
            {
                // The enum is written as its underlying integer, so a member whose value is 3
                // gives «3». The closing » keeps «1» from being a prefix of «12» in the StartsWith
                // tests that use these markers.
                int int_data = (int)data;
                prefix = '«' + int_data.ToString() + '»';
            }
            catch (Exception)
            {
                prefix = "";
                throw;
            }

            // The same string is both returned and passed out, so a caller can use it inline in
            // StartsWith and still keep it to take its length.
            return prefix;
        }
        #endregion

        #region GetToSavePrefix
        /// <summary>
        /// Gets tag prefix to be saved
        /// </summary>
        /// <param name="data">
        /// Old data to get prefix
        /// </param>
        /// <param name="prefix">
        /// Old data type prefix
        /// </param>
        /// <param name="newPrefix">
        /// New data type prefix
        /// </param>
        /// <param name="sourceType">
        /// Returning source type which is found from given <paramref name="data">data</paramref>
        /// </param>
        public static void GetToSavePrefix(string data, ref string prefix, ref string newPrefix, ref ValueSourceTypes sourceType)
        {
            string formulaPrefix;
            // The formula-type marker is dropped when the text starts with it,
            // so a tag carrying that marker is then tested on what follows it.
            if (data.StartsWith(FormulaFunctions.FormatPrefix(ValueSourceTypes.FormulaSourceType, out formulaPrefix)))
            {
                data = data.Substring(formulaPrefix.Length);
            }

            // Prefixes are tested in a fixed order and the first hit wins, so the order decides
            // the result if one helper prefix begins with another. prefix receives the display
            // prefix that was found, and newPrefix receives the stored «N» marker that replaces
            // it.
            if (data.StartsWith(ValueFromFunctionHelper.FormulaPrefix))
            {
                sourceType = ValueSourceTypes.FormulaSourceType;
                prefix = ValueFromFunctionHelper.FormulaPrefix;
                FormulaFunctions.FormatPrefix(ValueSourceTypes.FormulaSourceType, out newPrefix);
            }
            else if (data.StartsWith(ValueFromFunctionHelper.ParameterPrefix))
            {
                sourceType = ValueSourceTypes.ParameterSourceType;
                prefix = ValueFromFunctionHelper.ParameterPrefix;
                FormulaFunctions.FormatPrefix(ValueSourceTypes.ParameterSourceType, out newPrefix);

            }
            else if (data.StartsWith(ValueFromFunctionHelper.RecordsetRowPrefix))
            {
                sourceType = ValueSourceTypes.RecordsetRowSourceType;
                prefix = ValueFromFunctionHelper.RecordsetRowPrefix;
                FormulaFunctions.FormatPrefix(ValueSourceTypes.RecordsetRowSourceType, out newPrefix);

            }
            else if (data.StartsWith(ValueFromFunctionHelper.TagPrefix))
            {
                sourceType = ValueSourceTypes.TagSourceType;
                prefix = ValueFromFunctionHelper.TagPrefix;
                FormulaFunctions.FormatPrefix(ValueSourceTypes.TagSourceType, out newPrefix);
            }
            else if (data.StartsWith(ValueFromFunctionHelper.PredefinedValuesPrefix))
            {
                sourceType = ValueSourceTypes.PredefinedValuesSourceType;
                prefix = ValueFromFunctionHelper.PredefinedValuesPrefix;
                FormulaFunctions.FormatPrefix(ValueSourceTypes.PredefinedValuesSourceType, out newPrefix);
            }
        }
        #endregion

        #region GetToShowPrefix
        /// <summary>
        /// Gets tag prefix to be displayed
        /// </summary>
        /// <param name="data">
        /// Old data to get prefix
        /// </param>
        /// <param name="prefix">
        /// Old data type prefix
        /// </param>
        /// <param name="newPrefix">
        /// New data type prefix
		    /// </param>
        /// <param name="sourceType">
        /// Returning source type which is found from given <paramref name="data">data</paramref>
        /// </param>
        public static void GetToShowPrefix(string data, ref string prefix, ref string newPrefix, ref ValueSourceTypes sourceType)
        {
            // At most one leading formula marker is removed, and only from the local copy of data.
            // Writing «F» for the formula type's marker, «F»«P»… is classified by its second
            // marker, while «F»«F»… still reports the formula type because the same test is
            // repeated below.
            string formulaPrefix;
            if (data.StartsWith(FormulaFunctions.FormatPrefix(ValueSourceTypes.FormulaSourceType, out formulaPrefix)))
            {
                data = data.Substring(formulaPrefix.Length);
            }

            string tmpPrefix = "";
            // Each branch compares the text against the marker FormatPrefix builds for one type.
            // prefix gets that «N» text and newPrefix gets the matching display prefix, which is
            // the reverse of GetToSavePrefix; nothing is written when no marker matches.
            if (data.StartsWith(FormulaFunctions.FormatPrefix(ValueSourceTypes.FormulaSourceType, out tmpPrefix)))
            {
                sourceType = ValueSourceTypes.FormulaSourceType;
                prefix = tmpPrefix;
                newPrefix = ValueFromFunctionHelper.FormulaPrefix;
            }
            else if (data.StartsWith(FormulaFunctions.FormatPrefix(ValueSourceTypes.ParameterSourceType, out tmpPrefix)))
            {
                sourceType = ValueSourceTypes.ParameterSourceType;
                prefix = tmpPrefix;
                newPrefix = ValueFromFunctionHelper.ParameterPrefix;
            }
            else if (data.StartsWith(FormulaFunctions.FormatPrefix(ValueSourceTypes.RecordsetRowSourceType, out tmpPrefix)))
            {
                sourceType = ValueSourceTypes.RecordsetRowSourceType;
                prefix = tmpPrefix;
                newPrefix = ValueFromFunctionHelper.RecordsetRowPrefix;
            }
            else if (data.StartsWith(FormulaFunctions.FormatPrefix(ValueSourceTypes.TagSourceType, out tmpPrefix)))
            {
                sourceType = ValueSourceTypes.TagSourceType;
                prefix = tmpPrefix;
                newPrefix = ValueFromFunctionHelper.TagPrefix;
            }
            else if (data.StartsWith(FormulaFunctions.FormatPrefix(ValueSourceTypes.PredefinedValuesSourceType, out tmpPrefix)))
            {
                sourceType = ValueSourceTypes.PredefinedValuesSourceType;
                prefix = tmpPrefix;
                newPrefix = ValueFromFunctionHelper.PredefinedValuesPrefix;
            }
        }

        #endregion

        #region ReplaceToShowPrefix
        /// <summary>
        /// Replace tag prefix with displayable prefix
        /// </summary>
        /// <param name="data">
        /// Old data to get prefix
        /// </param>
        /// <returns>
        /// New data with replaced prefix
        /// </returns>
        public static string ReplaceToShowPrefix(string data)
        {
            // Starting from data means the text comes back unchanged when the prefix collection is
            // empty.
            string result = data;

            try
            {
                Col.BListCollection items = ValueFromFunctionHelper.GetPrefixItems(ValueSourceTypes.None);

                foreach (Col.BListItem item in items)
                {
                    // Each Replace works on the output of the one before it and swaps every
                    // occurrence. For an item (K, V), FormulaPrefix followed by K becomes «V».
                    result = result.Replace(BDataManager.ValueFromFunctionHelper.FormulaPrefix + item.Key, "«" + item.Value + "»");
                }
            }
            catch (Exception) { throw; }

            return result;
        }
        #endregion

        #region ParseFormulaString
        /// <summary>
        /// Parses given formula string and returns if matches were found
        /// </summary>
        /// <param name="formula">
        /// Formula to be parsed
        /// </param>
        /// <param name="resolveType">
        /// Resolve type
        /// </param>
        /// <param name="matches">
        /// Returning matches
        /// </param>
        /// <returns>
        /// Returns true if any match was found
        /// </returns>
        public static bool ParseFormulaString(string formula, ResolveTypes resolveType, ref BMatchCollection matches)
        {
            // matches is replaced by a new collection before any pattern runs, so anything the
            // caller passed in is discarded.
            bool result = false;
            try
            {
                string regexText = "";
                matches = new BMatchCollection();

                // get matches as tags
                if (resolveType == ResolveTypes.ToShow)
                {
                    // In the show form the prefix is captured as group type and then required
                    // again, so the text must hold FormulaPrefix twice in a row before "(pid," and
                    // the formula block. The save form looks instead for TagPrefix with an
                    // optional leading « and needs a space after the comma.
                    regexText = "(?<type>" + BDataManager.ValueFromFunctionHelper.FormulaPrefix + ")" + BDataManager.ValueFromFunctionHelper.FormulaPrefix + "\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText + "\\)";
                }
                else
                {
                    regexText = "((«)?)(?<type>" + BDataManager.ValueFromFunctionHelper.TagPrefix + @")\((?<pid>[-+*/0-9..<>=A-Za-z_]*), " + ElleNex.FormulaHelper.RegexFormulaText + @"\)";
                }
                Regex regex = new Regex(regexText);
                MatchCollection tempMatches = regex.Matches(formula);
                if (tempMatches != null)
                {
                    foreach (Match subMatch in tempMatches)
                    {
                        // Hits from the three passes are appended in pass order, not in text
                        // order, so positions within matches are not sorted.
                        matches.Add(subMatch);
                    }
                }

                if (resolveType == ResolveTypes.ToShow)
                {
                    // The second pass has the same shape as the first, built on RecordsetRowPrefix
                    // for both resolve types.
                    regexText = "(?<type>" + BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + ")" + BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + "\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText + "\\)";
                }
                else
                {
                    regexText = "((«)?)(?<type>" + BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + @")\((?<pid>[-+*/0-9..<>=A-Za-z_]*), " + ElleNex.FormulaHelper.RegexFormulaText + @"\)";
                }
                regex = new Regex(regexText);
                tempMatches = regex.Matches(formula);
                if (tempMatches != null)
                {
                    foreach (Match subMatch in tempMatches)
                    {
                        matches.Add(subMatch);
                    }
                }

                // get matches as tags
                regexText = "((«)?)(?<type>" + BDataManager.ValueFromFunctionHelper.FormulaPrefix + @")\((?<pid>[-+*/0-9..<>=A-Za-z_]*), " + ElleNex.FormulaHelper.RegexFormulaText + @"\)";
                // The third pass runs for both resolve types: FormulaPrefix once, an optional
                // leading «, and a space required after the comma.
                regex = new Regex(regexText);
                tempMatches = regex.Matches(formula);
                if (tempMatches != null)
                {
                    foreach (Match subMatch in tempMatches)
                    {
                        matches.Add(subMatch);
                    }
                }

                result = matches.Count > 0;
            }
            catch (Exception) { throw; }

            return result;
        }
        #endregion

        #region DecodeFormula
        /// <summary>
        /// Decodes formula string
        /// </summary>
        /// <param name="data">
        /// Data to be decoded
        /// </param>
        /// <param name="type">
        /// Returning item type
        /// </param>
        /// <param name="parentID">
        /// Returning parent record ID
        /// </param>
        /// <param name="formula">
        /// Returning formula
        /// </param>
        /// <returns>
        /// Returns true if parsing is complete
        /// </returns>
        public static bool DecodeFormula(string data,
            out ValueSourceTypes type,
            out int parentID,
            out string formula)
        {
            // When neither pattern matches, the result is false with type None, parentID -1 and an
            // empty formula. When a pattern matches but its numbers do not parse, an exception is
            // thrown instead of returning false.
            bool decoded = false;

            try
            {
                type = ValueSourceTypes.None;
                parentID = -1;
                formula = "";

                // FormulaHelper.RegexFormulaText already wraps its pattern in « », so the type
                // group takes in a whole guillemet block. It is followed by », the pid, a comma, a
                // second formula block and a closing ».
                string regexText = "«(?<type>" + ElleNex.FormulaHelper.RegexFormulaText + ")" + '»' + "(?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText + '»';
                Regex regex = new Regex(regexText);
                Match match = regex.Match(data);

                if (match.Success)
                {
                    decoded = true;

                    int int_value = 0;
                    // The type text has to be entirely an integer, and that integer is cast
                    // directly to ValueSourceTypes.
                    if (int.TryParse(match.Groups["type"].Value, out int_value))
                    {
                        type = (ValueSourceTypes)int_value;
                    }
                    else
                    {
                        throw new Exception("Can not decode type.");
                    }
                    // The pid character class also admits letters and operators, so a pid such as
                    // "abc" fits the pattern but fails here and raises an exception.
                    if (!int.TryParse(match.Groups["pid"].Value, out parentID))
                    {
                        throw new Exception("Can not decode parent ID.");
                    }

                    // No literal part of this pattern names a group called command; it can only
                    // come from the RegexFormulaText insertions.
                    formula = match.Groups["command"].Value;
                }

                // try to parse by old pattern
                if (!decoded)
                {
                    // This fallback is a fixed literal followed by the bare RegexConstants
                    // pattern. Only pid and formula are read here, so type keeps its None default.
                    regexText = "𝑠ℎ𝑜𝑟𝑡𝑁𝑎𝑚𝑒." + ElleNex.RegexConstants.RegexFormulaText;

                    regex = new Regex(regexText);
                    match = regex.Match(data);

                    if (match.Success)
                    {
                        decoded = true;

                        if (!int.TryParse(match.Groups["pid"].Value, out parentID))
                        {
                            throw new Exception("Can not decode parent ID.");
                        }

                        formula = match.Groups["command"].Value;
                    }
                }

            }
            catch (Exception)
            {
                decoded = false;
                throw;
            }

            return decoded;
        }
        #endregion

        #region GetResolvedNameToSave
        /// <summary>
        /// Tries four layouts in turn and stops at the first one that matches, filling only the
        /// groups that layout has: «type»pid, and FormulaPrefix«FormulaPrefix»(pid,…) give type,
        /// parent and command; RecordsetRowPrefix(pid,…) gives parent and command; TagPrefix(c,…)
        /// gives type and command, with c one of # $ &amp; @ !. Arguments a layout does not fill
        /// keep the caller's values, and match ends up as the last Match tried, which is a failed
        /// one when false is returned.
        /// </summary>
        public static bool GetResolvedNameToSave(string name, ref string type, ref string parent, ref string command, ref Match match)
        {
            bool result = false;

            try
            {
                // Unlike the pattern in DecodeFormula and the one on the show side, this one has
                // no closing » after the formula block.
                string regexText = "«(?<type>" + ElleNex.FormulaHelper.RegexFormulaText + ")" + '»' + "(?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText;
                Regex regex = new Regex(regexText);
                match = regex.Match(name);
                if (match.Success)
                {
                    result = true;
                    type = match.Groups["type"].Value;
                    parent = match.Groups["pid"].Value;
                    command = match.Groups["command"].Value;
                }

                if (!result)
                {
                    regexText = BDataManager.ValueFromFunctionHelper.FormulaPrefix + "«(?<type>" + BDataManager.ValueFromFunctionHelper.FormulaPrefix + ")" + "»\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText + "\\)";
                    regex = new Regex(regexText);
                    match = regex.Match(name);
                    if (match.Success)
                    {
                        result = true;
                        type = match.Groups["type"].Value;
                        parent = match.Groups["pid"].Value;
                        command = match.Groups["command"].Value;
                    }
                }

                if (!result)
                {
                    regexText = BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText + @"\)";
                    regex = new Regex(regexText);
                    match = regex.Match(name);
                    if (match.Success)
                    {
                        result = true;
                        parent = match.Groups["pid"].Value;
                        command = match.Groups["command"].Value;
                    }
                }

                if (!result)
                {
                    regexText = BDataManager.ValueFromFunctionHelper.TagPrefix + @"\((?<type>#|\$|&|@|!)," + ElleNex.FormulaHelper.RegexFormulaText + @"\)";
                    regex = new Regex(regexText);
                    match = regex.Match(name);
                    if (match.Success)
                    {
                        result = true;
                        type = match.Groups["type"].Value;
                        command = match.Groups["command"].Value;
                    }
                }

            }
            catch (Exception) { throw; }

            return result;
        }
        #endregion

        #region GetParentShortNameFromID
        /// <summary>
        /// Gets the parent record shortName by ID
        /// </summary>
        /// <param name="id">
        /// ID of the parent record
        /// </param>
        /// <param name="parentNames">
        /// Predefined parent records
        /// </param>
        /// <param name="shortName">
        /// Name of filter component
        /// </param>
        /// <returns>
        /// Returns shortName
        /// </returns>
        public static string GetParentShortNameFromID(
            int id, 
            Col.BListCollection parentNames, 
            string shortName)
        {
            // Stays empty when the id has no entry, when parentNames is null and the id is not 0,
            // or when the id is 0 and shortName is empty; each of these cases leads to the message
            // box below.
            string result = "";
            try
            {
                // parsing by parameters first
                if (id == 0) // parameter filter ID is "0"
                {
                    result = shortName;
                }
                // parsing by predefined items
                else if (parentNames != null)
                {
                    // This is a lookup by ID; FormulaHelper.GetParentIDFromShortName does the
                    // reverse lookup, by name.
                    result = parentNames.GetValueText(id);
                }
            }
            catch (Exception) { throw; }

            if (string.IsNullOrEmpty(result))
            {
                // MessageBox.Show is modal and blocks the calling thread until dismissed. The
                // empty string is still returned afterwards, and GetResolvedNameToShow then uses
                // it as the replacement text.
                MessageBox.Show("Нет рекорда с ID: " + id);
            }

            return result;
        }
        #endregion

        #region GetResolvedNameToShow
        /// <summary>
        /// Returns resolved name to show.
        /// </summary>
        /// <param name="name">
        /// Name to be checked
        /// </param>
        /// <returns>
        /// Returns resolved name
        /// </returns>
        public static string GetResolvedNameToShow(
            string name,
            Col.BListCollection parentNames, 
            string shortName)
        {
            // Only the first tag found in name is rewritten.
            int id = 0;
            try
            {
                string type = "";
                string parent = "";
                String command = "";

                Match match = null;

                // parse match
                if (FormulaFunctions.GetResolvedNameToShow(name, ref type, ref parent, ref command, ref match))
                {
                    // get parent shortName from ID
                    if (Int32.TryParse(parent, out id) == true)
                    {
                        // The pid span is replaced before the type span. In the stored layout the
                        // type comes before the pid, so editing the later span leaves the type
                        // group's Index from the original match valid for the second edit. A pid
                        // that is not numeric is left as it is.
                        FormulaFunctions.ReplaceFormula(ref name, match.Groups["pid"].Index, match.Groups["pid"].Length, FormulaFunctions.GetParentShortNameFromID(
                            id,
                            parentNames,
                            shortName), "", "");
                    }

                    //replace type with string type representation if type is byte
                    if (!String.IsNullOrEmpty(type))
                    {
                        String tmp = String.Empty;
                        String newPrefix = String.Empty;
                        ValueSourceTypes sourceType = ValueSourceTypes.None;
                        // newPrefix comes from the numeric marker at the start of name and stays
                        // empty when no marker is found; the other two outputs are not used.
                        FormulaFunctions.GetToShowPrefix(name, ref tmp, ref newPrefix, ref sourceType);
                        // Index - 1 and Length + 2 widen the span by one character on each side to
                        // take in the « and » around the type. For text beginning «3», a type
                        // group at index 1 with length 1 becomes index 0 with length 3, so the
                        // whole «3» is replaced by the display prefix.
                        FormulaFunctions.ReplaceFormula(ref name, match.Groups["type"].Index - 1, match.Groups["type"].Length + 2, newPrefix, "", "");
                    }
                }

            }
            catch (Exception) { throw; }

            // When no layout matches, name is returned exactly as it was passed in.
            return name;
        }

        /// <summary>
        /// Returns resolved name to show.
        /// </summary>
        /// <param name="name">
        /// Name to be checked
        /// </param>
        /// <param name="type">
        /// Returning type
        /// </param>
        /// <param name="parent">
        /// Returning parent
        /// </param>
        /// <param name="command">
        /// Returning command
        /// </param>
        /// <returns>
        /// Returns true if the name was parsed
        /// </returns>
        public static bool GetResolvedNameToShow(string name, ref string type, ref string parent, ref string command, ref Match match)
        {
            bool result = false;

            try
            {
                // This is the stored layout, here ending with a closing » after the formula block.
                string regexText = "«(?<type>" + ElleNex.FormulaHelper.RegexFormulaText + ")" + '»' + "(?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText + '»';
                Regex regex = new Regex(regexText);
                match = regex.Match(name);
                if (match.Success)
                {
                    result = true;
                    type = match.Groups["type"].Value;
                    parent = match.Groups["pid"].Value;
                    command = match.Groups["command"].Value;
                }

                if (!result)
                {
                    // This layout uses RegexConstants.RegexFormulaText without the « » that
                    // FormulaHelper.RegexFormulaText adds, and it reads no type.
                    regexText = BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.RegexConstants.RegexFormulaText + @"\)";
                    regex = new Regex(regexText);
                    match = regex.Match(name);
                    if (match.Success)
                    {
                        result = true;
                        parent = match.Groups["pid"].Value;
                        command = match.Groups["command"].Value;
                    }
                }

                if (!result)
                {
                    // parent is not filled from this layout, so the caller's empty parent fails
                    // TryParse and GetResolvedNameToShow skips the ID lookup.
                    regexText = BDataManager.ValueFromFunctionHelper.TagPrefix + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + ElleNex.FormulaHelper.RegexFormulaText + @"\)";
                    regex = new Regex(regexText);
                    match = regex.Match(name);
                    if (match.Success)
                    {
                        result = true;
                        type = match.Groups["type"].Value;
                        command = match.Groups["command"].Value;
                    }
                }
            }
            catch (Exception) { throw; }

            return result;
        }
        #endregion
    }

    /// <summary>
    /// Event data that pairs an untyped Result object with an IsCalculated flag; both are plain
    /// settable properties with no logic of their own.
    /// </summary>
    public class RecalculateEventArgs :
        EventArgs
    {
        public object Result { get; set; }
        public bool IsCalculated { get; set; }

    }

}
