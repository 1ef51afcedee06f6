namespace BReport
{
	public partial class TreeItem
	{
		/// <summary>
		/// The ID, parent ID and description under the names the main window uses.
		/// </summary>
		public int Id
		{
			get { return ID; }
			set { ID = value; }
		}

		public int ParentId
		{
			get { return ParentID; }
			set { ParentID = value; }
		}

		public string Desc
		{
			get { return Description; }
			set { Description = value; }
		}

		/// <summary>
		/// The value the item dialog carries for the item: its ID (0 for a new folder).
		/// </summary>
		public int Value
		{
			get { return ID; }
			set { ID = value; }
		}
	}
}
