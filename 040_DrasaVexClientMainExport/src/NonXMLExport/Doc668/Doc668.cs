namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.01")]
        Item501,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлДокументКНД
    {
        [System.Xml.Serialization.XmlEnumAttribute("1155114")]
        Item1155114,
    }
}
