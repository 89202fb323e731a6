// The IRS FATCA valid-file notification, written from its callers as a plain serializable class
// beside its file-error sibling; elements it does not name are skipped when it loads.
namespace DrasaVex.Client.ExternalComm.FatcaContainer.ValidNotificationDefinition
{
    using System;
    using System.Xml.Serialization;
    using DrasaVex.Client.ExternalComm.FatcaContainer.ErrorNotificationDefinition;

    [Serializable]
    [XmlType(Namespace = "urn:fatca:fatcavalidfilenotification")]
    [XmlRoot("FATCAValidFileNotification", Namespace = "urn:fatca:fatcavalidfilenotification", IsNullable = false)]
    public class FATCAValidFileNotificationType
    {
        [XmlElement(Namespace = "urn:fatca:fatcanotificationbase")]
        public FATCANotificationHeaderGrpType FATCANotificationHeaderGrp { get; set; }

        [XmlElement(Namespace = "urn:fatca:fatcanotificationbase")]
        public OriginalFileMetadataGrpType OriginalFileMetadataGrp { get; set; }

        [XmlElement(Namespace = "urn:fatca:fatcanotificationbase")]
        public OriginalFileProcessingDataGrpType OriginalFileProcessingDataGrp { get; set; }

        [XmlElement(Namespace = "urn:fatca:fatcanotificationbase")]
        public string NotificationContentTxt { get; set; }

        /// <summary>The records with errors; null when every record was accepted.</summary>
        [XmlElement("FATCARecordErrorGrp", Namespace = "urn:fatca:fatcanotificationbase")]
        public FATCARecordErrorGrpType[] FATCARecordErrorGrp { get; set; }

        [XmlElement(Namespace = "urn:fatca:fatcanotificationbase")]
        public ActionRequestedGrpType ActionRequestedGrp { get; set; }

        [XmlAttribute]
        public string version { get; set; } = "2.5";

        public static FATCAValidFileNotificationType FromXmlString(string xmlString)
        {
            using (var reader = new System.IO.StringReader(xmlString))
                return (FATCAValidFileNotificationType)new XmlSerializer(typeof(FATCAValidFileNotificationType)).Deserialize(reader);
        }
    }

    /// <summary>One record with errors: its record-level code, the record's id and its field errors.</summary>
    [Serializable]
    [XmlType(Namespace = "urn:fatca:fatcanotificationbase")]
    public class FATCARecordErrorGrpType
    {
        public string DocRefId { get; set; }
        public string CorrDocRefId { get; set; }
        public string RecordLevelErrorCd { get; set; }

        [XmlElement("FieldErrorGrp")]
        public FieldErrorGrpType[] FieldErrorGrp { get; set; }
    }
}
