using System;
using System.Linq;
using static FilterComponents.Parameter;
using ZalriLor;
using static ZalriLor.Extensions;

namespace BDataManager
{
    public static class BValueSourceHelper
    {      
        /// <summary>
        /// copy from copyFrom into valueSource
        /// </summary>
        public static void CopyFromValueSource(ref BValueSource valueSource, BValueSource copyFrom)
        {
            try
            {
                // The source is passed by reference, so a new instance made here reaches the caller.
                if (valueSource == null)
                    valueSource = new BValueSource();
                valueSource.FunctionData = copyFrom.FunctionData;
                valueSource.ValueSourceType = copyFrom.ValueSourceType;
            }
            catch (Exception ex)
            {
            }
        }
     
        /// <summary>
        /// Set the bValueSource with the provided type and data
        /// </summary>
        /// <param name="valueSource">the value source receiving data</param>
        /// <param name="data">the underlying data to be assigned</param>
        /// <param name="type">the type of the value, for example formula, tag, simple value</param>
        /// <returns></returns>
        public static bool Set(ref BValueSource valueSource, object data, ValueSourceTypes type)
        {
            bool result = true;
            // The source is passed by reference, so both setting it to null and creating a new
            // instance reach the caller.
            if (data == null)
                valueSource = null;
            else
            {
                if (valueSource == null)
                    valueSource = new BValueSource();
                valueSource.FunctionData = data;
                valueSource.ValueSourceType = type;
            }
            return result;
        }
       
        /// <summary>
        /// Retrieves the type of the valuesoure, if null the type returned is "novalue"
        /// </summary>
        /// <returns></returns>
        public static ValueSourceTypes RetrieveType(this BValueSource valueSource)
        {
            ValueSourceTypes valueType = ValueSourceTypes.NoValue;
            try
            {
                if (valueSource != null)
                    valueType = valueSource.ValueSourceType;
            }
            catch (Exception ex)
            {
            }
            return valueType;
        }
        
        /// <summary>
        /// Returns acomposition of the type of the bvaluesource followed by the data extending it and
        /// using the separator for such purpose
        /// </summary>
        /// <param name="separator"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string RetrieveTypeDescription(this BValueSource valueSource, string separator, string data)
        {
            string typeDescription = "";
            try
            {
                ValueSourceTypes valueType = valueSource.RetrieveType();
                if (valueType != ValueSourceTypes.NoValue)
                {
                    typeDescription = valueType.DescriptionData<ValueSourceTypes>("");
                    // The separator and data are appended only when data is not null, so a NoValue
                    // source always yields an empty string.
                    if (!data.isNull())
                        typeDescription = typeDescription + separator + data;
                }
            }
            catch (Exception ex)
            {
            }
            return typeDescription;
        }
        
        /// <summary>
        /// Get a simple string value for a "non" value source (simple valuesource func
        /// </summary>
        /// <param name="valueSource"></param>
        /// <returns></returns>
        public static string RetrieveStringValue(this BValueSource valueSource)
        {
            string strValue = "";
            try
            {
                if(valueSource != null)
                    strValue = valueSource.FunctionData.ToStringDB();
            }
            catch (Exception ex)
            {
            }
            return strValue; 
        }

        /// <summary>
        /// Transform the valuesource into a valueFromFunction.
        /// </summary>
        /// <param name="simpleValue">simple value is the value to be assigned to the value </param>
        /// <param name="imid"></param>
        /// <returns></returns>
        public static ValueFromFunction GetValueFromFunction(this BValueSource valueSource, string simpleValue, Guid imid)
        {
            ValueFromFunction retFunction = new ValueFromFunction();
            try
            {
                retFunction.ValueType = valueSource.RetrieveType();
                retFunction.Imid = imid;
                //dependst to the type of value
                ValueSourceTypes typevalue = retFunction.ValueType;
                // With NoValue the caller's simpleValue is used; for any other type the source's
                // own data is used instead.
                if (typevalue == ValueSourceTypes.NoValue)
                    retFunction.Value = simpleValue;
                else
                    retFunction.Value = valueSource.RetrieveStringValue();
            }
            catch (Exception ex)
            {
            }
            return retFunction;
        }

        /// <summary>
        /// Accesor Method (get) to the value stored within a valueFromFunction object.
        /// </summary>
        /// <param name="valueFromFunctionObject">The valueFromFunction</param>
        /// <returns>The value stored</returns>
        public static string GetValueFromFunctionValue(this ValueFromFunction valueFromFunctionObject)
        {
            string value = "";
            try
            {
                if (valueFromFunctionObject != null)
                    value = valueFromFunctionObject.Value;
            }
            catch (Exception ex)
            {
            }
            return value;
        }

    }
}
