using System;

namespace BReport
{
    public partial class BSQLCommand
    {
        /// <summary>
        /// What the edited command is for: a report's query or the data source it fills.
        /// </summary>
        public enum DataTypes
        {
            Default = 0,
            Command = 1,
            DataSource = 2
        }

        /// <summary>
        /// Raised when the command's text is edited.
        /// </summary>
        public event EventHandler CommandChanged;

        /// <summary>
        /// Raised when the command's result columns change.
        /// </summary>
        public event EventHandler ColumnsChanged;

        /// <summary>
        /// The report the command belongs to.
        /// </summary>
        public Interfaces.IRtReport Report { get; set; }

        /// <summary>
        /// The variables (functions, parameters) the command text may use.
        /// </summary>
        public CommandVariablesList Variables { get; set; }

        /// <summary>
        /// The connection the command runs on.
        /// </summary>
        public BDataManager.ConnectionData Connection { get; set; }

        /// <summary>
        /// The parameters the command text may use.
        /// </summary>
        public FilterComponents.Parameters Parameters { get; set; }

        public DataTypes DataType { get; set; }
    }
}
