namespace BReport.Interfaces
{
    public partial interface IParametersOwner
    {
        /// <summary>
        /// The variables of the master job the owner runs in (name: the SQL statement that gives the
        /// variable's value); null outside a job run.
        /// </summary>
        Col.BListCollection MasterJobDSpecBuilder { get; set; }
    }
}
