/*
 * Builds SQL filter text for a document folder from its filter conditions, and uses it to load
 * folder data. Process walks the folder class definition's filter and resolves formula
 * placeholders in each condition through GetComplexSQLPart, which may raise DataRequest. It stores
 * one DocumentQueryRow per condition in valueList, and GetFolderData later assembles each row's
 * FullQuery and hands the list to BReport.DB.GetFolderData. PrepareComplexSQLClause turns a single
 * Condition into an EXISTS clause instead. It installs the Replace* callbacks on the condition,
 * renders it, and removes them again. Those callbacks read PropertyList and AllDocumentVersions,
 * so both must be ready before the call.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Sql = BSql.Util;
using BData = BReport.BData;

using RTDataSets = RTShared.RTDataSets;

using F = BFilter;


using App.Holders;

namespace BDocumentsUI
{
  /// <summary>
  /// Each instance keeps single values for Data, Bearer, DocumentFolder, valueList and PropertyList
  /// across calls. One instance therefore describes one folder at a time, and later calls read what
  /// earlier ones stored.
  /// </summary>
  public class ProcessDocumentFolderDocumentParameterData
  {
    /// <summary>
    /// Placeholder marker for an inner query. PrepareComplexSQLClause fills it with transfer
    /// fragments, and GetFolderData fills it with a row's Criteria.
    /// </summary>
    public const string cSQLTable = "<[Table]>";
    private const string cDefQueryGroupIn = ", 1 as IsFromReport";
    private const string cDefQueryGroupNotIn = ", 0 as IsFromReport";
    
    /// <summary>
    /// Handlers receive the request description and write the replacement text into value.
    /// GetComplexSQLPart passes value in as an empty string, so if no handler is attached, the
    /// placeholder is replaced with empty text.
    /// </summary>
    public delegate void ProcessDocumentFolderDataRequestEventHandler(ProcessDocumentFolderDataRequestData data, ref bool success, ref string value);
    /// <summary>
    /// Multicast backing field for DataRequest. All handlers share the same ref variables, so when
    /// several are attached, the value written by the last one to run is the one used.
    /// </summary>
    private ProcessDocumentFolderDataRequestEventHandler ProcessDocumentFolderDataRequest = null;
    
    /// <summary>
    /// Loaded only by getPropertyList. The field callbacks use it to map a property name to its key
    /// and to its value type.
    /// </summary>
    private Col.BListCollection PropertyList;
    /// <summary>
    /// Recreated empty on every Process call, with one row per filter item in a condition group.
    /// GetFolderData writes FullQuery back into these rows.
    /// </summary>
    private Collection<DocumentQueryRow> valueList;

    /// <summary>
    /// When false, every Replace* clause callback prepends cRdfObjectValueScopeValuesAny to the
    /// subquery it builds.
    /// </summary>
    private bool _AllDocumentVersions = false;

    #region PSEUDO INTERFACE SECTION
    public ProcessDocumentFolderDocumentParameterData()
    {
    }
    #endregion

    #region PUBLIC SECTION
    /// <summary>
    /// The clause callbacks read this while the condition renders, so set it before calling
    /// PrepareComplexSQLClause.
    /// </summary>
    public bool AllDocumentVersions { get { return _AllDocumentVersions; } set { _AllDocumentVersions = value; } }
    
    /// <summary>
    /// Explicit accessors over the private delegate field. Adding the same handler twice makes it
    /// run twice, and Delegate.Remove drops only its last occurrence.
    /// </summary>
    public event ProcessDocumentFolderDataRequestEventHandler DataRequest
    {
      add { ProcessDocumentFolderDataRequest = (ProcessDocumentFolderDataRequestEventHandler)Delegate.Combine(ProcessDocumentFolderDataRequest, value); }
      remove { ProcessDocumentFolderDataRequest = (ProcessDocumentFolderDataRequestEventHandler)Delegate.Remove(ProcessDocumentFolderDataRequest, value); }      
    }

    private object _bearer;
    public object Bearer { get { return _bearer; } set { _bearer = value; } }

    private DocumentFolderData _data;
    /// <summary>
    /// Process and GetFolderData dereference Data.ClassDefinition directly, so Data must be
    /// assigned first, either through Process(data, bearer) or through this setter.
    /// </summary>
    public DocumentFolderData Data { get { return _data; } set { _data = value; } }

    private BDocuments.DocumentFolder _DocumentFolder;
    /// <summary>
    /// Copied into every DataRequest payload so handlers know which folder is asking.
    /// </summary>
    public BDocuments.DocumentFolder DocumentFolder { get { return _DocumentFolder; } set { _DocumentFolder = value; } }
    
    #region Private

    /// <summary>
    /// Fetches a list from the data manager and fills it with the class definition's properties. It
    /// projects the list into a ValueList XML element with one ForProperty child per entry,
    /// carrying Name from TagReference and Type from Type. It then parses that XML back into
    /// PropertyList.
    /// </summary>
    private void getPropertyList()
    {
      try
      {
          Col.BListCollection list = BDataManager.DataManager.GetList();
          // The list is passed by ref, so GetValueList may replace the instance returned from
          // GetList.
          BData.Util.GetValueList(this.Data.ClassDefinition.Properties, ref list);

          XName item = "ValueList";
          var src = from pair in list
                    select new XElement("ForProperty",
                                        new XAttribute("Name", pair.TagReference),
                                        new XAttribute("Type", pair.Type));
          var valuelist = new XElement(item, src);
          // Convert.ToString on an XElement yields its XML text, which is what
          // ValueListToListCollection parses.
          PropertyList = BData.Util.ValueListToListCollection(Convert.ToString(valuelist));
      }
      catch (Exception)
      {
        // Rethrows unchanged, so the caller sees the original exception and stack.
        throw;
      }

    }

    #endregion
    #region Complex SQL
    /// <summary>
    /// Writes the finished clause to sql. It returns true whenever it returns at all; on failure it
    /// reports through ZalriLor.Errors.Handle and then rethrows. It renders the condition once with
    /// the direct or inherited formatters. Only when that text holds the RIMPSU_TRANSFER marker
    /// does it render a second pass with the ReplaceComplexSQLClause formatters and splice the
    /// pieces together.
    /// </summary>
    public bool PrepareComplexSQLClause(ref string sql, F.Conditions.Condition condition, bool inherited)
    {
      bool result = false;
      try
      {
        // When Data is missing it is built from any available definition, and PropertyList is
        // loaded here. When Data was already set, PropertyList is not touched by this method.
        if (this.Data == null)
        {
            this.Data = new DocumentFolderData();
            this.Data.ClassDefinition = BDocuments.DocumentDefinitions.GetAnyDefinition();
            BSource.GetDocumentFolderData.GetDocumentFolder(this.Data.ClassDefinition, condition);

            getPropertyList();
        }


        // The same method name binds to both delegate types because the overloads differ in
        // signature. The clause overload builds the subquery, and the field overload builds the
        // per-property value expression.
        if (inherited)
        {
            condition.ChangeSqlFormatClause(new F.Conditions.Condition.SqlFormatClauseDelegate(this.ReplaceForInheritedSQLClause));
            condition.ChangeSqlFormatField(new F.Conditions.Condition.SqlFormatFieldDelegate(this.ReplaceForInheritedSQLClause));
        }
        else
        {
            condition.ChangeSqlFormatClause(new F.Conditions.Condition.SqlFormatClauseDelegate(this.ReplaceDirectSQLClause));
            condition.ChangeSqlFormatField(new F.Conditions.Condition.SqlFormatFieldDelegate(this.ReplaceDirectSQLClause));
        }

        // Adds ReplaceComplexSQLClause as the and-to-or hook. That overload joins clauses by
        // appending the OR and AND markers.
        condition.ChangeSqlAndToOr(new F.Conditions.Condition.SqlAndToOrChangeDelegate(this.ReplaceComplexSQLClause));
        // First rendering pass, using the formatters installed above.
        string norAbsolutePartsSQL = condition.GetSQLCondition(false);

        string rimpsuTransferFrom = "";
        string rimpsuTransferTo = "";
        bool isrimpsutransfer = false;
        // For a transfer condition, the two fragments come from the text between the marker and
        // cTransferBetween, followed by the quoted right or left object key and RepiBr. Whitespace
        // is trimmed first, then any leading and trailing parentheses.
        if (norAbsolutePartsSQL.Contains("RIMPSU_TRANSFER"))
        {
            rimpsuTransferFrom = norAbsolutePartsSQL.Between("RIMPSU_TRANSFER", BData.Constants.cTransferBetween + Sql.Constants.QuoteName(BSource.ObjectRelations.cqlrRightObjectKey) + BData.Constants.RepiBr).Trim().Trim('(', ')');
            rimpsuTransferTo = norAbsolutePartsSQL.Between("RIMPSU_TRANSFER", BData.Constants.cTransferBetween + Sql.Constants.QuoteName(BSource.ObjectRelations.cqlrLeftObjectKey) + BData.Constants.RepiBr).Trim().Trim('(', ')');
            isrimpsutransfer = true;
        }

        // Hooks are removed in the reverse of their install order. Restore takes fresh delegate
        // instances; delegate equality compares target and method, so they match the ones
        // installed above.
        condition.ChangeSqlAndToOrRestore(new F.Conditions.Condition.SqlAndToOrChangeDelegate(this.ReplaceComplexSQLClause));

        if (inherited)
        {
            condition.ChangeSqlFormatFieldRestore(new F.Conditions.Condition.SqlFormatFieldDelegate(this.ReplaceForInheritedSQLClause));
            condition.ChangeSqlFormatClauseRestore(new F.Conditions.Condition.SqlFormatClauseDelegate(this.ReplaceForInheritedSQLClause));
        }
        else
        {
            condition.ChangeSqlFormatFieldRestore(new F.Conditions.Condition.SqlFormatFieldDelegate(this.ReplaceDirectSQLClause));
            condition.ChangeSqlFormatClauseRestore(new F.Conditions.Condition.SqlFormatClauseDelegate(this.ReplaceDirectSQLClause));
        }

        if (isrimpsutransfer)
        {
            // Second pass for transfer conditions. All three hooks use the ReplaceComplexSQLClause
            // overloads and are removed again right after rendering.
            condition.ChangeSqlFormatClause(new F.Conditions.Condition.SqlFormatClauseDelegate(this.ReplaceComplexSQLClause));
            condition.ChangeSqlFormatField(new F.Conditions.Condition.SqlFormatFieldDelegate(this.ReplaceComplexSQLClause));
            condition.ChangeSqlAndToOr(new F.Conditions.Condition.SqlAndToOrChangeDelegate(this.ReplaceComplexSQLClause));

            string rimpsuTransferSQL = condition.GetSQLCondition(false);

            //restore
            condition.ChangeSqlAndToOrRestore(new F.Conditions.Condition.SqlAndToOrChangeDelegate(this.ReplaceComplexSQLClause));
            condition.ChangeSqlFormatFieldRestore(new F.Conditions.Condition.SqlFormatFieldDelegate(this.ReplaceComplexSQLClause));
            condition.ChangeSqlFormatClauseRestore(new F.Conditions.Condition.SqlFormatClauseDelegate(this.ReplaceComplexSQLClause));

            // Each marker in the from fragment takes the whole to fragment, and then every
            // remaining marker takes the transfer SQL. For example, from "X <[Table]>" and to "Y
            // <[Table]>" become "X Y <[Table]>" and then "X Y " followed by the transfer SQL. If
            // from has no marker, both to and the transfer SQL drop out.
            sql = rimpsuTransferFrom.Replace(cSQLTable, rimpsuTransferTo);

            sql = sql.Replace(cSQLTable, rimpsuTransferSQL);
        }
        else
        {
            sql = norAbsolutePartsSQL;
        }

        // An empty result stays empty with no wrapper. Otherwise cExistsFormat receives 1 for
        // inherited or 0 for direct, and CRRP closes the clause.
        if (!string.IsNullOrEmpty(sql))
        {
            sql = string.Format(BData.Constants.cExistsFormat, Convert.ToInt32(inherited)) + sql + BData.Constants.CRRP;
        }
        result = true;
      }
      catch (System.Exception ex)
      {
          // Reports the error first; the rethrow on the next line still hands it to the caller.
          ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
        throw;
      }
      return result;
    }
    #endregion
    #region Machine
    /// <summary>
    /// Stores the folder data and bearer, then runs the parameterless Process, so valueList
    /// reflects this folder afterwards.
    /// </summary>
    public bool Process(DocumentFolderData documentFolderData, object bearer)
    {
      this.Data = documentFolderData;
      this.Bearer = bearer;

      return this.Process();
    }

    /// <summary>
    /// Parses value for formula matches and replaces each one with its resolved text. If parsing
    /// fails, the string comes back unchanged. Resolved text is cached by match text for this call
    /// only, so a placeholder repeated in one string is resolved, and any DataRequest raised, just
    /// once.
    /// </summary>
    private string GetComplexSQLPart(string value)
    {
        ElleNex.BMatchCollection mc = null;

        if (ElleNex.FormulaFunctions.ParseFormulaString(value, ElleNex.ResolveTypes.None, ref mc))
        {
            System.Collections.Hashtable resolvedMatches = new System.Collections.Hashtable();

            // Walks matches from last to first, so replacing text at a later index never shifts
            // the Index of matches still to be processed.
            for (int i = (mc.Count - 1); i > -1; i--)
            {

                string resolvedValue = "";

                Match match = mc[i];

                if (resolvedMatches.ContainsKey(match.Value))
                {
                    resolvedValue = Convert.ToString(resolvedMatches[match.Value]);
                }
                else
                {
                    object valueSourceType = match.Groups["Type"].Value;
                    FilterComponents.Parameter.ValueSourceTypes _valueSourceType = FilterComponents.Parameter.ValueSourceTypes.ValueSourceNone;
                    if (valueSourceType != null)
                    {
                        // The Type group's text is read as the number of a ValueSourceTypes member
                        // and picks the resolution branch below.
                        _valueSourceType = (FilterComponents.Parameter.ValueSourceTypes)Convert.ToInt32(valueSourceType);
                    }
                    // An id of zero means the value is resolved from local data. A nonzero id
                    // sends the request to DataRequest handlers instead.
                    int id = 0;
                    if (match.Groups[BData.Constants.cValueId] != null)
                    {
                        if (!string.IsNullOrEmpty(match.Groups[BData.Constants.cValueId].Value))
                        {
                            id = Convert.ToInt32(match.Groups[BData.Constants.cValueId].Value);
                        }
                    }

                    string valueName = match.Groups[BData.Constants.cValueName].Value;

                    string name = "";

                    // Document sources resolve through the class domain, while event and execution
                    // sources resolve from ObjectRelationData or a handler. Any other source type
                    // leaves resolvedValue empty, so the placeholder is removed.
                    switch (_valueSourceType)
                    {
                        case (FilterComponents.Parameter.ValueSourceTypes.ValueSourceDocument):

                            BSource.Domain folderDomain = this.Data.ClassDefinition.GetDomain();

                            // With no domain, resolvedValue stays empty and the placeholder is
                            // replaced with empty text.
                            if (folderDomain != null)
                            {
                                resolvedValue = Convert.ToString(folderDomain.Eq(valueName));
                            }

                            break;
                        case (FilterComponents.Parameter.ValueSourceTypes.ValueSourceEvent):

                            // Strips every leading and trailing square bracket, so "[Amount]"
                            // gives "Amount".
                            name = match.Value.Trim('[', ']');
                            if (id == 0)
                            {
                                // Column lookup tries the full bracket-stripped name first, then
                                // the ValueName group, and finally falls back to the first column.
                                // For example, "[Amount]" uses column Amount when it exists.
                                if (this.Data.ObjectRelationData.Table.Columns.Contains(name))
                                {
                                    resolvedValue = string.Format(BData.Constants.ObjectRelationDataEvent, this.Data.ObjectRelationData[name]);
                                }
                                else if (this.Data.ObjectRelationData.Table.Columns.Contains(valueName))
                                {
                                    resolvedValue = string.Format(BData.Constants.ObjectRelationDataEvent, this.Data.ObjectRelationData[valueName]);
                                }
                                else
                                {
                                    resolvedValue = string.Format(BData.Constants.ObjectRelationDataEvent, this.Data.ObjectRelationData[0]);
                                }
                            }
                            else
                            {
                                // Packs the source type, id, name and folder so a handler can
                                // decide what to return. resolvedValue is filled by the handler
                                // through its ref parameter.
                                ProcessDocumentFolderDataRequestData data = BData.Util.NewProcessDocumentFolderDataRequestData();
                                data.DocumentFolder = this.DocumentFolder;
                                data.DataRequestSelectId = id;
                                data.DataRequestType = valueName;
                                data.DataRequestValue = name;
                                data.DataRequestValueSourceType = _valueSourceType;
                                bool success = false;
                                if (this.ProcessDocumentFolderDataRequest != null)
                                    this.ProcessDocumentFolderDataRequest(data, ref success, ref resolvedValue);

                            }

                            break;
                        case (FilterComponents.Parameter.ValueSourceTypes.ValueSourceExecution):
                            name = match.Value.Trim('[', ']');
                            if (id == 0)
                            {
                                // Built before the column lookup and checked afterwards. A key
                                // missing from Executions throws and stops the whole resolution.
                                string executionKey = BData.Util.GetExecutionKey(this.Data.ClassDefinition.Key, valueName);
                                if (this.Data.ObjectRelationData.Table.Columns.Contains(name))
                                {
                                    resolvedValue = string.Format(BData.Constants.ObjectRelationDataEvent, this.Data.ObjectRelationData[name]);
                                }
                                else if (this.Data.ObjectRelationData.Table.Columns.Contains(valueName))
                                {
                                    resolvedValue = string.Format(BData.Constants.ObjectRelationDataEvent, this.Data.ObjectRelationData[valueName]);
                                }
                                else
                                {
                                    resolvedValue = string.Format(BData.Constants.ObjectRelationDataEvent, this.Data.ObjectRelationData[0]);
                                }

                                if (this.Data.ClassDefinition.Executions.Contains(executionKey))
                                {
                                    // Only the first resolved value is kept as the execution's
                                    // TableReference; later matches for the same execution leave
                                    // it as it is.
                                    if (this.Data.ClassDefinition.Executions[executionKey].TableReference == null)
                                    {
                                        this.Data.ClassDefinition.Executions[executionKey].TableReference = resolvedValue;
                                    }
                                }
                                else
                                {
                                    throw new Exception(string.Format("(BDocumentsUI) ProcessDocumentFolderDocumentParameterData.GetComplexSQLPart(string): Execution with defintion: <{0}> does not exist", executionKey));
                                }

                            }
                            else
                            {
                                ProcessDocumentFolderDataRequestData data = BData.Util.NewProcessDocumentFolderDataRequestData();
                                data.DataRequestValue = name;
                                data.DataRequestValueSourceType = _valueSourceType;
                                data.DataRequestSelectId = id;
                                data.DocumentFolder = this.DocumentFolder;
                                data.DataRequestType = valueName;
                                bool success = false;
                                if (this.ProcessDocumentFolderDataRequest != null)
                                    this.ProcessDocumentFolderDataRequest(data, ref success, ref resolvedValue);
                            }

                            break;
                        default:
                            break;
                    }

                    // Add cannot collide here, because this branch runs only when the key is not
                    // already cached.
                    resolvedMatches.Add(match.Value, resolvedValue);
                }

                // Replaces the match in value at its original index and length with the resolved
                // text, also passing the LepiBr and RepiBr delimiters.
                BDataManager.ReplaceHelper.ReplaceAt(ref value, match.Index, match.Length, resolvedValue, BData.Constants.LepiBr, BData.Constants.RepiBr);
            }
        }

        return value;
    }

    /// <summary>
    /// Rebuilds valueList from the current Data. Each filter item that belongs to a condition group
    /// becomes one row, with its property, value and value-to resolved by GetComplexSQLPart.
    /// </summary>
    public bool Process()
    {
        bool result = false;

        this.valueList = new Collection<DocumentQueryRow>();

        // Without a class definition or filter, valueList stays an empty collection rather than
        // null, so GetFolderData then queries with no rows.
        if (this.Data.ClassDefinition != null)
        {
            if (this.Data.ClassDefinition.Filter != null)
            {
                foreach (BFilter.Classes.ConditionListItem li in this.Data.ClassDefinition.Filter)
                {
                    if (BFilter.Conditions.Precautions.InConditionGroup(li))
                    {

                        // Each of these three calls keeps its own cache. A placeholder that
                        // appears in both the property and the value is therefore resolved, and
                        // any DataRequest raised, once per call.
                        string namepart = GetComplexSQLPart(BFilter.Conditions.Condition.GetProperty(li));
                        string value = GetComplexSQLPart(BFilter.Conditions.Condition.GetValue(li));
                        string valueTo = GetComplexSQLPart(BFilter.Conditions.Condition.GetValueTo(li));

                        // Criteria holds the resolved value, AltCriteria the value-to,
                        // PropertyQuery the resolved property part and Permissions the condition
                        // logic. FullQuery stays empty until GetFolderData runs.
                        DocumentQueryRow row = new DocumentQueryRow();
                        row.Criteria = value;
                        row.AltCriteria = valueTo;
                        row.PropertyQuery = namepart;
                        row.Permissions = BFilter.Conditions.Condition.GetLogic(li);
                        this.valueList.Add(row);

                    }
                }//foreach
            }//get FolderFilter
        }
        return result;
    }
    #endregion
    #region Interface

    /// <summary>
    /// With getDocuments, it reads valueList, so Process must have run first. It builds each row's
    /// FullQuery and passes the list to the database layer. Without getDocuments, it passes a null
    /// list. fileTypes is passed through by ref to the database call.
    /// </summary>
    public RTDataSets.dsDocumentsData GetFolderData(bool getDocuments, bool adminMode, BReport.DB.FolderTreeType treeType, ref string fileTypes)
    {
      RTDataSets.dsDocumentsData dsDocuments = new RTDataSets.dsDocumentsData();

      try
      {

        if (getDocuments)
        {

            for (int propertyQryCount = 0; propertyQryCount < valueList.Count; propertyQryCount++)
            {
                DocumentQueryRow valueItem = valueList[propertyQryCount];

                string propertyQry = "";

                // The inner-query marker is filled from the row's criteria, so repeated calls
                // build the same query.
                propertyQry = valueItem.PropertyQuery.Replace(cSQLTable, valueItem.Criteria);

                // For example, with PropertyQuery "P <[Table]>", Criteria "C" and Permissions "L",
                // the query becomes cExists + "P C" + CR, then gets AND + "L" + RP appended.
                if (!string.IsNullOrEmpty(propertyQry))
                {
                    propertyQry = BData.Constants.cExists + propertyQry + BData.Constants.CR;
                }
                if (!string.IsNullOrEmpty(valueItem.Permissions))
                {
                    if (!string.IsNullOrEmpty(propertyQry))
                    {
                        propertyQry = propertyQry + BData.Constants.AND + valueItem.Permissions + BData.Constants.RP;
                    }
                    else
                    {
                        propertyQry = propertyQry + valueItem.Permissions;
                    }
                }

                valueList[propertyQryCount].FullQuery = propertyQry;
            }

            dsDocuments = BReport.DB.GetFolderData(valueList, this.Data.ClassDefinition.Key, adminMode, treeType, ref fileTypes);

        }
        else
        {
            // The cast picks the Collection<DocumentQueryRow> overload when passing null.
            dsDocuments = BReport.DB.GetFolderData((Collection<DocumentQueryRow>)null, this.Data.ClassDefinition.Key, adminMode, treeType, ref fileTypes);
        }

      }
      catch (Exception)
      {
        throw;
      }

      return dsDocuments;
    }
    

    #endregion
    #region Replace
    /// <summary>
    /// And-to-or hook that appends the clause to the running result. For example, result "a", value
    /// "b" and isOr true give "a" + "b" + cqlOr + cqlAnd; with isOr false, only cqlAnd follows "b".
    /// </summary>
    private void ReplaceComplexSQLClause(F.Conditions.Condition item, ref string clauseResult, string clauseValue, bool isOr)
    {
      try
      {

        if (isOr)
          clauseValue = clauseValue + ZalriLor.Constants.cqlOr;

        clauseResult = clauseResult + clauseValue + ZalriLor.Constants.cqlAnd;
      }
      catch (Exception)
      {
        throw;
      }
    }
    /// <summary>
    /// Transfer-pass clause formatter. It builds the select header, using an empty type for OR and
    /// cqlANDString for AND as its {0}. The result is the header + the collected joins in
    /// clauseValue + cWhere + the original clause. Clearing clauseValue keeps these joins from
    /// leaking into the next clause.
    /// </summary>
    private void ReplaceComplexSQLClause(F.Conditions.Condition item, bool isOr, ref string clauseResult, ref string clauseValue)
    {
      try
      {
        string types = "";
        if (!isOr)
          types = ZalriLor.Constants.cqlANDString;

        string sql = BData.Constants.cTransferSelect
            + Sql.Constants.QuoteName(BDocuments.Setups.DocSQLFields.cqlDocument)
            + BData.Constants.cEscapeFrom
            + Sql.Constants.QuoteName(BDocuments.Setups.DocSQLFields.cqlEvent)
            + BData.Constants.cTransferWhere;

        // The scope prefix is added before string.Format, so it becomes part of the format string.
        if (!this.AllDocumentVersions)
          sql = BSource.ObjectValues.cRdfObjectValueScopeValuesAny + sql;

        clauseResult = string.Format(sql, types) + clauseValue + BData.Constants.cWhere + clauseResult;
        clauseValue = "";
      }
      catch (Exception)
      {
        throw;
      }
    }
    /// <summary>
    /// Transfer-pass field formatter. It maps the property name in clauseResult to its PropertyList
    /// key and reads the item's ValueList as a ParameterTypes number. Folder and Dimension throw.
    /// Other known types set a prefix and add one inner join, and unknown types get no prefix and
    /// no join. clauseResult becomes cPropertyValueFormat with the key and prefix.
    /// </summary>
    private void ReplaceComplexSQLClause(F.Conditions.Condition item, ref string clauseResult, ZalriLor.SimpleTypes type, ref string clauseValue)
    {
      try
      {
        string key = PropertyList.GetKey(clauseResult);
        string prefix = "";
        Col.BListItem listItem = PropertyList.GetListItem(key);
        string valueType = "";

        switch ((FilterComponents.ParameterTypes)Convert.ToInt32(listItem.ValueList))
        {
          case (FilterComponents.ParameterTypes.Folder):
            throw new Exception(BData.Constants.cSqlPropertyTypeFolder);
          case (FilterComponents.ParameterTypes.Date):
            prefix = BData.Constants.cTransferSqlDate;
            valueType = Sql.Constants.QuoteName(BData.Constants.cTransferNamePropDate);
            // The join is appended only if clauseValue doesn't already hold cqlvSeparator + the
            // quoted name + RepiBr. Several fields of one type in a clause therefore share a
            // single join.
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cTransferJoinDate;
            }
            break;
          case (FilterComponents.ParameterTypes.Decimal):
            prefix = BData.Constants.cTransferSqlDecimal;
            valueType = Sql.Constants.QuoteName(BData.Constants.cTransferNamePropDecimal);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cTransferJoinDecimal;
            }
            break;
          case (FilterComponents.ParameterTypes.Integer):
            prefix = BData.Constants.cTransferSqlInteger;
            valueType = Sql.Constants.QuoteName(BData.Constants.cTransferNamePropInteger);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cTransferJoinInteger;
            }
            break;
          case (FilterComponents.ParameterTypes.Boolean):
            prefix = BData.Constants.cTransferSqlBoolean;
            valueType = Sql.Constants.QuoteName(BData.Constants.cTransferNamePropBoolean);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cTransferJoinBoolean;
            }
            break;
          case (FilterComponents.ParameterTypes.Text):
            prefix = BData.Constants.cTransferSqlText;
            valueType = Sql.Constants.QuoteName(BData.Constants.cTransferNamePropText);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cTransferJoinText;
            }
            break;
          case (FilterComponents.ParameterTypes.Dimension):
            throw new Exception(BData.Constants.cSqlPropertyTypeDimension);
          default:
            break;
        }

        clauseResult = string.Format(BData.Constants.cPropertyValueFormat, key, prefix);

      }
      catch (Exception)
      {
        throw;
      }
    }
    /// <summary>
    /// Direct-pass clause formatter with the same shape as the transfer one. It joins the document
    /// key and event columns and uses cAndType for AND clauses.
    /// </summary>
    private void ReplaceDirectSQLClause(F.Conditions.Condition item, bool isOr, ref string clauseResult, ref string clauseValue)
    {
      try
      {
        string types = "";
        if (!isOr)
          types = BData.Constants.cAndType;

        string sql = BData.Constants.cDirectSelect
            + Sql.Constants.QuoteName(BDocuments.Setups.DocClassDefs.cqlDc_Nam)
            + BData.Constants.cEscapeFrom
            + Sql.Constants.QuoteName(SqlFields.DocKey)
            + BData.Constants.cDirectJoin
            + Sql.Constants.QuoteName(BDocuments.Setups.DocSQLFields.cqlEvent)
            + BData.Constants.cDirectWhere;

        if (!this.AllDocumentVersions)
          sql = BSource.ObjectValues.cRdfObjectValueScopeValuesAny + sql;

        clauseResult = string.Format(sql, types) + clauseValue + BData.Constants.cWhere + clauseResult;
        clauseValue = "";
      }
      catch (Exception)
      {
        throw;
      }
    }
    /// <summary>
    /// Direct-pass field formatter, mirroring the transfer version with the direct prefix, name and
    /// join constants. Folder and Dimension throw, and only the first field of each type adds its
    /// join.
    /// </summary>
    private void ReplaceDirectSQLClause(F.Conditions.Condition item, ref string clauseResult, ZalriLor.SimpleTypes type, ref string clauseValue)
    {
      try
      {
        string key = PropertyList.GetKey(clauseResult);
        string prefix = "";
        Col.BListItem listItem = PropertyList.GetListItem(key);
        string valueType = "";

        switch ((FilterComponents.ParameterTypes)Convert.ToInt32(listItem.ValueList))
        {
          case (FilterComponents.ParameterTypes.Folder):
            throw new Exception(BData.Constants.cSqlPropertyTypeFolder);
          case (FilterComponents.ParameterTypes.Date):
            prefix = BData.Constants.cSqlDate;
            valueType = Sql.Constants.QuoteName(BData.Constants.cNamePropDate);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cJoinDate;
            }
            break;
          case (FilterComponents.ParameterTypes.Decimal):
            prefix = BData.Constants.cSqlDecimal;
            valueType = Sql.Constants.QuoteName(BData.Constants.cNamePropDecimal);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cJoinDecimal;
            }
            break;
          case (FilterComponents.ParameterTypes.Integer):
            prefix = BData.Constants.cSqlInteger;
            valueType = Sql.Constants.QuoteName(BData.Constants.cNamePropInteger);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cJoinInteger;
            }
            break;
          case (FilterComponents.ParameterTypes.Boolean):
            prefix = BData.Constants.cSqlBoolean;
            valueType = Sql.Constants.QuoteName(BData.Constants.cNamePropBoolean);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cJoinBoolean;
            }
            break;
          case (FilterComponents.ParameterTypes.Text):
            prefix = BData.Constants.cSqlText;
            valueType = Sql.Constants.QuoteName(BData.Constants.cNamePropText);
            if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
            {
                clauseValue = clauseValue + ZalriLor.ControlData.csqlInnerJoin + valueType + BData.Constants.cJoinText;
            }
            break;
          case (FilterComponents.ParameterTypes.Dimension):
            throw new Exception(BData.Constants.cSqlPropertyTypeDimension);
          default:
            break;
        }

        clauseResult = string.Format(BData.Constants.cPropertyValueFormat, key, prefix);

      }
      catch (Exception)
      {
        throw;
      }
    }
    /// <summary>
    /// Inherited-pass clause formatter. Its select lists the class, property, name, type,
    /// explosion, document key and right object key columns, each aliased. Joins and WHERE are
    /// attached as in the other clause formatters.
    /// </summary>
    private void ReplaceForInheritedSQLClause(F.Conditions.Condition item, bool isOr, ref string clauseResult, ref string clauseValue)
    {
      try
      {
        string types = "";
        if (!isOr)
          types = BData.Constants.cAndType;

        string sql = BData.Constants.cInheritedSelect;
        sql = sql + BData.Constants.cInheritedFirstColumn + Sql.Constants.QuoteName(BSource.DocExplosions.cqlEs_Cla) + BData.Constants.cInheritedAliasClass;
        sql = sql + BData.Constants.cInheritedColumn + Sql.Constants.QuoteName(BSource.DocExplosions.cqlEp_Pro) + BData.Constants.cInheritedAliasProperty;
        sql = sql + BData.Constants.cInheritedColumn + Sql.Constants.QuoteName(BDocuments.Setups.DocPropsDefs.cqlDp_Nam) + BData.Constants.cInheritedAliasName;
        sql = sql + BData.Constants.cInheritedColumn + Sql.Constants.QuoteName(BDocuments.Setups.DocPropsDefs.cqlDp_Typ) + BData.Constants.cInheritedAliasType;
        sql = sql + BData.Constants.cInheritedColumn + Sql.Constants.QuoteName(BDocuments.Setups.DocExplosionsDefs.cqlEs_Pro) + BData.Constants.cInheritedAliasExplosion;
        sql = sql + BData.Constants.cInheritedColumn + Sql.Constants.QuoteName(SqlFields.DocKey) + BData.Constants.cInheritedAliasKey;
        sql = sql + BData.Constants.cInheritedColumn + Sql.Constants.QuoteName(BSource.ObjectRelations.cqlrRightObjectKey) + BData.Constants.cInheritedAliasRight;

        if (!this.AllDocumentVersions)
          sql = BSource.ObjectValues.cRdfObjectValueScopeValuesAny + sql;

        clauseResult = string.Format(sql, types) + clauseValue + BData.Constants.cWhere + clauseResult;
        clauseValue = "";
      }
      catch (Exception)
      {
        throw;
      }
    }
    /// <summary>
    /// Inherited-pass field formatter, which also picks a cast per type. Unlike the other field
    /// formatters, it builds clauseResult before adding the join, and the join text comes from
    /// cInheritedJoinFormat with the quoted name and cast. An unknown type leaves prefix, name and
    /// cast empty.
    /// </summary>
    private void ReplaceForInheritedSQLClause(F.Conditions.Condition item, ref string clauseResult, ZalriLor.SimpleTypes type, ref string clauseValue)
    {
      try
      {
        string key = PropertyList.GetKey(clauseResult);
        string prefix = "";
        string valueType = "";
        string cast = "";
        Col.BListItem listItem = PropertyList.GetListItem(key);

        switch ((FilterComponents.ParameterTypes)Convert.ToInt32(listItem.ValueList))
        {
          case (FilterComponents.ParameterTypes.Date):
            prefix = BData.Constants.cInheritedSqlDate;
            valueType = Sql.Constants.QuoteName(BData.Constants.cInheritedNamePropDate);
            cast = BData.Constants.cInheritedCastDate;
            break;
          case (FilterComponents.ParameterTypes.Decimal):
            prefix = BData.Constants.cInheritedSqlDecimal;
            valueType = Sql.Constants.QuoteName(BData.Constants.cInheritedNamePropDecimal);
            cast = BData.Constants.cInheritedCastDecimal;
            break;
          case (FilterComponents.ParameterTypes.Integer):
            prefix = BData.Constants.cInheritedSqlInteger;
            valueType = Sql.Constants.QuoteName(BData.Constants.cInheritedNamePropInteger);
            cast = BData.Constants.cInheritedCastInteger;
            break;
          case (FilterComponents.ParameterTypes.Boolean):
            prefix = BData.Constants.cInheritedSqlBoolean;
            valueType = Sql.Constants.QuoteName(BData.Constants.cInheritedNamePropBoolean);
            cast = BData.Constants.cInheritedCastBoolean;
            break;
          case (FilterComponents.ParameterTypes.Text):
            prefix = BData.Constants.cInheritedSqlText;
            valueType = Sql.Constants.QuoteName(BData.Constants.cInheritedNamePropText);
            cast = BData.Constants.cInheritedCastText;
            break;
          case (FilterComponents.ParameterTypes.Folder):
            throw new Exception(BData.Constants.cSqlPropertyTypeFolder);
          case (FilterComponents.ParameterTypes.Dimension):
            throw new Exception(BData.Constants.cSqlPropertyTypeDimension);
        }

        clauseResult = string.Format(BData.Constants.cInheritedPropertyValueFormat, key, cast, prefix);
        // Same duplicate-join check as the other field formatters, here keyed on the inherited
        // value-type name.
        if (clauseValue.IndexOf(BSource.ObjectValues.cqlvSeparator + valueType + BData.Constants.RepiBr) == -1)
        {
            clauseValue = clauseValue + string.Format(BData.Constants.cInheritedJoinFormat, valueType, cast);
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    #endregion

    #endregion
  }
}
namespace App.Holders
{
    /// <summary>
    /// One resolved filter condition: its property part, value, value-to, logic text, and the
    /// FullQuery that GetFolderData assembles from them.
    /// </summary>
    internal class DocumentQueryRow
    {
        public DocumentQueryRow()
        {
        }

        private string _vValue;
        private string _vValueTo;
        private string _PropertyQuery;
        private string _FullQuery;
        private string _Permissions;

        public string PropertyQuery
        {
            get
            {
                return _PropertyQuery;
            }
            set
            {
                _PropertyQuery = value;
            }
        }
        
        /// <summary>
        /// Written by GetFolderData from PropertyQuery, Criteria and Permissions, and read by the
        /// database layer.
        /// </summary>
        public string FullQuery
        {
            get
            {
                return _FullQuery;
            }
            set
            {
                _FullQuery = value;
            }
        }

        public string Permissions
        {
            get
            {
                return _Permissions;
            }
            set
            {
                _Permissions = value;
            }
        }

        public string Criteria { get { return _vValue; } set { _vValue = value; } }
        public string AltCriteria { get { return _vValueTo; } set { _vValueTo = value; } }
        /// <summary>
        /// True when the scope marker cRdfObjectValueScopeValuesAny appears in Criteria.
        /// AltCriteria is checked only when Criteria is empty. So Criteria "x" without the marker
        /// plus an AltCriteria that has it still gives false.
        /// </summary>
        public bool HasCriteria 
        {
            get
            {
                bool result = false;
                if (!string.IsNullOrEmpty(Criteria))
                  result = Criteria.IndexOf(BSource.ObjectValues.cRdfObjectValueScopeValuesAny) > -1;
                else if (!string.IsNullOrEmpty(AltCriteria))
                  result = AltCriteria.IndexOf(BSource.ObjectValues.cRdfObjectValueScopeValuesAny) > -1;

                return result;
            }
        }
    }
}
