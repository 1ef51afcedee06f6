using System;
using System.IO;

namespace ZenveTro
{
    public sealed partial class Functions
    {
        /// <summary>The name of this machine, as the store registers it (frmMain.cs:393).</summary>
        public static string GetWorkstationName()
        {
            return Environment.MachineName;
        }

        /// <summary>The account the program runs for.</summary>
        public static string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>The program's data folder (beside the local store); made when missing.</summary>
        public static string GetDataPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZenveTro");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Adds a line to a message text (checkLicenses collects its expiry lines so).</summary>
        public static string AddMessage(string messages, string message)
        {
            return string.IsNullOrEmpty(messages) ? message : messages + Environment.NewLine + message;
        }

        public static string checkNull(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }
    }
}
