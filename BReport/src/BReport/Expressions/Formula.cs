namespace BReport.Expressions
{
	using System;

	/// <summary>
	/// One formula: its text, its return type name and the last calculated value. The key and the
	/// text are the same string when the formula is built.
	/// </summary>
	public class Formula
	{
		#region Variables
		/// <summary>
		/// The text portion of the formula.
		/// </summary>
		protected string _strText;

		/// <summary>
		/// The calculated resulting value of this formula.
		/// </summary>
		protected object _objValue;

		/// <summary>
		/// The type of the formula.
		/// </summary>
		protected string _strType;

		/// <summary>
		/// Indicates whether or not this formula has alreay been calculated.
		/// </summary>
		private bool _blnIsCalculated = false;

		private string _Key;
		#endregion

		#region Constructors

		public Formula(string key, string type)
		{
			// The key is the formula text. Changing Key after the formula has been added to a
			// keyed collection does not update that collection's lookup.
			this.Key = key;

			// Get the formula text.
			this._strText = key.ToString();

			// Set the formula type.
			this._strType = type;
		}

		#endregion

		#region Properties

		public string Key
		{
			get
			{
				return _Key;
			}
			set
			{
				_Key = value;
			}
		}

		/// <summary>
		/// The text portion of the formula.
		/// </summary>
		public string Text
		{
			get
			{
				return this._strText;
			}
		}

		/// <summary>
		/// The type of the formula.
		/// </summary>
		public string Type
		{
			// Resolved with Type.GetType when the formula is calculated, so it must be a name that
			// Type.GetType can find.
			get
			{
				return _strType;
			}
		}

		/// <summary>
		/// The calculated resulting value of this formula.
		/// </summary>
		public object Value
		{
			get
			{
				return this._objValue;
			}
			set
			{
				this._objValue = value;
				// Any assignment, including null, counts as calculated.
				this.IsCalculated = true;
			}
		}
		/// <summary>
		/// Indicates whether or not this formula has alreay been calculated.
		/// </summary>
		public bool IsCalculated
		{
			get
			{
				return this._blnIsCalculated;
			}
			set
			{
				this._blnIsCalculated = value;
			}
		}

		#endregion
	}
}
