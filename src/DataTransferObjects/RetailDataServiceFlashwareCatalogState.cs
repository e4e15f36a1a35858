/*
 * Maps an XML catalog state reply onto nullable properties, all bound in one shared namespace.
 */
namespace MonitoringService.DataTransferObjects;

using System.Xml.Serialization;

/// <summary>
/// A root element in any other namespace or name makes XmlSerializer.Deserialize throw
/// InvalidOperationException.
/// </summary>
[XmlRoot(ElementName = "CatalogueStateResponse", Namespace = "http://schemas.datacontract.org/2004/07/Bririfen.Daimler.RetailUpdateService.RegioDiBaService.IB.Data")]
public class RetailDataServiceFlashwareCatalogState
{
    /// <summary>
    /// The XML uses the Catalogue spelling while the properties use Catalog; only ElementName and
    /// Namespace decide the binding.
    /// </summary>
    [XmlElement(ElementName = "CatalogueId", Namespace = "http://schemas.datacontract.org/2004/07/Bririfen.Daimler.RetailUpdateService.RegioDiBaService.IB.Data")]
    public string? CatalogId { get; set; }

    [XmlElement(ElementName = "CatalogueType", Namespace = "http://schemas.datacontract.org/2004/07/Bririfen.Daimler.RetailUpdateService.RegioDiBaService.IB.Data")]
    public string? CatalogType { get; set; }

    [XmlElement(ElementName = "FileName", Namespace = "http://schemas.datacontract.org/2004/07/Bririfen.Daimler.RetailUpdateService.RegioDiBaService.IB.Data")]
    public string? FileName { get; set; }

    /// <summary>
    /// Parsed as a long. If the element is absent the property stays null, and non-numeric text
    /// makes deserialization throw.
    /// </summary>
    [XmlElement(ElementName = "Timestamp", Namespace = "http://schemas.datacontract.org/2004/07/Bririfen.Daimler.RetailUpdateService.RegioDiBaService.IB.Data")]
    public long? Timestamp { get; set; }

    [XmlAttribute(AttributeName = "xmlns")]
    public string? Xmlns { get; set; }
}
