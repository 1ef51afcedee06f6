using System;
using System.Collections.Generic;
using BFilter;

namespace BDocuments
{
	/// <summary>
	/// A stored document with its properties, versions, notes and tags.
	/// </summary>
	public class Document
	{
		#region Attributes
		private int _id;
		private DocumentDataPresentation _activeData;
		private string _name;
		private string _createdBy;
		private string _lastModifiedBy;
		private string _checkedOutBy;
		private int _createdByID;
		private int _lastModifiedByID;
		private int _checkedOutByID;
		private DateTime _createdDate;
		private DateTime _lastModifiedDate;
		private string _workstationCreated;
		private string _workstationLastModified;
		private string _fileType;
		private string _pointer;
		private int _version;
		private int _versionID;
		private RTShared.RTDataSets.dsDocumentAdditionalData.NotesDataTable _notesDataTable;
		private RTShared.RTDataSets.dsDocumentAdditionalData.VersionsDataTable _versionsDataTable;
		private RTShared.RTDataSets.dsDocumentAdditionalData.TagsDataTable _tagsDataTable;
		private bool _hasPendingTagChanges;
		private bool _hasPendingPropertyChanges;
		private bool _hasPendingNoteChanges;
		private BDocumentsUI.DocumentTags _tags;
		/// <summary>
		/// Defaults to an empty string so CurrentViewerFile is never null until it is assigned.
		/// </summary>
		private string _currentViewerFile = "";
		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new empty instance of BDocuments.Document.
		/// </summary>
		public Document()
		{
			// default constructor
		}

		/// <summary>
		/// Creates a new instance of BDocuments.Document for the specified ID.
		/// </summary>
		/// <param name="id">Unique document id.</param>
		/// <param name="activeData">Type of data to be populated.</param>
		/// <param name="versionID">Version of the document to retrieve.
		///                         0 will retrieve the last check in/version.</param>
		public Document(int id, int versionID, DocumentDataPresentation activeData)
		{
			// ActiveData must be set before Load because the lookup uses it to decide what data to
			// fetch.
			ActiveData = activeData;
			Load(id, versionID);
		}

		#endregion

		#region Public Properties

		#region Document Properties

		/// <summary>
		/// Document's unique ID.
		/// </summary>
		[System.ComponentModel.Description("Unique ID of the document.")]
		[System.ComponentModel.Category("Misc")]
		public int ID
		{
			get { return _id; }
			internal set { _id = value; }
		}

		/// <summary>
		/// Type of data to be loaded for the document.
		/// </summary>
		public DocumentDataPresentation ActiveData
		{
			get { return _activeData; }
			set { _activeData = value; }
		}

