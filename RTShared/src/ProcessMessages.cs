using System.Windows.Forms;

namespace RTShared
{
	/// <summary>
	/// Messages the program's dialogs show the user.
	/// </summary>
	public static class ProcessMessages
	{
		/// <summary>
		/// Tells the user that what was entered can't be taken (frmDatabase, frmDomainUser).
		/// </summary>
		public static DialogResult ShowUserInputError(string text)
		{
			return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
