namespace BDataManager.Interfaces
{
    public interface ITableColumnsOwner
    {
        ColumnsCollection ResultColumns { get; set; }

        /// <summary>
        /// Must be kept in step with ResultColumns whenever candidate ID input columns are present.
        /// </summary>
        bool HasInputForID { get; set; }    // if we support candidate inputforid, we need this flag to know that we have resultsidnewdatacandidate columns
    }

}
