#region Using Directives

using System;
using System.Text.RegularExpressions;




#endregion

namespace ElleNex
{
    /// <summary>
    /// Contains formula helper functions 
    /// </summary>
    public partial class FormulaHelper
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public FormulaHelper() { }
        #endregion

        #region Properties
        /// <summary>
        /// Holds the formula text in regex tags
        /// </summary>
        public static string RegexFormulaText = "«" + RegexConstants.RegexFormulaText + "»";

        private Col.BListCollection parentNames;
        /// <summary>
        /// Gets or sets the <see cref="Col.BListCollection">BListCollection</see> which includes predefined formulas
        /// </summary>
        public Col.BListCollection ParentNames
        {
            get { return parentNames; }
            set { parentNames = value; }
        }

        private string shortName;
        /// <summary>
        /// Gets or sets name of filter component
        /// </summary>
        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }
        #endregion

        #region Parse tag
        /// <summary>
        /// Returns false for null, empty or non-numeric text. In that case int_value keeps whatever
        /// the caller passed in.
        /// </summary>
        private static bool IntTryParse(string value, ref int int_value)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int int_try_parsed_value;
                    if (int.TryParse(value, out int_try_parsed_value))
                    {
                        int_value = int_try_parsed_value;
                        result = true;
                    }
                }
            }
            catch (Exception) { throw; }
            return result;
        }
        /// <summary>
        /// Parses tag value
        /// </summary>
        /// <param name="tag">
        /// Tag string to be parsed
        /// </param>
        /// <param name="command">
        /// Returning command value
        /// </param>
        /// <param name="type">
        /// Returning type value
        /// </param>
        /// <returns>
        /// Returns true if parsing is successful
        /// </returns>
        public static bool ParseTagValue(string tag,
            out string command,
            out FilterComponents.Parameter.ValueSourceTypes type)
        {
            // The out values are set inside the try. If none of the patterns match, they stay None
            // and empty and the method returns false.
            bool result = false;

            try
            {
                type = FilterComponents.Parameter.ValueSourceTypes.None;
                command = "";

                // Tags in the older form carry a one-character type marker before the parenthesis;
                // the newer form below uses a two-letter code instead. Both keep the same pid
                // characters and the same formula text inside «...».
                string regexText = "«(?<type>#|\\$|&|@|!)\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + "\\)»";
                string regexTextNew = "«(?<type>pa|pr|sq|po|ta)\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + "\\)»";
                string tmpRegexText;

                Regex regex;
                Match match;

                // get tag by "short name"
                regex = new Regex(regexText);
                match = regex.Match(tag);
                if (match.Success)
                {
                    int int_value = 0;
                    // The type is cast from the captured text only when that text parses as an
                    // integer. Otherwise type keeps the None value set above, while the match
                    // still counts as success.
                    if (IntTryParse(match.Groups["type"].Value, ref int_value))
                    {
                        type = (FilterComponents.Parameter.ValueSourceTypes)int_value;
                    }
                    command = match.Groups["command"].Value;
                    result = true;
                }

                // The patterns are tried in order and the first success wins, so a tag that fits
                // the older form is never read with the newer pattern.
                if (!result)
                {
                    // get tag by "short name"
                    regex = new Regex(regexTextNew);
                    match = regex.Match(tag);
                    if (match.Success)
                    {
                        int int_value = 0;
                        if (IntTryParse(match.Groups["type"].Value, ref int_value))
                        {
                            type = (FilterComponents.Parameter.ValueSourceTypes)int_value;
                        }
                        command = match.Groups["command"].Value;
                        result = true;
                    }
                }

                if (!result)
                {
                    // This pattern drops the comma between pid and formula text. It is tried last,
                    // so the comma-separated forms above take priority when both could match.
                    tmpRegexText = "«(?<type>pa|pr|sq|po|ta)\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)" + RegexFormulaText + @"\)»";
                    // get tag by "short name"
                    regex = new Regex(tmpRegexText);
                    match = regex.Match(tag);
                    if (match.Success)
                    {
                        int int_value = 0;
                        if (IntTryParse(match.Groups["type"].Value, ref int_value))
                        {
                            type = (FilterComponents.Parameter.ValueSourceTypes)int_value;
                        }
                        command = match.Groups["command"].Value;
                        result = true;
                    }
                }
            }
            catch (Exception) { throw; }
            return result;
        }
        #endregion

        #region GetFormulaParts
        /// <summary>
        /// Gets the <see cref="FormulaPart" /> objects from formula string
        /// </summary>
        /// <param name="formula">
        /// Formula string to be parsed
        /// </param>
        /// <param name="resolveType">
        /// Resolve types: RESOLVE_NONE, RESOLVE_TO_SAVE or RESOLVE_TO_SHOW
        /// </param>
        /// <returns>
        /// Returns a <see cref="FormulaParts" /> object which holds all formula parts splited with tags
        /// </returns>
        public FormulaParts GetFormulaParts(string formula, ResolveTypes resolveType)
        {
            FormulaParts result = new FormulaParts();

            try
            {
                string regexText = "";

                // get matches as tags
                if (resolveType == ResolveTypes.ToShow)
                {
                    // In show mode the prefix text is matched twice in a row, and the first copy
                    // is captured as "pref". The save-mode patterns below capture an empty group
                    // "()" in its place, so group numbering stays alike across both modes.
                    regexText = "(?<pref>" + BDataManager.ValueFromFunctionHelper.FormulaPrefix + ")" + BDataManager.ValueFromFunctionHelper.FormulaPrefix + "\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + "\\)";
                }
                else
                {
                    regexText = "()" + BDataManager.ValueFromFunctionHelper.TagPrefix + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + @"\)";
                }
                Regex regex = new Regex(regexText);
                MatchCollection matches = regex.Matches(formula);

                // if nothing matched
                if ((matches == null) || (matches.Count == 0))
                {
                    if (resolveType == ResolveTypes.ToShow)
                    {
                        regexText = "(?<pref>" + BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + ")" + BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + @"\)";
                    }
                    else
                    {
                        regexText = "()" + BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + @"\)";
                    }
                    regex = new Regex(regexText);
                    matches = regex.Matches(formula);

                    if ((matches == null) || (matches.Count == 0))
                    {
                        // get matches as tags
                        if (resolveType == ResolveTypes.ToShow)
                        {
                            regexText = "(?<pref>" + BDataManager.ValueFromFunctionHelper.ParameterPrefix + ")" + BDataManager.ValueFromFunctionHelper.ParameterPrefix + "\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + "\\)";
                        }
                        else
                        {
                            // This save-mode pattern requires a leading « and a space after the
                            // comma, unlike the patterns above. Text without both is not picked up
                            // here.
                            regexText = "«(?<pref>" + BDataManager.ValueFromFunctionHelper.ParameterPrefix + ")" + BDataManager.ValueFromFunctionHelper.ParameterPrefix + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*), " + RegexFormulaText + "\\)";
                        }
                        regex = new Regex(regexText);
                        matches = regex.Matches(formula);
                    }
                }

                // parse matches
                if (matches != null)
                {
                    if (matches.Count > 0)
                    {
                        // Matches are walked from last to first, so the parts are added to the
                        // result in reverse order of their position in the formula.
                        for (int i = matches.Count - 1; i > -1; i--)
                        {
                            string command = "";
                            FilterComponents.Parameter.ValueSourceTypes type = FilterComponents.Parameter.ValueSourceTypes.None;

                            // get expression command of the tag 
                            ParseTagValue(matches[i].ToString(), out command, out type);

                            // get tag parent ID
                            string pid = matches[i].Groups["pid"].Value;

                            // add new formula part
                            FormulaPart formulaPart = new FormulaPart(result,
                                                                      pid,
                                                                      command,
                                                                      type,
                                                                      matches[i]);
                        }
                    }
                }
            }
            catch (Exception) { throw; }

            return result;
        }
        #endregion

        #region GetResolvedFormulaString
        /// <summary>
        /// Gets resolved formula string which is found from parfent ID
        /// </summary>
        /// <param name="formula">
        /// Formula text
        /// </param>
        /// <param name="resolveType">
        /// Resolve types: RESOLVE_NONE, RESOLVE_TO_SAVE or RESOLVE_TO_SHOW
        /// </param>
        /// <returns>
        /// Returns formula string
        /// </returns>
        public string GetResolvedFormulaString(string formula, ResolveTypes resolveType)
        {
            try
            {
                string regexText = "";
                // A null formula becomes empty, so the regex calls below always get a string.
                if (String.IsNullOrEmpty(formula)) formula = "";

                string tagSourceChar = "";
                // get matches as tags

                tagSourceChar = BDataManager.ValueFromFunctionHelper.FormulaPrefix;
                if (resolveType == ResolveTypes.ToShow)
                {
                    // In show mode the tag must be wrapped in «...» with the prefix doubled. In
                    // save mode the bare prefix is enough.
                    regexText = "«(?<pref>" + tagSourceChar + ")" + tagSourceChar + "\\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + "\\)»";
                }
                else
                {
                    regexText = "()" + tagSourceChar + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + @"\)";
                }

                Regex regex = new Regex(regexText);
                MatchCollection matches = regex.Matches(formula);

                // if nothing matched
                if (!this.ParseMatches(matches, ref formula, resolveType))
                {
                    tagSourceChar = BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix;
                    if (resolveType == ResolveTypes.ToShow)
                    {
                        regexText = "«(?<pref>" + tagSourceChar + ")" + tagSourceChar + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + @"\)»";
                    }
                    else
                    {
                        regexText = "()" + tagSourceChar + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + @"\)";
                    }

                    regex = new Regex(regexText);
                    matches = regex.Matches(formula);

                    if (!this.ParseMatches(matches, ref formula, resolveType))
                    {
                        tagSourceChar = BDataManager.ValueFromFunctionHelper.TagPrefix;

                        if (resolveType == ResolveTypes.ToShow)
                        {
                            regexText = "«(?<pref>" + tagSourceChar + ")" + tagSourceChar + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*)," + RegexFormulaText + @"\)»";
                        }
                        else
                        {
                            // The save-mode pattern for plain tags needs a leading « and a space
                            // after the comma, matching the stored form this kind uses.
                            regexText = "«(?<pref>" + tagSourceChar + ")" + tagSourceChar + @"\((?<pid>[-+*/0-9..<>=A-Za-z_]*), " + RegexFormulaText + @"\)";
                        }

                        regex = new Regex(regexText);
                        matches = regex.Matches(formula);

                        this.ParseMatches(matches, ref formula, resolveType);
                    }
                }
            }
            catch (Exception) { throw; }

            // The formula is rewritten in place through ParseMatches, so the returned text carries
            // every replacement made by the pass that matched.
            return formula;
        }

        /// <summary>
        /// Parses given matches if tag string is empty, tries to find it from parent records
        /// </summary>
        /// <param name="matches">
        /// Matches to be parsed
        /// </param>
        /// <param name="formula">
        /// Formula string
        /// </param>
        /// <param name="resolveType">
        /// Resolve types: RESOLVE_NONE, RESOLVE_TO_SAVE or RESOLVE_TO_SHOW
        /// </param>
        /// <returns>
        /// Returns true when at least one match is found
        /// </returns>
        private bool ParseMatches(MatchCollection matches, ref string formula, ResolveTypes resolveType)
        {
            bool result = false;

            try
            {
                if (matches != null)
                {
                    if (matches.Count > 0)
                    {
                        result = true;
                        // Replacing from the last match to the first keeps the Index of earlier
                        // matches valid, since a replacement can change the length of the text
                        // after it.
                        for (int i = matches.Count - 1; i > -1; i--)
                        {
                            Match match = matches[i];

                            string name = "";
                            if (resolveType == ResolveTypes.ToShow)
                            {
                                // get resolved formula name to show
                                name = FormulaFunctions.GetResolvedNameToShow(match.ToString(), this.ParentNames, this.ShortName);
                            }
                            else
                            {
                                // get resolved formula name to save
                                name = this.GetResolvedNameToSave(match.ToString());
                            }

                            FormulaFunctions.ReplaceFormula(ref formula, match.Index, match.Length, name, "", "");
                        }
                    }
                }
            }
            catch (Exception) { throw; }

            return result;
        }
        #endregion

        #region GetResolvedNameToSave
        /// <summary>
        /// This function is called by resolver when save is requested.
        /// </summary>
        /// <param name="name">
        /// Old sql text
        /// </param>
        /// <returns>
        /// Returns resolved name to save
        /// </returns>
        public string GetResolvedNameToSave(string name)
        {
            try
            {
                string type = "";
                string parent = "";
                string command = "";
                Match match = null;

                // parse match
                if (FormulaFunctions.GetResolvedNameToSave(name, ref type, ref parent, ref command, ref match))
                {
                    // get parent ID from shortName
                    if (match.Groups["pid"].Success)
                    {
                        // The id comes back as -1 when no parent is found, and that -1 is written
                        // into the tag as it is.
                        FormulaFunctions.ReplaceFormula(ref name, match.Groups["pid"].Index, match.Groups["pid"].Length, this.GetParentIDFromShortName(parent).ToString(), "", "");
                    }

                    //replace type with byte type representation if type is string
                    if (!String.IsNullOrEmpty(type))
                    {
                        String tmp = String.Empty;
                        String tmpPrefix = String.Empty;
                        FilterComponents.Parameter.ValueSourceTypes sourceType = FilterComponents.Parameter.ValueSourceTypes.None;
                        // Only sourceType is used from this call. It becomes the stored «number»
                        // form; for example, a type with integer value 3 is written as «3».
                        FormulaFunctions.GetToSavePrefix(type, ref tmp, ref tmpPrefix, ref sourceType);

                        FormulaFunctions.ReplaceFormula(ref name, match.Groups["type"].Index, match.Groups["type"].Length, "«" + Convert.ToInt32(sourceType).ToString() + "»", "", "");
                    }
                }
            }
            catch (Exception) { throw; }

            return name;
        }
        #endregion

        #region GetParentIDFromShortName
        /// <summary>
        /// Gets the parent record ID which is parent's shortName
        /// </summary>
        /// <param name="name">
        /// Name of the parent record
        /// </param>
        /// <returns>
        /// Returns found ID
        /// </returns>
        public int GetParentIDFromShortName(string name)
        {
            int id = -1;

            try
            {
                // parsing by predefined items first
                if ((this.parentNames != null) && this.parentNames.Contains(name))
                {
                    // An entry whose stored value is not an integer gives -1, the same as not
                    // found.
                    if (!int.TryParse(this.parentNames[name].Value.ToString(), out id))
                    {
                        id = -1;
                    }
                }
                // if necessary parse by parameters
                else if (string.Equals(name, this.ShortName))
                {
                    // Id 0 stands for the component's own parameters. GetParentShortNameFromID
                    // maps 0 back to the short name.
                    id = 0; // parent ID is 0
                }
            }
            catch (Exception) { throw; }

            // A message box is shown on every lookup that fails. Because this runs on save, it
            // shows once per unresolved tag in the formula.
            if (id == -1)
            {
                System.Windows.Forms.MessageBox.Show("No parent found from." + name);
            }

            return id;
        }
        #endregion

        #region ResolveFormula
        /// <summary>
        /// Resolves the given <paramref name="value">ValueFromFunction</paramref> depends on the given <see cref="ElleNex.ResolveTypes" />
        /// </summary>
        /// <param name="value">
        /// <see cref="BDataManager.ValueFromFunction">ValueFromFunction</see> object to be resolved
        /// </param>
        /// <param name="resolveType">
        /// Resolve type
        /// </param>
        /// <returns>
        /// <see cref="BDataManager.ValueFromFunction">ValueFromFunction</see> object given in parameter
        /// </returns>
        public static BDataManager.ValueFromFunction ResolveFormula(BDataManager.ValueFromFunction value, ResolveTypes resolveType, string shortName)
        {
            // The same object is changed and returned, not a copy. A null value is returned as
            // null.
            BDataManager.ValueFromFunction result = value;

            try
            {
                if (value != null)
                {
                    // A new helper is built with only ShortName set. ParentNames stays null here,
                    // so only id 0 (the short name) resolves in this path.
                    FormulaHelper formulaHelper = new FormulaHelper()
                    {
                        ShortName = shortName
                    };

                    // modify ValueFromFunction string
                    result.Value = formulaHelper.GetResolvedFormulaString(value.Value, resolveType);
                }
            }
            catch (Exception) { throw; }
            return result;
        }

        /// <summary>
        /// Resolves the formula text an editor holds (its text or edit value) the same way.
        /// </summary>
        public static string ResolveFormula(object value, ResolveTypes resolveType, string shortName)
        {
            FormulaHelper formulaHelper = new FormulaHelper()
            {
                ShortName = shortName
            };
            return formulaHelper.GetResolvedFormulaString(Convert.ToString(value), resolveType);
        }
        #endregion
    }
}
