/*
 * Starts report and job runs from the main form on background workers and records each run as a
 * row in an activity table that the UI thread updates and alerts on. StartReportRun and RunJob
 * create a worker whose DoWork handler, RunBackgroundWork, sends a report to ExecuteReportForm or
 * a job to SubscribeJobEvents. From the worker thread, journal entries, progress and completion
 * are posted back through BeginInvoke to HandleJournalEntry, UpdateActivityValues and
 * ShowCompletionAlert, which find the row by its instance key. The rest handles tree selection,
 * search filtering, context menus, scheduler buttons and saving layout on close.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using App.Singletons;
using BDataManager;
using BDocument.Interfaces;
using BEvents;
using ZalriLor;
using BReport;
using BReport.Interfaces;
using BReport.Jobs;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;
using RTShared;
using RTShared.RTDataSets;

namespace ZenveTro
{
	public sealed partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		/// <summary>
		/// Maps the current activeView to its tree list; the Activity and Contacts views, and any
		/// value not listed, yield null.
		/// </summary>
		private TreeList GetActiveTree()
		{
			TreeList trl = null;
			switch (activeView)
			{
				case Activities.RTs:
					trl = activityTree;
					break;
				case Activities.Jobs:
					trl = reportTree;
					break;
				case Activities.Documents:
					trl = documentsTree;
					break;
				case Activities.Activity:
					//not have to do anything with treelists
					break;
				case Activities.Contacts:
					//not have to do anything with treelists
					break;
			}
			return trl;
		}

		private void OpenSelectedTreeItem()
		{
			try
			{
				//find the active treelist depending on what we have selected to do
				TreeList trl = GetActiveTree();
				// Only a returned item of type RT is opened for editing; items of other types and
				// a null item are ignored.
				TreeItem tag = BTrl.GetItem(trl);
				if (tag != null)
				{
					if (tag.Type == TreeItem.Types.RT)
					{
						EditTreeItem(trl, tag, true);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are passed to Errors.Handle as application errors instead of leaving the
				// menu handler.
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}//end method

		private void ApplySearch(string filterText)
		{
			// The text is stored on every call, but only the RTs and Documents trees are
			// refiltered; other views keep the new text without a refilter.
			currentFilter = filterText;
			switch (activeView)
			{
				case Activities.RTs:
					activityTree.FilterNodes();
					break;
				case Activities.Documents:
					documentsTree.FilterNodes();
					break;
			}
		}

		private ExecutionModes GetExecutionMode()
		{
			// Defaults to BackgroundWorker; only when the edit value matches resource 19387,
			// compared case-insensitively, is InteractiveExe chosen. A null EditValue converts to
			// an empty string and so also gives the default, as does any handled exception.
			ExecutionModes modes = ExecutionModes.BackgroundWorker;
			try
			{
				string execMode = Convert.ToString(executionModeEdit.EditValue);
				if (string.Compare(execMode, EmbeddedResources.GetString(19387), true) == 0)
				{
					modes = ExecutionModes.InteractiveExe;
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
			return modes;
		}

		private void StartReportRun()
		{
			try
			{
				if (currentReport != null)
				{
					// Slot 0 is a cancel flag and slot 1 a message, and handlers of OnBeforeRun
					// can overwrite both in the shared array. The run goes ahead only if slot 0 is
					// still false; otherwise slot 1 is shown and nothing starts.
					object[] eventInformation = { false, string.Empty };
					BEventManager.RaiseEvent(currentReport, ObjectEvents.OnBeforeRun, eventInformation);
					if ((bool)eventInformation[0] == false)
					{
						// Mode is set and the report loaded before a worker is requested, so the
						// clone made below carries both.
						currentReport.Mode = GetExecutionMode();
						log.Debug(string.Format(EmbeddedResources.GetString(19400), currentReport.Name, currentReport.Id));
						currentReport.Load(false, -1);
						BWorkersCollection workerCollection = workers;
						// Each run gets a fresh GUID as its worker key, formatted with resource
						// 2368; if CreateItem returns null, no worker starts and nothing runs.
						Guid workerKey = Guid.NewGuid();
						BackgroundWorker worker = workerCollection.CreateItem(workerKey.ToString(EmbeddedResources.GetString(2368)), EmbeddedResources.GetString(17889));
						if (worker != null)
						{
							ReportParameters.Load(currentReport.Id, ParametersOwnerTypeList.ReportRoot);
							// The worker gets a clone, so later changes to the selection do not
							// touch the running report. The combo's layout is used only when the
							// report has none of its own; with none chosen, the report's type
							// takes its preferred output format.
							IRtReport reportCopy = (IRtReport)currentReport.Clone();
							Col.BListItem layoutItem = (Col.BListItem)layoutEditItem.EditValue;
							if (reportCopy.Layout == null && layoutItem != null)
							{
								reportCopy.Layout = Convert.ToInt32(layoutItem.Value);
							}
							//start the execution
							worker.DoWork += new DoWorkEventHandler(RunBackgroundWork);
							// The argument array is [report clone, layout value or null];
							// RunBackgroundWork picks the report path from slot 0 and passes
							// Convert.ToInt32 of slot 1, which is 0 for null, to ExecuteReportForm
							// as scheduledByID.
							worker.RunWorkerAsync(new object[] { reportCopy, layoutItem == null ? null : layoutItem.Value });
						}//end worker != null
					}
					else
					{
						MessageBox.Show(Convert.ToString(eventInformation[1]));
					}
				}//end currentReport != null
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		private void RunSelectedJob()
		{
			if (currentJob != null)
			{
				// The job is reloaded by ID and given a new InstanceKey per run; job_JobFinished
				// and job_JobProgress use that key to find the run's activity row.
				Job ji = Job.Load(currentJob.ID);
				ji.InstanceKey = Guid.NewGuid();
				ReportParameters.Load(currentJob.ID, ParametersOwnerTypeList.ReportParameters);

				//add the filterbar
				ji.AddFilterBar(documentFilterContainer);

				//load it up
				RunJob(ji, 0);
			}
		}

		/// <summary>
		/// Sets the execution mode from the UI, loads the job and starts it on a new worker with
		/// [job, scheduledByID]. RunBackgroundWork unboxes slot 1 with a direct int cast, so
		/// scheduledByID must stay an int.
		/// </summary>
		public void RunJob(Job job, int scheduledByID)
		{
			try
			{
				if (job != null)
				{
					job.ExecutionMode = GetExecutionMode();
					job.Load(false);
					BWorkersCollection workerCollection = workers;
					Guid workerKey = Guid.NewGuid();
					BackgroundWorker worker = workerCollection.CreateItem(workerKey.ToString(EmbeddedResources.GetString(2368)), EmbeddedResources.GetString(19479));
					if (worker != null)
					{
						worker.DoWork += new DoWorkEventHandler(RunBackgroundWork);
						//start the execution
						worker.RunWorkerAsync(new object[] { job, scheduledByID });
					}//end of the check for worker 
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		private void SetActivityJournalId(long activityID, long windowHandle)
		{
			try
			{
				// Stores windowHandle on the first non-deleted row whose ActivityID matches, then
				// stops; rows marked deleted are skipped because reading their fields throws
				// DeletedRowInaccessibleException.
				for (int rowLoop = 0; (rowLoop < activityTable.Rows.Count); ++rowLoop)
				{
					dsMiscData.ActivityDataRow r = (dsMiscData.ActivityDataRow)activityTable.Rows[rowLoop];
					if (r.RowState != DataRowState.Deleted)
					{
						if (r.ActivityID == activityID)
						{
							r.WindowHandle = windowHandle;
							// AcceptChanges leaves the row Unchanged so the edit is not kept as a
							// pending change.
							r.AcceptChanges();
							break;
						}
					}
				}//end for loop
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		#region Report Job Result Calls
		/// <summary>
		/// Marks an activity row finished and shows a desktop alert. Callers on worker threads
		/// marshal to the UI thread before calling this. The alert's Tag holds the run's instance key (the row's ID).
		/// </summary>
		private void ShowCompletionAlert(Guid instanceKey, JournalStatus journalStats, object outInformation)
		{
			try
			{
				// FindByInstanceKey looks the row up by the table's primary key; an unknown key
				// returns null and the call does nothing.
				dsMiscData.ActivityDataRow r = activityTable.FindByInstanceKey(instanceKey);
				if (r != null)
				{
					long windowHandle = 0;

					// The numeric status and its text form are stored together, and EndTime is
					// taken when this runs on the UI thread, so it includes any time the call
					// waited in the queue.
					r.Status = Convert.ToInt32(journalStats);
					r.StatusText = EnumUtils.GetStringValueOf(journalStats, string.Empty);
					r.EndTime = DateTime.Now;
					// Only a Form result yields a window handle; job completions pass a boxed 0,
					// so their rows get handle 0. Reading Form.Handle creates the window handle if
					// it does not exist yet, which is one reason this must run on the UI thread.
					if (outInformation != null && outInformation is Form)
					{
						Form editCtrl = (Form)outInformation;
						IntPtr hndl = editCtrl.Handle;
						windowHandle = hndl.ToInt64();
					}

					r.WindowHandle = windowHandle;
					r.AcceptChanges();

					string duration = EmbeddedResources.GetString(19486);
					if (!r.IsStartTimeNull())
					{
						// Duration() makes the span non-negative even if EndTime is earlier than
						// StartTime. For a start of 10:00:00 and an end of 10:02:30, 150 seconds'
						// worth of ticks go to RoundedTimeSpan; with no start time the text stays
						// resource 19486.
						TimeSpan elapsed = r.EndTime.Subtract(r.StartTime).Duration();
						duration = new RoundedTimeSpan(elapsed.Ticks, 0).ToString();
					}

					string alertTitle = GetActivityStatusText(r, EmbeddedResources.GetString(19501));
					string caption = string.Concat(alertTitle, EmbeddedResources.GetString(19514));
					string body = string.Format(EmbeddedResources.GetString(19545), alertTitle, r.Name, Convert.ToString(journalStats), r.StartTime, duration);
					AlertInfo alertInfo = new AlertInfo(caption, body, SystemIcons.Information.ToBitmap());
					alertInfo.Tag = r.InstanceKey;
					alertControl.FormShowingEffect = AlertFormShowingEffect.SlideHorizontal;
					alertControl.AutoHeight = true;
					alertControl.ShowPinButton = false;
					alertControl.Show(this, alertInfo);
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		private void UpdateActivityValues(Guid instanceKey, int position, int total)
		{
			try
			{
				dsMiscData.ActivityDataRow r = activityTable.FindByInstanceKey(instanceKey);
				if (r != null)
				{
					// Divides as decimal, rounds to two places, then scales to a percent: 1 of 3
					// gives 0.3333, then 0.33, then 33. Round uses banker's rounding, so 1 of 8
					// (0.125) gives 12. A total of zero throws DivideByZeroException, which is
					// caught and leaves the row unchanged.
					int percent = Convert.ToInt32(decimal.Multiply(100m, decimal.Round(decimal.Divide(position, total), 2)));
					r.StatusText = string.Format(EmbeddedResources.GetString(19654), percent, position, total);
					r.AcceptChanges();
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		private void HandleJournalEntry(JournalData journalData)
		{
			try
			{
				// The table and the grid binding are created on the first entry only; after that,
				// entries are only appended. This touches the grid, so it runs on the UI thread.
				if (activityTable == null)
				{
					activityTable = new dsMiscData.ActivityDataDataTable();
					activityGrid.DataSource = activityTable;
				}
				//get a new results row
				dsMiscData.ActivityDataRow newRow = activityTable.NewActivityDataRow();
				newRow.StartTime = journalData.Started;
				newRow.ActivityType = journalData.ActivityType;
				newRow.JournalID = journalData.ID;
				newRow.Status = Convert.ToInt32(journalData.StatusID);
				newRow.StatusText = EnumUtils.GetStringValueOf(journalData.StatusID, string.Empty);
				newRow.InstanceKey = journalData.InstanceKey;
				newRow.Name = journalData.Name;
				newRow.UserName = journalData.UserName;
				newRow.Description = journalData.Description;
				newRow.ReportID = journalData.ReportID;
				newRow.ScheduleID = journalData.ScheduleID;
				// Rows.Add enforces the table's constraints, so a second entry with an InstanceKey
				// already present throws ConstraintException, which the catch handles, and the row
				// is not added.
				activityTable.Rows.Add(newRow);
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		#region Report Viewer
		/// <summary>
		/// Runs one report on the calling thread, which is the worker when reached through
		/// RunBackgroundWork, and returns its viewer form or null. The steps in order are: check
		/// the viewer, add a journal row, execute, map the result to a status, and show the alert.
		/// </summary>
		private Form ExecuteReportForm(ReportBase reportBase, int scheduledByID, bool responseInUI)
		{
			Form hostForm = null;
			try
			{
				ReportBase report;
				log.Debug(string.Format(EmbeddedResources.GetString(19679), reportBase.Name, reportBase.ReportType));
				if (responseInUI)
				{
					log.Debug(string.Format(EmbeddedResources.GetString(19736), reportBase.Name, reportBase.ReportType));
					report = (ReportBase)reportBase.Clone();
				}
				else
				{
					report = reportBase;
				}
				log.Debug(string.Format(EmbeddedResources.GetString(19793), reportBase.Name, reportBase.ReportType));
				// A local SQL CE store gets its schema created if it is missing, before the viewer
				// check and the run.
				if (report.Connection.OriginType == ConnectionData.enOriginType.LocalSQLCE)
				{
					BSQLCE.StoreSchema.CreateIfMissing(report.Connection.GetConnectionString(false));
				}
				string errDescription = string.Empty;
				log.Debug(string.Format(EmbeddedResources.GetString(19884), reportBase.Name, reportBase.ReportType));
				// A viewer type of 0 means none fits the report type, the user's view mode and the
				// display mode. The exception thrown then carries errDescription and is handled by
				// the outer catch as a report error, before any journal row is queued.
				int result = ReportViewers.GetViewerType(report.ReportType, 0, Session.CurrentUser.ViewMode, Convert.ToInt32(report.DisplayMode), 0, 0, ref errDescription);
				if (result == 0)
				{
					throw new Exception(string.Concat(EmbeddedResources.GetString(19981), errDescription));
				}
				try
				{
					// Name and ReportID come from currentReport, not from the report being run, so
					// they reflect whatever is selected when this line runs.
					JournalData journalData = new JournalData();
					journalData.InstanceKey = report.InstanceKey;
					journalData.Started = DateTime.Now;
					journalData.Name = currentReport.Name;
					journalData.StatusID = JournalStatus.Running;
					journalData.UserName = Session.CurrentUser.LoginName;
					journalData.ScheduleID = 0;
					journalData.Description = string.Empty;
					journalData.ActivityType = 1;
					journalData.ReportID = currentReport.Id;
					if (InvokeRequired)
					{
						// BeginInvoke queues the row without waiting, so the report may already be
						// running before the row appears.
						IAsyncResult asyncResult = BeginInvoke(new MethodInvoker(() => HandleJournalEntry(journalData)));
					}
					else
					{
						HandleJournalEntry(journalData);
					}

					report.Owner = this;
					report.ViewerType = result;
					report.Culture = Thread.CurrentThread.CurrentCulture;
					// ExecuteReportAsync is attached only while Execute runs and is removed once
					// Execute returns.
					report.ExecutionFinished += new ExecutionFinishedHandler(ExecuteReportAsync);
					log.Debug(string.Format(EmbeddedResources.GetString(20062), reportBase.Name, reportBase.ReportType));
					//make the report run
					ZalriLor.Results execResult = report.Execute(scheduledByID, true);
					report.ExecutionFinished -= new ExecutionFinishedHandler(ExecuteReportAsync);
					log.Debug(string.Format(EmbeddedResources.GetString(20123), reportBase.Name, reportBase.ReportType));

					// Only a report that produced a viewer yields a form; it becomes the return
					// value and supplies the activity row's window handle.
					if (report.HasViewer)
					{
						hostForm = report.ViewerForm;
					}

					JournalStatus journalStatus2 = JournalStatus.NotStarted;
					// Success and Cancelled keep their status; every other result, including the
					// default case, is logged as Error.
					switch (report.Result)
					{
						case ZalriLor.Results.Success:
							journalStatus2 = JournalStatus.Success;
							break;
						case ZalriLor.Results.Cancelled:
							journalStatus2 = JournalStatus.Cancelled;
							break;
						case ZalriLor.Results.CompletedWithWarnings:
							journalStatus2 = JournalStatus.Error;
							break;
						case ZalriLor.Results.DataSchemaError:
							journalStatus2 = JournalStatus.Error;
							break;
						case ZalriLor.Results.Error:
							journalStatus2 = JournalStatus.Error;
							break;
						case ZalriLor.Results.LicenseError:
							journalStatus2 = JournalStatus.Error;
							break;
						default:
							journalStatus2 = JournalStatus.Error;
							break;
					}
					log.Debug(EmbeddedResources.GetString(20222));
					if (InvokeRequired)
					{
						// Queued after the journal entry above and processed in the same order on
						// the UI thread, so the row already exists when the alert looks it up by
						// report.InstanceKey.
						IAsyncResult asyncResult = BeginInvoke(new MethodInvoker(() => ShowCompletionAlert(report.InstanceKey, journalStatus2, hostForm)));
					}
					else
					{
						ShowCompletionAlert(report.InstanceKey, journalStatus2, hostForm);
					}
					log.Debug(EmbeddedResources.GetString(20289));
				}
				catch (Exception e)
				{
					// Logged to the core error log and rethrown, so the outer catch also reports
					// it; the method then returns whatever hostForm held before the failure.
					ZalriLor.Core.Instance.LogError(e);
					throw;
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Report, string.Empty, false, false);
			}
			return hostForm;
		}

		/// <summary>
		/// Handles a report's ExecutionFinished event. An empty key is replaced before the thread
		/// hop, so both passes use the same key. From a worker thread it re-runs itself
		/// synchronously on the UI thread through Invoke. That pass writes its result only to a
		/// local copy, so the caller's viewLoaded is instead set by searching the owned forms for
		/// this key.
		/// </summary>
		private void ExecuteReportAsync(IRtReport reportBase, Guid instanceKey, bool responseInUI, ref bool viewLoaded)
		{
			if (instanceKey == Guid.Empty)
			{
				instanceKey = Guid.NewGuid();
			}
			if (InvokeRequired)
			{
				bool invokedViewLoaded = viewLoaded;
				Invoke(new MethodInvoker(() => ExecuteReportAsync(reportBase, instanceKey, responseInUI, ref invokedViewLoaded)));
				if (responseInUI)
				{
					viewLoaded = IsFileViewerOpen(instanceKey);
				}
				return;
			}
			if (responseInUI)
			{
				// On the UI thread, opens a file viewer titled with the report's title and passes
				// this form; its return value becomes viewLoaded.
				viewLoaded = FileViewers.Open(reportBase.Title, string.Empty, this, instanceKey, false);
				return;
			}
			// Without responseInUI nothing is opened and viewLoaded is false.
			viewLoaded = false;
		}

		private bool IsFileViewerOpen(Guid instanceKey)
		{
			bool foundWindow = false;
			// Only forms owned by this form are scanned; the first IFileViewerFormInstance with a
			// matching key ends the search.
			foreach (Form form in OwnedForms)
			{
				if (form is IFileViewerFormInstance)
				{
					IFileViewerFormInstance hostForm = (IFileViewerFormInstance)form;
					if (hostForm.InstanceKey == instanceKey)
					{
						foundWindow = true;
						break;
					}
				}
			}
			return foundWindow;
		}
		#endregion //Report Viewer

		#endregion

		public void job_JobStarted(object sender, EventArgs e)
		{
			try
			{
				// Only JobProgressEventArgs carry journal data; any other event args are ignored.
				if (e is JobProgressEventArgs)
				{
					JobProgressEventArgs progressArgs = e as JobProgressEventArgs;
					JournalData journalData = progressArgs.Data as JournalData;
					if (InvokeRequired)
					{
						IAsyncResult asyncResult = BeginInvoke(new MethodInvoker(() => HandleJournalEntry(journalData)));
					}
					else
					{
						HandleJournalEntry(journalData);
					}
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Report, string.Empty, false, false);
			}
		}

		public void job_JobFinished(object sender, EventArgs e)
		{
			try
			{
				if (sender is Job)
				{
					Job job = sender as Job;
					JournalStatus journalStats;
					journalStats = JournalStatus.NotStarted;
					// Any result not listed keeps NotStarted, so the alert shows NotStarted for it.
					switch (job.Result)
					{
						case JobResults.Cancelled:
							journalStats = JournalStatus.Cancelled;
							break;
						case JobResults.Errors:
							journalStats = JournalStatus.Error;
							break;
						case JobResults.Completed:
							journalStats = JournalStatus.Success;
							break;
					}
					if (InvokeRequired)
					{
						// Jobs have no viewer form, so a boxed 0 is passed as outInformation and
						// the row's window handle is set to 0.
						IAsyncResult asyncResult = BeginInvoke(new MethodInvoker(() => ShowCompletionAlert(job.InstanceKey, journalStats, 0)));
					}
					else
					{
						ShowCompletionAlert(job.InstanceKey, journalStats, 0);
					}
				}//end sender is job
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Report, string.Empty, false, false);
			}
		}

		public void job_JobProgress(object sender, JobProgressEventArgs e)
		{
			try
			{
				// The sender's InstanceKey selects the row. For example, CurrentJobNumber 1 of
				// JobsCount 4 shows position 2 of 4, which is 50 percent.
				if (sender is Job)
				{
					Job job = sender as Job;
					if (InvokeRequired)
					{
						// CurrentJobNumber is zero-based, so one is added to show progress counted from
						// one.
						IAsyncResult asyncResult = BeginInvoke(new MethodInvoker(() => UpdateActivityValues(job.InstanceKey, e.CurrentJobNumber + 1, e.JobsCount)));
					}
					else
					{
						UpdateActivityValues(job.InstanceKey, e.CurrentJobNumber + 1, e.JobsCount);
					}
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Report, string.Empty, false, false);
			}
		}

		#region execute
		/// <summary>
		/// Runs on the worker thread. It prepares a local SQL CE schema if needed, copies the
		/// current thread's culture and the shared jobState into the job, and attaches the three
		/// job handlers before Execute, so the started event reaches this form. The handlers are
		/// not removed here.
		/// </summary>
		private void SubscribeJobEvents(Job rtJob, int scheduledByID)
		{
			try
			{
				if (rtJob.Connection.OriginType == ConnectionData.enOriginType.LocalSQLCE)
				{
					BSQLCE.StoreSchema.CreateIfMissing(rtJob.Connection.GetConnectionString(false));
				}
				rtJob.Culture = Thread.CurrentThread.CurrentCulture;
				// jobState is one field, assigned to every job started through this path.
				rtJob.StateObject = jobState;
				try
				{
					rtJob.JobStarted += new EventHandler(job_JobStarted);
					rtJob.JobFinished += new EventHandler(job_JobFinished);
					rtJob.JobProgress += new Job.JobProgressEventHandler(job_JobProgress);
					rtJob.Owner = this;
					rtJob.Execute(scheduledByID);
				}
				catch (Exception e)
				{
					ZalriLor.Core.Instance.LogError(e);
					throw;
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Report, string.Empty, false, false);
			}
		}

		/// <summary>
		/// DoWork handler shared by report and job workers; the type of slot 0 chooses the path. A
		/// report in slot 0 must also be a ReportBase, or the cast throws.
		/// </summary>
		private void RunBackgroundWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				BackgroundWorker worker = (BackgroundWorker)(sender);
				if (e.Argument != null)
				{
					object[] ourArguments = (object[])e.Argument;
					if (ourArguments != null)
					{
						if (ourArguments[0] is IRtReport)
						{
							// responseInUI is always true here, so ExecuteReportForm clones the
							// report, and the viewer form it returns becomes the worker's Result;
							// jobs leave Result null.
							e.Result = ExecuteReportForm((ReportBase)ourArguments[0], Convert.ToInt32(ourArguments[1]), true);
						}
						else if (ourArguments[0] is Job)
						{
							SubscribeJobEvents((Job)ourArguments[0], (int)ourArguments[1]);
						}
					}
				}//end of arguments != null
			}
			catch (Exception ex)
			{
				// Anything escaping either path is shown in a plain message box from the worker
				// thread rather than through Errors.Handle.
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region event handlers
		private void OnTreeNodeLoaded(object sender, NodeEventArgs e)
		{
			// Loading a report-tree node refreshes the ribbon states with opening allowed.
			RefreshReportTree(false);
		}

		private void OnOpenItemClick(object sender, ItemClickEventArgs e)
		{
			OpenSelectedTreeItem();
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			// Only restores activityGrid2's saved layout from the file named by resource 20358; it
			// does not reload any data.
			LayoutFiles.RestoreGridLayout(activityGrid2, LayoutFiles.GetPath(EmbeddedResources.GetString(20358)));
		}

		private void OnSchedulerRefresh(object sender, ItemClickEventArgs e)
		{
			// OpenScheduleForm runs first, before scheduleForm's scheduler control is used.
			OpenScheduleForm();
			scheduleForm.schedulerControl.RefreshData();
		}

		private void OnSchedulerViewClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Tag != null)
			{
				// Only int tags are used, and each is cast to SchedulerViewType, so a view
				// button's Tag must hold that enum's integer value.
				if (e.Item.Tag is int)
				{
					OpenScheduleForm();
					scheduleForm.schedulerControl.ActiveViewType = (SchedulerViewType)e.Item.Tag;
				}
			}
		}

		private void OnMainFormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Saves the dock layout and both splitter positions; the empty catch swallows any
				// failure, so a settings error does not interrupt closing.
				dockManager.SaveLayoutToXml(LayoutFiles.GetPath(EmbeddedResources.GetString(18680)));
				Properties.Settings.Default.DetailSplitterPosition = detailSplitContainer.SplitterPosition;
				Properties.Settings.Default.LeftSplitterPosition = leftSplitter.SplitterPosition;
				Properties.Settings.Default.Save();
			}
			catch (Exception)
			{ }
		}

		private void OnTaskTreeMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right)
				{
					// The node under the right-click is focused before the menu opens, so menu
					// actions apply to it; edit is hidden, and delete and hide-details are shown
					// only for RT items.
					TreeListHitInfo hitInfo = activityTree.CalcHitInfo(new Point(e.X, e.Y));
					if (hitInfo != null)
					{
						if (hitInfo.Node != null)
						{
							gridEditItem.Visibility = BarItemVisibility.Never;
							activityTree.SetFocusedNode(hitInfo.Node);
							TreeItem tag = BTrl.GetItem(activityTree, hitInfo.Node);
							if (tag.Type != TreeItem.Types.RT)
							{
								gridDeleteItem.Visibility = BarItemVisibility.Never;
								hideDetailsItem.Visibility = BarItemVisibility.Never;
							}
							else
							{
								gridDeleteItem.Visibility = BarItemVisibility.Always;
								hideDetailsItem.Visibility = BarItemVisibility.Always;
							}
							// Copy needs a selected report whose Permissions has bit value 4 set:
							// Permissions 5 (4+1) enables it, and 3 disables it.
							gridCopyItem.Enabled = currentReport != null && (currentReport.Permissions & 4) == 4;
							contextMenu.ShowPopup(activityTree.PointToScreen(e.Location));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		private void OnReportTreeMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right)
				{
					TreeListHitInfo hitInfo = reportTree.CalcHitInfo(new Point(e.X, e.Y));
					if (hitInfo != null)
					{
						if (hitInfo.Node != null)
						{
							// Works like the task-tree menu with the roles swapped: delete is
							// always hidden, and edit and hide-details are shown only for RT
							// items.
							gridDeleteItem.Visibility = BarItemVisibility.Never;
							reportTree.SetFocusedNode(hitInfo.Node);
							TreeItem tag = BTrl.GetItem(reportTree, hitInfo.Node);
							if (tag.Type != TreeItem.Types.RT)
							{
								gridEditItem.Visibility = BarItemVisibility.Never;
								hideDetailsItem.Visibility = BarItemVisibility.Never;
							}
							else
							{
								gridEditItem.Visibility = BarItemVisibility.Always;
								hideDetailsItem.Visibility = BarItemVisibility.Always;
							}
							// Copy is enabled when no job is selected; otherwise bit 4 of
							// AccessRights decides, so 6 enables it and 2 disables it.
							gridCopyItem.Enabled = currentJob == null || (currentJob.AccessRights & 4) == 4;
							contextMenu.ShowPopup(reportTree.PointToScreen(e.Location));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}
		#endregion

		private void RefreshReportTree(bool suppressOpen)
		{
			try
			{
				TreeItem tag = BTrl.GetItem(reportTree);
				bool resolved = ResolveActivityItem(Activities.Jobs, reportTree, documentSelectedColumn.FieldName);
				// Both extra ribbon items are hidden on every refresh. For a non-RT item, button
				// states are updated from its Id only when opening is allowed and
				// ResolveActivityItem succeeded; for an RT item, only the two add buttons switch.
				addItem2.Visibility = BarItemVisibility.Never;
				notificationItem.Visibility = BarItemVisibility.Never;
				if (tag.Type != TreeItem.Types.RT)
				{
					addReportItem.Enabled = false;
					addItem.Enabled = true;
					if (!suppressOpen)
					{
						if (resolved)
						{
							SetButtonStates(tag.Id);
						}
					}
				}
				else
				{
					addReportItem.Enabled = true;
					addItem.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

		private void RefreshTaskTree(bool suppressOpen)
		{
			try
			{
				TreeItem tag = BTrl.GetItem(activityTree);
				bool resolved = ResolveActivityItem(Activities.RTs, activityTree, documentDateColumn.FieldName);
				addItem2.Visibility = BarItemVisibility.Never;
				notificationItem.Visibility = BarItemVisibility.Never;
				// Edit is disabled only for the item whose Id is 1.
				editItem.Enabled = !(tag.Id == 1);
				if (tag.Type != TreeItem.Types.RT)
				{
					addTaskItem.Enabled = false;
					addItem.Enabled = true;
					if (isLoadingActivities)
					{
						// The extra add item reappears only while isLoadingActivities is set, with
						// its visibility taken from the user's template-and-access permission.
						addItem2.Visibility = PermissionHelper.GetVisibility(Session.CurrentUser.Permissions, FixedPermissions.CanChangeTemplatesAndAccess);
					}
					if (!suppressOpen && resolved)
					{
						OpenReportItem(tag.Id);
					}
					else
					{
						// When opening is suppressed or the item did not resolve, the filter bar
						// and layout choices are cleared and the layout picker is disabled, so
						// nothing from a previous item stays selectable.
						bool cleared = filterContainer.Clear();
						layoutComboEdit.Items.Clear();
						layoutEditItem.Enabled = false;
					}
				}
				else
				{
					if (isLoadingActivities)
					{
						notificationItem.Visibility = PermissionHelper.GetVisibility(Session.CurrentUser.Permissions, FixedPermissions.CanChangeTemplatesAndAccess);
					}
					addTaskItem.Enabled = true;
					// For RT items, the bottom parameter bar loses its template and is hidden, and
					// the filter bar is cleared.
					bottomParameterBar.Template = null;
					bottomParameterBar.Visible = false;
					addItem.Enabled = false;
					hideDetailsItem.Visibility = BarItemVisibility.Always;
					bool cleared = filterContainer.Clear();
				}
			}
			catch (Exception ex)
			{
				Errors.Handle(ex, ErrorTypes.Application, string.Empty, false, false);
			}
		}

	}//end of class
}
