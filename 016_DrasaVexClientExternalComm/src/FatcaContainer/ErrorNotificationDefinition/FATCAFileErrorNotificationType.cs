namespace DrasaVex.Client.ExternalComm.FatcaContainer.ErrorNotificationDefinition
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:fatca:fatcafileerrornotification")]
    [System.Xml.Serialization.XmlRootAttribute("FATCAFileErrorNotification", Namespace="urn:fatca:fatcafileerrornotification", IsNullable=false)]
    public class FATCAFileErrorNotificationType {  
        private FATCANotificationHeaderGrpType fATCANotificationHeaderGrpField;
        
        private OriginalFileMetadataGrpType originalFileMetadataGrpField;
        
        private string notificationContentTxtField;
        
        private ActionRequestedGrpType actionRequestedGrpField;
        
        private string hCTATreatyStampTxtField;
        
        private string versionField;
        
        public FATCAFileErrorNotificationType() {
            this.versionField = "2.5";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:fatca:fatcanotificationbase")]
        public FATCANotificationHeaderGrpType FATCANotificationHeaderGrp {
            get {
                return this.fATCANotificationHeaderGrpField;
            }
            set {
                this.fATCANotificationHeaderGrpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:fatca:fatcanotificationbase")]
        public OriginalFileMetadataGrpType OriginalFileMetadataGrp {
            get {
                return this.originalFileMetadataGrpField;
            }
            set {
                this.originalFileMetadataGrpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:fatca:fatcanotificationbase")]
        public string NotificationContentTxt {
            get {
                return this.notificationContentTxtField;
            }
            set {
                this.notificationContentTxtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:fatca:fatcanotificationbase")]
        public ActionRequestedGrpType ActionRequestedGrp {
            get {
                return this.actionRequestedGrpField;
            }
            set {
                this.actionRequestedGrpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:fatca:fatcanotificationbase")]
        public string HCTATreatyStampTxt {
            get {
                return this.hCTATreatyStampTxtField;
            }
            set {
                this.hCTATreatyStampTxtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        public string AsXmlString()
        {
            return System.Text.Encoding.UTF8.GetString(this.AsByteArray());
        }

        public byte[] AsByteArray()
        {
            using (var stream = new System.IO.MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        public static FATCAFileErrorNotificationType FromXmlString(string xmlString)
        {
            return FromByteArray(System.Text.Encoding.UTF8.GetBytes(xmlString));
        }

        public static FATCAFileErrorNotificationType FromByteArray(byte[] byteArray)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FATCAFileErrorNotificationType));
                return (FATCAFileErrorNotificationType)serializer.Deserialize(stream);
            }
        }

        public byte[] AsByteArrayBinary()
        {
            using (var stream = new System.IO.MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        public static FATCAFileErrorNotificationType FromByteArrayBinary(byte[] byteArray)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FATCAFileErrorNotificationType));
                return (FATCAFileErrorNotificationType)serializer.Deserialize(stream);
            }
        }
    }
}