		/// <summary>
		/// Name of the document.
		/// </summary>
		[System.ComponentModel.Description("Document name.")]
		[System.ComponentModel.Category("Editable Data")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Author of the document.
		/// </summary>
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Author of the document.")]
		public string CreatedBy
		{
			get { return _createdBy; }
			internal set { _createdBy = value; }
		}

		/// <summary>
		/// User , last mofidifed the document.
		/// </summary>
		[System.ComponentModel.Description("User , last mofidifed the document.")]
		[System.ComponentModel.Category("Misc")]
		public string LastModifiedBy
		{
			get { return _lastModifiedBy; }
			internal set { _lastModifiedBy = value; }
		}

		/// <summary>
		/// User who checked out the document.
		/// </summary>
		/// <value>The name of the user.</value>
		[System.ComponentModel.Description("User who checked out the document.")]
		[System.ComponentModel.Category("Misc")]
		public string CheckedOutBy
		{
			get { return _checkedOutBy; }
			internal set { _checkedOutBy = value; }
		}

		/// <summary>
		/// User ID.
		/// </summary>
		/// <value>The created by id.</value>
		[System.ComponentModel.Description("User ID.")]
		public int CreatedByID
		{
			get { return _createdByID; }
			internal set { _createdByID = value; }
		}

		/// <summary>
		/// User ID.
		/// </summary>
		/// <value>The last modified by id.</value>
		[System.ComponentModel.Description("User ID.")]
		public int LastModifiedByID
		{
			get { return _lastModifiedByID; }
			internal set { _lastModifiedByID = value; }
		}

		/// <summary>
		/// User ID.
		/// </summary>
		/// <value>The checked out by id.</value>
		[System.ComponentModel.Description("User ID.")]
		public int CheckedOutByID
		{
			get { return _checkedOutByID; }
			internal set { _checkedOutByID = value; }
		}

		/// <summary>
		/// Date when the document was initiallt created.
		/// </summary>
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Date when the document was initiallt created.")]
		public DateTime CreatedDate
		{
			get { return _createdDate; }
			internal set { _createdDate = value; }
		}

		/// <summary>
		/// Date of the last document change.
		/// </summary>
		[System.ComponentModel.Description("Date of the last document change.")]
		[System.ComponentModel.Category("Misc")]
		public DateTime LastModifiedDate
		{
			get { return _lastModifiedDate; }
			internal set { _lastModifiedDate = value; }
		}

		/// <summary>
		/// Workstation where the document was created.
		/// </summary>
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Workstation where the document was created.")]
		public string WorkstationCreated
		{
			get { return _workstationCreated; }
			internal set { _workstationCreated = value; }
		}

		/// <summary>
		/// Workstation where the document was last changed.
		/// </summary>
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Workstation where the document was last changed.")]
		public string WorkstationLastModified
		{
			get { return _workstationLastModified; }
			internal set { _workstationLastModified = value; }
		}

		/// <summary>
		/// File extension.
		/// </summary>
		[System.ComponentModel.Description("File extension.")]
		[System.ComponentModel.Category("Misc")]
		public string FileType
		{
			get { return _fileType; }
			internal set { _fileType = value; }
		}

		/// <summary>
		/// Path to the document on the document server.
		/// </summary>
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Path to the document on the document server.")]
		public string Pointer
		{
			get { return _pointer; }
			internal set { _pointer = value; }
		}

		/// <summary>
		/// Document version.
		/// </summary>
		/// <value>The version.</value>
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Document version.")]
		public int Version
		{
			get { return _version; }
			internal set { _version = value; }
		}

		/// <summary>
		/// ID of the document version record.
		/// </summary>
		/// <value>The version I d.</value>
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("ID of the document version record.")]
		public int VersionID
		{
			get { return _versionID; }
			internal set { _versionID = value; }
		}

		/// <summary>
		/// DataTable containing document notes/comments.
		/// </summary>
		public RTShared.RTDataSets.dsDocumentAdditionalData.NotesDataTable NotesDataTable
		{
			get { return _notesDataTable; }
			set { _notesDataTable = value; }
		}

		/// <summary>
		/// DataTable containing document version information.
		/// </summary>
		public RTShared.RTDataSets.dsDocumentAdditionalData.VersionsDataTable VersionsDataTable
		{
			get { return _versionsDataTable; }
			set { _versionsDataTable = value; }
		}

		/// <summary>
		/// DataTable containing document tags.
		/// </summary>
		public RTShared.RTDataSets.dsDocumentAdditionalData.TagsDataTable TagsDataTable
		{
			get { return _tagsDataTable; }
			set { _tagsDataTable = value; }
		}

		/// <summary>
		/// Indicates whether there are unsaved tag changes for the document.
		/// </summary>
		public bool HasPendingTagChanges
		{
			get { return _hasPendingTagChanges; }
			set { _hasPendingTagChanges = value; }
		}

		/// <summary>
		/// Indicates whether there are unsaved property changes for the document.
		/// </summary>
		public bool HasPendingPropertyChanges
		{
			get { return _hasPendingPropertyChanges; }
			set { _hasPendingPropertyChanges = value; }
		}

		/// <summary>
		/// Indicates whether there are unsaved note changes for the document.
		/// </summary>
		public bool HasPendingNoteChanges
		{
			get { return _hasPendingNoteChanges; }
			set { _hasPendingNoteChanges = value; }
		}

		/// <summary>
		/// Indicates whether there are unsaved changes.
		/// </summary>
		public bool HasPendingChanges
		{
			// True when any one of the three pending flags is set. The flags are only stored here;
			// the code that saves changes has to clear them.
			get { return (HasPendingTagChanges || HasPendingPropertyChanges || HasPendingNoteChanges); }
		}

		/// <summary>
		/// Provides access to the tags form for this document.
		/// </summary>
		public BDocumentsUI.DocumentTags Tags
		{
			get { return _tags; }
			set { _tags = value; }
		}

