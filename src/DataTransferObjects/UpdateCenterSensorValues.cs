/*
 * Describes the update center sensor values XML document for XmlSerializer. The root and each
 * child element sit in one schema namespace. Text values stay strings and the counters are
 * nullable ints. The four properties at the end map attributes on the root element.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MonitoringService.DataTransferObjects
{
    [XmlRoot(ElementName = "UpdateCenterSensorValues", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
    public class UpdateCenterSensorValues
    {
        [XmlElement(ElementName = "DestinationVersionSwitchToNewRelease", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public string DestinationVersionSwitchToNewRelease { get; set; }

        [XmlElement(ElementName = "DestinationVersionSwitchToOldRelease", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public string DestinationVersionSwitchToOldRelease { get; set; }

        /// <summary>
        /// int? lets a missing element deserialize as null instead of 0, so an absent counter stays
        /// distinct from a zero count.
        /// </summary>
        [XmlElement(ElementName = "NumberErrorSystemUpdateWithAddon", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public int? NumberErrorSystemUpdateWithAddon { get; set; }

        [XmlElement(ElementName = "NumberErrorSystemUpdateWithRelease", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public int? NumberErrorSystemUpdateWithRelease { get; set; }

        [XmlElement(ElementName = "NumberReleaseInstallation", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public int? NumberReleaseInstallation { get; set; }

        [XmlElement(ElementName = "NumberSoftRecovery", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public int? NumberSoftRecovery { get; set; }

        [XmlElement(ElementName = "NumberSwitchToNewRelease", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public int? NumberSwitchToNewRelease { get; set; }

        [XmlElement(ElementName = "NumberSwitchToOldRelease", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public int? NumberSwitchToOldRelease { get; set; }

        /// <summary>
        /// Times are kept as raw text, so no date parsing happens during deserialization and an
        /// unexpected format can't make it fail.
        /// </summary>
        [XmlElement(ElementName = "TimeSwitchToNewRelease", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public string TimeSwitchToNewRelease { get; set; }

        [XmlElement(ElementName = "TimeSwitchToOldRelease", Namespace = "http://tempuri.org/SensorValuesSchema.xsd")]
        public string TimeSwitchToOldRelease { get; set; }

        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }

        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        /// <summary>
        /// Attributes in the xmlns namespace are namespace declarations, so these two properties
        /// map the root's xmlns:xsd and xmlns:xsi.
        /// </summary>
        [XmlAttribute(AttributeName = "xsd", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsd { get; set; }

        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
    }
}
