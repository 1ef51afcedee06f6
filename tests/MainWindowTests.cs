using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using App.Singletons;
using BReport;
using ZenveTro;
using Activities = RTShared.Activities;

namespace Tests
{
    /// <summary>
    /// The main window on a new local store, unlicensed, with a store user signed in: the tests of
    /// its trees and views call its own handlers. Every other window it opens is noted in seen (by
    /// type) and closed; the item dialog's name is kept in shownName, and it gets the name
    /// answerName and OK (Cancel when null).
    /// </summary>
    public abstract class MainWindowTests : ProgramStoreTests
    {
        protected readonly frmMain form;
        private readonly Timer timer = new Timer();
        protected readonly List<string> seen = new List<string>();
        protected string answerName, shownName;

        protected MainWindowTests()
        {
            LicenseManager.Load("");
            SignIn();
            form = new frmMain();
            typeof(frmMain).GetMethod("JoinLayoutNames", Private).Invoke(form, null);
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                var open = new List<Form>();
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                {
                    if (f is frmMain) continue;
                    seen.Add(f.GetType().Name);
                    frmItem item = f as frmItem;
                    if (item != null) shownName = item.ItemName;
                    if (item != null && answerName != null) { item.ItemName = answerName; f.DialogResult = DialogResult.OK; }
                    else f.DialogResult = DialogResult.Cancel;
                    f.Close();
                }
            };
            timer.Start();
        }

        public override void Dispose()
        {
            timer.Dispose();
            form.Dispose();
            base.Dispose();
        }

        protected T Field<T>(string name) { return (T)typeof(frmMain).GetField(name, Private).GetValue(form); }
        protected object Call(string method, params object[] args) { return typeof(frmMain).GetMethod(method, Private).Invoke(form, args); }
        protected void View(Activities activity) { typeof(frmMain).GetProperty("activeView", Private).SetValue(form, activity, null); }
    }
}
