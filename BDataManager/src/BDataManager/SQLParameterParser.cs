using System;
using System.Linq;
using System.Text.RegularExpressions;
using FilterComponents;
using System.Data;
using ZalriLor;

namespace BDataManager
{
    /// <summary>
    /// Class provides all the upkeep components necessary for parsing a supplied SQL string and separating the
    /// variables within it - generally to allow for import into a datamanager.
    /// </summary>
    public class SQLParameterParser
    {
        private Parameters _parameters;
        private MatchCollection _matches;
        public MatchCollection Splitters { get { return _matches; } }

        public SQLParameterParser(string sql, SQLConnectionTypes type)
        {
            //setup the regex expresssion for finding parameters
            Regex paramExpression = new Regex("{[^{}]+}");

            //do the regex work
            _matches = paramExpression.Matches(sql);

            //setup the parameters call
            _parameters = new Parameters(type);

            //go through the matches and break out the variables
            foreach (Match match in _matches)
            {
                //get the match value trimming the end characters and return as string for search
                string paramName = Global.Trim(match.Value, '{','}');
                
                //check it is not already in the list, avoiding duplicates
                if (!_parameters.Contains(paramName))
                {
                    //assign it into the parameters collection
                    _parameters.Add(paramName, SqlDbType.VarChar, System.Data.ParameterDirection.Input, 0, null);

                }
            }
        }

        /// <summary>
        /// Access to the parameters variable
        /// </summary>
        public Parameters Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Access the parameters matches collection.
        /// </summary>
        public MatchCollection Matches
        {
            get { return _matches; }
            set { _matches = value; }
        }
    }
}
