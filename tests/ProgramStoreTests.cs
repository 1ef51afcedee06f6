using System;
using System.IO;
using System.Reflection;
using BReport;
using ZenveTro;

namespace Tests
{
    /// <summary>
    /// A test over a new program store: the local store's default path is
    /// %ProgramData%\ZenveTro\RTDB.sdf, so ProgramData points at a new folder, where Program.Start
    /// makes the store; the folder is removed at the end.
    /// </summary>
    public abstract class ProgramStoreTests : IDisposable
    {
        protected const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "store-" + Guid.NewGuid().ToString("N"));
        private readonly string oldProgramData = Environment.GetEnvironmentVariable("ProgramData");

        protected ProgramStoreTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("ProgramData", dir);
            ZenveTro.Program.Start();
        }

        /// <summary>Signs the store's user Ann in (the store finds a user by the name given to Init in its e-mail column).</summary>
        protected static void SignIn()
        {
            DatabaseContext.GetDatabase().UserSave(-1, "Ann", "Lee", "ann", "pw", "ann@example.org", "<roles />");
            User.Init("ann@example.org");
        }

        /// <summary>Signs in at the login dialog as this user, with the store user's password "pw".</summary>
        internal static void AnswerLogin(frmLogin form, string login)
        {
            form.CurrentLogin = login;
            ((System.Windows.Forms.TextBox)typeof(frmLogin).GetField("txtPassword", Private).GetValue(form)).Text = "pw";
            form.AcceptButton.PerformClick();
        }

        public virtual void Dispose()
        {
            Environment.SetEnvironmentVariable("ProgramData", oldProgramData);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }
    }
}
