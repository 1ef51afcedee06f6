/*
 * A DevExpress dialog form that carries a ConnectionData object in its Connection property for
 * callers to set and read back. Its own code only builds its controls and disposes of them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using BDataManager;

namespace App.Holders
{
	internal partial class ConnectionForm : XtraForm
	{
		#region Private Fields

		/// <summary>
		/// Stored as given, with no copy or check, so a null assigned through Connection stays
		/// null.
		/// </summary>
		private ConnectionData m_cd;
		private IContainer components = null;
		private MemoEdit memoEdit1;
		private SimpleButton simpleButton1;
		private Label label1;
		private Label label2;
		private TextEdit textEdit1;
		private SimpleButton btnCancel;
		private SimpleButton simpleButton2;
		private DXErrorProvider dxErrorProvider;

		#endregion Private Fields

		#region Public Constructors

		public ConnectionForm()
		{
			InitializeComponent();
		}

		#endregion Public Constructors

		#region Public Properties

		public ConnectionData Connection
		{
			get { return m_cd; }
			set { m_cd = value; }
		}

		#endregion Public Properties

		#region Protected Methods

		/// <summary>
		/// The component container is released only on an explicit Dispose call, when disposing is
		/// true, and not from the finalizer. The base form then releases the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Protected Methods
	}
}
