using System.Xml;

namespace BReport.Jobs
{
    public partial class GoToStepData
    {
        /// <summary>
        /// The goto element XMLNodeSet reads back: the step key and the fixed step.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute(XmlConstants.strXML_KEY, this.StepKey ?? "");
            element.SetAttribute(XmlConstants.strXML_CONDITION_FIXEDSTEP, ((int)this.FixedStepKey).ToString());
            return element;
        }
    }
}
