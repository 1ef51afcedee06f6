namespace RTCrystalReports2011 { public sealed class Report : BReport.ReportBase { public override ZalriLor.Results Execute(int f, bool s) { return ZalriLor.Results.Unknown; } } }
