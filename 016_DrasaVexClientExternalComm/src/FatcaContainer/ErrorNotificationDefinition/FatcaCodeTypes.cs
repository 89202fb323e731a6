// Code types of the IRS FATCA notification schema, written from their callers: each is the text of
// its element, kept as read so a code this program does not name still loads.
namespace DrasaVex.Client.ExternalComm.FatcaContainer.ErrorNotificationDefinition
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public abstract class FatcaCode
    {
        [XmlText]
        public string Value { get; set; }

        public override string ToString() => Value;
        public override bool Equals(object obj) => obj is FatcaCode c && c.GetType() == GetType() && c.Value == Value;
        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
        public static bool operator ==(FatcaCode a, FatcaCode b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        public static bool operator !=(FatcaCode a, FatcaCode b) => !(a == b);
    }

    [Serializable]
    public class FATCANotificationCdType : FatcaCode
    {
        /// <summary>The valid-file notification code.</summary>
        public static readonly FATCANotificationCdType NVF = new FATCANotificationCdType { Value = "NVF" };
    }

    [Serializable] public class FileTypeCdType : FatcaCode { }
    [Serializable] public class MessageTypeType : FatcaCode { }
    [Serializable] public class ISO3166Alpha2CountryCodeType : FatcaCode { }
    [Serializable] public class FATCAReportTypeCdType : FatcaCode { }
    [Serializable] public class PaperRecordDocumentTypeCdType : FatcaCode { }
}
