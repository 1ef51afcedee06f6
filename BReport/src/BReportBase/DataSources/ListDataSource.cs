/*
 * Fills an in-memory table of ID/Value string pairs from a configured source. Callers set
 * DataSourceType and SourceData, then call Fill, which dispatches on the type. For XML, the source
 * text is parsed and each child of the list element becomes one row. A type other than SQL or XML
 * leaves the table untouched and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using ZalriLor;
using BSource;
using BDataManager;
using BDataManager.Interfaces;
using BFilter;
using System.Windows.Forms;
using ElleNex;
using BEvents;

namespace BReportBase.DataSources
{
    /// <summary>
    /// Implements a data source of type list.
    /// </summary>
    public class ListDataSource: DataTable, IConnectionOwner
    {
        #region Const Variables

        /// <summary>
        /// Column names, which are also the XML attribute names that each list item must carry.
        /// </summary>
        public const string cColumnID = "ID";
        public const string cColumnValue = "Value";

        #endregion

        #region Variables

        private DataSourceTypes _dataSourceType;
        /// <summary>
        /// Raw XML text for the XML type. It defaults to empty, which XmlDocument.LoadXml rejects
        /// with an XmlException.
        /// </summary>
        private string _strSourceData = "";
        private ConnectionData _connection;

        #endregion

        #region Constructor

        public ListDataSource()
        {
        }

        #endregion

        #region Properties

        public string SourceData
        {
            get { return _strSourceData; }
            set { _strSourceData = value; }
        }

        public DataSourceTypes DataSourceType
        {
            get { return _dataSourceType; }
            set { _dataSourceType = value; }
        }

        public ConnectionData Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Returns true only when a loader reports completion. Exceptions from the loaders
        /// propagate to the caller.
        /// </summary>
        public bool Fill()
        {
            bool bFilled = false;

            try
            {
                switch (_dataSourceType)
                {
                    case DataSourceTypes.SQL:
                        bFilled = this.ExecuteSQL();
                        break;
                    case DataSourceTypes.XML:
                        bFilled = this.ExecuteXML();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return bFilled;
        }

        /// <summary>
        /// Initialize the colunmns with default values.
        /// </summary>
        private void InitializeTable()
        {
            try
            {
                // Without clearing, a second call would try to add columns named ID and Value
                // again, which DataColumnCollection rejects as duplicate names.
                this.Columns.Clear();

                this.Columns.Add(new DataColumn(cColumnID, typeof(string)));
                this.Columns.Add(new DataColumn(cColumnValue, typeof(string)));
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Executes the value from List source.
        /// </summary>
        private bool ExecuteXML()
        {
            bool bLoaded = false;

            try
            {
                InitializeTable();

                //Fills the Data Table.
                XmlDocument doc = new XmlDocument();

                doc.LoadXml(_strSourceData);

                // If the source has no list element, nodeItemsList is null and the loop below
                // throws.
                XmlNode nodeItemsList = doc.node(XmlConstants.strXML_REPORT_LISTSOURCE);

                // Every child must have both ID and Value attributes; when one is missing the
                // indexer returns null and reading its Value throws. Example: a child with ID="3"
                // Value="Blue" adds the row ID "3", Value "Blue".
                for (int i = 0; i < nodeItemsList.ChildNodes.Count; i++)
                {
                    XmlNode nodeValue = nodeItemsList.ChildNodes[i];

                    DataRow row = this.NewRow();

                    row[cColumnID] = nodeValue.Attributes[cColumnID].Value;
                    row[cColumnValue] = nodeValue.Attributes[cColumnValue].Value;

                    this.Rows.Add(row);
                }

                // Reached only if every child loaded. A failure part way through leaves the rows
                // added before it in the table.
                bLoaded = true;
            }
            catch (Exception ex)
            {
                throw;
            }

            return bLoaded;
        }

        /// <summary>
        /// Executes the result from a SQL command.
        /// </summary>
        private bool ExecuteSQL()
        {
            bool bLoaded = false;

            return bLoaded;
        }

        #endregion
    }
}
