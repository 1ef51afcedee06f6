/*
 * Holds the record selection settings for one report: the formula text, whether to use it, and the
 * ReportDocument it came from. XMLNodeSet loads the formula and the flag from saved XML.
 * CreateControl builds the RecordFormula panel that edits these values and links it back to this
 * object.
 */
using System;
using BReport;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ElleNex;
using ZalriLor;
using BReport.Interfaces;
using CrystalDecisions.CrystalReports.Engine;

namespace RTCrystalReports2011
{
    #region RecordFormulaData
    public sealed partial class RecordFormulaData : BReportSettingsData
    { 
        private ReportDocument m_ReportObject;
        private string m_RecordSelectionFormula;
        private bool m_UseFormula;

        /// <summary>
        /// The title, position 0 and the "RecordFormula" key identify this settings page.
        /// </summary>
        public RecordFormulaData()
        {
            this.Title = "Record Selection";
            this.Position = 0;
            this.ReportObjectKey = "RecordFormula";
        }

        #region "-- PROPERTIES EXPOSED --"

        /// <summary>
        /// Set by the panel's Insert button to the report's ReportDocument when it reads the
        /// formula.
        /// </summary>
        internal ReportDocument ReportObject
        {
            get
            {
                return this.m_ReportObject;
            }
            set
            {
                this.m_ReportObject = value;
            }
        }

        internal string Formula
        {
            get
            {
                return this.m_RecordSelectionFormula;
            }
            set
            {
                this.m_RecordSelectionFormula = value;
            }
        }

        internal bool UseFormula
        {
            get
            {
                return this.m_UseFormula;
            }
            set
            {
                this.m_UseFormula = value;
            }
        }

        #endregion

        #region "-- XML SAVING AND LOADING --"

        public override bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool okay = false;

            try
            {
                // Base settings are loaded first, then this page's two child nodes.
                base.XMLNodeSet(node, password, options);

                //LOAD FORMULA:
                this.Formula = XMLHelper.GetNodeInnerText(node, "RecordFormula", "");
                // A missing node gives "False". Text that Convert.ToBoolean cannot parse throws,
                // and the error goes to Errors.Handle; Formula is already loaded by then.
                this.UseFormula = Convert.ToBoolean(XMLHelper.GetNodeInnerText(node, "UseRecordFormula", "False"));
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Configuration, "", false, false);
            }

            return okay;
        }

        /// <summary>
        /// Assigning ParentObject fills the new panel from this data; the panel is also kept in
        /// RecordFormulaWindow.
        /// </summary>
        public override BReportSettingsControl CreateControl()
        {
            RecordFormula ctl = new RecordFormula();
            ctl.ParentObject = this;

            //Provide a reference to this control, so that we may call it directly later
            this.RecordFormulaWindow = ctl;

            return ctl;
        }

        #endregion
    }
    #endregion
}
