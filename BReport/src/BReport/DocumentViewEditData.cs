using ZalriLor;

namespace BReport
{
    /// <summary>
    /// How the program opens one document file type: the system's viewer and editor for the
    /// extension and the ones set to overwrite them.
    /// </summary>
    public class DocumentViewEditData
    {
        public DocumentViewEditData()
        {
            Extension = "";
            Description = "";
        }

        public string Extension { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// A type the system registers (not added by the user).
        /// </summary>
        public bool IsSystem { get; set; }

        /// <summary>
        /// A viewer or an editor is known for the type.
        /// </summary>
        public bool IsDefined
        {
            get
            {
                return !string.IsNullOrEmpty(SystemViewerPath) || !string.IsNullOrEmpty(SystemEditorPath)
                    || !string.IsNullOrEmpty(OverwriteViewerPath) || !string.IsNullOrEmpty(OverwriteEditorPath);
            }
        }

        public string SystemEditorPath { get; set; }

        public string SystemViewerPath { get; set; }

        public TriStateBoolean SystemIsPlainText { get; set; }

        public TriStateBoolean SystemIsRtf { get; set; }

        public string OverwriteEditorPath { get; set; }

        public string OverwriteViewerPath { get; set; }

        public bool OverwriteIsPlainText { get; set; }

        public bool OverwriteIsRtf { get; set; }
    }

    /// <summary>
    /// Access to the program's data objects as the document forms use it.
    /// </summary>
    public static class DataObjects
    {
        public static class Document
        {
            /// <summary>
            /// The values of a document file type.
            /// </summary>
            public static class FileType
            {
                public static DocumentViewEditData Create() { return new DocumentViewEditData(); }
                public static bool IsSystem(DocumentViewEditData data) { return data.IsSystem; }
                public static string GetExtension(DocumentViewEditData data) { return data.Extension; }
                public static void SetExtension(DocumentViewEditData data, string value) { data.Extension = value; }
                public static string GetDescription(DocumentViewEditData data) { return data.Description; }
                public static void SetDescription(DocumentViewEditData data, string value) { data.Description = value; }
                public static string GetSystemEditorPath(DocumentViewEditData data) { return data.SystemEditorPath; }
                public static void SetSystemEditorPath(DocumentViewEditData data, string value) { data.SystemEditorPath = value; }
                public static string GetSystemViewerPath(DocumentViewEditData data) { return data.SystemViewerPath; }
                public static void SetSystemViewerPath(DocumentViewEditData data, string value) { data.SystemViewerPath = value; }
                public static TriStateBoolean GetSystemIsPlainText(DocumentViewEditData data) { return data.SystemIsPlainText; }
                public static void SetSystemIsPlainText(DocumentViewEditData data, TriStateBoolean value) { data.SystemIsPlainText = value; }
                public static TriStateBoolean GetSystemIsRtf(DocumentViewEditData data) { return data.SystemIsRtf; }
                public static void SetSystemIsRtf(DocumentViewEditData data, TriStateBoolean value) { data.SystemIsRtf = value; }
                public static string GetOverwriteEditorPath(DocumentViewEditData data) { return data.OverwriteEditorPath; }
                public static void SetOverwriteEditorPath(DocumentViewEditData data, string value) { data.OverwriteEditorPath = value; }
                public static string GetOverwriteViewerPath(DocumentViewEditData data) { return data.OverwriteViewerPath; }
                public static void SetOverwriteViewerPath(DocumentViewEditData data, string value) { data.OverwriteViewerPath = value; }
                public static bool GetOverwriteIsPlainText(DocumentViewEditData data) { return data.OverwriteIsPlainText; }
                public static void SetOverwriteIsPlainText(DocumentViewEditData data, bool value) { data.OverwriteIsPlainText = value; }
                public static bool GetOverwriteIsRtf(DocumentViewEditData data) { return data.OverwriteIsRtf; }
                public static void SetOverwriteIsRtf(DocumentViewEditData data, bool value) { data.OverwriteIsRtf = value; }
            }

            public static class FileTypeValidations
            {
                /// <summary>
                /// A file type needs an extension.
                /// </summary>
                public static bool Validate(DocumentViewEditData data)
                {
                    return data != null && !string.IsNullOrEmpty(data.Extension);
                }
            }
        }
    }
}
