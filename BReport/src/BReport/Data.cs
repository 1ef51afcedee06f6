/*
 * A static key-value store shared across the process and created on the first Set.
 */
using System.Collections;
using BDataManager;

namespace BReport
{
	public class Data
	{
		#region Private Fields

		private static Hashtable _Conn = null;

		#endregion Private Fields

		#region Public Static Methods

		/// <summary>
		/// An existing key is overwritten rather than making Hashtable.Add throw.
		/// </summary>
		public static void Set(string key, object data)
		{
			if (_Conn == null)
			{
				_Conn = new Hashtable();
			}

			if (_Conn.ContainsKey(key) == true)
			{
				_Conn[key] = data;
			}
			else
			{
				_Conn.Add(key,data);
			}
		}

		#endregion Public Static Methods

		#region Internal Static Methods

		/// <summary>
		/// Returns null for a missing key and before any Set.
		/// </summary>
		internal static object Get(string key)
		{
			object result = null;

			if (_Conn != null && _Conn.ContainsKey(key) == true)
			{
				result = _Conn[key];
			}

			return result;
		}

		#endregion Internal Static Methods
	}
}
