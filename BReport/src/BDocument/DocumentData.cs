using BDataManager;
using BReport;
using Microsoft.Win32;

namespace BDocument
{
    /// <summary>
    /// How documents of a file type are opened.
    /// </summary>
    public static class DocumentData
    {
        /// <summary>
        /// The viewer and editor the system registers for the extension (its shell open and edit
        /// commands); null for a file without an extension.
        /// </summary>
        public static DocumentViewEditData GetDocumentTypeInfo(ConnectionData connection, string extension)
        {
            if (string.IsNullOrEmpty(extension))
                return null;
            DocumentViewEditData data = new DocumentViewEditData();
            data.Extension = extension;
            data.SystemViewerPath = ShellCommand(extension, "open");
            data.SystemEditorPath = ShellCommand(extension, "edit");
            data.IsSystem = data.IsDefined;
            return data;
        }

        private static string ShellCommand(string extension, string verb)
        {
            using (RegistryKey type = Registry.ClassesRoot.OpenSubKey("." + extension))
            {
                string progId = type == null ? null : type.GetValue("") as string;
                if (string.IsNullOrEmpty(progId))
                    return "";
                using (RegistryKey command = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\" + verb + @"\command"))
                    return command == null ? "" : (command.GetValue("") as string ?? "");
            }
        }
    }
}
