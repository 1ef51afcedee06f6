using ValueFromFunction = BDataManager.ValueFromFunction;

namespace ElleNex
{
    /// <summary>
    /// The options of an e-mail delivery that the e-mail dialog edits besides the server: its own
    /// subject, the encryption method and how long the files are kept (hours).
    /// </summary>
    public partial class EmailSettings
    {
        private ValueFromFunction _vffSubject = new ValueFromFunction();
        private ValueFromFunction _vffEncryptionMethod = new ValueFromFunction();
        private ValueFromFunction _vffRetentionTime = new ValueFromFunction();

        public ValueFromFunction Subject
        {
            get { return _vffSubject; }
            set { _vffSubject = value; }
        }

        public ValueFromFunction EncryptionMethod
        {
            get { return _vffEncryptionMethod; }
            set { _vffEncryptionMethod = value; }
        }

        public ValueFromFunction RetentionTime
        {
            get { return _vffRetentionTime; }
            set { _vffRetentionTime = value; }
        }
    }
}
