using System;
using System.Xml;
using ZalriLor.Interfaces;

namespace ElleNex
{
    /// <summary>
    /// Where a report's output goes. Values are flags so that a delivery list can be filtered by a
    /// set of types (DeliveryList.AddItems).
    /// </summary>
    [Flags]
    public enum DeliveryFileTypes
    {
        None = 0,
        LocalNetworkFile = 1,
        Local = LocalNetworkFile,
        HyperLink = 2,
        EmailAttachment = 4,
        Email = 8,
        DMFile = 16,
        JobOutputFile = 32,
        SharePointFile = 64,
        ECMS = 128,
        SQL = 256,
        Xlsx = 512,
        ExternalUploadAutomaticNaming = 1024
    }

    /// <summary>
    /// The object a delivery list belongs to.
    /// </summary>
    public enum DeliveryListParentTypes
    {
        Unknown,
        Report,
        Job,
        JobStep,
        Email,
        Selector
    }

    /// <summary>
    /// A delivery entry that DeliveryList writes to XML through ZalriLor.XmlSerialization.
    /// </summary>
    public interface IDelivery
    {
        DeliveryFileTypes FileType { get; }
    }

    /// <summary>
    /// What to do when the target of a delivery already exists.
    /// </summary>
    public class IfExist : IXMLSupport
    {
        public enum IfExistAction
        {
            Replace,
            Overwrite,
            FindFirstFree,
            AddAsWorkSheet,
            SubName,
            Merge,
            CreateNewVersion,
            DoNothing
        }

        public IfExist()
        {
        }

        public IfExistAction Action { get; set; }

        /// <summary>
        /// Name of the worksheet added when Action is AddAsWorkSheet.
        /// </summary>
        public string SubName { get; set; }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            return ZalriLor.XmlSerialization.SaveToXML(this, xmlDoc, name, password, options) as XmlElement;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            return ZalriLor.XmlSerialization.LoadFromXML(this, node, password, options);
        }
    }

    /// <summary>
    /// One entry of a delivery list. The list is ordered by Number.
    /// </summary>
    public partial class DeliveryData : IDelivery, IComparable<DeliveryData>, ICloneable
    {
        private string _key = Guid.NewGuid().ToString();

        public DeliveryData()
        {
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public int Number { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public Guid IMID { get; set; }

        /// <summary>
        /// The delivery type; set by each kind of delivery in its constructor.
        /// </summary>
        public DeliveryFileTypes DeliveryFileType { get; set; }

        public DeliveryFileTypes FileType
        {
            get { return DeliveryFileType; }
        }

        public DeliveryListParentTypes ParentObjectType { get; set; }

        public int CompareTo(DeliveryData other)
        {
            return other == null ? 1 : Number.CompareTo(other.Number);
        }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A report output written to a local or network file.
    /// </summary>
    public partial class LocalFileData : DeliveryData, IXMLSupport
    {
        public LocalFileData()
        {
            DeliveryFileType = DeliveryFileTypes.LocalNetworkFile;
            IfExist = new IfExist();
            Compress = new Compress();
            History = new History();
        }

        public string FileName { get; set; }

        public string FormulaForFileName { get; set; }

        public string FileFormatName { get; set; }

        public int FileFormatSubType { get; set; }

        public IfExist IfExist { get; set; }

        public Compress Compress { get; set; }

        public History History { get; set; }

        public string IDPropertyOwner { get; set; }

        public string IDParentEntity { get; set; }

        public string IDParent { get; set; }

        public override object Clone()
        {
            LocalFileData copy = (LocalFileData)base.Clone();
            copy.IfExist = new IfExist { Action = IfExist.Action, SubName = IfExist.SubName };
            copy.Compress = new Compress { Type = Compress.Type, Password = Compress.Password };
            return copy;
        }

        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            return ZalriLor.XmlSerialization.SaveToXML(this, xmlDoc, name, password, options) as XmlElement;
        }

        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            return ZalriLor.XmlSerialization.LoadFromXML(this, node, password, options);
        }
    }

    /// <summary>
    /// A report output sent as a hyperlink to the stored file.
    /// </summary>
    public class HyperlinkFileData : LocalFileData
    {
        public HyperlinkFileData()
        {
            DeliveryFileType = DeliveryFileTypes.HyperLink;
        }
    }

    /// <summary>
    /// A report output attached to an e-mail.
    /// </summary>
    public class AttachmentFileData : LocalFileData
    {
        public AttachmentFileData()
        {
            DeliveryFileType = DeliveryFileTypes.EmailAttachment;
        }
    }

    /// <summary>
    /// A report output stored in the document management.
    /// </summary>
    public class DMFileData : LocalFileData
    {
        public DMFileData()
        {
            DeliveryFileType = DeliveryFileTypes.DMFile;
        }
    }

    /// <summary>
    /// The output file of a job step handed on to the next step.
    /// </summary>
    public class JobOutputData : LocalFileData
    {
        public JobOutputData()
        {
            DeliveryFileType = DeliveryFileTypes.JobOutputFile;
        }
    }

    /// <summary>
    /// An e-mail delivery: recipients, subject and body.
    /// </summary>
    public class EmailData : DeliveryData
    {
        /// <summary>
        /// When the e-mail is not sent.
        /// </summary>
        public enum ProcessConditionList
        {
            DontSendIfReportIsEmpty,
            DontSendIfOneIsMissing
        }

        public EmailData()
        {
            DeliveryFileType = DeliveryFileTypes.Email;
            DeliveryList = new DeliveryList();
        }

        public string To { get; set; }

        public string Cc { get; set; }

        public string Bcc { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public ProcessConditionList ProcessCondition { get; set; }

        public EmailSettings EmailSettings { get; set; }

        /// <summary>
        /// The report outputs attached to or linked from the e-mail.
        /// </summary>
        public DeliveryList DeliveryList { get; set; }

        public override object Clone()
        {
            EmailData copy = (EmailData)base.Clone();
            if (DeliveryList != null)
            {
                DeliveryList list = null;
                DeliveryList.AddItems(ref list, (DeliveryFileTypes)~0);
                copy.DeliveryList = list;
            }
            return copy;
        }
    }
}
