using System;
using System.IO;
using System.Reflection;
using BDocumentsUI;
using BReport;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data a new document is filed with (BReport BDocumentsUI frmNewDocumentData): the chosen
    /// document type's properties as parameters, the attachment name, and the OK check.
    /// </summary>
    public class NewDocumentDataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "newdoc-" + Guid.NewGuid().ToString("N"));

        public NewDocumentDataTests()
        {
            Directory.CreateDirectory(dir);
            DB.DocumentStorePath = Path.Combine(dir, "Documents");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(owner, args);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void TheChosenTypesPropertiesBecomeParametersAndTheNameLosesItsDiacritics()
        {
            BDocumentProperties type = new BDocumentProperties { Description = "Invoice", AttachmentName = "" };
            type.Add(new BDocumentProperty { Key = "Number", Caption = "Number", DefaultValue = "42", ID = 1,
                Parameter = new FilterComponents.Parameter { ParameterType = FilterComponents.ParameterTypes.Text } });
            int id = BDocumentTypesAdapter.Save(type);

            using (frmNewDocumentData form = new frmNewDocumentData { DocumentName = "Čapek.pdf", DocumentFolderData = new DocumentFolderData() })
            {
                Call(form, "Fill", id);

                BFilter.Items items = Field<BFilter.BContainer>(form, "componentContainer1").Parameters;
                Assert.Single(items);
                Assert.Equal("Number", items[0].Parameter.Name);
                Assert.Equal("42", Convert.ToString(items[0].Parameter.Value));
                Assert.Equal("Capek.pdf", Field<DevExpress.XtraEditors.TextEdit>(form, "txtAttachmentName").Text);
            }
        }

        [Fact]
        public void OkHoldsOnlyWhenTheScannedFileIsInTheStore()
        {
            using (frmNewDocumentData form = new frmNewDocumentData { DocumentName = "scan.pdf" })
            {
                Field<DevExpress.XtraEditors.TextEdit>(form, "txtAttachmentName").Text = "scan.pdf";
                Assert.False((bool)Call(form, "CheckAttachmentName"));

                string file = Path.Combine(dir, "scan.pdf");
                File.WriteAllText(file, "%PDF");
                DB.DocumentTransactions.Add(file, "scan.pdf", DB.DocumentSources.ScannedFile, "");
                Assert.True((bool)Call(form, "CheckAttachmentName"));
            }
        }
    }
}
