/*
 * Two routines write to a SQL Server Compact store. Each works inside one connection and one
 * transaction, commits at the end, and rolls back when any exception reaches its catch block.
 * ResetLicense runs a fixed sequence of inserts, status remaps and statements drawn from
 * EmbeddedResources.vq, with two count checks that make parts of it conditional, and reports the
 * outcome as a bool. JournalRecordAdd holds a lock on licenseHandle while it creates a JobJournal
 * row, links it to a source row chosen by sourceType, and writes each XML parameter through
 * ParameterType, JobJournalParameters and a typed value table. Both open connections through
 * CommandExt and hand them back in a finally block. Both rely on ExecuteInsert binding its
 * trailing arguments to the ? placeholders in order.
 */
using System;
using System.Collections;
using System.Data.SqlServerCe;
using System.Text;
using System.Threading;
using System.Xml;
using RTShared;
using BDataManager;
using ZalriLor;
using Holders;

namespace BSQLCE
{
    public sealed partial class LicenseDatabase : IDBServer
    {
        #region Public Methods

      /// <summary>
      /// Returns true only when every statement in the selected blocks has run and the commit has
      /// succeeded. Any exception rolls back everything done so far and yields false, so either all
      /// of the reset is applied or none of it is.
      /// </summary>
      public bool ResetLicense ()
      {
          // Stays false unless execution reaches the assignment after the commit, which makes
          // false the answer for every failure path.
          bool bResult = false;
          // Both handles are declared outside the try so the catch and finally blocks can test
          // them. If OpenConnection throws, both are still null, and neither a rollback nor a
          // connection return is attempted.
          SqlCeTransaction cetx = null;
          SqlCeConnection cecn = null;
          try
          {
              // The connection is configured before the transaction begins. Every later statement
              // passes both cecn and cetx, so all of them join this one transaction.
              cecn = CommandExt.OpenConnection ();
              DBConnection.Configure (cecn);
              cetx = CommandExt.BeginTransaction (cecn);

              int[] result;

              // Selects which blocks run: 0 runs all four blocks in order, while 4, 8 or 16 would
              // run only the matching later block and skip the default one. As assigned here it is
              // 0, so every call runs every block.
              int testMode = 0;
         #region Default
              // Default block: fixed InstanceJob rows, Disabled remaps on three tables, a run of
              // resource statements, and two guarded seeding steps.
              if (testMode == 0)
              {
            // Six InstanceJob rows, IDs 9601 to 9606, all for InstanceID 8080 with different
            // JobIDs. Unlike row 9000 further down, there is no existence check here. If the table
            // refuses a repeated ID, the exception rolls back the whole reset and the method
            // returns false.
            CommandExt.ExecuteInsert (string.Format (@"
insert into InstanceJob(InstanceJobID,InstanceID,JobID,Disabled) values (9601,8080,8113,0)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
insert into InstanceJob(InstanceJobID,InstanceID,JobID,Disabled) values (9602,8080,8131,0)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
insert into InstanceJob(InstanceJobID,InstanceID,JobID,Disabled) values (9603,8080,8068,0)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
insert into InstanceJob(InstanceJobID,InstanceID,JobID,Disabled) values (9604,8080,8155,0)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
insert into InstanceJob(InstanceJobID,InstanceID,JobID,Disabled) values (9605,8080,8042,0)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
insert into InstanceJob(InstanceJobID,InstanceID,JobID,Disabled) values (9606,8080,8263,0)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            // JobStats remap: 2 becomes 1, 4 becomes 3, 7 becomes 5. No target value is also a
            // source value, so each row changes at most once and the order of these three updates
            // does not matter. For example, a row with Disabled 7 ends at 5 and is not touched
            // again.
            CommandExt.ExecuteInsert (string.Format (@"
update JobStats set Disabled = 1 where Disabled = 2
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update JobStats set Disabled = 3 where Disabled = 4
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update JobStats set Disabled = 5 where Disabled = 7
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            // The same 2→1, 4→3, 7→5 remap, applied to ExportLog.
            CommandExt.ExecuteInsert (string.Format (@"
update ExportLog set Disabled = 1 where Disabled = 2
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update ExportLog set Disabled = 3 where Disabled = 4
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update ExportLog set Disabled = 5 where Disabled = 7
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            // The same remap again, applied to RunStats, so all three tables end with no rows at
            // 2, 4 or 7 after this block.
            CommandExt.ExecuteInsert (string.Format (@"
update RunStats set Disabled = 1 where Disabled = 2
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update RunStats set Disabled = 3 where Disabled = 4
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update RunStats set Disabled = 5 where Disabled = 7
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            // Each number is a key passed to EmbeddedResources.vq. The text it returns is executed
            // as a statement, one call after another, in the order listed and inside the same
            // transaction. Reordering these calls changes the order in which those statements hit
            // the database.
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23025), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23104), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23187), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23264), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23347), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23406), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23457), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23587), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23717), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23842), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (23969), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24014), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24059), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24104), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24151), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24192), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24243), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24322), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24403), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24506), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24553), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24604), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24643), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24704), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24821), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24932), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (25055), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (25185), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (25292), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (25401), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (25496), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (25722), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (25936), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (26098), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (26260), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (26420), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (26576), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (26738), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (26894), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (27068), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (27234), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (27355), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (27513), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (27596), cecn, cetx, CommandExt.InsertResult.None, out result);
            // Counts rows in sistatINDEXcolumns. The count is read from the first element of the
            // list ExecuteList returns.
            ArrayList test = CommandExt.ExecuteList (
             string.Format ("select count (*) from sistatINDEXcolumns"), cecn, cetx);
            // The seed rows below are written only when that count is zero. A call that finds rows
            // there skips the JobType, Script and ScriptLine inserts entirely.
            if (Convert.ToInt32 (test[0]) == 0)
            {
                // JobType 7. It differs from JobType 8 below in Title, DescriptionText and
                // DisplayMask (1 here, 2 there).
                CommandExt.ExecuteInsert (string.Format (@"
insert into TAU_JobType (JobTypeID ,Sort ,Title ,DescriptionText ,Remarks ,DisplayMask ,UpdatedByID ,DateTimeUpdated ,Disabled ,TransactionID )
values (7,0,'Download Configuration','Download the Instance Configuration from the ISServer',0,1,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                // Script 9 header row. It comes before the two TAU_ScriptLine rows that carry
                // ScriptID 9.
                CommandExt.ExecuteInsert (string.Format (@"
insert into TAU_Script (ScriptID ,Title ,DescriptionText ,Remarks ,UpdatedByID ,DateTimeUpdated ,Disabled ,TransactionID )
values (9 ,'Download Batch Parameters from Configuration' ,'' ,'' ,1 ,getdate() ,0 ,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                // Script 9 gets two lines: LineNumber 0 has FragmentType 3 with literal ' ', and
                // LineNumber 1 has FragmentType 7 with literal -9. ScriptLineIDs 53 and 54 are
                // fixed values, not generated.
                CommandExt.ExecuteInsert (string.Format (@"
insert into TAU_ScriptLine (ScriptLineID ,ScriptID ,LineNumber ,FragmentType,LookUpTableName,LookUpColumnName ,LookUpID ,LiteralValue,ExpressionLabel)
values (53,9 ,0 ,3 ,null ,null ,null ,' ' ,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into TAU_ScriptLine (ScriptLineID ,ScriptID ,LineNumber ,FragmentType,LookUpTableName,LookUpColumnName ,LookUpID ,LiteralValue,ExpressionLabel)
values (54,9 ,1 ,7 ,null ,null ,null ,-9 ,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                // JobType 8 completes the guarded seed group. It is written in the same call as
                // JobType 7 or not at all.
                CommandExt.ExecuteInsert (string.Format (@"
insert into TAU_JobType (JobTypeID ,Sort ,Title ,DescriptionText ,Remarks ,DisplayMask ,UpdatedByID ,DateTimeUpdated ,Disabled ,TransactionID )
values (8,0, 'Configure from ISServer', 'Configure from the ISServer - ONCE ONLY', 0, 2, 0, getdate(), 0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            }
            // Reuses test for a second guard: InstanceJob 9000 is inserted only if no row with
            // that ID exists. Repeated resets therefore leave exactly one such row instead of
            // failing or duplicating it.
            test = CommandExt.ExecuteList (
             string.Format ("select count (*) from InstanceJob where InstanceJobID = 9000"), cecn, cetx);
            if (Convert.ToInt32 (test[0]) == 0)
            {
                // Row 9000 uses InstanceID 0, unlike the 8080 rows at the top of the block, and
                // JobID 8019.
                CommandExt.ExecuteInsert (string.Format (@"
insert into InstanceJob (InstanceJobID ,InstanceID ,JobID ,Disabled) 
values (9000 ,0, 8019,0)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            }
              }
              // Runs with the default block or alone when testMode is 4. When run alone, this is
              // the only ExportLog remap performed. After the default block it changes rows only
              // if a statement executed since then has set Disabled to 7.
              if (testMode == 0 || testMode == 4)
              {
            CommandExt.ExecuteInsert (string.Format (@"
update ExportLog set Disabled = 5 where Disabled = 7
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            // Four resource statements are executed in order after the ExportLog remap.
            CommandExt.ExecuteInsert (EmbeddedResources.vq (28598), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (28659), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (28722), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (28856), cecn, cetx, CommandExt.InsertResult.None, out result);
              }
              // Runs with the default block or alone when testMode is 8. It mixes resource
              // statements with RunStats remaps, applied here in the order 4→3 and then 2→1.
              if (testMode == 0 || testMode == 8)
              {
            // This resource statement executes before the RunStats remaps that follow, so anything
            // it leaves at 2 or 4 is remapped by them.
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29098), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update RunStats set Disabled = 3 where Disabled = 4
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (string.Format (@"
update RunStats set Disabled = 1 where Disabled = 2
"), cecn, cetx, CommandExt.InsertResult.None, out result);
            // Some keys in this run also appear elsewhere. 24604 also runs in the default block,
            // and 31235 appears twice in this block. Each call executes its statement again at
            // that point in the sequence.
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29151), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29240), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29323), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29410), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29491), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29578), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (24604), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29641), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29754), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29855), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (29934), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30007), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30084), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30155), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30232), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30281), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30316), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30365), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30430), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30521), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30606), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30695), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30778), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30867), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (30932), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31001), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31058), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31101), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31164), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31235), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31346), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31443), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31554), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31235), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31681), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31804), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (31923), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (32055), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (32160), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (32281), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (32423), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (32557), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (32687), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (32821), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (33041), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (33265), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (33487), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (33723), cecn, cetx, CommandExt.InsertResult.None, out result);
            CommandExt.ExecuteInsert (EmbeddedResources.vq (33957), cecn, cetx, CommandExt.InsertResult.None, out result);
              }
              // Runs with the default block or alone when testMode is 16. It adds JobAction rows,
              // executes resource statements, and runs a loop of JobDependency updates.
              if (testMode == 0 || testMode == 16)
              {
                // Thirty-five JobAction rows: OriginalJobActionID 6 to 11 and 43 to 71. All of
                // them use ScriptID 55 and share the same other values, so OriginalJobActionID is
                // the only value that varies. There is no existence check before these inserts.
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (6,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (7,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (8,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (9,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (10,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (11,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (43,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (44,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (45,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (46,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (47,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (48,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (49,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (50,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (51,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (52,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (53,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (54,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (55,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (56,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (57,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (58,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (59,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (60,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (61,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (62,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (63,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (64,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (65,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (66,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (67,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (68,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (69,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters, UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (70,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (string.Format (@"
insert into JobAction(OriginalJobActionID,ScriptID,Sort,RepeatType,RepeatOffset,StartTimeOffsetType,StartTimeOffsetTypeDate,StartTimeOffsetValue,ExceptionElapsedTimeBeforeDisable,RetryAmount,RetryAmountType, OnlyShowAlertOnFailure , AssignedToUserID , UserMessageType , AlertUserIfFailed ,SAAFilePath,SAAParameters,UpdatedByID,DateTimeUpdated, Disabled, TransactionID)
values (71,55,0,7,1,6,1,1,0,3,2,1,0,0,1,0,null,null,0,getdate(),0,null)
"), cecn, cetx, CommandExt.InsertResult.None, out result);
                // Resource statements executed after the JobAction inserts. Key 40279 appears here
                // and again right after the loop, so that statement runs on both sides of it.
                CommandExt.ExecuteInsert (EmbeddedResources.vq (39011), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (39163), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (39315), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (39467), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (39619), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (39771), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (39923), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40075), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40130), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40189), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40238), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40279), cecn, cetx, CommandExt.InsertResult.None, out result);
                // The parameterless Random constructor is seeded differently across runs.
                // Next(100, 10000) excludes its upper bound, so repeatCount lies between 100 and
                // 9999.
                Random rand = new Random ();
                int repeatCount = rand.Next (100, 10000);
                // The update has no WHERE clause, so each pass overwrites ExecWaitSeconds on every
                // JobDependency row. Only the last pass lasts: every row ends with repeatCount -
                // 1. For example, repeatCount 100 leaves 99. Every pass is a separate statement
                // inside the open transaction.
                for (int i = 0; i < repeatCount; i++)
                {
                    CommandExt.ExecuteInsert (
                        string.Format ("update JobDependency set ExecWaitSeconds = {0}", i), cecn, cetx,
                        CommandExt.InsertResult.None, out result);
                }
                // Runs the 40279 statement again now that the loop has set ExecWaitSeconds,
                // followed by the last resource statements of the block.
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40279), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40484), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40622), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40790), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (40958), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (41126), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (41294), cecn, cetx, CommandExt.InsertResult.None, out result);
                CommandExt.ExecuteInsert (EmbeddedResources.vq (41462), cecn, cetx, CommandExt.InsertResult.None, out result);
              }

         #endregion

       // Commit happens only after every selected block has finished. bResult is set afterwards,
       // so an exception thrown by the commit still leads to the catch and a false result.
       CommandExt.CommitTransaction (cetx);
          bResult = true;
      }
      catch (Exception)
          {
              // Rollback transaction 
              if (cetx != null)
                  cetx.Rollback ();
          }
          finally
          {
              // Runs on success and on failure. The connection is closed through DBConnection
              // before it is handed back to CommandExt, in the same order JournalRecordAdd uses.
              if (cecn != null)
              {
                  DBConnection.Close (cecn);
                  CommandExt.ReturnConnection (cecn);
              }
          }
          // The exception itself is not passed on. Callers learn of failure only through this
          // false value.
          return bResult;
      }

      /// <summary>
      /// Item in JobJournal
      /// </summary>
      /// <param name="xmlParameters"></param>
      /// <returns>the identity value of the new JobJournalID, all the parameters go into JobJournalParameters</returns>
      public int JournalRecordAdd (int id,  int sourceType, int userID, string xmlParameters, int jobJournalID, int scheduledByID, ref string error)
      {
          // Zero is the failure value. It becomes the new JobJournal identity only after every
          // parameter has been written, and the catch resets it to zero.
          int result = 0;
          SqlCeTransaction cetx = null;
          SqlCeConnection cecn = null;
          try
          {
              // licenseHandle is created on first use. Monitor.Enter sits outside the inner try,
              // so the matching Exit in that try's finally runs only after the lock was actually
              // taken. Calls that lock this handle run one at a time.
              if (licenseHandle == null)
                  licenseHandle = new object ();
              Monitor.Enter (licenseHandle);
              try
              {
                  // DateCreated holds the int that DateNow gives for the current local time. It is
                  // the value bound to the JobJournal DateCreated column.
                  int DateCreated = DateNow (DateTime.Now);
                  // One builder serves two purposes: first the JobJournal insert, then each
                  // parameter's typed insert after it has been cleared.
                  StringBuilder sbins = new StringBuilder(); ;
                  XmlDocument xmldoc = new XmlDocument ();
                  // With no resolver, LoadXml does not fetch external resources that the parameter
                  // document refers to.
                  xmldoc.XmlResolver = null;
                  // Malformed XML throws here, before any connection or transaction exists. The
                  // catch then sets error and returns 0 with nothing to roll back or close.
                  xmldoc.LoadXml (xmlParameters);
                  // xmllist is null when the root element is not Parameters. In that case the loop
                  // below throws after the JobJournal insert, and that insert is rolled back with
                  // the rest.
                  XmlNode xmllist = xmldoc.SelectSingleNode ("/Parameters");
                  // The connection is opened only after the XML has parsed, so invalid input never
                  // takes a connection.
                  cecn = CommandExt.OpenConnection ();
                  DBConnection.Configure (cecn);
                  cetx = CommandExt.BeginTransaction (cecn);
                  #region create JobJournal
                  int journalRecordAdded = 0;
                  int[] output;
                  // The four placeholders are bound by position to userID, jobJournalID,
                  // DateCreated and scheduledByID. That order must match the column list.
                  sbins.Append (@"
insert into JobJournal (UserID,JobJournalID,DateCreated,ScheduledByID)");
                  sbins.Append (@" values (?,?,?,?) ");
                  // InsertResult.Id asks for the new row's identity, which comes back in
                  // output[0].
                  CommandExt.ExecuteInsert (sbins.ToString (),
                      cecn, cetx, CommandExt.InsertResult.Id, out output, userID, jobJournalID, DateCreated,
                      scheduledByID);

                  // This identity is the value the method returns on success. It is also the
                  // JobJournalID written into the source row and into every parameter row.
                  journalRecordAdded = output[0];
                  // The value of sourceType decides where the journal is linked: 0 updates
                  // JobAction where JobActionID equals id, 1 updates JobDependency where
                  // JobDependencyID equals id, and 2 updates JobProfile. Any other value links
                  // nothing, and id goes unused.
                  switch (sourceType)
                  {
                      case 0:
                          CommandExt.ExecuteInsert (
                              @"update JobAction set JobJournalID = ? where JobActionID = ?", cecn, cetx,
                              CommandExt.InsertResult.None, out output, journalRecordAdded, id);
                          break;
                      case 1:
                          CommandExt.ExecuteInsert (
                              @"update JobDependency set JobJournalID = ? where JobDependencyID = ?", cecn,
                              cetx, CommandExt.InsertResult.None, out output, journalRecordAdded, id);
                          break;
                      case 2:
                          // This update has no WHERE clause and takes no id, so every JobProfile
                          // row receives the new JobJournalID.
                          CommandExt.ExecuteInsert (@"update JobProfile set JobJournalID = ?", cecn,
                             cetx, CommandExt.InsertResult.None, out output, journalRecordAdded);
                          break;
                  }
                  #endregion


                  // Each child of the Parameters element is one parameter. Each pass writes one
                  // JobJournalParameters row and one typed value row.
                  foreach (XmlNode element in xmllist.ChildNodes)
                  {
                      // Missing attributes fall back to defaults: Name becomes an empty string,
                      // and IDValue and Type become -1. A non-numeric IDValue or Type makes
                      // Convert.ToInt32 throw, which rolls back the whole journal.
                      string parameterName = XmlExt.GetAttributeValue (element, "Name", "");
                      int parameterID = Convert.ToInt32 (XmlExt.GetAttributeValue (element, "IDValue", "-1"));
                      int parameterType = Convert.ToInt32 (XmlExt.GetAttributeValue (element, "Type", "-1"));
                      // The value is read from the Value attribute of the parameter's Value child
                      // element, not from the element's text.
                      XmlNode parameterNode = element.SelectSingleNode ("Value"); // Value node
                      string parameterValue = XmlExt.GetAttributeValue (parameterNode, "Value", "");
                      int parameterValueType = 0;
                      // Finds the ParameterType row whose ParameterID equals the parameter name
                      // and whose ParameterGroupID equals its Type. For example, Name "From" with
                      // Type 3 looks up ("From", 3).
                      ArrayList result2 =  
                          CommandExt.ExecuteList (
                              @"select ParameterTypeID from ParameterType where ParameterID = ? and ParameterGroupID = ?", cecn, cetx,
                              parameterName, parameterType);
                      // A null result, an empty list or a stored zero all count as not found, and
                      // a new ParameterType row is created for the pair.
                      if (result2 == null || result2.Count == 0 || Convert.ToInt32 (result2[0]) == 0)
                      {
                          CommandExt.ExecuteInsert (
                              @"insert into ParameterType(ParameterID,ParameterGroupID) values (?,?)", cecn, cetx,
                              CommandExt.InsertResult.Id, out output, parameterName, parameterType);
                          // The identity of the new ParameterType row becomes the ParameterTypeID
                          // used for this parameter.
                          parameterValueType = output[0];
                          // A zero identity counts as a failed insert. The exception aborts the
                          // loop and rolls back the journal and all parameters written so far.
                          if (parameterValueType == 0)
                          {
                              throw new Exception (string.Format ("unable to insert parameter {0}", parameterName));
                          }
                      }
                      else
                      {
                          // Existing pairs reuse their stored ParameterTypeID, so each name and
                          // type combination is created at most once.
                          parameterValueType = Convert.ToInt32 (result2[0]);
                      }
                      int jobJournalParametersAdded = 0;

                      // Link row between the journal and the parameter type. Its identity becomes
                      // the key of the typed value row.
                      CommandExt.ExecuteInsert (
                          @"insert into JobJournalParameters (JobJournalID ,ParameterTypeID) values (?,?) ", cecn, cetx,
                          CommandExt.InsertResult.Id, out output, journalRecordAdded, parameterValueType);
                      jobJournalParametersAdded = output[0];
                      // now switch on the value type 
                      object objectValue = null;
                      // sbins still holds the JobJournal insert, or the previous parameter's
                      // statement. Without this Clear the new statement would be appended to that
                      // old text.
                      sbins.Clear ();
                      switch ((FilterComponents.ParameterTypes) parameterType)
                      {
                          case FilterComponents.ParameterTypes.Date:
                              sbins.Append ("insert into JobJournalParameterToDateTime (JobJournalParametersID,Value)");
                              objectValue = ZalriLor.Functions.ToDate (parameterValue);
                              break;
                          case FilterComponents.ParameterTypes.DateList:
                              sbins.Append ("insert into JobJournalParameterToDateTimeList(JobJournalParametersID,Value)");
                              objectValue = Common.ToDateTimeList (parameterValue);
                              break;
                          case FilterComponents.ParameterTypes.Min30Date:
                              sbins.Append ("insert into JobJournalParameterToDateTimeMin(JobJournalParametersID,Value)");
                              objectValue = parameterValue;
                              break;
                          case FilterComponents.ParameterTypes.Double:
                              sbins.Append ("insert into JobJournalParameterToDouble (JobJournalParametersID,Value)");
                              objectValue = ZalriLor.Functions.ToDouble (parameterValue);
                              break;
                          case FilterComponents.ParameterTypes.StringList:
                              sbins.Append ("insert into JobJournalParameterToStringList (JobJournalParametersID,Value)");
                              objectValue = Common.ToStringList (parameterValue);
                              break;
                      }
                      // The values clause is shared by every case. The case branch supplies only
                      // the table and column part in front of it.
                      sbins.Append (" values (?,?)");
                      string sql = sbins.ToString ();
                      // The first placeholder binds the JobJournalParameters identity and the
                      // second binds the converted value.
                      CommandExt.ExecuteInsert (sql, cecn, cetx, CommandExt.InsertResult.None, out output, jobJournalParametersAdded, objectValue);
                  }

                  // result is assigned before the commit. If the commit throws, the catch sets it
                  // back to 0.
                  result = journalRecordAdded;
                  CommandExt.CommitTransaction (cetx);
              }
              finally
              {
                  // Releasing the lock in the inner finally means the rollback and the connection
                  // return in the outer blocks run after other callers may already have entered.
                  Monitor.Exit (licenseHandle);
              }
          }
          catch (Exception ex)
          {
              // The message comes from ex.GetMessage and is passed back to the caller through the
              // ref parameter. Together with the zero result, it tells the caller the call failed.
              error = ex.GetMessage ();
              result = 0;
              if (cetx != null)
                  cetx.Rollback ();
          }
          finally
          {
              // Runs whether the journal was committed or rolled back. It closes the connection
              // and returns it to CommandExt, the same way ResetLicense does.
              if (cecn != null)
              {
                  DBConnection.Close (cecn);
                  CommandExt.ReturnConnection (cecn);
              }
          }
          // On success this is the new JobJournal identity. On any failure, including bad XML, it
          // is 0 and error carries the message.
          return result;
      }
        #endregion
    }
}
