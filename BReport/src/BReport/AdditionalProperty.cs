/*
 * A mutable record holding a name, display title, type and value for one extra property.
 */
using System;
using BDataManager;

namespace BReport
{
	public class AdditionalProperty
	{
		#region Private Fields

		private string m_name;
		private string m_title;
		private Type m_type;
		private object m_value;

		#endregion Private Fields

		#region Public Constructors

		/// <summary>
		/// A null or empty title falls back to the name, so ("Width", "", typeof(int), 10) gets the
		/// title "Width". The Title setter does not repeat this fallback.
		/// </summary>
		public AdditionalProperty(string name, string title, Type type, object value)
		{
			this.m_name = name;
			if (String.IsNullOrEmpty(title) == true)
			{
				title = name;
			}
			this.m_title = title;
			this.m_type = type;
			this.m_value = value;
		}

		#endregion Public Constructors

		#region Public Properties

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string Title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		/// <summary>
		/// Nothing checks this against Value. It is only the target type for later conversion.
		/// </summary>
		public Type Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		public object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		#endregion Public Properties
	}
}
