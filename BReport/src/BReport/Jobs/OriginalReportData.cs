/*
 * Holds a report's integer ID, XML text and path, filled either property by property after the
 * empty constructor or all at once through the other.
 */
using System;

namespace BReport.Jobs
{

    public class OriginalReportData
    {
        private string _XMLData;
        private Int32 _ID;
        private String _Path;

        public OriginalReportData()
        {

        }

        /// <summary>
        /// Stores the arguments as given, without checks, so null strings pass through.
        /// </summary>
        public OriginalReportData(int id, string xmlData, string path)
        {
            this.ID = id;
            this.Path = path;
            this.XMLData = xmlData;
        }

        public String XMLData
        {
            get { return _XMLData; }
            set { _XMLData = value; }
        }

        public Int32 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public String Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
    }

}
