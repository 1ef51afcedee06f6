using System.Collections.Generic;

namespace BDataManager
{
    /// <summary>
    /// Delivery of produced files to their targets.
    /// </summary>
    public static class FileProcess
    {
        /// <summary>
        /// Uploads file to the SharePoint delivery: name holds "{0}" where the directory goes (after the
        /// sub site); with keepFileName the uploaded file keeps the local file's name. An existing target
        /// is replaced when ifExist says Replace or Overwrite (or when none is given). The column values
        /// are not written (the site keeps files only).
        /// </summary>
        public static bool UploadToSharePointServer(DalviRex.SharePointFileData data, string name, string directory, string file, IDictionary<string, object> values, ElleNex.IfExist ifExist, bool keepFileName)
        {
            if (!string.IsNullOrEmpty(directory) && !directory.EndsWith("/"))
                directory += "/";
            string target = name.Replace("{0}", directory);
            if (keepFileName)
                target = target.Substring(0, target.LastIndexOf('/') + 1) + System.IO.Path.GetFileName(file);
            bool overwrite = ifExist == null || ifExist.Action == ElleNex.IfExist.IfExistAction.Replace || ifExist.Action == ElleNex.IfExist.IfExistAction.Overwrite;
            return data.UploadFile(file, target, overwrite);
        }
    }
}
