using BReport;

namespace ZenveTro
{
    /// <summary>
    /// The settings of the program's document list, as the settings dialog keeps them
    /// (AppSettings.Documents, entry 0); read anew each time, so a change made there is seen.
    /// </summary>
    internal sealed class DocumentOptions
    {
        private DocumentListSettings _settings;

        private DocumentOptions(DocumentListSettings settings)
        {
            _settings = settings;
        }

        public static DocumentOptions Current
        {
            get
            {
                System.Collections.Generic.List<string> documents = AppSettings.GetInstance().Documents;
                return new DocumentOptions(documents != null && documents.Count > 0 && !string.IsNullOrEmpty(documents[0])
                    ? new DocumentListSettings(documents[0], "", 0) : new DocumentListSettings());
            }
        }

        /// <summary>The focused document's viewer is shown beside the list.</summary>
        public bool PreviewEnabled
        {
            get { return _settings.ShowViewer; }
        }
    }
}
