using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BDataManager;
using Security;
using ZalriLorEncryption;

namespace ZenveTro
{
    /// <summary>
    /// The mail server the program sends through (frmSettings' e-mail page): its address and port,
    /// the encryption, the sender's display name, and the account with its password.
    /// </summary>
    internal sealed class EmailServerSettings
    {
        private ValueFromFunction _serverName = new ValueFromFunction();
        private ValueFromFunction _port = new ValueFromFunction();
        private ValueFromFunction _encryption = new ValueFromFunction();
        private ValueFromFunction _displayName = new ValueFromFunction();
        private ValueFromFunction _userName = new ValueFromFunction();
        private string _password = "";

        public ValueFromFunction ServerName { get { return _serverName; } }
        public ValueFromFunction Port { get { return _port; } }
        public ValueFromFunction Encryption { get { return _encryption; } }
        public ValueFromFunction DisplayName { get { return _displayName; } }
        public ValueFromFunction UserName { get { return _userName; } }

        public string Password
        {
            get { return _password; }
            set { _password = value ?? ""; }
        }

        /// <summary>
        /// The settings as an element; the password is stored encrypted with the given key.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument doc, string name, string password)
        {
            XmlElement element = doc.CreateElement(name);
            element.SetAttribute("Server", ServerName.Value ?? "");
            element.SetAttribute("Port", Port.Value ?? "");
            element.SetAttribute("Encryption", Encryption.Value ?? "");
            element.SetAttribute("DisplayName", DisplayName.Value ?? "");
            element.SetAttribute("User", UserName.Value ?? "");
            element.SetAttribute("Pass", Password.Length == 0 ? "" : Password.EncryptString(password));
            return element;
        }

        public void XMLNodeSet(XmlElement element, string password)
        {
            ServerName.Value = element.GetAttribute("Server");
            Port.Value = element.GetAttribute("Port");
            Encryption.Value = element.GetAttribute("Encryption");
            DisplayName.Value = element.GetAttribute("DisplayName");
            UserName.Value = element.GetAttribute("User");
            string pass = element.GetAttribute("Pass");
            Password = pass.Length == 0 ? "" : pass.DecryptString(password);
        }
    }

    /// <summary>
    /// The program's settings as the settings dialog edits them. Which store the program opens
    /// (local, or a server and its connection) is kept in the user's settings, since it is read
    /// before any store is open; everything else is kept in the store (its Settings record
    /// "Program"), so every workstation on a store shares it.
    /// </summary>
    internal sealed class AppSettings
    {
        private const string SETTINGS_ID = "Program";

        private static AppSettings _instance;
        private static RTShared.IDBServer _loadedFrom;

        private SecurityModelTypes _securityModel = SecurityModelTypes.Normal;
        private bool _disableUser;
        private bool _allowAutoLogin;
        private double _autoLoginTimeout = 10;
        private EmailServerSettings _email;
        private DomainUser _powerUser;
        private List<string> _documents;

        /// <summary>
        /// The settings of the store in use, read from it the first time they are asked for.
        /// </summary>
        public static AppSettings GetInstance()
        {
            if (_instance == null || !ReferenceEquals(_loadedFrom, DatabaseContext.GetDatabase()))
            {
                _loadedFrom = DatabaseContext.GetDatabase();
                _instance = new AppSettings();
                _instance.Read(_loadedFrom == null ? "" : DatabaseContext.GetData(SETTINGS_ID));
            }
            return _instance;
        }

        public bool UseLocalDatabase
        {
            get { return Properties.Settings.Default.LocalDatabase; }
            set { Properties.Settings.Default.LocalDatabase = value; }
        }

        /// <summary>
        /// The server store's connection: the one the user chose, else the configured one.
        /// </summary>
        public string DatabaseConnectionString
        {
            get
            {
                string chosen = Properties.Settings.Default.ServerConnectionString;
                return string.IsNullOrEmpty(chosen) ? Properties.Settings.Default.ConnectionString : chosen;
            }
            set { Properties.Settings.Default.ServerConnectionString = value; }
        }

