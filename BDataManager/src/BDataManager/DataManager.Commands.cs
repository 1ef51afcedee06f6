using System;
using System.Data;
using System.Drawing.Printing;
using System.Xml;
using BDataDrawer;

namespace BDataManager
{
    /// <summary>
    /// What a report type does with its data sources: picks a command, sets its connection and
    /// parameters, runs it into a DataSet, and finds the printer the result goes to.
    /// </summary>
    public static partial class DataManager
    {
        /// <summary>The command at this position; null when there is none.</summary>
        public static Command GetCommand(Commands commands, int index)
        {
            return commands != null && index >= 0 && index < commands.Count ? commands[index] : null;
        }

        public static Parameters GetParameters(Command command)
        {
            return command.Parameters;
        }

        public static bool SetConnection(Command command, string connectionString)
        {
            command.Connection = new ConnectionData(connectionString);
            return true;
        }

        /// <summary>
        /// Runs the command and adds its result to the DataSet (all its result sets when it returns
        /// a DataSet, else its one table).
        /// </summary>
        public static bool Execute(Command command, bool getResultColumns, DataSet data)
        {
            if (command.Returns == DataType.DataSet)
                return command.Execute(getResultColumns, data);
            DataTable table = new DataTable();
            bool done = command.Execute(getResultColumns, table);
            if (done)
                data.Tables.Add(table);
            return done;
        }

        /// <summary>A command read from its XML node (with its connection).</summary>
        public static Command InsertConnection(XmlNode node, string password, int options, string supportPassword, ConnectionData supportConnectionData)
        {
            return new Command(node, password, options, supportPassword, supportConnectionData);
        }

        /// <summary>
        /// Checks the printer by name; an empty name becomes the default printer when useDefault is
        /// set. False when no such printer is installed.
        /// </summary>
        public static bool SetPrinter(ref string printerName, bool useDefault)
        {
            PrinterSettings settings = new PrinterSettings();
            if (string.IsNullOrWhiteSpace(printerName))
            {
                if (!useDefault)
                    return false;
                printerName = settings.PrinterName;
                return true;
            }
            foreach (string installed in PrinterSettings.InstalledPrinters)
                if (string.Equals(installed, printerName, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
    }
}
