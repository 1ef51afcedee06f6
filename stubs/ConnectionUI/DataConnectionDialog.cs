// Stand-in for Microsoft.Data.ConnectionUI (the data connection dialog), written for this project from the calls
// in BDataManager (ConnectionData.ConnectionWizard). A plain dialog: a data source, a provider of that source,
// and the connection string; it does not browse servers.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    /// <summary>A data provider, as the dialog lists it under a data source.</summary>
    public sealed class DataProvider
    {
        public static readonly DataProvider SqlDataProvider = new DataProvider(".NET Framework Data Provider for SQL Server");
        public static readonly DataProvider OdbcDataProvider = new DataProvider(".NET Framework Data Provider for ODBC");

        public DataProvider(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; }

        public override string ToString() => DisplayName;
    }

    /// <summary>A kind of data source with the providers that reach it.</summary>
    public sealed class DataSource
    {
        public static readonly DataSource SqlDataSource = new DataSource("Microsoft SQL Server", DataProvider.SqlDataProvider);
        public static readonly DataSource OdbcDataSource = new DataSource("Microsoft ODBC Data Source", DataProvider.OdbcDataProvider);

        public DataSource(string displayName, params DataProvider[] providers)
        {
            DisplayName = displayName;
            Providers = new List<DataProvider>(providers);
        }

        public string DisplayName { get; }

        public ICollection<DataProvider> Providers { get; }

        public override string ToString() => DisplayName;
    }

    /// <summary>The dialog: a source, its provider and the connection string, closed with OK or Cancel.</summary>
    public class DataConnectionDialog : Form
    {
        private readonly ComboBox sources = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox providers = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox connectionString = new TextBox { Dock = DockStyle.Top };
        private readonly List<DataSource> dataSources = new List<DataSource>();

        public DataConnectionDialog()
        {
            Text = "Connection";
            Width = 480;
            Height = 180;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { connectionString, providers, sources, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            sources.SelectedIndexChanged += (s, e) => FillProviders(SelectedDataSource);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            foreach (DataSource source in dataSources)
                if (!sources.Items.Contains(source))
                    sources.Items.Add(source);
            base.OnLoad(e);
        }

        private void FillProviders(DataSource source)
        {
            providers.Items.Clear();
            if (source != null)
                foreach (DataProvider provider in source.Providers)
                    providers.Items.Add(provider);
            if (providers.Items.Count > 0)
                providers.SelectedIndex = 0;
        }

        public ICollection<DataSource> DataSources => dataSources;

        public DataSource SelectedDataSource
        {
            get => sources.SelectedItem as DataSource;
            set
            {
                if (!sources.Items.Contains(value))
                    sources.Items.Add(value);
                sources.SelectedItem = value;
                FillProviders(value);
            }
        }

        public DataProvider SelectedProvider
        {
            get => providers.SelectedItem as DataProvider;
            set
            {
                if (!providers.Items.Contains(value))
                    providers.Items.Add(value);
                providers.SelectedItem = value;
            }
        }

        public string ConnectionString
        {
            get => connectionString.Text;
            set => connectionString.Text = value;
        }
    }
}
