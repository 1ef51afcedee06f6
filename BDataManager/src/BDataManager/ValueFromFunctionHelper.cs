/*
 * Converts value references between a tagged string form and BValueSource objects, and offers
 * small null-tolerant accessors for ValueFromFunction. ConditionValueFormat writes a reference as
 * '<' plus the type's prefix plus the payload plus '>', where each prefix is the type's
 * description followed by '='. ConditionValueGet reads that form back through getDataValue. It
 * also reads a form that puts the type's number between « and », and it returns any text matching
 * neither as NoValue with the whole string as data. IsSimpleConditionValue builds on
 * ConditionValueGet to tell plain values from references.
 */
using System;
using System.Linq;
using static FilterComponents.Parameter;
using ZalriLor;
using static ZalriLor.Extensions;

namespace BDataManager
{
    public static partial class ValueFromFunctionHelper
    {
        /// <summary>
        /// Helper Static property that returs a string represetation of bValueSource
        /// to represent formulas
        /// </summary>
        public static string FormulaPrefix = ValueSourceTypes.Formula.DescriptionData<ValueSourceTypes>("") + "=";
        /// <summary>
        /// Helper static property to represent a value source represening FilterComponents.Parameter.ValueSourceTypes.Parameter
        /// </summary>
        public static string ParameterPrefix = ValueSourceTypes.Parameter.DescriptionData<ValueSourceTypes >("") + "=";
        /// <summary>
        /// Helper property to represent a value represening FilterComponents.Parameter.ValueSourceTypes.RecordsetRow
        /// </summary>
        public static string RecordsetRowPrefix = ValueSourceTypes.RecordsetRow.DescriptionData("") + "=";
        /// <summary>
        /// Helper property to represent a value represening FilterComponents.Parameter.ValueSourceTypes.PredefinedValues
        /// </summary>
        public static string PredefinedValuesPrefix = ValueSourceTypes.PredefinedValues.DescriptionData("") + "=";
        /// <summary>
        /// Helper property to represent a value represening FilterComponents.Parameter.ValueSourceTypes.Tag
        /// </summary>
        public static string TagPrefix = ValueSourceTypes.Tag.DescriptionData("") + "=";


