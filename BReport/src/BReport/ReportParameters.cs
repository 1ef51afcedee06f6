using RTShared;
using RTShared.RTDataSets;
using ZalriLor;

namespace BReport
{
    /// <summary>
    /// The saved parameter sets (parameter templates) of a report or job that the current user
    /// may use.
    /// </summary>
    public static class ReportParameters
    {
        public static dsMiscData.ParameterTemplatesListDataTable Load(int ownerId, ParametersOwnerTypeList ownerType)
        {
            User user = User.GetInstance();
            return DBTraffic.ParameterTemplateListGet(user != null ? user.ID : 0, TriStateBoolean.Unknown, TriStateBoolean.Unknown, ownerId, ownerType, false, false);
        }
    }
}
