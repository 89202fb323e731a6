namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохКодПрЛиц
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,

        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖРФПризАдр
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛПол
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлДокументДохИнОргРасчВыплДохСвИОПолучДохПрПолучДох
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлДокументКНД
    {
        [System.Xml.Serialization.XmlEnumAttribute("1151056")]
        Item1151056,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлДокументПериод
    {
        [System.Xml.Serialization.XmlEnumAttribute("21")]
        Item21,

        [System.Xml.Serialization.XmlEnumAttribute("31")]
        Item31,

        [System.Xml.Serialization.XmlEnumAttribute("33")]
        Item33,

        [System.Xml.Serialization.XmlEnumAttribute("34")]
        Item34,

        [System.Xml.Serialization.XmlEnumAttribute("35")]
        Item35,

        [System.Xml.Serialization.XmlEnumAttribute("36")]
        Item36,

        [System.Xml.Serialization.XmlEnumAttribute("37")]
        Item37,

        [System.Xml.Serialization.XmlEnumAttribute("38")]
        Item38,

        [System.Xml.Serialization.XmlEnumAttribute("39")]
        Item39,

        [System.Xml.Serialization.XmlEnumAttribute("40")]
        Item40,

        [System.Xml.Serialization.XmlEnumAttribute("41")]
        Item41,

        [System.Xml.Serialization.XmlEnumAttribute("42")]
        Item42,

        [System.Xml.Serialization.XmlEnumAttribute("43")]
        Item43,

        [System.Xml.Serialization.XmlEnumAttribute("44")]
        Item44,

        [System.Xml.Serialization.XmlEnumAttribute("45")]
        Item45,

        [System.Xml.Serialization.XmlEnumAttribute("46")]
        Item46,

        [System.Xml.Serialization.XmlEnumAttribute("50")]
        Item50,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public enum ФайлДокументПоМесту
    {
        [System.Xml.Serialization.XmlEnumAttribute("213")]
        Item213,

        [System.Xml.Serialization.XmlEnumAttribute("214")]
        Item214,

        [System.Xml.Serialization.XmlEnumAttribute("215")]
        Item215,

        [System.Xml.Serialization.XmlEnumAttribute("216")]
        Item216,

        [System.Xml.Serialization.XmlEnumAttribute("245")]
        Item245,

        [System.Xml.Serialization.XmlEnumAttribute("331")]
        Item331,

        [System.Xml.Serialization.XmlEnumAttribute("332")]
        Item332,

        [System.Xml.Serialization.XmlEnumAttribute("333")]
        Item333,

        [System.Xml.Serialization.XmlEnumAttribute("335")]
        Item335,
    }

    public enum ФайлДокументПодписантПрПодп
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    public enum ФайлДокументСвНПНПЮЛСвРеоргЮЛФормРеорг
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,

        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }
}
