namespace ElleNex
{
    /// <summary>
    /// The delivery data a dialog hands to the panel and takes back from it.
    /// </summary>
    public partial class BOutputFileData
    {
        /// <summary>
        /// Keeps the data and shows it; null clears the panel.
        /// </summary>
        public bool SetOutputFilesXMLData(LocalFileData data)
        {
            FileData = data;
            return data == null ? DataReset(true) : DataSet(data);
        }

        /// <summary>
        /// Reads the panel (DataGet) into FileData: the given data object takes the entered values,
        /// or becomes the read object when none was given. The messages of the failed checks are
        /// added to error; true when there is none.
        /// </summary>
        public bool ValidData(ref string error)
        {
            LocalFileData entered = DataGet(ref error);
            if (entered == null)
                return false;

            if (_fileData == null)
            {
                _fileData = entered;
            }
            else
            {
                _fileData.FileName = entered.FileName;
                _fileData.FormulaForFileName = entered.FormulaForFileName;
                _fileData.FileFormatName = entered.FileFormatName;
                _fileData.FileFormatSubType = entered.FileFormatSubType;
                _fileData.IfExist = entered.IfExist;
                _fileData.Compress = entered.Compress;
                _fileData.History = entered.History;
                _fileData.Description = entered.Description;
                _fileData.IDPropertyOwner = entered.IDPropertyOwner;
                _fileData.IDParentEntity = entered.IDParentEntity;
                _fileData.IDParent = entered.IDParent;
                _fileData.IMID = entered.IMID;
            }
            return string.IsNullOrEmpty(error);
        }
    }
}