		/// <summary>
		/// Gets or sets the current viewer file.
		/// </summary>
		/// <value>The current viewer file.</value>
		public string CurrentViewerFile
		{
			get { return _currentViewerFile; }
			set { _currentViewerFile = value; }
		}

		#endregion

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the data presentation that loads all document data.
		/// </summary>
		/// <returns>The presentation covering all document data.</returns>
		public static DocumentDataPresentation AllActivityData()
		{
			return (DocumentDataPresentation.AllDocumentData);
		}

		/// <summary>
		/// Reloads a document's tags from the database and updates the
		/// Tags TreeList.
		/// </summary>
		/// <remarks>Use this method after updating a tag in order to view 
		/// changes in the interface.</remarks>
		/// <returns>True if the tags were sucessfully reloaded.</returns>
		public bool ReloadTags()
		{
			bool retVal = false;
			try
			{
				// A tags form is created on demand so the tag rows can be added even when none was
				// assigned.
				if (Tags == null)
					this.Tags = new BDocumentsUI.DocumentTags();
				// Available tags are refreshed before the document's own tags are added to the
				// form.
				Tags.RefreshAvailableTags();
				// With no tag table or no rows, nothing is added but the method still returns
				// true.
				if (TagsDataTable != null && TagsDataTable.Rows.Count > 0)
				{
					RTShared.RTDataSets.dsDocumentAdditionalData.TagsRow row;
					FilterComponents.ParameterTypes type;
					string value;
					BDocumentsUI.DocumentTag newTag;
					foreach (System.Data.DataRow tempRow in TagsDataTable.Rows)
					{
						row = (RTShared.RTDataSets.dsDocumentAdditionalData.TagsRow)tempRow;
						// TypeID is cast straight to the enum; a value outside the known cases
						// leaves Value unset because the switch has no default.
						type = (FilterComponents.ParameterTypes)row.TypeID;
						value = FilterComponents.Functions.GetValueDescription(FilterComponents.Functions.GetValueFromParameterTypes(type));
						// The tag is created with ID 0 and an empty name; only the retain rule run
						// count and the type description come from the row here.
						newTag = new BDocumentsUI.DocumentTag(0, "", row.RetainRuleRuns, value);
						newTag.RetainRuling = row.RetainRuleType;
						newTag.RetainRulePeriodType = row.RetainRulePeriodName;
						newTag.RetainRulePeriodNumber = row.RetainRulePeriodID;
						// Only the value column matching the tag's parameter type is read; the
						// other typed columns of the row are ignored.
						switch (type)
						{
							case FilterComponents.ParameterTypes.Boolean:
								newTag.Value = row.BooleanValue;
								break;
							case FilterComponents.ParameterTypes.DateTime:
								newTag.Value = row.DateTimeValue;
								break;
							case FilterComponents.ParameterTypes.Numeric:
								newTag.Value = row.NumericValue;
								break;
							case FilterComponents.ParameterTypes.String:
								newTag.Value = row.StringValue;
								break;
							case FilterComponents.ParameterTypes.List:
								newTag.Value = row.ListItem;
								break;
						}
						Tags.AddDocumentTag(newTag);
					}
				}
				retVal = true;
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Loads the specified document version into this instance and reloads its tags.
		/// </summary>
		/// <param name="documentID">ID of the document to load.</param>
		/// <param name="documentVersionID">ID of the document version to load.</param>
		/// <returns>True if the document was found.</returns>
		public bool Load(int documentID, int documentVersionID)
		{
			bool retVal = false;
			try
			{
				// The lookup fills a separate instance so this object keeps its current values
				// when the document is not found; only a successful lookup is copied in.
				Document doc = new Document();
				retVal = BReport.DB.DocumentTransactions.GetByID(documentID, documentVersionID, ref doc, this.ActiveData);
				if (retVal)
					CopyFrom(doc);
				// Tags are rebuilt whether or not the lookup succeeded, so after a failed load the
				// tag list reflects whatever TagsDataTable this instance already held.
				ReloadTags();
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Copies a document to the attributes of the document calling this method.
		/// </summary>
		/// <param name="document">Document to be copied.</param>
		/// <returns>True if the copy was successful.</returns>
		public bool CopyFrom(Document document)
		{
			bool retVal = false;
			try
			{
				// Tables and the Tags form are assigned by reference, so this instance and the
				// source share the same DataTable and form objects afterwards; edits through one
				// are seen through the other.
				TagsDataTable = document.TagsDataTable;
				this.ActiveData = document.ActiveData;
				VersionsDataTable = document.VersionsDataTable;
				NotesDataTable = document.NotesDataTable;
				VersionsDataTable = document.VersionsDataTable;
				TagsDataTable = document.TagsDataTable;
				FileType = document.FileType;
				Pointer = document.Pointer;
				VersionID = document.VersionID;
				Version = document.Version;
				CreatedByID = document.CreatedByID;
				LastModifiedByID = document.LastModifiedByID;
				CheckedOutByID = document.CheckedOutByID;
				CreatedDate = document.CreatedDate;
				LastModifiedDate = document.LastModifiedDate;
				WorkstationCreated = document.WorkstationCreated;
				WorkstationLastModified = document.WorkstationLastModified;
				ID = document.ID;
				Name = document.Name;
				CreatedBy = document.CreatedBy;
				LastModifiedBy = document.LastModifiedBy;
				CheckedOutBy = document.CheckedOutBy;
				// Replaces any tags form built earlier by this instance with the source's form,
				// which may be null.
				Tags = document.Tags;
				retVal = true;
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Updates information pertaining to the document, such as version information
		/// and properties.
		/// </summary>
		/// <param name="documentID">ID of the document to update.</param>
		/// <returns>True if the document was sucessfully updated.</returns>
		public static bool Update(int documentID, int documentVersionID, string file)
		{
			bool retVal = false;
			try
			{
				// Nothing is sent when the file is missing, and false is returned without
				// reporting an error.
				if (System.IO.File.Exists(file))
				{
					retVal = BReport.DB.DocumentTransactions.Update(documentID, documentVersionID, file);
					// The local checked-out copy is removed only after the server accepted the
					// update, so a failed update leaves the edited file on disk.
					if (retVal)
						BReport.DB.DocumentTransactions.DeleteCheckedOutCopy(file);
				}
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Cancels a checkout, reverting the document back to it's last
		/// checked in version.
		/// </summary>
		/// <param name="documentID">ID of the document to revert.</param>
		/// <returns>The unique ID for the document version residing on the server,
		/// 0 if the operation fails.</returns>
		public static int UndoCheckOut(int documentID)
		{
			int retval = 0;
			try
			{
				// Returns 0 if the database call throws, which matches the documented failure
				// value.
				retval = BReport.DB.DocumentTransactions.UndoCheckOut(documentID);
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retval;
		}

		/// <summary>
		/// Deletes a document from the server.
		/// </summary>
		/// <param name="documentID">ID of the document to delete.</param>
		/// <returns>True if the document was deleted.</returns>
		public static bool Delete(int documentID, int documentVersionID)
		{
			bool retVal = false;
			try
			{
				// Only the document ID is passed, so documentVersionID has no effect on what is
				// deleted.
				retVal = BReport.DB.DocumentTransactions.Delete(documentID);
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Deletes a particular document version and returns the ID of the
		/// document's last version.
		/// </summary>
		/// <param name="documentVersionID">ID of the document version to delete.</param>
		/// <param name="lastDocumentVersionID">Receives the ID of the last document version.</param>
		/// <param name="user">Receives the user that deleted the document.</param>
		/// <param name="workstation">Receives the workstation name.</param>
		/// <param name="lastModifiedDate">Receives the last date the document was changed.</param>
		/// <param name="intVersionNumber">ID of the new last document version.</param>
		/// <returns>True if the version was removed, false otherwise.</returns>
		public static bool DeleteVersion(int documentVersionID, ref int lastDocumentVersionID,
											ref string user, ref string workstation, ref DateTime lastModifiedDate,
											ref int intVersionNumber)
		{
			bool retVal = false;
			try
			{
				// The ref outputs are written only by the database call; if it throws, they may
				// still hold the values the caller passed in.
				retVal = BReport.DB.DocumentTransactions.DeleteVersion(documentVersionID,
														ref lastDocumentVersionID, ref user,
														ref workstation, ref lastModifiedDate,
														ref intVersionNumber);
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}


		/// <summary>
		/// Checks out the specified document, placing it in a lock state and giving
		/// the current user exclusive rights to edit it.
		/// </summary>
		/// <param name="documentID">ID of the document to check out.</param>
		/// <param name="getDocument">true if the document should be downloaded from the server to the
		/// set working folder.</param>
		/// <param name="filePath">Receives the path to the checked out file.</param>
		/// <returns>True if the document is successfully checked out.</returns>
		public static bool CheckOut(int documentID, bool getDocument, out string filePath)
		{
			int retval = 0;
			// filePath must be assigned before the try block because an out parameter has to be
			// set on every path, including when the call throws.
			filePath = "";
			try
			{
				retval = BReport.DB.DocumentTransactions.CheckOut(documentID, getDocument, out filePath);
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			// The transaction result is an integer; any positive value counts as a successful
			// check-out, while 0, a negative value or an exception gives false.
			return (retval > 0);
		}

		/// <summary>
		/// Checks in the specified version of the document.
		/// </summary>
		/// <param name="documentID">ID of the document to check in.</param>
		/// <param name="versionNumber">Receives the new version number of the document.</param>
		/// <param name="lastModifiedOn">Receives the date the document was checked in.</param>
		/// <returns>Unique ID for the document/version.</returns>
		public static int CheckIn(int documentID, ref int versionNumber, ref DateTime lastModifiedOn)
		{
			int retVal = 0;
			try
			{
				// 0 is returned on any exception, and versionNumber and lastModifiedOn may then
				// keep their original values.
				retVal = BReport.DB.DocumentTransactions.CheckIn(documentID, ref versionNumber, ref lastModifiedOn);
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}


		/// <summary>
		/// Loads a document version into memory.
		/// </summary>
		/// <param name="documentVersionID">ID of the document version to load.
		/// Set to 0 to retrieve the last checked in version.</param>
		/// <returns>True if the retrieval was successful.</returns>
		public static bool Retrieve(int documentVersionID, out string filePath)
		{
			bool retVal = false;
			// Assigned up front so the out parameter is set even if Retrieve throws; in that case
			// the caller receives an empty path.
			filePath = "";
			try
			{
				filePath = BReport.DB.DocumentTransactions.Retrieve(documentVersionID);
				// Success needs both a path from the server and a file that loads; a path that
				// fails to load still comes back through filePath with a false result.
				if (BReport.DB.DocumentTransactions.LoadFile(filePath))
					retVal = true;
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Loads an edited document version into memory.
		/// </summary>
		/// <param name="id">ID of the document version to load.
		/// Set to 0 to retrieve the last checked in version.</param>
		/// <returns>True if the retrieval was successful.</returns>
		public static bool RetrieveEditedVersion(int id, out string filePath)
		{
			bool retVal = false;
			// Set before the call so that filePath holds an empty string if RetrieveEdited throws.
			filePath = "";
			try
			{
				int path = BReport.DB.DocumentTransactions.RetrieveEdited(id, out filePath);
				// Only the LoadFile result decides success; the integer returned by RetrieveEdited
				// is not checked.
				if (BReport.DB.DocumentTransactions.LoadFile(filePath))
					retVal = true;
			}
			catch (Exception err)
			{
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Adds a document to the Document database.
		/// </summary>
		/// <param name="journalID">journalID to add the document to.</param>
		/// <param name="filePath">Path to the document on disk.</param>
		/// <param name="sourceTypeID">Source that should appear under Properties.</param>
		/// <param name="sourceID">Specific instance of source type.</param>
		/// <param name="additionalJournalIDs">(string) Additional journalIDs to link the document to.</param>
		/// <param name="retainRuleRuns">Number of runs before the retain rule comes in to play.</param>
		/// <param name="retainRulePeriodType">Name of the time piece.</param>
		/// <param name="retainRulePeriodNumber">Value of the time piece.</param>
		/// <param name="retainRuleType">How the retain rule should work (Copy, Move, Delete).</param>
		/// <returns>The document ID of the newly added document.</returns>
		public static int Add(int journalID, string filePath, BReport.DB.DocumentSources sourceTypeID,
									int sourceID, string additionalJournalIDs, int retainRuleRuns,
									string retainRulePeriodType, int retainRulePeriodNumber, ElleNex.History.HistoryTypes retainRuleType)
		{
			int retVal = 0;
			int i = 0;
			// Retries the database add up to five times, sleeping 10 ms before each attempt. A
			// successful call sets i to 5 to leave the loop, so a call that returns 0 without
			// throwing is not retried. Only the fifth consecutive exception is reported; earlier
			// ones are swallowed, and 0 is returned if every attempt fails.
			while (retVal == 0 && i < 5)
			{
				try
				{
					System.Threading.Thread.Sleep(10);
					retVal = BReport.DB.DocumentTransactions.Add(journalID, filePath, sourceTypeID, sourceID, additionalJournalIDs, retainRuleRuns,
								retainRulePeriodType, retainRulePeriodNumber, retainRuleType);
					// Forces loop exit after any call that did not throw, whatever it returned.
					i = 5;
				}
				catch (Exception err)
				{
					retVal = 0;
					i++;
					// Reporting only on the last failure keeps transient errors from reaching the
					// user while still surfacing a persistent one.
					if (i > 4)
					{
						ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Overload that adds a file to the document database, but does not check it out for editing.
		/// </summary>
		/// <param name="filePath">Path to the document on disk.</param>
		/// <param name="sourceTypeID">Source that should appear under Properties.</param>
		/// <param name="sourceID">Specific instance of source type.</param>
		/// <param name="tags">(string) Tags to link the document to.</param>
		/// <param name="fileName"></param>
		/// <returns>The document ID of the newly added document.</returns>
		public static int Add(string filePath, string fileName, BReport.DB.DocumentSources sourceID, string tags)
		{
			int retVal = 0;
			int i = 0;
			// Same five-attempt retry as the other Add overload, but Sleep(0) only yields the rest
			// of the time slice instead of waiting.
			while (retVal == 0 && i < 5)
			{
				try
				{
					// Sleep(0) gives up the current time slice to other ready threads without a
					// fixed delay.
					System.Threading.Thread.Sleep(0);
					retVal = BReport.DB.DocumentTransactions.Add(filePath, fileName, sourceID, tags);
					i = 5;
				}
				catch (Exception err)
				{
					retVal = 0;
					i++;
					if (i > 4)
					{
						ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Adds a comment to the database for the specified document version.
		/// </summary>
		/// <param name="documentVersionID">Unique ID for the document version.</param>
		/// <param name="subjectID">Unique id taken from the user record.</param>
		/// <param name="noteText">Text of the comment.</param>
		/// <param name="createdDate">Date the comment was added.</param>
		/// <param name="noteID">Unique ID of the comment record - set by the database.</param>
		/// <returns>
		///		True if the comment is added.
		///	</returns>
		/// <param name="typeID">Type of the comment
		/// Comment = 1
		/// Reject = 2
		/// Check Out = 3</param>
		public static bool NoteAdd(int documentVersionID, int subjectID, string noteText,
										int typeID, ref DateTime createdDate, ref int noteID)
		{
			bool retVal = false;
			try
			{
				// Zero IDs and empty text are refused before the database is reached. The
				// exception is caught below and reported like any database error, so callers see
				// only false.
				if (documentVersionID == 0)
					throw new ZalriLor.BEmptyDataItemException("Document version ID");
				if (subjectID == 0)
					throw new ZalriLor.BEmptyDataItemException("Subject ID");
				if (string.IsNullOrWhiteSpace(noteText))
				{
					throw new ZalriLor.BEmptyDataItemException("Note text");
				}
				retVal = BReport.DB.DocumentTransactions.NoteAdd(documentVersionID, subjectID, noteText, typeID, ref createdDate, ref noteID);
			}
			catch (Exception err)
			{
				// Explicitly reset so a failure in the database call never returns true.
				retVal = false;
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}

		/// <summary>
		/// Deletes the note matching the specified ID.
		/// </summary>
		/// <param name="noteID">The unique ID of the comment.</param>
		/// <returns>True if the comment is deleted.</returns>
		public static bool NoteDelete(int noteID)
		{
			bool retVal = false;
			try
			{
				retVal = BReport.DB.DocumentTransactions.NoteDelete(noteID);
			}
			catch (Exception err)
			{
				// A failed delete is reported, and false is returned instead of throwing.
				retVal = false;
				ZalriLor.Errors.Handle(err, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return retVal;
		}
		#endregion

	}
}
