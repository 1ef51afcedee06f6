// Stand-in for the Crystal Reports engine's ReportDocument (CrystalDecisions.CrystalReports.Engine), written for
// this project from its callers (RTCrystalReports2011); not the vendor's code. There is no report engine
// here: a document remembers the report file it was loaded from, the parameter values and the record-selection
// formula it was given, and hands them to the viewer stand-in, which shows them.
using System;
using System.Collections.Generic;
using System.IO;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly Dictionary<string, object> _parameterValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The report file loaded; empty before Load.</summary>
        public string FileName { get; private set; } = "";

        public bool IsLoaded { get; private set; }

        public string RecordSelectionFormula { get; set; } = "";

        /// <summary>The parameter values set, by parameter name.</summary>
        public IDictionary<string, object> ParameterValues
        {
            get { return _parameterValues; }
        }

        /// <summary>Loads the report file; a file that does not exist fails as the engine does.</summary>
        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("Load report failed.", filename);
            FileName = filename;
            IsLoaded = true;
        }

        public void SetParameterValue(string name, object value)
        {
            _parameterValues[name] = value;
        }

        public void Close()
        {
            IsLoaded = false;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
