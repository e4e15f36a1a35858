/*
 * XML-bound counts of errors, starts and uses plus a timestamp kept as raw text. The nullable ints
 * let a missing element stay null instead of becoming zero.
 */
namespace MonitoringService.DataTransferObjects;

using System.Xml.Serialization;

[XmlRoot(ElementName = "bitsJobErrorSolverCounter")]
public class BitsJobErrorSolverCounter
{
    [XmlElement(ElementName = "errors")]
    public int? Errors { get; set; }

    [XmlElement(ElementName = "starts")]
    public int? Starts { get; set; }

    [XmlElement(ElementName = "timestamp")]
    public string? Timestamp { get; set; }

    [XmlElement(ElementName = "uses")]
    public int? Uses { get; set; }
}
