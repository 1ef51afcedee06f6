/*
 * Turns a formula string into SQL text by replacing each embedded part with a literal value.
 * Process first resolves enclosed job fields in Formula and then splits the result into parts. For
 * each part it builds a FilterComponents.Parameter from the text between the part's delimiters,
 * adds it to the owner's parameters and resolves it against the owner's master job data
 * specification builder and source code. It then overwrites every occurrence of the part with the
 * literal from GetParameterSQLValue. ParametersOwner must be set before Process runs, because
 * Process reads its Parameters first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ElleNex;
using BSource;
using BReport;
using BReport.Jobs;
using BParserServices;
using BDataManager;
using BDataSpecification;
using BExpressionEvaluator;
using FilterComponents;
using BReport.Interfaces;

namespace RTCrystalReports2011 
{
    public sealed class FormulaProcessor
    {
        #region Members
        /// <summary>
        /// Starts as an empty string rather than null, so Process has a string to resolve even when
        /// Formula was never set.
        /// </summary>
        private string _formula = "";
        private IParametersOwner _parametersOwner = null;

        #endregion

        #region Constructor
        public FormulaProcessor()
        {
        }
        #endregion

        #region Properties
        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }

        public IParametersOwner ParametersOwner
        {
            get { return _parametersOwner; }
            set { _parametersOwner = value; }
        }
        #endregion

        #region Methods
        public string Process()
        {
            // The working copy of the formula. If no parts are found, this is the formula with
            // only enclosed job fields resolved.
            string m_udfResult = "";

            try
            {
                //Get built-in parameters, if any, from the parameters owner
                FilterComponents.Parameters builtInParameters = ParametersOwner.Parameters;

                FormulaHelper formulaHelper = new FormulaHelper();
                // Enclosed job fields are resolved before the parts are found, so every part
                // position refers to this resolved string and not to Formula.
                m_udfResult = formulaHelper.GetResolvedFormulaString(Formula, ResolveTypes.EnclosedJobFields);

                FormulaParts formulaParts = formulaHelper.GetFormulaParts(m_udfResult, ResolveTypes.Activatables);

                // The FROM clause depends on the concrete owner type and stays empty for any other
                // owner. It is later passed to GetSourceCode when each parameter is resolved.
                string from = "";
                if (ParametersOwner is ReportBase)
                {
                    ReportBase report = ParametersOwner as ReportBase;
                    from = String.Format(StringConstants.ReportBaseTablesClause, report.ReportID);
                }
                else if (ParametersOwner is Job)
                {
                    Job job = ParametersOwner as Job;
                    from = String.Format(StringConstants.JobTablesClause, job.ID);
                }

                if (formulaParts != null)
                {
                    if (formulaParts.Count > 0)
                    {
                        CodeNamespace codeNamespace = null;
                        // IParametersOwner is assignable to ISourceCodeOwner, so the same owner
                        // supplies both the parameters and the code namespace.
                        ISourceCodeOwner sourceCodeOwner = ParametersOwner;
                        if (sourceCodeOwner != null)
                            if (sourceCodeOwner.CodeNamespace != null)
                                codeNamespace = sourceCodeOwner.CodeNamespace;
                        for (int i = 0; i < formulaParts.Count; i++)
                        {
                            ElleNex.FormulaPart formulaPart = formulaParts[i];
                            // The text between the delimiters becomes both the parameter name and
                            // the data of its value source.
                            string activatableAction = ArrayHelper.GetActivatableTextBetweenDelimeters(formulaPart);
                            // Only Activatables and Enclosed parts get a type lookup here; every
                            // other source type goes straight to parameter creation.
                            switch (formulaPart.SourceType)
                            {
                                case FilterComponents.Parameter.ValueSourceTypes.Activatables:
                                    if (codeNamespace != null)
                                    {
                                        // Walks the code areas of the owner's namespace, and for
                                        // each function area maps the next method parameter type
                                        // to a DbType.
                                        using (IEnumerator<CodeArea> enumerator = ArrayHelper.GetCodeAreasInCode(sourceCodeOwner.CodeNamespace).GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                CodeArea codeArea = enumerator.Current;
                                                if (AreaHelper.GetCodeAreaType(codeArea) == CodeAreaTypes.Function)
                                                {
                                                    Type type = MethodCreator.GetNextMethodParameterTypeFromArea(AreaHelper.GetCodeAreaMethod(codeArea));
                                                    DbType dbType = MappingHelper.GetDbType(MappingHelper.GetUnderlyingType(type));
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case FilterComponents.Parameter.ValueSourceTypes.Enclosed:
                                    DbType sqlType = MappingHelper.GetDbType(DataSpecificationHelper.GetSQLStatementReturnType(VariableHelper.Extract(ParametersOwner.MasterJobDSpecBuilder, activatableAction)));
                                    break;

                                case FilterComponents.Parameter.ValueSourceTypes.Literals:
                                    break;

                                case FilterComponents.Parameter.ValueSourceTypes.DefaultRemoteCallParameters:
                                    break;

                                case FilterComponents.Parameter.ValueSourceTypes.ScreenFields:
                                    break;

                                case FilterComponents.Parameter.ValueSourceTypes.ExpressionParameters:
                                    break;

                                case FilterComponents.Parameter.ValueSourceTypes.EnclosedJobFields:
                                    break;


                            }

                            // The new parameter is built against the built-in collection and then
                            // added to it, so later parts in the same formula are created with
                            // earlier ones already present.
                            FilterComponents.Parameter parameter = new FilterComponents.Parameter(activatableAction, builtInParameters);
                            BValueSource valueSource = new BValueSource();
                            valueSource.Data = activatableAction;
                            valueSource.Type = formulaPart.SourceType;
                            parameter.ValueSourceData = valueSource;
                            builtInParameters.Add(parameter);
                            // Resolution uses the owner's source code generated with the FROM
                            // clause chosen above.
                            bool resolved = parameter.Resolve(ParametersOwner.MasterJobDSpecBuilder, sourceCodeOwner.GetSourceCode(from, false), null);
                            formulaPart.Positions.Sort();
                            // Occurrences are replaced walking backwards through the sorted
                            // positions. A replacement of a different length then cannot shift an
                            // occurrence not yet replaced: turning a 4-character part at 5 into
                            // "123" first would move a later one at 20 to 19.
                            for (int j = formulaPart.Positions.Count - 1; j > -1; j--)
                            {
                                // GetParameterSQLValue is called for every occurrence, so all
                                // occurrences of one part get the same literal.
                                ReplaceHelper.ReplaceAt(ref m_udfResult, formulaPart.Positions[j].Start, formulaPart.Positions[j].Length, GetParameterSQLValue(parameter), "", "");
                            }
                        }
                    }
                }
            }
            
            catch(Exception err)
            {
                // A bare throw rethrows the exception unchanged, keeping its original stack trace.
                throw;
            }
            	return m_udfResult;
        }
        
        /// <summary>
        /// Renders only the parameter's first value as a SQL literal. The type name is compared
        /// after ToUpper, so the match ignores case.
        /// </summary>
        public string GetParameterSQLValue(FilterComponents.Parameter parameter)
        {
            string parameterSQLValue = "";
            try
            {
                switch (parameter.Type.ToString().ToUpper())
                {
                    case "DATE":
                        // Values[0] must be a DateTime, or the cast throws InvalidCastException.
                        DateTime date = (DateTime)parameter.Values[0];
                        parameterSQLValue = "'" + date.ToString(StringConstants.DateFormat) + "'";
                        break;
                    case "STRING":
                        // Single quotes are doubled inside the quoted value, so it's becomes
                        // 'it''s'.
                        parameterSQLValue = "'" + parameter.Values[0].ToString().Replace("'", "''") + "'";
                        break;
                    default:
                        // Every other type is inserted unquoted through ToString, so 42 becomes
                        // 42.
                        parameterSQLValue = parameter.Values[0].ToString();
                        break;
                }
            }
            catch(Exception err)
            {
                throw;
            }
            return parameterSQLValue;
        }

        #endregion
    }
}
