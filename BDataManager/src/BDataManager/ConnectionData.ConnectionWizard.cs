/*
 * These methods build and edit the connection string. ConnectionWizard opens a
 * DataConnectionDialog and preselects a source and provider, either from the stored DataSource and
 * DataProvider or from SQL Server defaults and registry values. When the user confirms, it
 * reparses the result through AssociateConnectionString and rebuilds the full string with extra
 * bookkeeping items. GetConnectionString and GetConnectionStringFull build their strings lazily
 * from the fields and cache them, rebuilding only when the cache is empty or a refresh is
 * requested. ConnectionStringWizard gets a string through a reflected helper type and leaves this
 * object unchanged.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.Win32;
using ZalriLor;
using u = ZalriLor.Utilities;
using c = ZalriLor.Constants;
using Microsoft.Data.ConnectionUI;

namespace BDataManager
{
    public partial class ConnectionData
    {
        #region Interface Methods and Properties

        /// <summary>
        /// Use the ConnectionWizard to instance the ConnectionData.
        /// </summary>
        /// <returns></returns>
        public bool ConnectionWizard()
        {
            // The result stays false unless the user confirms with OK; an exception anywhere also
            // returns false.
            bool returnvalue = false;

            try
            {
                DataConnectionDialog dialog = UnmanagedCode.GetNewDataConnectionDialog();

                // Data sources are registered before the restore loop below iterates
                // dialog.DataSources.
                UnmanagedCode.SetRegisteredDataSource(dialog);

                bool selectionRestored = false;

                // A previous selection is restored only when the connection string, DataSource and
                // DataProvider are all non-empty; otherwise the SQL Server defaults below apply.
                if (!u.IsNullOrEmpty(this._connectionString))
                {
                    if (!u.IsNullOrEmpty(this.DataSource))
                    {
                        if (!u.IsNullOrEmpty(this.DataProvider))
                        {
                            // This matches by display name. If no source matches,
                            // SelectedDataSource is left as the dialog had it.
                            foreach (DataSource aSource in dialog.DataSources)
                            {
                                if (StringRelations.Compare(aSource.DisplayName, this.DataSource) == 0)
                                {
                                    dialog.SelectedDataSource = aSource;
                                    break;
                                }
                            }

                            // This walks the providers of whichever source is selected after the
                            // loop above.
                            foreach (DataProvider aProvider in dialog.SelectedDataSource.Providers)
                            {
                                if (StringRelations.Compare(aProvider.DisplayName, this.DataProvider) == 0)
                                {
                                    // If the dialog already has a provider with a different name
                                    // selected, the loop stops and keeps it. The matching provider
                                    // is applied only when none is selected or the names are
                                    // equal.
                                    if (dialog.SelectedProvider != null && !StringRelations.Equals(dialog.SelectedProvider.DisplayName, aProvider.DisplayName))
                                    {
                                        break;
                                    }
                                    dialog.SelectedProvider = aProvider;
                                    break;
                                }
                            }

                            // This is set once the lookup has run, even when nothing matched, so
                            // the defaults below are skipped.
                            selectionRestored = true;
                        }
                    }
                }

                if (!selectionRestored)
                {
                    dialog.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.SqlDataSource;
                    dialog.SelectedProvider = Microsoft.Data.ConnectionUI.DataProvider.SqlDataProvider;

                    // Registry defaults are read only when there is no stored string at all. A
                    // stored string lacking DataSource or DataProvider keeps its own values and
                    // just gets the SQL Server selection.
                    if (u.IsNullOrEmpty(this._connectionString))
                    {
                        // A temporary instance turns the registry values into a string, so this
                        // object's fields stay untouched.
                        ConnectionData registeredConnections = new ConnectionData();

                        string serverSource = StringRelations.SafeString(u.GetRegistryValue(Registry.LocalMachine, c.REGISTRY_SQL_CLIENT_CONFIGURATION, c.REGISTRY_LOCAL_MACHINE_DEFAULT_SERVER, "", false));
                        registeredConnections.Server = serverSource;
                        // Integrated security is switched on only when the registry gives no
                        // default server name; with a server name, user login is used.
                        if (u.IsNullOrEmpty(serverSource))
                        {
                            registeredConnections.UseIntegratedSecurity = true;
                        }
                        else
                        {
                            registeredConnections.UseIntegratedSecurity = false;
                        }

                        registeredConnections.Database = StringRelations.SafeString(u.GetRegistryValue(Registry.LocalMachine, c.REGISTRY_SQL_CLIENT_CONFIGURATION, c.REGISTRY_LOCAL_MACHINE_DEFAULT_DATABASE, "", false));
                        registeredConnections.User = StringRelations.SafeString(u.GetRegistryValue(Registry.LocalMachine, c.REGISTRY_SQL_CLIENT_CONFIGURATION, c.REGISTRY_LOCAL_MACHINE_DEFAULT_USER, "", false));

                        // Reading ConnectionString on the temporary object runs
                        // GetConnectionString; its cache is empty, so the string is built from the
                        // server, database and user just set. If the user then cancels, this value
                        // stays in _connectionString.
                        this._connectionString = registeredConnections.ConnectionString;
                    }
                }

                try
                {
                    // If the dialog rejects the string, the exception is ignored and the dialog
                    // opens with only the source and provider preselected.
                    dialog.ConnectionString = this._connectionString.Replace(c.ConnectionStringStrip, "");
                }
                catch (Exception) { }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string connectionString = dialog.ConnectionString;

                    // AssociateConnectionString calls Reset and reparses the string, which clears
                    // _dataProvider, DataSource and _type. That is why those are assigned after
                    // this call and not before it.
                    this.AssociateConnectionString(connectionString);

                    this._dataProvider = dialog.SelectedProvider.DisplayName;
                    this.DataSource = dialog.SelectedDataSource.DisplayName;
                    // This recomputes the type from the fields that were just parsed.
                    this._type = this.GetSQLType();
                    this._createdFromWizzard = true;

                    // The full string is the dialog's string plus three extra items: the data
                    // source name, the provider display name and the wizard flag. This is the form
                    // that XMLNodeGet encrypts.
                    DbConnectionStringBuilder aBuilder = DataControl.GetConnectionStringBuilder();

                    DataControl.SetConnectionString(aBuilder, connectionString);
                    DataControl.SetDataBuilder(aBuilder, c.CONNECTIONITEM_DATASOURCENAME, this._datasourceName);
                    DataControl.SetDataBuilder(aBuilder, c.CONNECTIONITEM_DATAPROVIDER, this._dataProvider);
                    DataControl.SetDataBuilder(aBuilder, c.CONNECTIONITEM_CONNECTIONWIZARD, GlobalBoolString.TrueString);
                    this._connectionStringFull = DataControl.GetConnectionString(aBuilder).Replace(c.ConnectionStringStrip, "");
                    // The display text is regenerated with refresh, so it follows the newly set
                    // data source.
                    this._displayString = this.ConnectionOriginID(true);

                    returnvalue = true;
                }
            }
            catch (Exception)
            {
            }

            return returnvalue;
        }

        /// <summary>
        /// This returns the cached full string unless it is empty or refresh is true, so field
        /// changes are not visible until a refresh.
        /// </summary>
        public string GetConnectionStringFull(bool refresh)
        {
            try
            {
                if (u.IsNullOrEmpty(this._connectionStringFull) || refresh)
                {
                    // The cache is cleared first, so a failure while building returns an empty
                    // string and not the old value.
                    this._connectionStringFull = "";
                    System.Data.Common.DbConnectionStringBuilder builder = DataControl.GetConnectionStringBuilder();

                    if (!u.IsNullOrEmpty(this._dsn))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DSN, this._dsn);
                    }

                    // The provider is written only for OleDB. Because _type is read directly, a
                    // type still Unknown (not yet resolved through Type) skips it.
                    if (this._provider != null && this._type == SQLConnectionTypes.OleDB)
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_PROVIDER, this._provider);
                    }
                    if (!u.IsNullOrEmpty(this._driver))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DRIVER, this._driver);
                    }
                    if (!u.IsNullOrEmpty(this._server))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DATASOURCE, this._server);
                    }
                    if (!u.IsNullOrEmpty(this._database))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DATABASE, this._database);
                    }
                    // Integrated security leaves out the user and password items; without it, both
                    // are written even when null or empty.
                    if (this._useintegratedsecurity)
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_INTEGRATEDSECURITY, Constants.YES);
                    }
                    else
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_USERNAME, this._user);
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_PASSWORD, this._password);
                    }

                    // These three items are what make this output different from
                    // GetConnectionString.
                    if (!u.IsNullOrEmpty(this._datasourceName))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DATASOURCENAME, this._datasourceName);
                    }
                    if (!u.IsNullOrEmpty(this._dataProvider))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DATAPROVIDER, this._dataProvider);
                    }
                    if (this._createdFromWizzard)
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_CONNECTIONWIZARD, GlobalBoolString.TrueString);
                    }

                    // Every occurrence of ConnectionStringStrip is removed before the result is
                    // cached.
                    this._connectionStringFull = DataControl.GetConnectionString(builder).Replace(c.ConnectionStringStrip, "");
                }
            }
            catch (Exception)
            {
            }

            return this._connectionStringFull;
        }

        /// <summary>
        /// Create the standard .Net connectionstring from the object.
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString(bool refresh)
        {
            try
            {
                // This uses the same lazy cache as the full string. AssociateConnectionString
                // fills _connectionString directly, so a parsed string is returned as parsed until
                // refresh is true.
                if (u.IsNullOrEmpty(this._connectionString) || refresh)
                {
                    // The cache is cleared first, so a failed build yields an empty string.
                    this._connectionString = "";
                    System.Data.Common.DbConnectionStringBuilder builder = DataControl.GetConnectionStringBuilder();

                    if (!u.IsNullOrEmpty(this._dsn))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DSN, this._dsn);
                    }

                    // The provider item is written only when it is non-empty and the stored type
                    // is OleDB.
                    if (!u.IsNullOrEmpty(this._provider) && this._type == SQLConnectionTypes.OleDB)
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_PROVIDER, this._provider);
                    }
                    if (!u.IsNullOrEmpty(this._driver))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DRIVER, this._driver);
                    }
                    if (!u.IsNullOrEmpty(this._server))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DATASOURCE, this._server);
                    }
                    if (!u.IsNullOrEmpty(this._database))
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_DATABASE, this._database);
                    }
                    // Example: with integrated security off and user U, both a user item with U
                    // and a password item with _password are added.
                    if (this._useintegratedsecurity)
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_INTEGRATEDSECURITY, Constants.YES);
                    }
                    else
                    {
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_USERNAME, this._user);
                        DataControl.SetDataBuilder(builder, c.CONNECTIONITEM_PASSWORD, this._password);
                    }

                    // The cached string has ConnectionStringStrip removed, in the same way as the
                    // full string.
                    this._connectionString = DataControl.GetConnectionString(builder).Replace(c.ConnectionStringStrip, "");
                }
            }
            catch (Exception)
            {
            }

            return this._connectionString;
        }

        /// <summary>
        /// This creates the type named by REFLECT_TYPE_CONNECTIONUI and an instance of it. It
        /// invokes that type's REFLECT_METHOD_BUILDCONNECTIONSTRING with no arguments and reads the
        /// REFLECT_PROPERTY_CONNECTIONSTRING property of the object that comes back.
        /// </summary>
        public string ConnectionStringWizard()
        {
            string returnValue = "";

            try
            {
                object[] parameters = null;

                Type aType = Reflect.CreateType(c.REFLECT_TYPE_CONNECTIONUI);

                object instanceCU = Reflect.CreateObjectInstance(aType);

                object instanceCT = Reflect.InvokeMember(aType, c.REFLECT_METHOD_BUILDCONNECTIONSTRING, System.Reflection.BindingFlags.InvokeMethod, null, instanceCU, parameters);

                // A null result from the invoked method, or any exception, leaves the empty string
                // as the result.
                if (instanceCT != null)
                {
                    returnValue = StringRelations.SafeString(Reflect.InvokeMember(DataControl.GetType(instanceCT), c.REFLECT_PROPERTY_CONNECTIONSTRING, System.Reflection.BindingFlags.GetProperty, null, instanceCT, parameters));
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }
        #endregion
    }
}
