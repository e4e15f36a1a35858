/*
 * XML-bound error, start and use counts as plain ints, so a missing element deserializes as 0
 * rather than null.
 */
namespace MonitoringService.DataTransferObjects;

using System.Xml.Serialization;

[XmlRoot(ElementName = "recoverSystemFilesCounter")]
public class RecoverSystemFilesCounter
{
    [XmlElement(ElementName = "errors")]
    public int Errors { get; set; }

    [XmlElement(ElementName = "starts")]
    public int Starts { get; set; }

    [XmlElement(ElementName = "uses")]
    public int Uses { get; set; }
}
