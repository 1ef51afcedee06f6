// dsDocumentsData: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the tables, columns and members the callers use are here; no XML schema serialization code.
// Tables derive from DataTable and enumerate their typed rows (TypedTableBase<T> lives in System.Data.DataSetExtensions, not referenced).
// Callers use the DataSet only as a whole (GetFolderData); no table of it is named in the tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace RTShared.RTDataSets
{
    public partial class dsDocumentsData : DataSet
    {
        public dsDocumentsData()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public override DataSet Clone()
        {
            dsDocumentsData cln = (dsDocumentsData)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
        }

        private void InitClass()
        {
            this.DataSetName = "dsDocumentsData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsDocumentsData.xsd";
            this.EnforceConstraints = true;
        }
    }
}
