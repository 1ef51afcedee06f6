using System;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using ZalriLor;
using ZalriLor.Interfaces;
using static ZalriLor.Extensions;
using static FilterComponents.Parameter;
using FilterComponents.Resolver;
using BDataManager.Interfaces;
using BSource;

namespace BDataManager
{
    /// <summary>
    /// Provider of a value through a sql Command, a query created by the user or a discretevalues
    /// This class is being used as the source of values in a parameter ot through a control in a GUI
    /// </summary>
    public partial class BDataSource : IXMLSupport, ICloneable
    {
        #region Constructors

        public BDataSource() { }
        #endregion 
        #region Events
        /// <summary>
        /// When a command contains a parameter to be filled this event is raised and passes paramanters
        /// to be filled or prepared
        /// </summary>
        public event ParameterProcessingRequestEventHandler ParameterProcessingRequest;
        #endregion
        #region Fields

        /// <summary>
        /// A unique identifier for our data source providor.
        ///     -if datasourceprovider is of top typecommand this name will be the name of the command ie: mySourceName.emp_get
        ///     -otherwise it will be used in the XMLserialize tag
        /// </summary>
        private string proName;
        /// <summary>
        /// Connectiondata needed when the provider (or more exactly) the command provider needs to execute against the DB.
        /// </summary>
        private ConnectionData proConnectionData;

        private DataSourceTypes proType;

        /// <summary>
        /// Value of the current provider.
        /// </summary>
        private object proValue;
        #endregion

        #region Public Methods && Properties (value independent)

        internal string ConnectionName { set{ proName = value; } }

        internal ConnectionData Connection { set{ proConnectionData = value; } }

        /// <summary>
        /// Current provider type   
        /// </summary>
        public DataSourceTypes Type
        {
            get { return proType; }
            set { proType = value; }
        }

        /// <summary>
        /// true if id can be obtained from a discreteValuesTab
        /// </summary>
        public bool HasInputForID
        {
            get
            {
                bool idFound = false;
                // False whenever the DataSource does not implement ITableColumnsOwner, for example
                // a plain parameter string.
                ITableColumnsOwner cmnd = DataSource as ITableColumnsOwner;
                if (cmnd != null)
                    idFound = cmnd.HasInputForID;
                return idFound;
            }
        }


        /// <summary>
        /// Get the display and value col names according to the operation mode. The display name is used when
        /// this class is used in association with an object update processor to retrieve the display value given the 
        /// input value.
        /// The value names are used in association with widgets like combobox to fill the value property of the organizr
        /// </summary>
        /// <param name="value"></param>
        /// <param name="display"></param>
        public void GetMembers(ref string value, ref string display)
        {
            try
            {
                ITableColumnsOwner provider = DataSource as ITableColumnsOwner;
                if (provider != null)
                {
                    if (provider.ResultColumns != null)
                    {
                        value = provider.ResultColumns.ValueMember;
                        display = provider.ResultColumns.DisplayMember;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex);
            }
        }
        /// <summary>
        /// Table columns are exposed to allow Tabletype paramemters to be create with the datasource as its
        /// base.
        /// </summary>
        /// <returns></returns>
        public ColumnsCollection GetResultColumns()
        {
            ColumnsCollection col = null;
            try
            {
                ITableColumnsOwner provider = DataSource as ITableColumnsOwner;
                if (provider != null)
                {
                    if (provider.ResultColumns != null)
                    {
                        col = provider.ResultColumns;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex);
            }
            return col;
        }


        /// <summary>
        /// Prepare the Datasource to be used. It's core operation is to map to the DB provider's internal 
        /// connection a given connection found in parent objects as may be a organizer.
        /// </summary>
        /// <param name="password">the password for the connection specially usefull to encript information</param>
        /// <param name="connectionToSavedConnectionsDatabase">the connection to be used to select an specific connection available in saved connections</param>
        /// <param name="forcePrepare">force connection as prepare wheter there is already some data found</param>
        /// <returns></returns>
        public bool PrepareConnection(string password, ConnectionData connectionToSavedConnectionsDatabase,
          bool forcePrepare)
        {
            bool connProperty = false;
            try
            {
                if (Type == DataSourceTypes.SQLCommand)
                {
                    Command comm = DataSource as Command;
                    if (comm != null)
                        connProperty = comm.Connection.PrepareConnection(password,
                              connectionToSavedConnectionsDatabase,
                              forcePrepare);
                }
                
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex);
            }

            return connProperty;
        }

        /// <summary>
        /// Get the datatable result of the data source. In case the data source is a command and the command returns a dataset
        /// it takes the datatable having index = 0
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable()
        {
            DataTable dt = null;
            switch (Type)
            {
                case DataSourceTypes.DiscreteValues:
                    BDiscreteValuesTable dtv = DataSource as BDiscreteValuesTable;
                    if (dtv != null)
                        dt = dtv;
                    break;
                case DataSourceTypes.SQLCommand:
                    Command command = DataSource as Command;
                    if (command != null)
                    {
                        // The command runs on a clone, so the handler wired here and the
                        // connection string set here never stay on the stored command.
                        Command  commandTemp = (Command)command.Clone();
                        #pragma warning disable 219
                        if (ParameterProcessingRequest != null)
                            commandTemp.ParameterProcessingRequest += ParameterProcessingRequest;
                        #pragma warning restore 219
                        // Here CommandText is assigned to the clone's ConnectionString;
                        // PrepareConnection also reads connection details from CommandText.
                        commandTemp.ConnectionString = command.CommandText;
                        commandTemp.Prepare();
                        object data = commandTemp.Execute();
                        if (data is DataSet)
                            dt = ((DataSet)data).Tables[0];
                        else if (data is DataTable)
                            dt = (DataTable)data;
                    }
                    break;
                default:
                    break;
            }
            return dt;
        }
        /// <summary>
        /// Returns the adefined width needed to show the datatable resulting from the bDatasource to show the entire set of columns.
        /// If the calculated width it's smaller than the minWidth parameter it returns minWidth instead
        /// </summary>
        /// <param name="minWidth">minimun width to be considered</param>
        /// <returns></returns>
        public int GetDataTableWidth(int minWidth)
        {
            int width = 0;
            try
            {
                ITableColumnsOwner owner = this.DataSource as ITableColumnsOwner;
                // A DataSource that is not an ITableColumnsOwner makes owner null, which throws
                // here; the exception is logged and the width gathered so far is returned without
                // applying minWidth.
                foreach (ColumnData item in owner.ResultColumns)
                {
                    // A CellWidth of -1 or less means no fixed width, so that column adds nothing;
                    // for widths 100, -1 and 50 with minWidth 200, the sum 150 is raised to 200.
                    if (item.CellWidth > -1)
                        width += item.CellWidth;
                }
                if (width < minWidth) width = minWidth;
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex);
            }
            return width;
        }
        #endregion

