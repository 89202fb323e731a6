namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_31
{
    public enum П000000000003
    {
        [System.Xml.Serialization.XmlEnumAttribute("260")]
        Item260,

        [System.Xml.Serialization.XmlEnumAttribute("261")]
        Item261,

        [System.Xml.Serialization.XmlEnumAttribute("262")]
        Item262,

        [System.Xml.Serialization.XmlEnumAttribute("263")]
        Item263,

        [System.Xml.Serialization.XmlEnumAttribute("500")]
        Item500,

        [System.Xml.Serialization.XmlEnumAttribute("510")]
        Item510,

        [System.Xml.Serialization.XmlEnumAttribute("520")]
        Item520,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("4.31")]
        Item431,
    }

    public enum ФайлФормаОтчПризПериодОтч
    {
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,

        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }
}
