namespace BReport.Expressions
{
	using System;
	using System.Collections.ObjectModel;
	using ZalriLor;

	/// <summary>
	/// Formulas keyed by their text; the key is read from Formula.Key.
	/// </summary>
	public class Formulas : System.Collections.ObjectModel.KeyedCollection<string, Formula>
	{
		#region Constructors

		public Formulas()
		{

		}

		#endregion

		#region Methods

		protected override string GetKeyForItem(Formula item)
		{
			return item.Key;
		}
		
		public void Add(string formula, string type)
		{
			try
			{
				// If the formula does not exist yet.
				if (!this.Contains(formula))
				{
					// Add the new formula object to the collection.
					this.Add(new Formula(formula, type));
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}
		}
		#endregion
	}
}
