namespace Col
{
	/// <summary>
	/// An item of a BListCollection seen with its Tag as the group it belongs to
	/// </summary>
	public class BListItemExtendedProperties : BListItem
	{
		public BListItemExtendedProperties( BListItem item ) : base( item.Text, item.Value, item.Tag ) { }

		public string Group
		{
			get { return Tag as string; }
		}
	}
}
