using System;
using System.Data;

using BDataManager;
using RTShared.RTDataSets;

namespace BSQL
{
   /// <summary>
   /// New tables and data sets for DB's results.
   /// </summary>
   internal static class Process_MiscData
   {
      public static DataTable BDataTableCreate()
      {
         return new DataTable();
      }

      public static DataSet DataSetLicenseCreate()
      {
         return new DataSet();
      }

      public static dsMiscData.SettingsDataTable SettingsDataTableCreate()
      {
         return new dsMiscData.SettingsDataTable();
      }

      public static dsMiscData.ReportTreeDataTable BDataTableCreateReportTreeStructure()
      {
         return new dsMiscData.ReportTreeDataTable();
      }

      public static dsMiscData.DescriptionListDataTable BDataTableCreateDescriptionListStructure()
      {
         return new dsMiscData.DescriptionListDataTable();
      }

      public static dsMiscData.ParameterMaskListDataTable BDataTableCreateParameterMaskListStructure()
      {
         return new dsMiscData.ParameterMaskListDataTable();
      }

      public static dsMiscData.RolePermissionsDataTable BDataTableCreateRolePermissionsStructure()
      {
         return new dsMiscData.RolePermissionsDataTable();
      }

      public static dsMiscData.RoleReportPermissionsDataTable BDataTableCreateRoleReportPermissionsStructure()
      {
         return new dsMiscData.RoleReportPermissionsDataTable();
      }

      public static dsMiscData.TagDataTable BDataTableCreate_TagStructure()
      {
         return new dsMiscData.TagDataTable();
      }

      public static SQLConnectionTypes GetConnectionType(ConnectionData connection)
      {
         return connection.Type;
      }

      /// <summary>
      /// The report's default output format as the number stored for it.
      /// </summary>
      public static ZalriLor.FixedOutputFormats ReportDefaultOutputFormat(int format)
      {
         return (ZalriLor.FixedOutputFormats)format;
      }

      /// <summary>
      /// A stored parameter value (a variant) as text, converted by the parameter's type; null
      /// and DBNull give an empty text.
      /// </summary>
      public static string ParameterValueVariantToString(object value, FilterComponents.ParameterTypes type)
      {
         return Convert.ToString(FilterComponents.Functions.ConvertValueToType(BUtility.GetObjectValue(value, (object)null), type), System.Globalization.CultureInfo.InvariantCulture);
      }
   }

   /// <summary>
   /// New typed tables and data sets of RTShared for DB's results.
   /// </summary>
   internal static class Process_RTShared
   {
      public static dsUser BDataSetUserCreate()
      {
         return new dsUser();
      }

      public static dsUser.RolesDataTable BDataTableCreateRolesStructure()
      {
         return new dsUser.RolesDataTable();
      }

      public static dsJournalData BDataSetJournalDataCreate()
      {
         return new dsJournalData();
      }

      public static dsParameterTemplateData BDataSetParameterTemplateDataCreate()
      {
         return new dsParameterTemplateData();
      }

      public static dsMiscData.ReportDataDataTable BDataTableCreateReportDataStructure()
      {
         return new dsMiscData.ReportDataDataTable();
      }

      public static dsMiscData.DocumentFileTypesDataTable BDataTableCreateDocumentFileTypedStructure()
      {
         return new dsMiscData.DocumentFileTypesDataTable();
      }

      public static dsMiscData.ParameterTemplatesListDataTable BDataTableCreateParameterTemplatesListStructure()
      {
         return new dsMiscData.ParameterTemplatesListDataTable();
      }

      public static dsMiscData.ParameterDetailValuesDataTable BDataTableCreateParameterDetailValuesStructure()
      {
         return new dsMiscData.ParameterDetailValuesDataTable();
      }
   }

   internal static class Process_Table
   {
      public static DataRowCollection GetRowsFromTable(DataTable table)
      {
         return table.Rows;
      }
   }

   internal static class Process_Rows
   {
      public static DataRow GetRowFromTable(DataRowCollection rows, int index)
      {
         return rows[index];
      }

      public static int GetNumberOfRows(DataRowCollection rows)
      {
         return rows.Count;
      }

      public static object GetValueFromColumnIndex(DataRow row, int index)
      {
         return row[index];
      }

      public static object GetValueFromColumnName(DataRow row, string name)
      {
         return row[name];
      }
   }

   internal static class Process_CollectionsD
   {
      public static Col.BListCollection BListCollectionCreate()
      {
         return new Col.BListCollection();
      }

      /// <summary>
      /// Adds an item: its text is also its key in the collection.
      /// </summary>
      public static Col.BListItem BListItemCreate(Col.BListCollection collection, string text, object value, object tag)
      {
         return collection.Add(text, value, tag);
      }
   }

   internal static class Process_Collection
   {
      /// <summary>
      /// True when an item of the collection carries the id as its tag.
      /// </summary>
      public static bool BListCollectionItemFind(Col.BListCollection collection, string id)
      {
         return collection.GetTagText(id) != null;
      }
   }
}
