namespace BReport.Expressions
{
	public partial class DataTable
	{
		private BDocuments.DocumentFolder _documentFolder;
		private Col.BListCollection _containValues;
		private Col.BListCollection _variables;

		/// <summary>
		/// The document folder the output the expressions name is filed in.
		/// </summary>
		public BDocuments.DocumentFolder DocumentFolder
		{
			get
			{
				if (_documentFolder == null)
					_documentFolder = new BDocuments.DocumentFolder();
				return _documentFolder;
			}
			set { _documentFolder = value; }
		}

		/// <summary>
		/// The values of the placeholders already looked up, by placeholder.
		/// </summary>
		public Col.BListCollection ContainValues
		{
			get { return _containValues; }
			set { _containValues = value; }
		}

		/// <summary>
		/// The values a query wrote back for the data flow, by name.
		/// </summary>
		public Col.BListCollection Variables
		{
			get
			{
				if (_variables == null)
					_variables = new Col.BListCollection();
				return _variables;
			}
		}
	}
}