        public SecurityModelTypes SecurityModel
        {
            get { return _securityModel; }
            set { _securityModel = value; }
        }

        public bool DisableUser
        {
            get { return _disableUser; }
            set { _disableUser = value; }
        }

        public bool AllowAutoLogin
        {
            get { return _allowAutoLogin; }
            set { _allowAutoLogin = value; }
        }

        /// <summary>
        /// Minutes.
        /// </summary>
        public double AutoLoginTimeout
        {
            get { return _autoLoginTimeout; }
            set { _autoLoginTimeout = value; }
        }

        public EmailServerSettings Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public DomainUser PowerUser
        {
            get { return _powerUser; }
            set { _powerUser = value; }
        }

        /// <summary>
        /// The document list's settings (BDocumentListSettings).
        /// </summary>
        public List<string> Documents
        {
            get { return _documents; }
            set { _documents = value; }
        }

        /// <summary>
        /// Writes the user's settings and the store's record; false when the store took nothing.
        /// </summary>
        public bool Save()
        {
            Properties.Settings.Default.Save();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Settings");
            doc.AppendChild(root);
            root.SetAttribute("SecurityModel", ((int)SecurityModel).ToString());
            root.SetAttribute("DisableUser", DisableUser.ToString());
            root.SetAttribute("AllowAutoLogin", AllowAutoLogin.ToString());
            root.SetAttribute("AutoLoginTimeout", AutoLoginTimeout.ToString(System.Globalization.CultureInfo.InvariantCulture));
            string key = Functions.GetServerType();
            if (Email != null)
                root.AppendChild(Email.XMLNodeGet(doc, "Email", key));
            if (PowerUser != null)
                root.AppendChild(PowerUser.XMLNodeGet(doc, "PowerUser", key, 0));
            if (Documents != null)
            {
                XmlElement documents = doc.CreateElement("Documents");
                foreach (string document in Documents)
                    documents.AppendChild(doc.CreateElement("Document")).InnerText = document;
                root.AppendChild(documents);
            }
            return DatabaseContext.SaveData(SETTINGS_ID, doc.OuterXml);
        }

        private void Read(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            SecurityModel = (SecurityModelTypes)ZalriLor.Functions.Convert.ToInt(root.GetAttribute("SecurityModel"));
            DisableUser = ZalriLor.Functions.ToBool(root.GetAttribute("DisableUser"));
            AllowAutoLogin = ZalriLor.Functions.ToBool(root.GetAttribute("AllowAutoLogin"));
            double timeout;
            if (double.TryParse(root.GetAttribute("AutoLoginTimeout"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out timeout))
                AutoLoginTimeout = timeout;
            string key = Functions.GetServerType();
            XmlElement email = root["Email"];
            if (email != null)
            {
                Email = new EmailServerSettings();
                Email.XMLNodeSet(email, key);
            }
            XmlElement powerUser = root["PowerUser"];
            if (powerUser != null)
            {
                PowerUser = new DomainUser("", "", "");
                PowerUser.XMLNodeSet(powerUser, key, 0);
            }
            XmlElement documents = root["Documents"];
            if (documents != null)
            {
                Documents = new List<string>();
                foreach (XmlNode document in documents.ChildNodes)
                    Documents.Add(document.InnerText);
            }
        }

        /// <summary>
        /// Where the schedule is kept: the store's (its entries are the store's ScheduledJobs).
        /// </summary>
        public static ScheduleDatabaseSettings GetScheduleDatabase()
        {
            return GlobalProperties.ScheduleSettings;
        }

        /// <summary>
        /// Makes the local store that keeps the schedule when its file is missing; a server's
        /// database is made by its administrator. True when the file is there.
        /// </summary>
        public static bool CreateScheduleDatabase(string serverName, string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName) || !string.Equals(serverName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return false;
            if (!File.Exists(databaseName))
            {
                BSQLCE.LicenseDatabase store = new BSQLCE.LicenseDatabase();
                store.SetConnectionString("Data Source=" + databaseName);
                store.GetJobsCount();
            }
            return File.Exists(databaseName);
        }
    }
}
