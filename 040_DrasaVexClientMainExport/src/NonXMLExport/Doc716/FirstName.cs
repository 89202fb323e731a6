using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    /// <summary>
    /// Определяет тип FirstName: содержит имя тега и Whitespaces в одну строку,
    /// имеджа два неструктурированных строковых атрибута.
    /// Цель парсинга: XNLNameType включается при непустой второй части инициализационной строки.
    /// </summary>
    public class FirstName : NameInfo
    {
        private xmlString _xnlnametype;
        public xmlString xnlNameType { get { return _xnlnametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>(/* schema attrib name */"xnlNameType", xnlNameType, required: false);
        }

        /// <summary>
        /// Index 1 becomes the xnlNameType attribute; thenStrProp sets it only when that part is
        /// non-empty, so an empty part leaves the attribute out.
        /// </summary>
        protected override void setProps(string[] values)
        {
            xmlString.thenStrProp(ref _xnlnametype,
                utilsNonXML.extractValue(values, 1, ""));
        }
    }

    /// <summary>
    /// Определяет тип MiddleName: содержит имя тега и Whitespaces в одну строку,
    /// имеджа два неструктурированных строковых атрибута.
    /// Цель парсинга: XNLNameType включается при непустой второй части инициализационной строки.
    /// </summary>
    public class MiddleName : NameInfo
    {
        private xmlString _xnlnametype;
        public xmlString xnlNameType { get { return _xnlnametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>(/* schema attrib name */"xnlNameType", xnlNameType, required: false);
        }

        /// <summary>
        /// Same rule as FirstName: the type attribute is taken from index 1 only when it is
        /// non-empty.
        /// </summary>
        protected override void setProps(string[] values)
        {
            xmlString.thenStrProp(ref _xnlnametype,
                utilsNonXML.extractValue(values, 1, ""));
        }
    }

    /// <summary>
    /// Определяет тип NamePrefix: содержит имя тега и Whitespaces в одну строку,
    /// имеджа два неструктурированных строковых атрибута.
    /// Цель парсинга: XNLNameType включается при непустой второй части инициализационной строки.
    /// </summary>
    public class NamePrefix : NameInfo
    {
        private xmlString _xnlnametype;
        public xmlString xnlNameType { get { return _xnlnametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>(/* schema attrib name */"xnlNameType", xnlNameType, required: false);
        }

        /// <summary>
        /// Same rule as FirstName: the type attribute is taken from index 1 only when it is
        /// non-empty.
        /// </summary>
        protected override void setProps(string[] values)
        {
            xmlString.thenStrProp(ref _xnlnametype,
                utilsNonXML.extractValue(values, 1, ""));
        }
    }

    /// <summary>
    /// Определяет тип LastName: содержит имя тега и Whitespaces в одну строку,
    /// имеджа два неструктурированных строковых атрибута.
    /// Цель парсинга: XNLNameType включается при непустой второй части инициализационной строки.
    /// </summary>
    public class LastName : NameInfo
    {
        private xmlString _xnlnametype;
        public xmlString xnlNameType { get { return _xnlnametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>(/* schema attrib name */"xnlNameType", xnlNameType, required: false);
        }

        /// <summary>
        /// Same rule as FirstName: the type attribute is taken from index 1 only when it is
        /// non-empty.
        /// </summary>
        protected override void setProps(string[] values)
        {
            xmlString.thenStrProp(ref _xnlnametype,
                utilsNonXML.extractValue(values, 1, ""));
        }
    }

    /// <summary>
    /// Определяет тип GenerationIdentifier: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class GenerationIdentifier : TextOnlyStringer
    {

    }

    /// <summary>
    /// Определяет тип Suffix: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class Suffix : TextOnlyStringer
    {

    }

    /// <summary>
    /// Определяет тип GeneralSuffix: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class GeneralSuffix : TextOnlyStringer
    {

    }

    /// <summary>
    /// Определяет тип Person_Name: содержит данные об имени физического лица.
    /// Атрибуты: nameType(optional)
    /// </summary>
    public class Person_Name : NamePerson_Type
    {
        protected override string TagName
        {
            get { return /* type name */"Name"; }
        }
    }
}
