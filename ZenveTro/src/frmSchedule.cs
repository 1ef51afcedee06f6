/*
 * Shows a scheduler of jobs bound to the schedule dataset and keeps that dataset and the database
 * in step. On load, FormLoad reads the dataset, rebuilds appointment labels and statuses from its
 * marker and category rows, and binds appointments and resources. The storage's insert, change and
 * delete events all run savingtodatabase, which writes pending rows one by one through
 * DatabaseContext on a local connection, or through a typed table adapter on a server connection.
 * Both methods cast the shared Dataset field by the same IsLocal test, so it must be filled by
 * FormLoad before any edit is saved. Reminder alerts start the linked job only on the configured
 * reminder computer and only when the licence check passes, and a bare F5 on the scheduler reloads
 * the data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using ZalriLor;
using BReport.Jobs;
using ZenveTro.Licenses;
using App.Singletons;
using Func = ZalriLor.Functions;
namespace ZenveTro
{
public sealed class frmSchedule : Form
{

    #region Инициализация переменных 

    /// <summary>
    /// Filled on every FormLoad call; its runtime type is the local or the server dsScheduleData
    /// according to AppConfig.GetConnection().IsLocal, and savingtodatabase casts it back by the
    /// same test.
    /// </summary>
    object Dataset = null;

    /// <summary>
    /// Хранит обьект блокировки основного потока
    /// </summary>
    private object MainLocker=null;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.BindingSource bindingSource;
    /// <summary>
    /// The mappings in InitializeComponent tie appointment and resource fields to dataset columns
    /// by name, so renaming a column needs the matching mapping changed too.
    /// </summary>
    private SchedulerStorage schedulerStorage;
    internal SchedulerControl schedulerControl;

    /// <summary>
    /// Захватывает обьект блокировки основного потока
    /// </summary>
    public object Locker
    {
        set
        {
            // Write-only; the stored object is used only when a reminder starts a job outside
            // frmMain, where it is handed to Tasks.PrepareEditing.
            MainLocker =value;
        }
    }
    #endregion Инициализация переменных 

    #region Инициализация и загрузка формы

        public frmSchedule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Either flag triggers the full rebind, and only setColor also moves the view to today;
        /// any exception goes to Errors.Handle and is not rethrown, so a failed read leaves the
        /// form open.
        /// </summary>
        private void FormLoad(bool setColor,bool setData)
        {
            try
            {
                    #region Чтение данных из БД
                    Dataset = DatabaseContext.GetScheduleFront("");
                    if (setColor || setData)
                    {
                        // Registers the ClientJobID custom field before the appointment data
                        // source is assigned below.
                        InitData();
                        // Clearing first makes each reload rebuild labels and statuses from the
                        // marker and category rows in table order instead of appending to the
                        // previous set.
                        schedulerStorage.Appointments.Labels.Clear();
                        schedulerStorage.Appointments.Statuses.Clear();
                        // Both branches do the same work and differ only in the typed dataset
                        // class that Dataset is cast to.
                        if (AppConfig.GetConnection().IsLocal)
                        {
                            BSQLCE.DataSets.dsScheduleData ds = Dataset as BSQLCE.DataSets.dsScheduleData;
                            #region Цвета меток
                            foreach (BSQLCE.DataSets.dsScheduleData.ScheduleMarkersRow line in ds.ScheduleMarkers)
                            {
                                string methodinfo = Func.ToString(line.CaptionID);
                                // A null Color falls back to 0, which AlphaColor turns into opaque
                                // black.
                                int color = Func.ToInt32(Func.IfNull(line.Color, 0));
                                // The caption is used both as the display name and as the menu
                                // caption of the label.
                                int Priority = schedulerStorage.Appointments.Labels.Add(AlphaColor(color), methodinfo, methodinfo);
                            }
                            #endregion Цвета меток
                            #region Цвета категорий
                            // Category rows become appointment statuses, built the same way as the
                            // labels.
                            foreach (BSQLCE.DataSets.dsScheduleData.ScheduleCategoriesRow line in ds.ScheduleCategories)
                            {
                                string methodinfo = Func.ToString(line.CaptionID);
                                int color = Func.ToInt32(Func.IfNull(line.Color, 0));
                                int Priority = schedulerStorage.Appointments.Statuses.Add(AlphaColor(color), methodinfo, methodinfo);
                            }
                            #endregion Цвета категорий

                            // Binding the data after labels and statuses exist means the loaded
                            // rows meet a complete label and status list.
                            schedulerStorage.Appointments.DataSource = ds.ScheduledJobs;
                            schedulerStorage.Resources.DataSource = ds.ScheduleResources;
                        }
                        else
                        {
                            BSQL.DataSets.dsScheduleData ds = Dataset as BSQL.DataSets.dsScheduleData;
                            #region Цвета меток
                            foreach (BSQL.DataSets.dsScheduleData.ScheduleMarkersRow line in ds.ScheduleMarkers)
                            {
                                string methodinfo = Func.ToString(line.CaptionID);
                                int color = Func.ToInt32(Func.IfNull(line.Color, 0));
                                int Priority = schedulerStorage.Appointments.Labels.Add(AlphaColor(color), methodinfo, methodinfo);
                            }
                            #endregion Цвета меток
                            #region Цвета категорий
                            foreach (BSQL.DataSets.dsScheduleData.ScheduleCategoriesRow line in ds.ScheduleCategories)
                            {
                                string methodinfo = Func.ToString(line.CaptionID);
                                int color = Func.ToInt32(Func.IfNull(line.Color, 0));
                                int Priority = schedulerStorage.Appointments.Statuses.Add(AlphaColor(color), methodinfo, methodinfo);
                            }
                            #endregion Цвета категорий

                            schedulerStorage.Appointments.DataSource = ds.ScheduledJobs;
                            schedulerStorage.Resources.DataSource = ds.ScheduleResources;
                        }
                    }

                    #endregion Чтение данных из БД
                    if (setColor)
                    {
                        // Only the first load jumps to today; an F5 reload keeps the date the user
                        // is viewing.
                        schedulerControl.Start = DateTime.Today;
                    }
                
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Query, "", false, false);
            }
        }

        private void SchedulerControl_Load(object sender, EventArgs e)
        {
            // setColor alone is enough for the full rebind, because FormLoad tests setColor ||
            // setData, and it also sets the start date.
            FormLoad(true,false);
        }

        private void InitData()
        {
            // Maps the ClientJobID column as a custom field of the same name with a Boolean value
            // type.
            AppointmentCustomFieldMapping CustomField1 = new AppointmentCustomFieldMapping("ClientJobID", "ClientJobID", FieldValueType.Boolean);
            schedulerStorage.Appointments.CustomFieldMappings.Add(CustomField1);
        }
        #endregion Инициализация и загрузка формы

        #region Устанавливаем созданную задачу в расписание

        /// <summary>
        /// Replaces the built-in editor: frmJobSchedule is shown modally with the control, the
        /// appointment and the recurrence flag, and Handled = true keeps the scheduler from opening
        /// its own form afterwards.
        /// </summary>
        private void InitNewAppointment(object sender, AppointmentFormEventArgs e)
        {
            frmJobSchedule Frm = new frmJobSchedule(schedulerControl, e.Appointment, e.OpenRecurrenceForm);
            Frm.ShowDialog(this);
            e.Handled = true;
        }
       
        #endregion Устанавливаем созданную задачу в расписание


        private System.Drawing.Color AlphaColor(int pColor)
        {
            // ORing with -16777216 (0xFF000000) sets the alpha byte to 255; for example a stored
            // 0x0000FF becomes 0xFF0000FF, opaque blue, where FromArgb of the raw value would give
            // a fully transparent color.
            return System.Drawing.Color.FromArgb(pColor | -16777216);
        }

        /// <summary>
        /// Сохраняет данные встроенного календаря в БД
        /// </summary>
        private bool SaveToDB(Appointment apt)
        {
            // Stays false when an exception is caught, so callers see failure both for an error
            // and for a non-positive id.
            bool result = false;
            try
            {
                // Each value is read by column name from the appointment's bound object, with a
                // fallback of 0, DateTime.MinValue or false given to Func.IfNull.
                int UniqueID = Func.ToInt32(Func.IfNull(schedulerStorage.GetObjectValue(apt, "UniqueID"), 0));
                int ClientJobID = Func.ToInt32(Func.IfNull(schedulerStorage.GetObjectValue(apt, "ClientJobID"), 0));
                int ClientPlaceID = Func.ToInt32(Func.IfNull(schedulerStorage.GetObjectValue(apt, "ClientPlaceID"), 0));
                int PlaceID = Func.ToInt32(Func.IfNull(schedulerStorage.GetObjectValue(apt, "PlaceID"), 0));
                string ClientPlaceName = Func.ToString(schedulerStorage.GetObjectValue(apt, "ClientPlace"));
                string ClientJobName = Func.ToString(schedulerStorage.GetObjectValue(apt, "ClientJobName"));
                DateTime TimeLimitStart = Func.ToDate(Func.IfNull(schedulerStorage.GetObjectValue(apt, "TimeLimitStart"), DateTime.MinValue));
                DateTime TimeLimitEnd = Func.ToDate(Func.IfNull(schedulerStorage.GetObjectValue(apt, "TimeLimitEnd"), DateTime.MinValue));
                bool NeedReport = Func.ToBool(Func.IfNull(schedulerStorage.GetObjectValue(apt, "NeedReport"), false));
                int TypeOfCallReportID = Func.ToInt32(Func.IfNull(schedulerStorage.GetObjectValue(apt, "TypeOfCallReportID"), 0));
                string Client_x0020_Comment = Func.ToString(schedulerStorage.GetObjectValue(apt, "Client_x0020_Comment"));
                string RT_x0020_Comment = Func.ToString(schedulerStorage.GetObjectValue(apt, "RT_x0020_Comment"));
                string PriorityPC = Func.ToString(schedulerStorage.GetObjectValue(apt, "PriorityPC"));
                // UniqueID goes in by ref and is then also overwritten by the return value; only a
                // result above zero counts as saved.
                UniqueID = DatabaseContext.SaveAppointment(ref UniqueID, ClientJobID, ClientPlaceID, PlaceID, ClientPlaceName, ClientJobName,
                    TimeLimitStart, TimeLimitEnd, NeedReport, TypeOfCallReportID, Client_x0020_Comment, RT_x0020_Comment, PriorityPC);
                if (UniqueID > 0)
                {
                    result = true;
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Query, "", false, false);
            }
            return result;
        }

        /// <summary>
        /// Сохраняет данные в список задач
        /// </summary>
        private void savingtodatabase(object sender, DevExpress.XtraScheduler.PersistentObjectsEventArgs e)
        {


            try
            {
                // Local connections save row by row according to each row's RowState; server
                // connections pass the whole table to the table adapter.
                if (AppConfig.GetConnection().IsLocal)
                {
                    #region Локальный Connect
                    BSQLCE.DataSets.dsScheduleData ds_ = Dataset as BSQLCE.DataSets.dsScheduleData;

                    // The loop covers every row in the table, not only the objects in e, so all
                    // pending changes are written on each event, whichever appointment raised it.
                    foreach (BSQLCE.DataSets.dsScheduleData.ScheduledJobsRow line in ds_.ScheduledJobs)
                    {
                        string BodyJob = string.Empty;
                        string BodyClient = string.Empty;
                        int Paid = 0;
                        switch (line.RowState)
                        {
                            case DataRowState.Added:
                                {

                                    if (!line.IsBodyClientNull())
                                    {
                                        BodyClient = line.BodyClient;
                                    }
                                    if (!line.IsBodyJobNull())
                                    {
                                        BodyJob = line.BodyJob;
                                    }
                                    // Paid goes in by ref; if the save hands back another value it
                                    // is written to the row before AcceptChanges below marks the
                                    // row unchanged.
                                    Paid = line.Paid;
                                    int Row = DatabaseContext.SaveAppointment(ref Paid, line.PriorityPC, line.Status, line.FormJobID, line.FirmJobID,
                                    line.ClientsJobID, line.ClientJobID, line.ClientPlaceID, line.ClientPlaceName, line.PlaceID, line.ApparatID,
                                    BodyClient, BodyJob);
                                    if (line.Paid != Paid)
                                    {
                                        line.Paid = Paid;
                                    }

                                }
                                break;
                            case DataRowState.Deleted:
                                {
                                    // A deleted row exposes only its Original version, so UniqueID
                                    // must be read with DataRowVersion.Original; reading the
                                    // current value of a deleted row throws.
                                    DataColumn col = ds_.ScheduledJobs.Columns["UniqueID"];
                                    object UniqueID = line[col, DataRowVersion.Original];
                                    // A DBNull or non-int original id skips the delete call.
                                    if (UniqueID is int)
                                    {
                                        bool deleted = DatabaseContext.DelCalendarRow(Func.ToInt32(UniqueID));
                                    }
                                }
                                break;
                            // Modified rows are saved with exactly the same call and Paid
                            // write-back as added rows.
                            case DataRowState.Modified:
                                {
                                    if (!line.IsBodyClientNull())
                                    {
                                        BodyClient = line.BodyClient;
                                    }
                                    if (!line.IsBodyJobNull())
                                    {
                                        BodyJob = line.BodyJob;
                                    }
                                    Paid = line.Paid;
                                    int Row = DatabaseContext.SaveAppointment(ref Paid, line.PriorityPC, line.Status, line.FormJobID, line.FirmJobID,
                                    line.ClientsJobID, line.ClientJobID, line.ClientPlaceID, line.ClientPlaceName, line.PlaceID, line.ApparatID,
                                    BodyClient, BodyJob);
                                    if (line.Paid != Paid)
                                    {
                                        line.Paid = Paid;
                                    }

                                }
                                break;
                            case DataRowState.Unchanged:
                                {

                                    DataColumn col2 = ds_.ScheduledJobs.Columns["ReminderInfo"];
                                    object PriorityPC = line[col2, DataRowVersion.Original];
                                    DataColumn col3 = ds_.ScheduledJobs.Columns["RecurrenceInfo"];
                                    object Comment = line[col3, DataRowVersion.Original];

                                }
                                break;

                        }

                    }

                    // Resets every RowState to Unchanged and removes deleted rows, so the next
                    // storage event does not save them a second time.
                    ds_.AcceptChanges();
                    #endregion Локальный Connect
                }
                else
                {
                    #region Онлайн Connect
                    BSQL.DataSets.dsScheduleData ds = Dataset as BSQL.DataSets.dsScheduleData;
                    // The adapter gets a new SqlConnection from
                    // DatabaseContext.GetConnectionString(); Update then sends the inserts,
                    // updates and deletes the rows' RowState calls for.
                    BSQL.DataSets.dsScheduleDataTableAdapters.ScheduledJobsTableAdapter adapter = new BSQL.DataSets.dsScheduleDataTableAdapters.ScheduledJobsTableAdapter();
                    adapter.Connection = new SqlConnection(DatabaseContext.GetConnectionString());
                    adapter.Update(ds.ScheduledJobs);
                    // Clearing row states only after Update succeeds keeps failed changes pending
                    // for the next event.
                    ds.AcceptChanges();
                    adapter.Dispose();
                    #endregion Онлайн Connect
                }
            }
            catch (System.Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Query, "", false, false);
            }
        }

        private void schedulerControl1_ReminderAlert(object sender, ReminderEventArgs e)
        {
            // The name comparison is case-sensitive against the upper-cased machine name: with a
            // machine named office1, a ReminderComputer of "OFFICE1" matches but "office1" never
            // does.
            bool IsOnline = AppConfig.GetSettings().ReminderComputer == Environment.MachineName.ToUpper();
            if (IsOnline)
            {
                // Even on the reminder computer, a read-only connection stops jobs from starting.
                IsOnline = !AppConfig.GetConnection().IsReadOnly;
            }

            foreach (ReminderAlertNotification alert in e.AlertNotifications)
            {

                if (IsOnline)
                {
                    // The appointment's ResourceId, mapped to the JobID column, selects the job to
                    // load.
                    Job job = Job.Load(Func.ToInt32(alert.ActualAppointment.ResourceId));
                    int IDOfClientJob = 0;
                    // Bound rows arrive as a DataRowView whose UniqueID column is read directly;
                    // any other object falls back to reading UniqueID through GetObjectValue on
                    // the actual appointment.
                    object val = ((SchedulerStorage)sender).GetObjectRow(alert.Reminder.Appointment);
                    if(val is DataRowView)
                    {
                        DataRow rowValue2 = ((DataRowView)val).Row;
                        IDOfClientJob = (int)rowValue2["UniqueID"];
                    }
                    else
                    {
                        IDOfClientJob = (int)((SchedulerStorage)sender).GetObjectValue(alert.ActualAppointment, "UniqueID");
                    }

                    LicenseManager license = LicenseManager.GetCurrent();
                    // ff marks a blocked run: always for FreeNotRegistered; for Free only when a
                    // limit exists (-1 means none), this client count exceeds it and no time is
                    // left, e.g. limit 5, count 6 and 0 days blocks while 3 days left runs; Demo
                    // and Standart never block.
                    bool ff = false;
                    switch (license.GetLicenseType())
                    {
                        case LicenseTypes.FreeNotRegistered:
                            {
                                ff = true;
                            }
                            break;
                        case LicenseTypes.Free:
                            {
                                if (LicenseUtils.GetMaxNumberOfClients(license.GetLicenseType()) > -1)
                                {
                                    if (DatabaseContext.GetClientNumber(IDOfClientJob) > LicenseUtils.GetMaxNumberOfClients(license.GetLicenseType()))
                                    {
                                        if (license.GetTimeLeft() < 1)
                                        {
                                            ff = true;
                                        }
                                    }
                                }
                            }
                            break;
                        case LicenseTypes.Demo:
                            {
                            }
                            break;
                        case LicenseTypes.Standart:
                            {
                            }
                            break;

                    }

                    if(ff)
                    {
                        // The job name is appended directly after the fixed text, without a
                        // separator.
                        BReport.BMessages.ShowQuestion(string.Concat(" You run the unregistered version of the program", job.Name), "ЗАПРЕЩЕНО!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // Inside frmMain the job is run through RunJob; otherwise it is prepared
                        // with the locker given through Locker and opened in the real-time window.
                        if(this.ParentForm is frmMain)
                        {
                             frmMain Main = (frmMain)this.ParentForm;
                            Main.RunJob(job, IDOfClientJob);
                        }
                        else
                        {
                            Tasks.PrepareEditing(job, MainLocker);
                            RealTimeMinimize.ShowRealTimeForm(job, IDOfClientJob);
                        }
                    }



                }
                else
                {
                    // On machines that do not run reminders each alert is only marked handled and
                    // no job starts.
                    alert.Handled = true;
                }
            }
        }

        //Обновление данных
        private void frmSchedule_KeyDown(object sender, KeyEventArgs e)
        {

            // Проверяем - нажата ли кнопка "F5"
            if (e.KeyCode == Keys.F5)
            {
                // Only a bare F5 reloads, with no Alt, Control or Shift held; the handler is wired
                // to the scheduler control's KeyDown, so it fires only while that control has
                // focus.
                if (!e.Alt)
                {
                    if (!e.Control)
                    {
                        if (!e.Shift)
                        {
                            // Rebinds the data without moving the view start date.
                            FormLoad(false,true);
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container disposes the storage and binding source created with it; the
                // scheduler control is disposed by base.Dispose as a child control.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the storage to bindingSource with DataMember ScheduledJobs until FormLoad assigns
        /// the dataset's tables, maps appointment fields to columns, and sends inserts, changes and
        /// deletes to savingtodatabase and reminders to schedulerControl1_ReminderAlert;
        /// ShowRemindersForm is off, so reminders appear only through that handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraScheduler.TimeRuler timeRuler1 = new DevExpress.XtraScheduler.TimeRuler();
            DevExpress.XtraScheduler.TimeRuler timeRuler2 = new DevExpress.XtraScheduler.TimeRuler();
            this.schedulerControl = new DevExpress.XtraScheduler.SchedulerControl();
            this.schedulerStorage = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // schedulerControl
            // 
            this.schedulerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schedulerControl.Location = new System.Drawing.Point(0, 0);
            this.schedulerControl.Name = "schedulerControl";
            this.schedulerControl.OptionsBehavior.ShowRemindersForm = false;
            this.schedulerControl.Size = new System.Drawing.Size(669, 507);
            this.schedulerControl.Start = new System.DateTime(2009, 7, 4, 0, 0, 0, 0);
            this.schedulerControl.Storage = this.schedulerStorage;
            this.schedulerControl.TabIndex = 0;
            this.schedulerControl.Text = "Scheduler";
            this.schedulerControl.Views.DayView.TimeRulers.Add(timeRuler1);
            this.schedulerControl.Views.WorkWeekView.TimeRulers.Add(timeRuler2);
            this.schedulerControl.EditAppointmentFormShowing += new DevExpress.XtraScheduler.AppointmentFormEventHandler(this.InitNewAppointment);
            this.schedulerControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSchedule_KeyDown);
            // 
            // schedulerStorage
            // 
            this.schedulerStorage.Appointments.DataSource = this.bindingSource;
            this.schedulerStorage.Appointments.Mappings.AllDay = "AllDay";
            this.schedulerStorage.Appointments.Mappings.Description = "Description";
            this.schedulerStorage.Appointments.Mappings.End = "EndTime";
            this.schedulerStorage.Appointments.Mappings.Label = "LabelID";
            this.schedulerStorage.Appointments.Mappings.Location = "Location";
            this.schedulerStorage.Appointments.Mappings.RecurrenceInfo = "RecurrenceInfo";
            this.schedulerStorage.Appointments.Mappings.ReminderInfo = "ReminderInfo";
            this.schedulerStorage.Appointments.Mappings.ResourceId = "JobID";
            this.schedulerStorage.Appointments.Mappings.Start = "StartTime";
            this.schedulerStorage.Appointments.Mappings.Status = "StatusID";
            this.schedulerStorage.Appointments.Mappings.Subject = "Subject";
            this.schedulerStorage.Appointments.Mappings.Type = "EventType";
            this.schedulerStorage.Resources.Mappings.Caption = "Caption";
            this.schedulerStorage.Resources.Mappings.Color = "ID";
            this.schedulerStorage.Resources.Mappings.Id = "ID";
            this.schedulerStorage.AppointmentsInserted += new DevExpress.XtraScheduler.PersistentObjectsEventHandler(this.savingtodatabase);
            this.schedulerStorage.AppointmentsChanged += new DevExpress.XtraScheduler.PersistentObjectsEventHandler(this.savingtodatabase);
            this.schedulerStorage.AppointmentsDeleted += new DevExpress.XtraScheduler.PersistentObjectsEventHandler(this.savingtodatabase);
            this.schedulerStorage.ReminderAlert += new DevExpress.XtraScheduler.ReminderEventHandler(this.schedulerControl1_ReminderAlert);
            // 
            // bindingSource
            // 
            this.bindingSource.DataMember = "ScheduledJobs";
            // 
            // frmSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 507);
            this.ControlBox = false;
            this.Controls.Add(this.schedulerControl);
            this.Name = "frmSchedule";
            this.Text = "Schedule";
            this.Load += new System.EventHandler(this.SchedulerControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }


    }
}
