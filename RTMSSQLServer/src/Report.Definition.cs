using System.Xml;

public sealed partial class Report
{
    /// <summary>The definition, with the report's data sources (its query, parameters and connection).</summary>
    public override XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
    {
        XmlElement element = base.XMLNodeGet(xmlDoc, name, password, options);
        if (DataSources != null)
            element.AppendChild(DataSources.XMLNodeGet(xmlDoc, "DataSources", password, options));
        return element;
    }

    public override bool XMLNodeSet(XmlNode node, string password, int options)
    {
        bool done = base.XMLNodeSet(node, password, options);
        XmlNode dataSources = node.SelectSingleNode("DataSources");
        if (dataSources != null)
        {
            _dataSources = new BDataManager.Commands();
            _dataSources.XMLNodeSet(dataSources, password, options);
        }
        return done;
    }
}