        #region XMLSupport
        /// <summary>
        /// Set a XMLNode provider into the current instance
        /// </summary>
        /// <param name="nNode">XMLNode of the provider (is PrivProperty)</param>
        /// <param name="password">password to enter into provider used for security</param>
        public virtual bool XMLNodeSet(XmlNode nNode, string password, int options)
        {
            bool retFlag = false;
            try
            {
                // The DataSource is cleared first, so a node that fails to parse leaves this
                // instance empty instead of holding stale data.
                DataSource = null;
                // A missing provider attribute reads as 0, and the switch below then interprets
                // that as a provider type.
                Type = (DataSourceTypes)nNode.ValueGet(ConstantsResolver.XMLProvider, 0);
                switch (Type)
                {
                    case DataSourceTypes.SQLCommand:
                        nNode = nNode[ConstantsResolver.XMLCommandContent];
                        if (nNode != null)
                        {
                            // The name and connection set through the internal ConnectionName and
                            // Connection setters are handed to the command, so they have to be set
                            // before this call.
                            DataSource = new Command(nNode, password, options, proName, proConnectionData);
                        }
                        break;
                    case DataSourceTypes.DiscreteValues:
                        nNode = nNode[ConstantsResolver.XMLCommandContent];
                        if (nNode != null)
                        {
                            BDiscreteValuesTable dt = new BDiscreteValuesTable(nNode, password, options);
                            DataSource = dt;
                        }
                        break;
                    case DataSourceTypes.NoDataSource:
                        DataSource = null;
                        break;
                    default:
                        DataSource = nNode.ValueGet(ConstantsResolver.XMLParameter, "");
                        break;
                }
                retFlag = true;
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex);
            }
            // Returns true when loading completes; exceptions here are logged and leave it
            // false.
            return retFlag;
        }

        /// <summary>
        /// Get a XMLNode containing the XMLserialized information of the provider
        /// </summary>
        /// <param name="xmlDoc">XMLDocument to generate</param>
        /// <param name="name"></param>
        /// <param name="password"></param>
        /// <param name="options"></param>
        /// <returns>XMLNode</returns>
        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement retElement = null;
            try
            {
                retElement = xmlDoc.CreateElement(name);
                // A NoDataSource source is written as a bare element with no provider attribute,
                // and reading it back relies on the default of 0 for that attribute.
                if (Type != DataSourceTypes.NoDataSource)
                {
                    xmlDoc.AddAttrToNode(ref retElement, ConstantsResolver.XMLProvider, Type.GetDescription());

                    switch (Type)
                    {
                        case DataSourceTypes.SQLCommand:
                            if ((DataSource is IXMLSupport))
                            {
                                //use the command's XMLfunction but not it's fields
                                int opt = options | (int)FilterComponents.Resolver.ConstantsResolver.XMLSerializeOptions.NoFields;
                                retElement.AppendChild(((IXMLSupport)DataSource).XMLNodeGet(xmlDoc,
                                  ConstantsResolver.XMLCommandContent, password, opt));
                            }
                            break;
                        case DataSourceTypes.DiscreteValues:
                            if ((DataSource is IXMLSupport))
                            {
                                retElement.AppendChild(((IXMLSupport)DataSource).XMLNodeGet(xmlDoc,
                                  ConstantsResolver.XMLCommandContent, password, options));
                            }
                            break;
                        default:
                            xmlDoc.AddAttrToNode(ref retElement, ConstantsResolver.XMLParameter, DataSource);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex);
            }
            return retElement;
        }
        #endregion
       
        /// <summary>
        /// Create a new instance and provide a deep clone of the items
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            BDataSource retItem = new BDataSource();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The clone is made by writing to XML and reading it back with an empty password,
                // so it copies only what XMLNodeGet saves; event handlers, the name and the
                // connection are not carried over.
                XmlNode node = XMLNodeGet(xmlDoc, "DataFilterProvider", "", 0);
                retItem.XMLNodeSet(node, "",0);
            }
            catch (Exception ex)
            {
                ErrorManager.AddMessage(ex);
            }
            return retItem;
        }

        #region Fields and Properties

        public object DataSource
        {
            get { return proValue; }
            set { proValue = value; }
        }
        #endregion
    }
}
