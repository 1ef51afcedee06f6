using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Xml;
using Security;
using Xunit;
using ZalriLor;
using ZalriLor.Algorithms;
using ZalriLor.Encrypt;

namespace Tests
{
    public class ZalriLorTests
    {
        [Fact]
        public void AesRoundTripsAndAWrongPasswordDoesNotReadIt()
        {
            string cipher = AES.Encrypt("secret text", "pass");
            Assert.NotEqual("secret text", cipher);
            Assert.Equal("secret text", AES.Decrypt(cipher, "pass"));
            // A wrong key fails its padding check, or (1 time in 256) reads as other bytes.
            string wrong = null;
            try { wrong = AES.Decrypt(cipher, "other"); } catch (Exception) { }
            Assert.NotEqual("secret text", wrong);
            Assert.Equal("Holk", AES.DecryptInt(AES.EncryptInt("Holk", "pass"), "pass"));
            Assert.Equal("", AES.DecryptInt("12", "pass"));
        }

        [Fact]
        public void DomainUserKeepsItsPasswordEncryptedInXml()
        {
            DomainUser user = new DomainUser("ann", "pw1", "office");
            XmlDocument doc = new XmlDocument();
            XmlElement node = user.XMLNodeGet(doc, "User", "key", 0);
            Assert.NotEqual("pw1", node.GetAttribute("Pass"));
            Assert.Equal("pw1", AES.Decrypt(node.GetAttribute("Pass"), "key"));

            DomainUser read = new DomainUser(node.OuterXml, "key", 0);
            Assert.Equal("ann", read.UserName);
            Assert.Equal("office", read.Domain);
            Assert.Equal("pw1", AES.Decrypt(read.XMLNodeGet(doc, "User", "key2", 0).GetAttribute("Pass"), "key2"));
        }

        [Fact]
        public void Crc32IsTheStandardChecksum()
        {
            Assert.Equal(0xCBF43926u, CRC32.Get("123456789"));
            Assert.Equal(CRC32.Get("123456789"), Functions.GetCRC32("123456789"));
        }

        [Fact]
        public void RelativeDatesAreParsedAndApplied()
        {
            DateTime date = RelativeDate.GetAbsoluteValue("5d");
            Assert.Equal(DateTime.Now.AddDays(5).Date, date.Date);
            // A planned time is the time of that day.
            Assert.Equal(DateTime.Today.AddDays(5).AddHours(8).AddMinutes(30), RelativeDate.GetAbsoluteValue("5d8h30n"));
            Assert.Equal(new DateTime(1900, 1, 1), RelativeDate.GetAbsoluteValue(""));

            RelativeDate week = new RelativeDate("2v1w");
            week.GetData();
            Assert.Equal(RelativeDate.RelativeDateTypes.Week, week.RelativeDateType);
            Assert.Equal(2, week.DayWeek);
            Assert.Equal(1, week.Week);
            Assert.Equal("2v1w", week.GetRelativeValue());

            // A day of a month, and the last day, are rebuilt as they were read.
            foreach (string value in new[] { "5z2m", "-1z2m" })
            {
                RelativeDate month = new RelativeDate(value);
                month.GetData();
                Assert.Equal(value, month.GetRelativeValue());
            }
        }

        [Fact]
        public void XmlHelperWritesAndReadsAttributes()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement elm = doc.CreateElement("Item");
            Assert.True(XMLHelper.AppendNonEmptyAttribute(doc, ref elm, "Name", "Report"));
            XMLHelper.AppendNonEmptyAttribute(doc, ref elm, "Empty", "");
            Assert.True(XMLHelper.AppendAttribute(doc, ref elm, "Count", 7, null));
            Assert.Equal("Report", XMLHelper.GetAttributeValue(elm, "Name", ""));
            Assert.Equal(7, XMLHelper.GetAttributeValue(elm, "Count", 0));
            Assert.False(elm.HasAttribute("Empty"));
            Assert.Equal(3, XMLHelper.GetAttributeValue(elm, "Missing", 3));
            Assert.Equal("a&lt;b&amp;c&gt;", XMLHelper.CorrectXMLString("a^1b^c~"));
        }

        [Fact]
        public void SafeFilesAreCreatedFreeMovedAndDeleted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zl" + Guid.NewGuid().ToString("N"));
            string first = BSafeFile.CreateFreeFile(folder, "Report", ".txt", "0", false);
            string second = BSafeFile.CreateFreeFile(folder, "Report", ".txt", "0", false);
            Assert.True(File.Exists(first));
            Assert.Equal(Path.Combine(folder, "Report1.txt"), second);

