using System;
using System.Collections.ObjectModel;

namespace BReport.Jobs
{
    /// <summary>
    /// Keyed by the decimal text of each item's ID, so lookups take the ID as a string, not as an
    /// integer.
    /// </summary>
    public class OriginalReports : KeyedCollection<string, OriginalReportData>
    {
         public OriginalReports()
            : base()
         {}

         /// <summary>
         /// implements the GetKeyForItem function in the base class (KeyedCollection)
         /// </summary>
         /// <param name="item">Item.</param>
         protected override string GetKeyForItem(OriginalReportData item)
         {
             return item.ID.ToString();
         }

         /// <summary>
         /// Adds a Reportsrow item
         /// String xmlData
         /// String path
         /// Integer id
         /// </summary>
         public OriginalReportData AddItem(Int32 id, String xmlData, string path)
         {
             OriginalReportData reportsRow = null;
             try
             {
                 reportsRow = new OriginalReportData(id, xmlData, path);
                 // A duplicate ID is skipped without error, yet the new unstored object is still
                 // returned to the caller.
                 if (!this.Contains(reportsRow.ID.ToString()))
                     this.Add(reportsRow);
             }
             catch (Exception e)
             {
                 // Any failure while building or adding the item yields null after logging, so
                 // callers must check for null.
                 reportsRow = null;
                 ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
             }

             return reportsRow;
         }
    }
}
