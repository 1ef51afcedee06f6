/*
 * Keeps SQL parameters keyed by name and builds new ones with the stored connection type, which
 * the SQLConnectionTypes overload of Add replaces for every later Add.
 */
using System;
using System.Data;

using ZalriLor;
using ZalriLor.Interfaces;

using Col;

using System.Collections.ObjectModel;

namespace BDataManager
{
	public partial class Parameters : KeyedCollection<string, Parameter>, IBListCollection, IParent, IXMLSupport, IDisposable
	{
		private SQLConnectionTypes _connectionType = SQLConnectionTypes.SQLClient;
        
        public Parameters(SQLConnectionTypes type)
        {
        	_connectionType = type;
        }
		
		protected override string GetKeyForItem(Parameter item)
		{
			return item.Name;
		}
        
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
        	this.Clear();
        }
		
		public void UpdateKey(Parameter parameter, string key)
		{
			// Rekeys before renaming: ChangeItemKey finds the old key through GetKeyForItem, which
			// reads Name, so renaming first would lose it.
			this.ChangeItemKey(parameter, key);
			parameter.Name = key;
		}
		
		public Parameter GetFirstWithName(string name)
		{
			Parameter P = null;
			
			foreach(Parameter PT in this)
			{
				// Exact, case-sensitive match; the first in insertion order wins.
				if(PT.Name.Equals(name))
				{
					P = PT;
					break;
				}
			}
			
			return P;
		}
        
        public string GetFreeKey(string suffix, string separator)
        {
			string Name = suffix;
			int Nr = 1;
			
			// The bare value is used when free; otherwise numbers count up from 1: with p and p_1
			// taken and separator _, p_2 is returned.
			if(this.Contains(suffix))
			{
				while(this.Contains(suffix + separator + Nr.ToString()))
				{
					Nr++;
				}
				
				Name = suffix + separator + Nr.ToString();
			}
			
			return Name;
		}

		#region Add

		public Parameter Add(string name, SqlDbType type, ParameterDirection direction, int size, object value)
		{
			DbType DT = type.GetAsDBType();
			Parameter P = new Parameter(name, DT, direction, size, value, _connectionType);
			
			// The base Add throws when the name is already present.
			this.Add(P);
			
			return P;
		}

		public Parameter Add(SQLConnectionTypes sqlConnectionType, string name, DbType type, ParameterDirection direction, int size, object value)
		{
			_connectionType = sqlConnectionType;
			Parameter P = new Parameter(name, type, direction, size, value, _connectionType);
			
			this.Add(P);
			
			return P;
		}
		#endregion

		public BListCollection GetBListCollection()
		{
			BListCollection BLC = new BListCollection();
			
			try
			{
				foreach(Parameter PT in this)
				{
					// A null value becomes an empty string; an exception ends the loop and returns
					// the items added so far.
					BLC.Add(Convert.ToString(PT.Value), PT.Name);
				}
			}
			catch{}
			
			return BLC;
		}
	}
}
