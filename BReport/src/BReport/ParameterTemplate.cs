using System;
using RTShared;
using RTShared.RTDataSets;

namespace BReport
{
    /// <summary>
    /// A saved set of parameter values of a report or a job, with the roles and users it is
    /// shared with; kept in the store as XML (ParameterTemplateDataSave/ParameterTemplateDataGet).
    /// </summary>
    public class ParameterTemplate
    {
        public ParameterTemplate()
        {
            Caption = "";
            Variables = "";
        }

        public int Id { get; set; }

        public string Caption { get; set; }

        /// <summary>
        /// The report or job the template belongs to.
        /// </summary>
        public int ParentId { get; set; }

        public ParametersOwnerTypeList ParentTypeId { get; set; }

        /// <summary>
        /// The parameter values as XML.
        /// </summary>
        public string Variables { get; set; }

        public int Flags { get; set; }

        public DateTime LastModified { get; private set; }

        public dsParameterTemplateData.RolesDataTable Roles { get; set; }

        public dsParameterTemplateData.UsersDataTable Users { get; set; }

        /// <summary>
        /// Saves the template for the user (a new one when Id is 0) with the roles and users it is
        /// shared with (permissions XML).
        /// </summary>
        public bool Save(int userID, string permissions)
        {
            return DBTraffic.ParameterTemplateSave(Id, userID, 0, Caption, permissions, Variables, Flags, ParentId, ParentTypeId);
        }

        /// <summary>
        /// Reads the template with this Id back from the store.
        /// </summary>
        public bool Load(int id)
        {
            string name = "";
            string data = "";
            DateTime lastModified = DateTime.MinValue;
            int lastModifiedBy = 0;
            int flags = 0;
            dsParameterTemplateData ds = DBTraffic.ParameterTemplateGet(id, ref name, ref data, ref lastModified, ref lastModifiedBy, ref flags);
            if (ds == null)
                return false;
            Id = id;
            Caption = name;
            Variables = data;
            LastModified = lastModified;
            Flags = flags;
            Roles = ds.Roles;
            Users = ds.Users;
            return true;
        }
    }
}
