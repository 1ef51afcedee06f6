namespace ElleNex
{
    public class Constants
    {
        public const string AdditionalComboKey = "AdditionalValueSourceCombo";

        /// <summary>
        /// The destinations (DESTINATIONOPTIONS) an e-mail delivery offers for its files: of a
        /// report, attachments and links; of a job, also the output files of its steps.
        /// </summary>
        public const DeliveryFileTypes LogoType_HEADER_TEF = DeliveryFileTypes.EmailAttachment | DeliveryFileTypes.HyperLink;
        public const DeliveryFileTypes DataType_GRAOBJ = DeliveryFileTypes.EmailAttachment | DeliveryFileTypes.HyperLink | DeliveryFileTypes.JobOutputFile;

        /// <summary>
        /// Values are set explicitly, so reordering the members does not change their numbers.
        /// </summary>
        public enum enFilterValueSource
        {
            FilterValue = 0,
            Separator = 1
        }
    }
}
