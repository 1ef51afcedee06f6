/*
 * Helpers for DevExpress WinForms editors, plus a check box editor that can host a formula button.
 * The Combo helpers fill a ComboBoxEdit with Col.BListItem entries from a collection or a
 * DataView, then select or read them back by value, or by value and tag. Separate static methods
 * map ZalriLor error types onto a DXErrorProvider and find or select XtraTab pages by name.
 * FilterClause walks a DevExpress filter tree of group and clause nodes and writes it out as
 * condition text. It uses a stack of group operators to join siblings, and its virtual methods let
 * a subclass change each operator's wording. BCheckBox re-raises its formula button's events with
 * itself as sender and resizes the button along with itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Text;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraTab;
using ElleNex;


namespace ElleNex
{
    /// <summary>
    /// Container for static helpers and nested helper classes; it keeps no instance state of its
    /// own.
    /// </summary>
    public class XtraEx
    {
        #region "Classes"
        /// <summary>
        /// Event data that carries a file name; the name is settable, so a handler can change it on
        /// the same instance the raiser holds.
        /// </summary>
        public class LayoutEventArgs : EventArgs
        {
            private string sFileName;
            public LayoutEventArgs(string fileName)
            {
                sFileName = fileName;
            }
            public string FileName
            {
                get
                {
                    return sFileName;
                }
                set
                {
                    sFileName = value;
                }
            }
        }
        /// <summary>
        /// Stateless helpers for ComboBoxEdit controls whose Properties.Items hold Col.BListItem
        /// objects, each pairing a value with display text and an optional tag.
        /// </summary>
        public class Combo
        {
            public Combo()
            {
            }
            /// <summary>
            /// Reads the selected item's value through GetSelectedBIListItemValueObject and
            /// converts it with Strings.CheckIntegers. If anything throws, the error is reported
            /// through ZalriLor.Errors.Handle as an alert and 0 is returned, not defaultValue;
            /// defaultValue is used only when nothing suitable is selected.
            /// </summary>
            public static int GetSelectedBIListItemValue(ComboBoxEdit cbo, int defaultValue)
            {
                int res = 0;
                try
                {
                    res = Strings.CheckIntegers(GetSelectedBIListItemValueObject(cbo, defaultValue));
                }
                catch (Exception ex)
                {
                    ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Alert, "", false, false);
                }
                return res;
            }
            /// <summary>
            /// Text counterpart of the integer overload: the value is converted with
            /// Strings.ValidText, and any exception is reported as an alert with an empty string
            /// returned.
            /// </summary>
            public static string GetSelectedBIListItemValue(ComboBoxEdit cbo, string defaultValue)
            {
                string res = "";
                try
                {
                    res = Strings.ValidText(GetSelectedBIListItemValueObject(cbo, defaultValue));
                }
                catch (Exception ex)
                {
                    ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Alert, "", false, false);
                }
                return res;
            }
            /// <summary>
            /// Returns the Value of the selected Col.BListItem, or defaultValue when nothing is
            /// selected or the selection is not a Col.BListItem.
            /// </summary>
            public static object GetSelectedBIListItemValueObject(ComboBoxEdit cbo, object defaultValue)
            {
                object res = null;
                try
                {
                    if (cbo.SelectedItem != null && cbo.SelectedItem is Col.BListItem)
                    {
                        res = ((Col.BListItem)(cbo.SelectedItem)).Value;
                    }
                    else
                    {
                        res = defaultValue;
                    }
                }
                catch (Exception)
                {
                    // An exception is passed on only when there is no default to fall back to;
                    // with a default it is swallowed and the default returned.
                    if (defaultValue == null) throw;
                    res = defaultValue;
                }
                return res;
            }

            /// <summary>
            /// Selects the first item whose Value equals value by object.Equals, so the types must
            /// match as well as the numbers: a boxed int 5 matches an item holding int 5 but not
            /// one holding long 5.
            /// </summary>
            public static bool SelectBIListItemValue(ComboBoxEdit cbo, object value, bool resetFirst)
            {
                bool res = false;
                try
                {
                    // Clearing first means a value with no match leaves nothing selected; without
                    // it, the previous selection stays in place.
                    if (resetFirst)
                    {
                        cbo.SelectedItem = null;
                    }
                    // The foreach casts every entry to Col.BListItem, so the list must contain
                    // only those; an entry of another type, or an item with a null Value reached
                    // before a match, throws and the exception reaches the caller.
                    foreach (Col.BListItem item in cbo.Properties.Items)
                    {
                        if (item.Value.Equals(value))
                        {
                            cbo.SelectedItem = item;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                return res;
            }

            /// <summary>
            /// Selects the first item whose value and tag both match when compared as the text
            /// produced by Strings.ValidText, so values of different types can match when their
            /// text is the same.
            /// </summary>
            public static bool SelectBIListItemValueAndTag(ComboBoxEdit cbo, object value, object tag, bool resetFirst)
            {
                bool res = false;
                try
                {
                    if (resetFirst)
                    {
                        cbo.SelectedItem = null;
                    }
                    // Nulls become empty strings before conversion, so a null argument only
                    // matches items whose text form is empty; items whose Value or Tag is null are
                    // skipped below and never match.
                    if (value == null) value = "";
                    if (tag == null) tag = "";
                    string strValue = Strings.ValidText(value);
                    string strTag = Strings.ValidText(tag);
                    foreach (Col.BListItem item in cbo.Properties.Items)
                    {
                        if (item.Value != null)
                        {
                            if (Strings.ValidText(item.Value).Equals(strValue))
                            {
                                if (item.Tag != null)
                                {
                                    if (Strings.ValidText(item.Tag).Equals(strTag))
                                    {
                                        cbo.SelectedItem = item;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                return res;
            }

            /// <summary>
            /// Matches by Value rather than by reference, so an item built elsewhere with an equal
            /// Value selects the combo's own instance. A null item selects nothing and leaves the
            /// current selection unchanged.
            /// </summary>
            public static bool SelectBIListItem(ComboBoxEdit cbo, Col.BListItem item)
            {
                bool res = false;
                try
                {
                    foreach (Col.BListItem item2 in cbo.Properties.Items)
                    {
                        if (item != null && item2.Value.Equals(item.Value))
                        {
                            cbo.SelectedItem = item2;
                            break;
                        }                        
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                return res;
            }

            /// <summary>
            /// Appends every item of the collection after any entries already in the list; it does
            /// not clear Properties.Items, so reloading a combo without clearing it first gives
            /// duplicates. Returns true once all items are added.
            /// </summary>
            public static bool LoadBListCollection(ComboBoxEdit cbo, Col.BListCollection collection)
            {
                bool res = false;
                try
                {
                    //Clear Selection
                    cbo.SelectedIndex = -1;
                    foreach (Col.BListItem item in collection)
                    {
                        cbo.Properties.Items.Add(item);
                    }
                    res = true;
                }
                catch (Exception)
                {
                    throw;
                }
                return res;
            }

            /// <summary>
            /// Builds one Col.BListItem per row and appends it, leaving existing entries in place.
            /// Any of valueCol, textCol and tagCol may be empty to leave that property unset; a
            /// name that is not a column of the table throws and the exception reaches the caller.
            /// </summary>
            public static bool LoadDataView(ComboBoxEdit cbo, DataView dataView, string valueCol, string textCol, string tagCol)
            {
                bool res = false;
                try
                {
                    //Clear Selection
                    cbo.SelectedIndex = -1;
                    //Load Data
                    // Reads the view's rows, so its sort order and row filter decide what is
                    // loaded and in which order.
                    for (int i = 0; i < dataView.Count; i++)
                    {
                        DataRow row = dataView[i].Row;
                        Col.BListItem item = new Col.BListItem();
                        if (!Strings.IsNullOrEmpty(valueCol))
                        {
                            // The value keeps the cell's own type, and a null cell gives
                            // DBNull.Value; this matters because SelectBIListItemValue compares
                            // with object.Equals.
                            item.Value = row[valueCol];
                        }
                        if (!Strings.IsNullOrEmpty(textCol))
                        {
                            // Only the text is converted with Strings.ValidText; Value and Tag are
                            // stored as the raw cell objects.
                            item.Text = Strings.ValidText(row[textCol]);
                        }
                        if (!Strings.IsNullOrEmpty(tagCol))
                        {
                            item.Tag = row[tagCol];
                        }
                        cbo.Properties.Items.Add(item);
                    }
                    res = true;
                }
                catch (Exception)
                {
                    throw;
                }
                return res;
            }
        }
        #endregion "Classes"
        #region "Supports"
        /// <summary>
        /// Sets Error Provider Data From ZalriLor.ValidationError Object
        /// </summary>
        /// <param name="errProvider">Error Provider</param>
        /// <param name="control">Error Container Control</param>
        /// <param name="err">Validation Error</param>
        /// <returns>True if successful, False otherwise</returns>  
        public static bool SetErrorProviderData(ref DXErrorProvider errProvider, Control control, ZalriLor.ValidationError err)
        {
            // Forwards the error's text and type; a null err throws before anything is set.
            return SetErrorProviderData(ref errProvider, control, err.Text, err.ErrorType);
        }
        /// <summary>
        /// Sets Error Provider Data
        /// </summary>
        /// <param name="errProvider">Error Provider</param>
        /// <param name="control">Error Container Control</param>
        /// <param name="errText">Error Text</param>
        /// <param name="errType">Error Type</param>
        /// <returns>True if successful, False otherwise</returns>        
        public static bool SetErrorProviderData(ref DXErrorProvider errProvider, Control control, string errText, ZalriLor.ErrorTypes errType)
        {
            bool bRes = false;
            try
            {
                if (errType != ZalriLor.ErrorTypes.None)
                {
                    switch (errType)
                    {
                        case ZalriLor.ErrorTypes.Information:
                            errProvider.SetError(control, errText, ErrorType.Information);
                            break;
                        case ZalriLor.ErrorTypes.Error:
                            errProvider.SetError(control, errText, ErrorType.Critical);
                            break;
                        case ZalriLor.ErrorTypes.Warning:
                            errProvider.SetError(control, errText, ErrorType.Warning);
                            break;
                        case ZalriLor.ErrorTypes.Fatal:
                            errProvider.SetError(control, errText, ErrorType.Critical);
                            break;
                        default:
                            errProvider.SetError(control, errText, ErrorType.Default);
                            break;
                    }
                    bRes = true;
                }
                else
                {
                    errProvider.SetError(control, "", ErrorType.None);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return bRes;
        }
        #endregion "Supports"
        /// <summary>
        /// Leaves the current page selected when no page has the given name.
        /// </summary>
        public static void SelectTabPage(XtraTabControl tab, string name)
        {
            try
            {
                XtraTabPage tpage = GetTabPageByName(tab, name);
                if (tpage != null)
                {
                    tab.SelectedTabPage = tpage;                    
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the first page whose Name equals name by ordinal, case-sensitive comparison, or
        /// null when none does.
        /// </summary>
        public static XtraTabPage GetTabPageByName(XtraTabControl tab, string name)
        {
            XtraTabPage res = null;
            try
            {
                foreach (XtraTabPage page in tab.TabPages)
                {
                    if (page.Name.Equals(name))
                    {
                        res = page;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return res;
        }

        #region "GRID"
        /// <summary>
        /// Turns a DevExpress filter tree into condition text. GetDescription1 sets the output
        /// style and resets the working state. ProcessGroup and ProcessClause then append
        /// recursively to one StringBuilder, and GetClause sends each clause to one of the
        /// protected virtual Get* methods that format it. Values are formatted before they reach
        /// those methods, so a clause method receives ready-made text such as a quoted date or a
        /// number.
        /// </summary>
        public class FilterClause
        {
            #region Members

            /// <summary>
            /// Output style set by the latest GetDescription1 call; GetValueDate, GetValueBoolean
            /// and ProcessClause read it, so one instance must not build two descriptions at once.
            /// </summary>
            private FilterCriteriaClauseTypes _type;
            /// <summary>
            /// Stack of group operator words ("AND" or "OR"); the top is the word used to join the
            /// next sibling inside the innermost open group.
            /// </summary>
            private Stack<string> _paratree;
            private Dictionary<string, string> _paradic;
            private bool _useparameters;
            /// <summary>
            /// .NET custom date format used by GetValueDate, with the day first by default.
            /// </summary>
            private string _sDateFormat = "dd/MM/yyyy";
            /// <summary>
            /// Optional column set; when present and the style is User, ProcessClause replaces
            /// field names with column captions.
            /// </summary>
            private FilterColumnCollection _columns;
            #endregion
            public FilterClause()
            {
            }
            #region Properties

            public FilterColumnCollection Columns
            {
                get
                {
                    return _columns;
                }
                set
                {
                    _columns = value;
                }
            }


            public bool UseParameters
            {
                get
                {
                    return _useparameters;
                }
                set
                {
                    _useparameters = value;
                }
            }

            public string DateFormat
            {
                get
                {
                    return _sDateFormat;
                }
                set
                {
                    _sDateFormat = value;
                }
            }
            #endregion
            #region Data

            /// <summary>
            /// Returns the text "NULL" instead of failing when the list is null or has no entry at
            /// idata. A Between clause on field F that received only the value 5 is therefore
            /// written as "(F BetWeen 5 And NULL)".
            /// </summary>
            private string getdata(List<string> data, int idata)
            {
                if (data == null)
                {
                    return "NULL";
                }
                if (data.Count <= idata)
                {
                    return "NULL";
                }
                try
                {
                    return data[idata];
                }
                catch (Exception ex)
                {
                    return "NULL";
                }
            }

            #endregion
            #region GetClauseText

            /// <summary>
            /// Picks the formatter for the clause type and passes it the first one or two prepared
            /// values. Any exception, including the one raised here for an unknown clause type, is
            /// swallowed and gives an empty string.
            /// </summary>
            protected virtual string GetClause(ClauseType clause, string field, List<String> data)
            {
                string sRes = "";
                try
                {
                    switch (clause)
                    {
                        case ClauseType.Between:
                            sRes = GetBetween(field, getdata(data, 0), getdata(data, 1));
                            break;
                        case ClauseType.GreaterOrEqual:
                            sRes = GetGreaterThanOrEqual(field, getdata(data, 0));
                            break;
                        case ClauseType.Greater:
                            sRes = GetGreaterThan(field, getdata(data, 0));
                            break;
                        case ClauseType.Like:
                            sRes = GetLike(field, getdata(data, 0));
                            break;
                        case ClauseType.LessOrEqual:
                            sRes = GetLessThanOrEqual(field, getdata(data, 0));
                            break;
                        case ClauseType.Less:
                            sRes = GetLessThan(field, getdata(data, 0));
                            break;
                        case ClauseType.Equals:
                            sRes = GetEqual(field, getdata(data, 0));
                            break;
                        case ClauseType.Contains:
                            sRes = GetContain(field, getdata(data, 0));
                            break;
                        case ClauseType.BeginsWith:
                            sRes = GetBeginWith(field, getdata(data, 0));
                            break;
                        case ClauseType.EndsWith:
                            sRes = GetEndsWith(field, getdata(data, 0));
                            break;
                        case ClauseType.NotBetween:
                            sRes = GetNotBetween(field, getdata(data, 0), getdata(data, 1));
                            break;
                        case ClauseType.DoesNotContain:
                            sRes = GetNotContain(field, getdata(data, 0));
                            break;
                        case ClauseType.DoesNotEqual:
                            sRes = GetNotEqual(field, getdata(data, 0));
                            break;
                        case ClauseType.NotLike:
                            sRes = GetNotLike(field, getdata(data, 0));
                            break;
                        case ClauseType.IsNull:
                            // Null tests take no value; ProcessClause leaves null operands out of
                            // the list anyway.
                            sRes = GetBlank(field);
                            break;
                        case ClauseType.IsNotNull:
                            sRes = GetNotBlank(field);
                            break;
                        case ClauseType.AnyOf:
                            // AnyOf and NoneOf use every prepared value rather than just the first
                            // two.
                            sRes = GetAnyOf(field, data.ToArray());
                            break;
                        case ClauseType.NoneOf:
                            sRes = GetNotAnyOf(field, data.ToArray());
                            break;
                        default:
                            throw new Exception("Invalid Clause");
                    }
                }
                catch (Exception ex)
                {
                }
                return sRes;
            }

            #endregion
            #region Get Value

            /// <summary>
            /// Default and SQL styles wrap the formatted date in single quotes, and User style
            /// leaves it bare. Errors are reported as warnings and give an empty string, as does
            /// any style not listed.
            /// </summary>
            protected virtual string GetValueDate(DateTime value)
            {
                string res = "";
                try
                {
                    switch (_type)
                    {
                        case FilterCriteriaClauseTypes.Default:
                            res = Strings.BuildText("'", Strings.GetValue(ref value, _sDateFormat), "'");
                            break;
                        case FilterCriteriaClauseTypes.User:
                            res = Strings.GetValue(ref value, _sDateFormat);
                            break;
                        case FilterCriteriaClauseTypes.SQL:
                            res = Strings.BuildText("'", Strings.GetValue(ref value, _sDateFormat), "'");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Warning, "", false, false);
                }
                return res;
            }

            /// <summary>
            /// Default and User both give "True" or "False"; SQL passes 1 or 0 to
            /// Strings.GetStringBoolValue and uses its text.
            /// </summary>
            protected virtual string GetValueBoolean(bool value)
            {
                string res = "";
                try
                {
                    switch (_type)
                    {
                        case FilterCriteriaClauseTypes.Default:
                            string vstrtrue;
                            if (!(value))
                            {
                                vstrtrue = "False";
                            }
                            else
                            {
                                vstrtrue = "True";
                            }
                            res = Strings.ValidText(vstrtrue);
                            break;
                        case FilterCriteriaClauseTypes.User:
                            res = Strings.ValidText((!(value)) ? "False" : "True");
                            break;
                        case FilterCriteriaClauseTypes.SQL:
                            int vintvalue = (value) ? 1 : 0;
                            res = Strings.GetStringBoolValue(ref vintvalue);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Warning, "", false, false);
                }
                return res;
            }
            #endregion


        #region Tags

            protected virtual string GetStartGroup()
            {
                return "(";
            }

            protected virtual string GetEndGroup()
            {
                return ")";
            }

            /// <summary>
            /// NotAnd and NotOr give the same word as And and Or, because ProcessGroup writes the
            /// negation separately as a NOT before the group's opening bracket. Any other group
            /// type throws ArgumentException, which is not caught here.
            /// </summary>
            protected virtual string GetGroupOperator(GroupType groupOperator)
            {
                string sRes = "";
                switch (groupOperator)
                {
                    case GroupType.And:
                        sRes = "AND";
                        break;
                    case GroupType.Or:
                        sRes = "OR";
                        break;
                    case GroupType.NotAnd:
                        sRes = "AND";
                        break;
                    case GroupType.NotOr:
                        sRes = "OR";
                        break;
                    default:
                        throw new ArgumentException("Invalid Group");
                }
                return sRes;
            }

            #endregion
            #region SetClause

            /// <summary>
            /// Plain comparisons insert the value text as given, so any quoting must already be
            /// done; field Qty with value 5 gives "Qty = 5".
            /// </summary>
            protected virtual string GetEqual(string Field, string Data)
            {
                return string.Format("{0} = {1}", Field, Data);
            }

            protected virtual string GetNotEqual(string Field, string Data)
            {
                return string.Format("{0} <> {1}", Field, Data);
            }

            protected virtual string GetGreaterThan(string Field, string Data)
            {
                return string.Format("{0} > {1}", Field, Data);
            }

            protected virtual string GetGreaterThanOrEqual(string Field, string Data)
            {
                return string.Format("{0} >= {1}", Field, Data);
            }

            protected virtual string GetLessThan(string Field, string Data)
            {
                return string.Format("{0} < {1}", Field, Data);
            }

            protected virtual string GetLessThanOrEqual(string Field, string Data)
            {
                return string.Format("{0} <= {1}", Field, Data);
            }

            /// <summary>
            /// Bracketed so the two-value range stays one unit when joined to siblings with AND or
            /// OR.
            /// </summary>
            protected virtual string GetBetween(string Field, string Data1, string Data2)
            {
                return string.Format("({0} BetWeen {1} And {2})", Field, Data1, Data2);
            }

            /// <summary>
            /// Negates the whole bracketed range, giving for example "NOT (Qty BetWeen 1 And 5)".
            /// </summary>
            protected virtual string GetNotBetween(string Field, string Data1, string Data2)
            {
                return string.Format("NOT ({0} BetWeen {1} And {2})", Field, Data1, Data2);
            }

            protected virtual string GetContain(string Field, string Data)
            {
                // Replaces the first and last characters with a quote and a wildcard, for example
                // "'abc'" becomes "'%abc%'"; a value shorter than two characters is used as is.
                if (Data.Length >= 2)
                {
                    Data = Strings.BuildText("'%", Data.Substring(1, Data.Length - 2), "%'");
                }
                return string.Format("{0} LIKE {1}", Field, Data);
            }

            /// <summary>
            /// Same wildcard rewrite as GetContain, with the LIKE test wrapped in NOT (...).
            /// </summary>
            protected virtual string GetNotContain(string Field, string Data)
            {
                if (Data.Length >= 2)
                {
                    Data = Strings.BuildText("'%", Data.Substring(1, Data.Length - 2), "%'");
                }
                return string.Format("NOT ({0} LIKE {1})", Field, Data);
            }

            protected virtual string GetBeginWith(string Field, string Data)
            {
                // Drops the last character and closes with a wildcard and a single quote, so
                // "'ab'" becomes "'ab%'" and a one-character value becomes "%'".
                if (Data.Length > 0)
                {
                    Data = Strings.Concat(Data.Substring(0, Data.Length - 1), "%'");
                }
                return string.Format("{0} LIKE {1}", Field, Data);
            }

            protected virtual string GetEndsWith(string Field, string Data)
            {
                // Drops the first character and opens with a single quote and a wildcard; the
                // rest, including the closing character, is kept.
                if (Data.Length > 0)
                {
                    Data = Strings.Concat("'%", Data.Substring(1, Data.Length - 1));
                }
                return string.Format("{0} LIKE {1}", Field, Data);
            }

            /// <summary>
            /// Keeps the value's inner text and replaces its first and last characters with single
            /// quotes, so "'a_c'" stays "'a_c'"; unlike GetContain, no wildcards are added.
            /// </summary>
            protected virtual string GetLike(string Field, string Data)
            {
                if (Data.Length >= 2)
                {
                    Data = Strings.BuildText("'", Data.Substring(1, Data.Length - 2), "'");
                }
                return string.Format("{0} LIKE {1}", Field, Data);
            }

            /// <summary>
            /// Negated form of GetLike, with the same quote rewrite.
            /// </summary>
            protected virtual string GetNotLike(string Field, string Data)
            {
                if (Data.Length >= 2)
                {
                    Data = Strings.BuildText("'", Data.Substring(1, Data.Length - 2), "'");
                }
                return string.Format("NOT ({0} LIKE {1})", Field, Data);
            }

            /// <summary>
            /// Null tests ignore any values and need only the field.
            /// </summary>
            protected virtual string GetBlank(string Field)
            {
                return string.Format("{0} IS NULL", Field);
            }

            protected virtual string GetNotBlank(string Field)
            {
                return string.Format("{0} IS NOT NULL", Field);
            }

            /// <summary>
            /// Joins the values with commas and no spaces, so values 1, 2 and 3 on field Status
            /// give "Status IN (1,2,3)"; an empty array gives "Status IN ()".
            /// </summary>
            protected virtual string GetAnyOf(string Field, params string[] Data)
            {
                return string.Format("{0} IN ({1})", Field, string.Join(",", Data));
            }

            /// <summary>
            /// Negated list test, for example "Status NOT IN (1,2)".
            /// </summary>
            protected virtual string GetNotAnyOf(string Field, params string[] Data)
            {
                return string.Format("{0} NOT IN ({1})", Field, string.Join(",", Data));
            }
            #endregion
            #region GetCriteriaText

            #region new
            /// <summary>
            /// With the User style, the criteria's own ToString text is returned unchanged; other
            /// styles go through the node walk. Any exception is reported as an alert, and the
            /// empty string is returned.
            /// </summary>
            public string GetDescription1(CriteriaOperator criteria, FilterCriteriaClauseTypes type)
            {
                string res = "";
                try
                {
                    // Stored before branching, because the value formatters and ProcessClause read
                    // the style from this field rather than from a parameter.
                    _type = type;
                    if (type == FilterCriteriaClauseTypes.User)
                    {                        
                        res = criteria.ToString();
                    }
                    else
                    {
                        Node node = null;
                        // Fresh state for each call: the operator stack must start empty so the
                        // outermost group writes no joining word before itself.
                        _paradic = new Dictionary<string, string>();
                        _paratree = new Stack<string>();
                        StringBuilder description = new StringBuilder();
                        if (node is GroupNode)
                            ProcessGroup(description, (GroupNode)node);
                        else if (node is ClauseNode)
                            ProcessClause(description, (ClauseNode)node);
                        res = description.ToString();
                    }
                }
                catch (Exception ex)
                {
                    ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Alert, "", false, false);
                }
                return res;
            }

            /// <summary>
            /// Dispatches a sub-node by kind; a node that is neither a group nor a clause adds
            /// nothing.
            /// </summary>
            private void ProcessNode(StringBuilder description, Node node)
            {
                if (node is GroupNode)
                    ProcessGroup(description, (GroupNode)node);
                else if (node is ClauseNode)
                    ProcessClause(description, (ClauseNode)node);
            }

            /// <summary>
            /// Writes one clause. It collects the extra operands as formatted value text and
            /// resolves the field name. It then formats the clause with GetClause and appends it,
            /// after the enclosing group's joining word unless it is the first item in that group.
            /// </summary>
            private void ProcessClause(StringBuilder description, ClauseNode node)
            {
                List<string> Data = new List<string>();
                //Process Data
                foreach (CriteriaOperator op in node.AdditionalOperands)
                {
                    // Null values are left out of the list entirely, so later values move up one
                    // position.
                    if (op is OperandValue)
                    {
                        OperandValue v = (OperandValue)op;
                        if (v.Value == null)
                            continue;
                        // Only the listed simple types produce text, and a value of any other type
                        // is dropped. Strings and bytes use the operand's own text, decimals the
                        // raw value's text, dates and booleans the style-aware formatters, and
                        // GUIDs are wrapped in single quotes.
                        switch (ZalriLor.Utilities.GetSimpleType(v.Value.GetType()))
                        {
                            case ZalriLor.SimpleTypes.StringVal:
                                Data.Add(Strings.ValidText(op));
                                break;
                            case ZalriLor.SimpleTypes.ByteVal:
                                Data.Add(Strings.ValidText(op));
                                break;
                            case ZalriLor.SimpleTypes.DecimalVal:
                                Data.Add(Strings.ValidText(v.Value));
                                break;
                            case ZalriLor.SimpleTypes.DateTimeVal:
                                Data.Add(GetValueDate((DateTime)v.Value));
                                break;
                            case ZalriLor.SimpleTypes.BoolVal:
                                Data.Add(GetValueBoolean((bool)v.Value));
                                break;
                            case ZalriLor.SimpleTypes.Guid:
                                Data.Add(Strings.BuildText("'", ((Guid)v.Value).ToString(), "'"));
                                break;
                            default:
                                break;
                        }
                    }
                    else if (op is OperandProperty)
                    {
                        // A property operand on the right-hand side is kept only when its name
                        // ends in ".Value", and then without that suffix; other property
                        // references add nothing to the list.
                        OperandProperty p = (OperandProperty)op;
                        string field = p.PropertyName;
                        if (Strings.Right(field, 6) == ".Value")
                        {
                            field = Strings.Left(field, Strings.Len(field) - 6);
                            Data.Add(field);
                        }
                    }
                }

                #region Process Field
                // Trims the same ".Value" suffix from the compared field, so "Amount.Value" is
                // written as "Amount" while "Amount" stays as it is.
                string fField = node.FirstOperand.PropertyName;
                if (Strings.Right(fField, 6) == ".Value")
                {
                    fField = Strings.Left(fField, Strings.Len(fField) - 6);
                }
                // A failed caption lookup, such as a field with no matching column, is ignored and
                // the bare field name is kept.
                if (_type == FilterCriteriaClauseTypes.User && _columns != null)
                {
                    try
                    {
                        fField = _columns[fField].ColumnCaption;
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion
                string data2 = GetClause(node.Operation, fField, Data);
                // The joining word goes in only between items. The very first item, and the first
                // item right after an opening bracket, get none.
                if (description.Length > 0)
                {
                    if (!Strings.ValidText(description).EndsWith(GetStartGroup()))
                    {
                        description.Append(Strings.BuildText(" ", _paratree.Peek(), " "));
                    }
                }
                description.Append(Strings.BuildText(data2));
            }

            /// <summary>
            /// Writes a group as an optional NOT, an opening bracket, its children joined by this
            /// group's operator, and a closing bracket. A NotOr group holding X = 1 and an And
            /// group of A = 1 and B = 2 gives "NOT (X = 1 OR (A = 1 AND B = 2))".
            /// </summary>
            private void ProcessGroup(StringBuilder description, GroupNode node)
            {
                // A nested group is itself a sibling inside its parent, so it is preceded by the
                // parent's word from the stack top, read before this group pushes its own.
                if (_paratree.Count > 0)
                {
                    if (description.Length > 0)
                    {
                        if (!Strings.ValidText(description).EndsWith(GetStartGroup()))
                        {
                            description.Append(Strings.BuildText(" ", _paratree.Peek(), " "));
                        }
                    }
                }
                // Pushed after the separator and popped after the children, so the children join
                // with this group's word while later siblings of this group see the parent's word
                // again.
                _paratree.Push(GetGroupOperator(node.NodeType));
                if (node.NodeType == GroupType.NotAnd || node.NodeType == GroupType.NotOr)
                {
                    description.Append("NOT ");
                }
                description.Append(Strings.BuildText(GetStartGroup()));
                foreach (Node subNode in node.SubNodes)
                {
                    ProcessNode(description, subNode);
                }
                _paratree.Pop();
                description.Append(Strings.BuildText(GetEndGroup()));
            }
            #endregion
            #endregion
        }
        #endregion "GRID"
    }

    #region "CHECKBOX"
    public partial class BCheckBox : CheckEdit, ZalriLor.Interfaces.IAttachedFunctionOwner, ZalriLor.Interfaces.IIdentifiedMember, IValueSourceOwner, IFormulaControl
    {
        #region Events

        /// <summary>
        /// Raised with the check box as sender when its formula button is clicked; the relay to the
        /// button is wired up when UseFormulaButton is set.
        /// </summary>
        public event FormulaButtonEventHandler FormulaButtonClick;
        /// <summary>
        /// Raised, again with the check box as sender, when the formula button prepares an action;
        /// the action and its data pass through unchanged.
        /// </summary>
        public event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;
        #endregion
        #region Members

        /// <summary>
        /// Handed to ApplyFormulaSettings when UseFormulaButton is assigned, so set it before
        /// UseFormulaButton; its value is read at that moment.
        /// </summary>
        protected ToolbarTypes _toolbarType = ToolbarTypes.Function;
        protected string _strAssemblyName = "";
        protected FormulaButonType _useFormulaButton;
        /// <summary>
        /// ApplyFormulaSettings receives this field by reference and may create or replace the
        /// button.
        /// </summary>
        protected IFormulaButton _formulaButton;
        protected Guid _imid;
        private BDataManager.BValueSource _valueSource;

        #endregion
        #region Properties
        public BDataManager.BValueSource ValueSource
        {
            get { return _valueSource; }
            set { _valueSource = value; }
        }
        /// <summary>
        /// Delegates to ElleNex.Functions.SetValueSource with this control as the target and
        /// returns its result.
        /// </summary>
        public bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type)
        {
            return ElleNex.Functions.SetValueSource(this, data, type);
        }
        #region FormulaButton

        public ToolbarTypes FormulaToolbarType
        {
            get
            {
                return _toolbarType;
            }
            set
            {
                _toolbarType = value;
            }
        }

        public IFormulaButton FormulaButtonControl
        {
            get
            {
                return _formulaButton;
            }
            set
            {
                _formulaButton = value;
            }
        }

        public FormulaButonType UseFormulaButton
        {
            get
            {
                return _useFormulaButton;
            }
            set
            {
                _useFormulaButton = value;
                // Every assignment re-runs ApplyFormulaSettings, with new delegates for the two
                // private relays, even when the value is unchanged.
                ElleNex.Functions.ApplyFormulaSettings(this, _useFormulaButton, ref _formulaButton, new FormulaButtonEventHandler(grid_FormulaButtonClick), new FormulaButtonPrepareActionEventHandler(grid_FormulaButtonPrepareAction), _toolbarType);
            }
        }

        public string AssemblyName
        {
            get
            {
                return _strAssemblyName;
            }
            set
            {
                _strAssemblyName = value;
            }
        }

        /// <summary>
        /// Relays the button's click to FormulaButtonClick subscribers with the check box as
        /// sender; with no subscribers the click is ignored.
        /// </summary>
        private void grid_FormulaButtonClick(object sender, FormulaButtonEventArgs e)
        {
            if (FormulaButtonClick != null)
            {
                FormulaButtonClick(this, e);
            }
        }

        /// <summary>
        /// Same relay for the prepare-action callback; nothing happens when
        /// FormulaButtonPrepareAction has no subscribers.
        /// </summary>
        private void grid_FormulaButtonPrepareAction(object sender, BFormulaProperties.PropertyActions Action, object Data)
        {
            if (FormulaButtonPrepareAction != null)
            {
                FormulaButtonPrepareAction(this, Action, Data);
            }
        }
        #endregion "FormulaButton"

        public int ButtonWidth
        {
            get
            {
                // A check box has no editor buttons.
                return 0;
            }
        }

        public Guid IMID
        {
            get
            {
                // The field is passed by reference to ZalriLor.Functions.InitIMID before it is
                // returned, so reading the property may itself assign the identifier.
                ZalriLor.Functions.InitIMID(ref _imid);
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }
        #endregion
        #region" Methods"
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }

        /// <summary>
        /// The base class handles the resize first; after that, the formula button, if any, adjusts
        /// its own size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_formulaButton != null)
            {
                _formulaButton.AdjustSize();
            }                
        }
        #endregion
    }
    #endregion "CHECKBOX"
}
