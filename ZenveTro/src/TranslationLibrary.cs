namespace TranslationLibrary
{
    /// <summary>
    /// The program's translated texts, each read by its key. The translations are not in the tree,
    /// so each key comes back as text (like the numbers of the hidden strings).
    /// </summary>
    public static class Translation
    {
        public static string ConnectionInvalid { get { return nameof(ConnectionInvalid); } }
        public static string DataSource { get { return nameof(DataSource); } }
        public static string FieldMandatory { get { return nameof(FieldMandatory); } }
        public static string LicenseDemo { get { return nameof(LicenseDemo); } }
        public static string LicenseFreeLimit { get { return nameof(LicenseFreeLimit); } }
        public static string LicenseReportLimit { get { return nameof(LicenseReportLimit); } }
        public static string MappingIncomplete { get { return nameof(MappingIncomplete); } }
        public static string ReportNameMissing { get { return nameof(ReportNameMissing); } }
        public static string RolesInvalid { get { return nameof(RolesInvalid); } }
        public static string SourceFileMissing { get { return nameof(SourceFileMissing); } }
        public static string SourceFileNotFound { get { return nameof(SourceFileNotFound); } }
        public static string SqlCommandMissing { get { return nameof(SqlCommandMissing); } }
        public static string SqlDataSource { get { return nameof(SqlDataSource); } }
        public static string SqlQueryMissing { get { return nameof(SqlQueryMissing); } }
        public static string StepDelivery { get { return nameof(StepDelivery); } }
        public static string StepEditor { get { return nameof(StepEditor); } }
        public static string StepFinish { get { return nameof(StepFinish); } }
        public static string StepGeneral { get { return nameof(StepGeneral); } }
        public static string StepParameters { get { return nameof(StepParameters); } }
        public static string StepRoles { get { return nameof(StepRoles); } }
        public static string StepSelect { get { return nameof(StepSelect); } }
        public static string StepSql { get { return nameof(StepSql); } }
    }
}
