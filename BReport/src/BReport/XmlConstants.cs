/// <summary>
/// Element and attribute names of the job, step and condition XML, and the markers of the
/// job-condition descriptions (called as XmlConstants from BReport.Jobs and
/// BReportBase.DataSources).
/// </summary>
internal static class XmlConstants
{
    public const string strXML_JOB = "job";
    public const string strXML_LEVELS = "levels";
    public const string strXML_STEPS = "Steps";
    public const string strXML_STEP = "Step";
    public const string strXML_KEY = "Key";
    public const string strXML_NAME = "Name";
    public const string strXML_DESCRIPTION = "Description";
    public const string strXML_TYPE = "Type";
    public const string strXML_ITEM = "Item";
    public const string strXML_CELL = "Cell";
    public const string strXML_CONDITION_FIXEDSTEP = "FixedStep";
    public const string strXML_REPORT_LISTSOURCE = "ListSource";
    public const string strXML_REPORT_JOB_BEGIN_CONDITION = "<JobCondition>";
    public const string strXML_REPORT_END_CONDITION = "</JobCondition>";
    public const string strXML_REPORT_JOB_BEGIN_CONDITION_ACTION_GOTO = "GoTo";
    public const string strXML_REPORT_JOB_BEGIN_FIRSTSTEP = "FirstStep";
    public const string strXML_REPORT_JOB_BEGIN_NEXTSTEP = "NextStep";
    public const string strXML_REPORT_JOB_BEGIN_CURRENTSTEP = "CurrentStep";
    public const string strXML_REPORT_JOB_BEGIN_PREVIOUSSTEP = "PreviousStep";
    public const string strXML_REPORT_JOB_BEGIN_LASTSTEP = "LastStep";
    public const string strXML_REPORT_JOB_BEGIN_EXIT = "Exit";
    public const string strXML_REPORT_JOB_BEGIN_EXITJOB = "ExitJob";
}
