using System.Reflection;
using BReport.Jobs;
using Xunit;
using ZenveTro;

namespace Tests
{
    /// <summary>
    /// The checks of the job-step editor (frmJobStep) before it takes a step.
    /// </summary>
    public class JobFormTests
    {
        [Fact]
        public void AStepWithoutANameIsRefusedAndANamedOneIsTaken()
        {
            JobStep step = new JobStep();
            using (frmJobStep form = new frmJobStep { Data = step })
            {
                MethodInfo validateStart = typeof(frmJobStep).GetMethod("ValidateStart", BindingFlags.NonPublic | BindingFlags.Instance);
                object[] args = { "" };
                Assert.False((bool)validateStart.Invoke(form, args));
                Assert.Contains(RToolsStrs.NameNotSet, (string)args[0]);

                Control("edtName", form).Text = "Sales";
                args[0] = "";
                Assert.True((bool)validateStart.Invoke(form, args));
                Assert.Equal("Sales", step.Name);
            }
        }

        private static System.Windows.Forms.Control Control(string name, frmJobStep form)
        {
            return (System.Windows.Forms.Control)typeof(frmJobStep).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
