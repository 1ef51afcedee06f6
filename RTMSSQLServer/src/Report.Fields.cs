/*
 * Holds the state shared by both halves of the SQL Server report: the XML list of output formats
 * it offers, and the DataSet cache that the query methods fill and the export and print methods
 * read.
 */
using System;
using System.Data;

using DataManager = BDataManager.DataManager;
using ErrorManager = BSource.ErrorManager;
using ErrorType = ZalriLor.ErrorTypes;
using OutputFormat = ZalriLor.OutputFormat;
using Results = ZalriLor.Results;

using ReportBase = BReport.ReportBase;
using GridViewer = BReport.GridViewer;
using ReportViewer = BReport.ReportViewer;
using NLog;

public sealed partial class Report : ReportBase
{
    #region Name Constants (1)

    /// <summary>
    /// Parsed on the first read of AvailableOutputFormats. Each e element gives a display name and
    /// an ID, the file-based entries add an ext attribute, and the On Screen entry is marked as the
    /// default.
    /// </summary>
    private const String OutputFormatsXml = "<Formats>\r\n<e Nm=\"On Screen\" ID=\"0\" Vw=\"1\" IsDefault=\"1\"/>\r\n<e Nm=\"Printer\" ID=\"1\"/>\r\n<e Nm=\"PDF\" ID=\"100\" Tg=\"5\" ext=\"pdf\"/>\r\n<e Nm=\"Excel 2000\" ID=\"101\" Tg=\"4\" ext=\"xls\"/>\r\n<e Nm=\"Excel 2007\" ID=\"102\" Tg=\"4\" ext=\"xlsx\"/>\r\n<e Nm=\"RTF\" ID=\"103\" Tg=\"2\" ext=\"rtf\"/>\r\n<e Nm=\"HTML\" ID=\"104\" Tg=\"4\" ext=\"htm\"/>\r\n<e Nm=\"MHT\" ID=\"105\" Tg=\"4\" ext=\"mht\"/>\r\n<e Nm=\"XML\" ID=\"106\" Tg=\"4\" ext=\"xml\"/>\r\n<e Nm=\"Text\" ID=\"107\" Tg=\"4\" ext=\"txt\"/>\r\n</Formats>";
    #endregion Name Constants (1)

    #region Private vars (1)

    /// <summary>
    /// Stays null until CacheGet or CacheSet stores a DataSet. HasCache tests it, and CacheClear
    /// resets it.
    /// </summary>
    System.Data.DataSet _cache = null;

    #endregion Private vars (1)
}
