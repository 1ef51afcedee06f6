namespace BReport
{
	using System;

	/// <summary>
	/// Describes one report run as an entry in the journal: which report and object it was for, who
	/// ran it, when it started and completed, its status and any error.
	/// </summary>
	public partial class JournalData
	{
		/// <summary>
		/// The report id, kept apart from the numeric journal id in ID.
		/// </summary>
		private Guid _gid;
		private int _id;
		private string _strName;
		private int _intDocumentVersionID;
		private DateTime _datStarted;
		private DateTime _datCompleted;
		private int _intHasLinks;
		private string _strError;
		private string _strUserName;
		private JournalStatus _journalstatusStatusID;
		private short _shtObjectType;
		private int _intObjectID;
		
		#region Constructors

		public JournalData()
		{

		}

		#endregion
		/// <summary>
		/// The id of the report
		/// </summary>
		public Guid GID
		{
			get
			{
				return _gid;
			}

			set
			{
				_gid = value;
			}
		}

		/// <summary>
		/// The dbase id of the item in the journal
		/// </summary>
		public int ID
		{
			get
			{
				return _id;
			}

			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// The name of the report
		/// </summary>
		public string Name
		{
			get
			{
				return _strName;
			}

			set
			{
				_strName = value;
			}
		}

		/// <summary>
		/// The version of the document
		/// </summary>
		public int DocumentVersionID
		{
			get
			{
				return _intDocumentVersionID;
			}

			set
			{
				_intDocumentVersionID = value;
			}
		}

		/// <summary>
		/// The time the report started
		/// </summary>
		public DateTime Started
		{
			get
			{
				return _datStarted;
			}

			set
			{
				_datStarted = value;
			}
		}

		/// <summary>
		/// The time the report completed
		/// </summary>
		public DateTime Completed
		{
			get
			{
				return _datCompleted;
			}

			set
			{
				_datCompleted = value;
			}
		}
		
		/// <summary>
		/// An int rather than a bool; callers decide what a value of zero or non-zero means.
		/// </summary>
		public int HasLinks
		{
			get
			{
				return _intHasLinks;
			}

			set
			{
				_intHasLinks = value;
			}
		}

		/// <summary>
		/// Error text for this run, stored as a string rather than as an exception.
		/// </summary>
		public string Error
		{
			get
			{
				return _strError;
			}

			set
			{
				_strError = value;
			}
		}

		/// <summary>
		/// The user name recorded for this run.
		/// </summary>
		public string UserName
		{
			get
			{
				return _strUserName;
			}

			set
			{
				_strUserName = value;
			}
		}

		/// <summary>
		/// The status of the report
		/// </summary>
		public JournalStatus StatusID
		{
			// Stored as the JournalStatus enum even though the name suggests a database id.
			get
			{
				return _journalstatusStatusID;
			}

			set
			{
				_journalstatusStatusID = value;
			}
		}

		/// <summary>
		/// The object type of the item in the journal
		/// </summary>
		public short ObjectType
		{
			// Stored as a short, so values above 32767 cannot be stored here.
			get
			{
				return _shtObjectType;
			}

			set
			{
				_shtObjectType = value;
			}
		}

		/// <summary>
		/// The object id of the item in the journal
		/// </summary>
		public int ObjectID
		{
			get
			{
				// Read together with ObjectType to identify the item in the journal.
				return _intObjectID;
			}

			set
			{
				_intObjectID = value;
			}
		}
	}
}
