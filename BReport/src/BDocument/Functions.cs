using System.IO;

namespace BDocument
{
    public static class Functions
    {
        public static class Utility
        {
            /// <summary>
            /// The extension of the file name without its dot, in lower case; empty when it has none.
            /// </summary>
            public static string FileNameExtension(string fileName)
            {
                return Path.GetExtension(fileName ?? "").TrimStart('.').ToLowerInvariant();
            }
        }
    }
}
