using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BSource;
using ElleNex;

namespace BParserServices
{
    /// <summary>The parts of a formula and of a code namespace the record formula works on.</summary>
    internal static class ArrayHelper
    {
        /// <summary>The text of the part between its delimiters « and ».</summary>
        public static string GetActivatableTextBetweenDelimeters(FormulaPart part)
        {
            if (!string.IsNullOrEmpty(part.Command))
                return part.Command;
            Match inner = Regex.Match(part.Match.Value, "«(?<text>[^«»]*)»");
            return inner.Success ? inner.Groups["text"].Value : part.Match.Value;
        }

        /// <summary>The code areas of the namespace (its item areas, then its read-only areas).</summary>
        public static IEnumerable<CodeArea> GetCodeAreasInCode(CodeNamespace code)
        {
            if (code.ItemAreas != null)
                foreach (CodeArea area in code.ItemAreas)
                    yield return area;
            if (code.ReadOnlyAreas != null)
                foreach (CodeArea area in code.ReadOnlyAreas)
                    yield return area;
        }
    }

    internal static class AreaHelper
    {
        public static CodeAreaTypes GetCodeAreaType(CodeArea area)
        {
            return area.Type;
        }

        /// <summary>The area's method as written: its parameter list.</summary>
        public static string GetCodeAreaMethod(CodeArea area)
        {
            return area.Parameters ?? "";
        }
    }

    internal static class MethodCreator
    {
        /// <summary>
        /// The type of the first parameter of a parameter list ("int id, string name" gives Int32);
        /// Object when the list is empty or names no known type.
        /// </summary>
        public static Type GetNextMethodParameterTypeFromArea(string parameters)
        {
            string first = (parameters ?? "").Split(',')[0].Trim();
            string typeName = first.Split(' ')[0];
            switch (typeName.ToLowerInvariant())
            {
                case "int": return typeof(int);
                case "long": return typeof(long);
                case "decimal": return typeof(decimal);
                case "double": return typeof(double);
                case "bool": return typeof(bool);
                case "string": return typeof(string);
                case "datetime": return typeof(DateTime);
            }
            return Type.GetType("System." + typeName, false, true) ?? typeof(object);
        }
    }
}

namespace BDataSpecification
{
    internal static class MappingHelper
    {
        public static Type GetUnderlyingType(Type type)
        {
            return Nullable.GetUnderlyingType(type) ?? type;
        }

        public static DbType GetDbType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.String;
            }
            return type == typeof(Guid) ? DbType.Guid : DbType.Object;
        }
    }

    internal static class VariableHelper
    {
        /// <summary>The SQL statement of the job variable of this name; empty when there is none.</summary>
        public static string Extract(Col.BListCollection variables, string name)
        {
            return variables != null && variables.Contains(name) ? Convert.ToString(variables[name].Value) : "";
        }
    }

    internal static class DataSpecificationHelper
    {
        /// <summary>
        /// The type of what a statement returns when it is a literal (text in quotes, a number, a
        /// date); Object for any other statement, whose type only its run can tell.
        /// </summary>
        public static Type GetSQLStatementReturnType(string statement)
        {
            string text = (statement ?? "").Trim();
            if (text.StartsWith("'") && text.EndsWith("'") && text.Length > 1)
            {
                DateTime date;
                return DateTime.TryParse(text.Trim('\''), out date) ? typeof(DateTime) : typeof(string);
            }
            decimal number;
            if (decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
                return text.Contains(".") ? typeof(decimal) : typeof(long);
            return typeof(object);
        }
    }
}

namespace BExpressionEvaluator
{
    internal static class StringConstants
    {
        /// <summary>
        /// The scope the owner's values are resolved in (the report's or job's ID): the name its
        /// source code is compiled under, as the report's own events use ("Report" + ID).
        /// </summary>
        public const string ReportBaseTablesClause = "Report{0}";

        public const string JobTablesClause = "Job{0}";

        /// <summary>Dates written into a formula as SQL text.</summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";
    }
}
