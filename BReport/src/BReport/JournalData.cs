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
		private Guid _gidid;
		private int _iidid;
		private string _strstrName;
		private int _intintDocumentVersionID;
		private DateTime _datdatStarted;
		private DateTime _datdatCompleted;
		private int _intintHasLinks;
		private string _strError;
		private string _strUserName;
		private JournalStatus _journalstatusStatusID;
		private short _shtshtObjectType;
		private int _intintObjectID;
		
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
				return _gidid;
			}

			set
			{
				_gidid = value;
			}
		}

		/// <summary>
		/// The dbase id of the item in the journal
		/// </summary>
		public int ID
		{
			get
			{
				return _iidid;
			}

			set
			{
				_iidid = value;
			}
		}

		/// <summary>
		/// The name of the report
		/// </summary>
		public string Name
		{
			get
			{
				return _strstrName;
			}

			set
			{
				_strstrName = value;
			}
		}

		/// <summary>
		/// The version of the document
		/// </summary>
		public int DocumentVersionID
		{
			get
			{
				return _intintDocumentVersionID;
			}

			set
			{
				_intintDocumentVersionID = value;
			}
		}

		/// <summary>
		/// The time the report started
		/// </summary>
		public DateTime Started
		{
			get
			{
				return _datdatStarted;
			}

			set
			{
				_datdatStarted = value;
			}
		}

		/// <summary>
		/// The time the report completed
		/// </summary>
		public DateTime Completed
		{
			get
			{
				return _datdatCompleted;
			}

			set
			{
				_datdatCompleted = value;
			}
		}
		
		/// <summary>
		/// An int rather than a bool; callers decide what a value of zero or non-zero means.
		/// </summary>
		public int HasLinks
		{
			get
			{
				return _intintHasLinks;
			}

			set
			{
				_intintHasLinks = value;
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
				return _shtshtObjectType;
			}

			set
			{
				_shtshtObjectType = value;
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
				return _intintObjectID;
			}

			set
			{
				_intintObjectID = value;
			}
		}
	}
}