            string moved = Path.Combine(folder, "sub", "Moved.txt");
            Assert.True(BSafeFile.Move(second, moved, false));
            Assert.False(File.Exists(second));
            Assert.True(BSafeFile.DeleteFile(moved));
            Assert.False(BSafeFile.DeleteFile(moved));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ALogWhoseFolderIsGoneFailsInsteadOfWaiting()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zl" + Guid.NewGuid().ToString("N"));
            Log log = new Log(Path.Combine(folder, "run.log"));
            Directory.Delete(folder, true);
            System.Threading.Tasks.Task<bool> write = System.Threading.Tasks.Task.Run(() => log.WriteToLogFile("entry", true));
            Assert.True(write.Wait(5000));
            Assert.False(write.Result);
        }

        [Fact]
        public void SettingsAreStoredAndReadBack()
        {
            string name = @"Tests\Value" + Guid.NewGuid().ToString("N");
            Assert.Equal("none", Functions.GetSetting(name, "none"));
            Assert.True(Functions.SetSetting(name, "stored"));
            Assert.Equal("stored", Functions.GetSetting(name, "none"));
        }

        [Fact]
        public void BackgroundWorkersRunAndReportCompletionOnce()
        {
            BWorkersCollection workers = BWorkersCollection.GetInstance();
            ManualResetEvent done = new ManualResetEvent(false);
            string completedGroup = null;
            workers.Completed += (key, group, sender, e, cancelled) => { if (key == "job1") { completedGroup = group; done.Set(); } };

            BackgroundWorker worker = workers.CreateItem("job1", "reports");
            int result = 0;
            worker.DoWork += (s, e) => result = 42;
            worker.RunWorkerAsync();
            Assert.True(done.WaitOne(5000));
            Assert.Equal(42, result);
            Assert.Equal("reports", completedGroup);
        }

        [Fact]
        public void RemovingARunningWorkerOnTheUIThreadWaitsForItAndEnds()
        {
            bool removed = false;
            Thread ui = new Thread(() =>
            {
                // The worker's completion is posted to this thread, as it is to the program's UI thread.
                SynchronizationContext.SetSynchronizationContext(new ThisThreadContext());
                BackgroundWorker worker = BWorkersCollection.GetInstance().CreateItem("job2", "reports");
                worker.DoWork += (s, e) => { while (!worker.CancellationPending) Thread.Sleep(10); };
                worker.RunWorkerAsync();
                removed = BWorkersCollection.GetInstance().RemoveItem("job2");
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(10000));
            Assert.True(removed);
        }

        /// <summary>Posts to the thread that made it, through its message queue.</summary>
        private sealed class ThisThreadContext : SynchronizationContext
        {
            private readonly System.Windows.Forms.Control control = new System.Windows.Forms.Control();
            public ThisThreadContext() { control.CreateControl(); }
            public override void Post(SendOrPostCallback d, object state) { control.BeginInvoke(d, state); }
        }

        [Fact]
        public void OutputFormatsReadTheirListAndDefault()
        {
            OutputFormats formats = new OutputFormats(
                "<ListOfFormats><F Name='PDF' Key='1' Extension='pdf'/><F Name='Excel' Key='2' Extension='xls' IsDefault='1'/>" +
                "<F Name='Screen' Key='3' IsFile='1'/><F Name='Dup' Key='1'/></ListOfFormats>");
            Assert.Equal(3, formats.Count);
            Assert.Equal("Excel", formats.DefaultFormat.Name);
            Assert.Equal("PDF", formats[1].Name);
            Assert.False(formats[3].IsFile);
            Assert.Equal("PDF", formats.GetByFileExtension("pdf").Name);

            // With no format flagged as default, the first one read is the default.
            OutputFormats plain = new OutputFormats("<ListOfFormats><F Name='PDF' Key='1' Extension='pdf'/><F Name='Excel' Key='2' Extension='xls'/></ListOfFormats>");
            Assert.Equal("PDF", plain.DefaultFormat.Name);
        }

        [Fact]
        public void RoundedTimeSpanAndValidationError()
        {
            Assert.Equal("00:00:00.002", new RoundedTimeSpan(15678, 3).ToString());
            Assert.Throws<ArgumentException>(() => new RoundedTimeSpan(1, -1));
            // A run of more than a day, as the run's alert shows its duration.
            Assert.Equal("1.02:03:04", new RoundedTimeSpan(new TimeSpan(1, 2, 3, 4).Ticks, 0).ToString());

            ValidationError error = new ValidationError();
            Assert.False(error.SetErrorWhenEmptyValue("text", "Name {0}", ErrorTypes.Warning));
            Assert.True(error.SetErrorWhenEmptyValue(" ", "Name is needed", ErrorTypes.Warning));
            Assert.Equal(ErrorTypes.Warning, error.ErrorType);
        }
    }
}
