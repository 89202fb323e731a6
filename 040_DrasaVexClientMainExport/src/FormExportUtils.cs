/*
 * Validates the header of an XML file and reports problems as OiFormatException messages. Every
 * message produced by XmlHeaderChecker ends with a hint that the file may belong to another form.
 * XmlImnsHeaderParser drives a checker through a fixed sequence: root "Файл" with attributes
 * ИдФайл and ВерсФорм, then child "Документ" with attribute КНД. It turns the first failure into a
 * false result plus ErrorMessage. Callers can set EndOfBadFileMessage on the checker before
 * parsing to replace the default hint.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Export
{
    public class XmlHeaderChecker
    {
        public string FormName;
        public string EndOfBadFileMessage;
        public XDocument Xml;

        public XmlHeaderChecker(XDocument aXml, string aFormName = null)
        {
            Xml = aXml;
            FormName = aFormName;
        }

        /// <summary>
        /// The hint is chosen in this order: EndOfBadFileMessage when it is filled, then a generic
        /// text when FormName is empty, otherwise a text naming FormName. The hint is appended
        /// after the normalised opening sentence, separated by a single space.
        /// </summary>
        public string PossiblyFormatMismatchMessage(string aBeginOfMessage)
        {
            string wPossiblyFormatMismatchMessage;
            if (EndOfBadFileMessage.NotNullOrEmpty())
            {
                wPossiblyFormatMismatchMessage = EndOfBadFileMessage;
            }
            else if (FormName.IsNullOrEmpty())
            {
                wPossiblyFormatMismatchMessage = "Вероятно, файл не является файлом со сведениями нужной отчетной формы.";
            }
            else
            {
                wPossiblyFormatMismatchMessage = "Вероятно, файл не является файлом со сведениями формы '" + FormName + "'.";
            }
            return aBeginOfMessage.XTrim().EndWith(".") + " " + wPossiblyFormatMismatchMessage;
        }

        public XElement RootNameRequired(XName aRequiredName)
        {
            var wRoot = Xml.Root;
            if (wRoot == null) throw new OiFormatException(PossiblyFormatMismatchMessage("Не найден корневой узел xml-файла."));
            if (wRoot.Name != aRequiredName) throw new OiFormatException(PossiblyFormatMismatchMessage("Неверное имя корневого узла (\"" + wRoot.Name + "\" вместо \"" + aRequiredName + "\")."));
            return wRoot;
        }

        /// <summary>
        /// An empty array returns -1 without inspecting the document. A single name delegates to
        /// the XName overload and returns 0 on a match. Otherwise the first matching index is
        /// returned. A mismatch throws with a message built from all the required names.
        /// </summary>
        public int RootNameRequired(XName[] aRequiredNames) // возвращает индекс найденного имени
        {
            if (aRequiredNames.Length == 0) return -1;
            if (aRequiredNames.Length == 1) { RootNameRequired(aRequiredNames[0]); return 0; }
            var wRoot = Xml.Root;
            if (wRoot == null) throw new OiFormatException(PossiblyFormatMismatchMessage("Не найден корневой узел xml-файла."));
            for (int wNameIndex = 0; wNameIndex < aRequiredNames.Length; wNameIndex++)
            {
                if (wRoot.Name == aRequiredNames[wNameIndex]) return wNameIndex;
            }
            // The flag stays true only when every name shares the first name's local name. For
            // example, {a}Файл and {b}Файл produce the message that lists the allowed namespaces,
            // while Файл and Doc list the full names instead.
            bool wIsDifferentNamespaces = true;
            for (int wNameIndex = 1; wNameIndex < aRequiredNames.Length; wNameIndex++)
            {
                if (aRequiredNames[wNameIndex].LocalName != aRequiredNames[0].LocalName)
                {
                    wIsDifferentNamespaces = false;
                    break;
                }
            }
            string wExceptionMessage = null;
            if (wIsDifferentNamespaces)
            {
                wExceptionMessage = "Корневой узел должен иметь имя \"" + aRequiredNames[0].LocalName +
                    "\" в одном из следующих пространств имён: " +
                    string.Join(", ", aRequiredNames.Select(x => "\"" + x.NamespaceName + "\"")) + ".";
            }
            else
            {
                wExceptionMessage = "Корневой узел должен иметь одно из следующих имён: " +
                    string.Join(", ", aRequiredNames.Select(x => x.ToString())) + ".";
            }
            throw new OiFormatException(PossiblyFormatMismatchMessage(wExceptionMessage));
        }

        public void AttributePresenceRequired(XElement aNode, string aAttrName)
        {
            if (!aNode.HasAttribute(aAttrName)) throw new OiFormatException(PossiblyFormatMismatchMessage("Отсутствует атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
        }

        public string AttributeNotEmptyRequired(XElement aNode, string aAttrName)
        {
            AttributePresenceRequired(aNode, aAttrName);
            var wResult = aNode.StringAttribute(aAttrName, "");
            if (wResult.IsNullOrEmpty()) throw new OiFormatException(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
            return wResult;
        }

        /// <summary>
        /// An empty or missing-valued attribute passes, returning "", only when aRequiredValue is
        /// null or empty. A non-empty value must equal aRequiredValue exactly.
        /// </summary>
        public string AttributeValueRequired(XElement aNode, string aAttrName, string aRequiredValue)
        {
            AttributePresenceRequired(aNode, aAttrName);
            var wValue = aNode.StringAttribute(aAttrName, "");
            if (wValue.IsNullOrEmpty())
            {
                if (aRequiredValue.NotNullOrEmpty()) throw new OiFormatException(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
            }
            else if (wValue != aRequiredValue)
            {
                throw new OiFormatException(PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + wValue +
                    ") не совпадает с ожидаемым (" + aRequiredValue + ")."));
            }
            return wValue;
        }

        /// <summary>
        /// Even when aIsEmptyValueAllowed is true, an empty value still has to appear in
        /// aRequiredValues, or the list check below throws.
        /// </summary>
        public string AttributeValueRequired(XElement aNode, string aAttrName, string[] aRequiredValues, bool aIsEmptyValueAllowed = false)
        {
            AttributePresenceRequired(aNode, aAttrName);
            var wValue = aNode.StringAttribute(aAttrName, "");
            if (!aIsEmptyValueAllowed && wValue.IsNullOrEmpty()) throw new OiFormatException(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
            if (aRequiredValues.FindIndex(x => x == wValue) < 0) throw new OiFormatException(PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + wValue +
                    ") не входит в список допустимых значений (" + string.Join(", ", aRequiredValues) + ")."));
            return wValue;
        }

        /// <summary>
        /// aPath is evaluated relative to aNode, and only the first matching element is returned.
        /// </summary>
        public XElement NodeByXPathRequired(XElement aNode, string aPath)
        {
            var wNode = aNode.XPathSelectElement(aPath);
            if (wNode == null) throw new OiFormatException(PossiblyFormatMismatchMessage("Отсутствует узел " + aNode.GetPath() + "/" + aPath + "."));
            return wNode;
        }

        public XElement ChildNodeRequired(XElement aParentNode, XName aName)
        {
            var wNode = aParentNode.Element(aName);
            if (wNode == null) throw new OiFormatException(PossiblyFormatMismatchMessage("Отсутствует узел " + aParentNode.GetPath() + "/" + aName + "."));
            return wNode;
        }

        public string StringNodeRequired(XElement aNode, XName aNodeName)
        {
            var wNode = aNode.Element(aNodeName);
            if (wNode == null) throw new OiFormatException(PossiblyFormatMismatchMessage("Отсутствует узел " + aNode.GetPath() + "/" + aNodeName + "."));
            return wNode.Value;
        }

        /// <summary>
        /// Reuses StringNodeRequired, so a missing node reports absence before any integer check
        /// runs.
        /// </summary>
        public int IntNodeRequired(XElement aNode, XName aNodeName)
        {
            var wValue = StringNodeRequired(aNode, aNodeName);
            int wResult;
            if (!Stable.TryStrToInt(wValue, out wResult, 0)) throw new OiFormatException(PossiblyFormatMismatchMessage("Узел " + aNode.GetPath() + "/" + aNodeName +
                " должен содержать целочисленное значение."));
            return wResult;
        }
    }

    /// <summary>
    /// Set the Required* fields before calling Parse. Leaving a Required* field null or empty skips
    /// its check. Parse fills the remaining public fields in order as each step succeeds.
    /// </summary>
    public class XmlImnsHeaderParser
    {
        public string RequiredIdFilePrefix;
        public ImnsFileFormat[] RequiredFormats;
        public string RequiredKnd;

        public string ErrorMessage;
        public XElement RootNode;
        public XElement DocNode;
        public string IdFile;
        public ImnsFileFormat Format;
        public string FormatStr;
        public string Knd;

        public bool Parse(XmlHeaderChecker aChecker)
        {
            // Only ErrorMessage is reset here, so on failure any field not reached yet keeps the
            // value from an earlier Parse call.
            ErrorMessage = null;
            try
            {
                // The root element and the Документ child must have no namespace.
                RootNode = aChecker.RootNameRequired(XNamespace.None + "Файл");
                IdFile = aChecker.AttributeNotEmptyRequired(RootNode, "ИдФайл");
                if (RequiredIdFilePrefix.NotNullOrEmpty())
                {
                    if (IdFile.IsNullOrEmpty() || !IdFile.StartsWith(RequiredIdFilePrefix)) throw new OiFormatException(aChecker.PossiblyFormatMismatchMessage("Неверное значение атрибута ИдФайл (" + IdFile + ")."));
                }
                FormatStr = aChecker.AttributeNotEmptyRequired(RootNode, "ВерсФорм");
                if (FormatStr.NotNullOrEmpty())
                {
                    // Only versions 5.01 through 5.09 are recognised. Any other string throws
                    // before the RequiredFormats check runs.
                    switch (FormatStr)
                    {
                        case "5.01": Format = ImnsFileFormat.f501; break;
                        case "5.02": Format = ImnsFileFormat.f502; break;
                        case "5.03": Format = ImnsFileFormat.f503; break;
                        case "5.04": Format = ImnsFileFormat.f504; break;
                        case "5.05": Format = ImnsFileFormat.f505; break;
                        case "5.06": Format = ImnsFileFormat.f506; break;
                        case "5.07": Format = ImnsFileFormat.f507; break;
                        case "5.08": Format = ImnsFileFormat.f508; break;
                        case "5.09": Format = ImnsFileFormat.f509; break;
                        default: throw new OiFormatException(aChecker.PossiblyFormatMismatchMessage("Неверное значение атрибута ВерсФорм (" + FormatStr + ")."));
                    }
                }
                // Format must be one of RequiredFormats whenever that array is non-empty.
                if (RequiredFormats != null && RequiredFormats.Length > 0 && Array.IndexOf(RequiredFormats, Format) < 0) throw new OiFormatException(aChecker.PossiblyFormatMismatchMessage("Неподдерживаемая версия формата ВерсФорм (" + FormatStr + ")."));
                DocNode = aChecker.ChildNodeRequired(RootNode, XNamespace.None + "Документ");
                Knd = aChecker.AttributeNotEmptyRequired(DocNode, "КНД");
                // КНД must equal RequiredKnd exactly, with no trimming or case folding.
                if (RequiredKnd.NotNullOrEmpty() && Knd != RequiredKnd) throw new OiFormatException(aChecker.PossiblyFormatMismatchMessage("КНД в файле (" + Knd + ") не соответствует ожидаемому (" + RequiredKnd + ")."));
            }
            catch (OiFormatException wException)
            {
                ErrorMessage = wException.Message;
                return false;
            }
            return true;
        }
    }
}
