/*
 * Turns a DevExpress filter criteria into text: GetClause gives the filter columns to an
 * XtraEx.FilterClause and returns its GetDescription1 output for the requested clause type. Any
 * exception goes to Errors.Handle and leaves an empty string.
 */
using System;

using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;

using ZalriLor;

namespace ElleNex
{
    public static class ExtensionsFilter
    {
        public static string GetClause(this CriteriaOperator criteria, FilterColumnCollection columns, FilterCriteriaClauseTypes type)
        {
            string ret = "";
            try
            {
                XtraEx.FilterClause clause = new XtraEx.FilterClause();
                clause.Columns = columns;
                ret = clause.GetDescription1(criteria, type);
            }
            catch (Exception err) { ZalriLor.Errors.Handle(err, ErrorTypes.None, "", false, false); }
            return ret;
        }

    }
}