        /// <summary>
        /// converts a condition value into their string representation
        /// </summary>
        /// <param name="type">the type for which to generate a string representation</param>
        /// <param name="value">the value on which to genenrate the string representation</param>
        /// <returns>string representation of the condition</returns>
        public static string ConditionValueFormat(ValueSourceTypes type, object value)
        {
            // NoValue and any type without a prefix give an empty string. For Formula with payload
            // a+b, the result is '<' + FormulaPrefix + 'a+b' + '>'.
            string ret = "";
            try
            {
                switch (type)
                {
                    case ValueSourceTypes.Formula:
                        ret = "<" + FormulaPrefix + value.ToStringDB() + ">";
                        break;
                    case ValueSourceTypes.Parameter:
                        ret = "<" + ParameterPrefix + value.ToStringDB() + ">";
                        break;
                    case ValueSourceTypes.RecordsetRow:
                        ret = "<" + RecordsetRowPrefix + value.ToStringDB() + ">";
                        break;
                    case ValueSourceTypes.PredefinedValues:
                        ret = "<" + PredefinedValuesPrefix + value.ToStringDB() + ">";
                        break;
                    case ValueSourceTypes.Tag:
                        ret = "<" + TagPrefix + value.ToStringDB() + ">";
                        break;
                    case ValueSourceTypes.NoValue:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return ret;
        }
        /// <summary>
        /// Shared matcher for ConditionValueGet. On a match it writes the type and payload into
        /// valueSource and returns true. Otherwise it leaves valueSource as it was and returns
        /// false.
        /// </summary>
        private static bool getDataValue(ref BValueSource valueSource, string data, string formula, ValueSourceTypes type)
        {
            bool result = false;
            // The match uses Contains, but the slice assumes the marker opens the string and a
            // single '>' closes it. With a 3-character marker followed by 'abc>', the string has 7
            // characters and Substring(3, 7 - 3 - 1) yields 'abc'. A string that is only the
            // marker makes the length -1, and Substring throws.
            if (data.Contains(formula)) 
            {
                result = true;
                valueSource.ValueSourceType = type;
                valueSource.FunctionData = data.Substring(formula.Length, data.Length - formula.Length - ">".Length);
            }
            return result;
        }
        /// <summary>
        /// converts a stringd condition into its corresponding class representation (valuesource)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static BValueSource ConditionValueGet(this string data)
        {
            BValueSource valueSourceResult = new BValueSource();
            try
            {
                // The defaults describe a plain value, NoValue with the whole input as data, and
                // they stand when no marker matches.
                valueSourceResult.ValueSourceType = ValueSourceTypes.NoValue;
                valueSourceResult.FunctionData = data;
                ValueSourceTypes vst = ValueSourceTypes.NoValue;
                string form = "";
                bool result = false;
                // If the string contains '<«', the numeric markers are tried, each being '<«' plus
                // the type's integer value plus '»'. Otherwise only the description-prefix markers
                // are tried.
                if (data.Contains("<" + '«'))
                {
                    // Candidates go in the order Formula, RecordsetRow, Parameter,
                    // PredefinedValues, Tag, and the first marker found wins. A string containing
                    // two markers therefore takes the type that comes earlier in this order.
                    vst = ValueSourceTypes.Formula;
                    form = "<" + '«' + Convert.ToInt32(vst).ToString() + '»';
                    result = getDataValue(ref valueSourceResult, data, form, vst);
                    if (!result)
                    {
                        vst = ValueSourceTypes.RecordsetRow;
                        form = "<" + '«' + Convert.ToInt32(vst).ToString() + '»';
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                    if (!result)
                    {
                        vst = ValueSourceTypes.Parameter;
                        form = "<" + '«' + Convert.ToInt32(vst).ToString() + '»';
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                    if (!result)
                    {
                        vst = ValueSourceTypes.PredefinedValues;
                        form = "<" + '«' + Convert.ToInt32(vst).ToString() + '»';
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                    if (!result)
                    {
                        vst = ValueSourceTypes.Tag;
                        form = "<" + '«' + Convert.ToInt32(vst).ToString() + '»';
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                }
                else
                {
                    // Same order, using the '<' + prefix markers that ConditionValueFormat writes.
                    vst = ValueSourceTypes.Formula;
                    form = "<" + FormulaPrefix;
                    result = getDataValue(ref valueSourceResult, data, form, vst);
                    if (!result)
                    {
                        vst = ValueSourceTypes.RecordsetRow;
                        form = "<" + RecordsetRowPrefix;
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                    if (!result)
                    {
                        vst = ValueSourceTypes.Parameter;
                        form = "<" + ParameterPrefix;
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                    if (!result)
                    {
                        vst = ValueSourceTypes.PredefinedValues;
                        form = "<" + PredefinedValuesPrefix;
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                    if (!result)
                    {
                        vst = ValueSourceTypes.Tag;
                        form = "<" + TagPrefix;
                        result = getDataValue(ref valueSourceResult, data, form, vst);
                    }
                }
            }
            catch (Exception ex)
            {
                // A null data string throws on Contains, and the exception is rethrown, not
                // swallowed.
                throw;
            }
            return valueSourceResult;
        }

        /// <summary>
        /// Determines if the condition is simple or contains any reference to parameters or formual on other
        /// objects
        /// </summary>
        /// <param name="data">string Condition</param>
        /// <param name="value">simple Value</param>
        /// <returns></returns>
        public static bool IsSimpleConditionValue(this string data, ref string value, string prefix)
        {
            bool simple = true;
            try
            {
                // The value counts as simple when no marker matched. value gets the prefix
                // followed by the payload: the whole input for a plain value, or only the text
                // between marker and '>' for a reference. For example, prefix 'x' and input '5'
                // give 'x5' and return true.
                BValueSource valueSource = data.ConditionValueGet();
                simple = valueSource.ValueSourceType == ValueSourceTypes.NoValue;
                value = prefix + valueSource.FunctionData.ToStringDB();
            }
            catch (Exception ex)
            {
                throw;
            }
            return simple;
        }
        /// <summary>
        /// Stub function (to get the type of a valueFromFunction without to unknow it's type)
        /// </summary>
        /// <param name="value">valuefromfunction</param>
        /// <returns>the type of the valuefromfunction</returns>
        public static ValueSourceTypes RetrieveType(this ValueFromFunction value)
        {
            // A null ValueFromFunction reads as NoValue instead of throwing.
            ValueSourceTypes type = ValueSourceTypes.NoValue;
            try
            {
                if (value != null)
                    type = value.ValueType;
            }
            catch (Exception ex)
            {
            }
            return type;
        }

        public static bool HasValue(this ValueFromFunction valueFunction)
        {
            bool retFlag = false;
            try
            {
                // False for null or NoValue. Any other type counts as having a value, whatever its
                // Value string holds.
                if (valueFunction != null)
                {
                    if (valueFunction.ValueType != ValueSourceTypes.NoValue)
                        retFlag = true;
                }
            }
            catch (Exception ex)
            {
            }
            return retFlag;
        }

        public static bool SetTypeIf(this ValueFromFunction valueFunction, bool ifFlag, ValueSourceTypes typeIf, 
            ValueSourceTypes typeIfNot)
        {
            bool retFlag = false;
            try
            {
                // ifFlag picks typeIf, otherwise typeIfNot. A null valueFunction throws inside the
                // try, which swallows the exception, so nothing changes.
                if (ifFlag)
                    valueFunction.ValueType = typeIf;
                else
                    valueFunction.ValueType = typeIfNot;
                
            }
            catch (Exception ex)
            {
            }
            return retFlag;
        }

    }
}
