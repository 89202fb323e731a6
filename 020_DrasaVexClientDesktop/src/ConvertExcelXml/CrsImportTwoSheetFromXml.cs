/*
 * Reads a CRS-style XML message and writes selected header values into cells of an existing
 * document. The constructor loads the report parameters for the document id and registers that
 * report's dictionaries from its main template. It then loads the XML file, resolves the default,
 * cfc and stf namespaces, and reads the version attribute. After that it presets the fixed cell
 * keys and fills them from MessageSpec and from CrsBody/ReportingFI. Fixed cells are collected in
 * _listKey and repeated license rows in _listDinamicKey. SaveList writes both maps through
 * UpdateCellCommand and then removes the registered dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RENBERIO.Report;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Core;
using System.Linq;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.Document.Command;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    public class CrsImportTwoSheetFromXml
    {
        // Файл из которого берём данные
        private XElement _file;
        /// <summary>
        /// This is the shared B2DictionaryContainer.Instance. Every GetValue lookup is keyed by
        /// _rp.ReportId and depends on the registration done in the constructor.
        /// </summary>
        private B2DictionaryContainer _dict;
        private ReportParams _rp;
        /// <summary>
        /// Namespaces are kept in "{uri}" form so that appending a local name gives an
        /// expanded-name string, such as "{uri}MessageSpec", which converts implicitly to an XName.
        /// </summary>
        private string _nameSpace;
        private string _cfc;
        private string _stf;
        /// <summary>
        /// This stays null when the root has no version attribute. FullList then takes the branch
        /// for versions other than RU:5.05 and RU:5.06.
        /// </summary>
        private string _verFormat;

        /// <summary>
        /// Maps a fixed cell number to its value. Every entry, including those still null, is
        /// passed to UpdateCellCommand by SaveList.
        /// </summary>
        private Dictionary<string, string> _listKey = new Dictionary<string, string>();

        //Список ключ значение кторый не жестко определён
        private Dictionary<string, string> _listDinamicKey = new Dictionary<string, string>();

        /// <summary>
        /// The XML root must declare the cfc and stf prefixes. GetNamespaceOfPrefix returns null
        /// for an undeclared prefix, and reading NamespaceName on it throws.
        /// </summary>
        public CrsImportTwoSheetFromXml(Guid docId, string fileName)
        {
            _rp = new ReportParams(docId.ToString());
            // Registration must come before FullList, because the code-to-text lookups there read
            // these dictionaries.
            B2DictionaryContainer.Instance.Registers(XDocument.Load(_rp.MainTemplate).Root, _rp.ReportId);
            _dict = B2DictionaryContainer.Instance;
            _file = XDocument.Load(fileName).Root;
            _nameSpace = "{" + _file.GetDefaultNamespace() + "}";
            _cfc = "{" + _file.GetNamespaceOfPrefix("cfc").NamespaceName + "}";
            _stf = "{" + _file.GetNamespaceOfPrefix("stf").NamespaceName + "}";

            if (XmlTools.HasAttribute(_file, "version"))
                _verFormat = _file.Attribute("version").Value;

            // Очищаем ячейки
            ClearCell();
            // Формируем список элементов и значений
            FullList();
        }

        // Очистка полей заполняемых

        private void ClearCell()
        {
            // Each fixed key is preset to null so that SaveList sends every one of these cells,
            // with null where the XML supplies nothing. Keys added later in FullList, such as
            // 700050800002 or the 70006... keys, are sent only when their data is found.
            _listKey["600000200003"] = null;
            _listKey["600000200002"] = null;
            _listKey["600001700002"] = null;
            _listKey["600001800002"] = null;
            _listKey["600001300002"] = null;
            _listKey["600001400002"] = null;
            _listKey["600001500002"] = null;
            _listKey["600001900002"] = null;
            _listKey["600000400002"] = null;

            _listKey["700000900002"] = null;
            _listKey["700000800003"] = null;
            _listKey["700000800002"] = null;
            _listKey["700001100003"] = null;
            _listKey["700001100002"] = null;
            _listKey["700001400002"] = null;
            _listKey["700001500002"] = null;
            _listKey["700001600002"] = null;
            _listKey["700001700002"] = null;
            _listKey["700001800002"] = null;

            // добавил уже для версии 505
            _listKey["700050800003"] = null;
            _listKey["700050900002"] = null;

        }

        private void FullList()
        {
            // The MessageSpec part fills the 6000... keys, and the CrsBody/ReportingFI part fills
            // the 7000... keys.
            XElement elem = _file.Element(_nameSpace + "MessageSpec");

            if (elem != null)
            {
                XElement elem1 = elem.Element(_nameSpace + "MessageTypeIndic");

                if (elem1 != null)
                {
                    // The decoded text in 600000200002 is looked up only for a non-blank code;
                    // otherwise it keeps its null preset.
                    _listKey["600000200003"] = elem1.Value;

                    if (!string.IsNullOrWhiteSpace(_listKey["600000200003"]))
                        _listKey["600000200002"] = _dict.GetValue("dict_priz", _rp.ReportId, _listKey["600000200003"], -1);
                }

                elem1 = elem.Element(_nameSpace + "ContactPerson");

                if (elem1 != null)
                {
                    // Attributes are matched by their full name string, so only attributes without
                    // a namespace match; a namespaced one would print as "{uri}Phone".
                    foreach (var fi in elem1.Attributes())
                    {
                        if (fi.Name.ToString() == "Phone")
                        {
                            _listKey["600001700002"] = fi.Value;
                        }
                        else if (fi.Name.ToString() == "Email")
                        {
                            _listKey["600001800002"] = fi.Value;
                        }
                        else if (fi.Name.ToString() == "LastName")
                        {
                            _listKey["600001300002"] = fi.Value;
                        }
                        else if (fi.Name.ToString() == "FirstName")
                        {
                            _listKey["600001400002"] = fi.Value;
                        }
                        else if (fi.Name.ToString() == "MiddleName")
                        {
                            _listKey["600001500002"] = fi.Value;
                        }
                    }

                    // Warning is read only inside the ContactPerson branch, so it is skipped when
                    // ContactPerson is absent.
                    elem1 = elem.Element(_nameSpace + "Warning");

                    if (elem1 != null)
                    {
                        _listKey["600001900002"] = elem1.Value;
                    }
                }
            }
            /////////////////////// 70

            elem = _file.Element(_nameSpace + "CrsBody");

            if (elem != null)
            {
                XElement elemNameOrg = elem.Element(_nameSpace + "ReportingFI");
                if (elemNameOrg != null)
                {
                    // Any other version, including a missing one, reads the Name element text and
                    // its nameType attribute. RU:5.05 and RU:5.06 read the NameOrg element through
                    // ParsingName instead.
                    if (_verFormat != "RU:5.05" && _verFormat != "RU:5.06")
                    {
                        XElement elemNameOrg1 = elemNameOrg.Element(_nameSpace + "Name");

                        if (elemNameOrg1 != null)
                        {
                            _listKey["700000900002"] = elemNameOrg1.Value;

                            foreach (var fi in elemNameOrg1.Attributes())
                            {
                                if (fi.Name.ToString() == "nameType")
                                {
                                    _listKey["700000800003"] = fi.Value;

                                    if (!string.IsNullOrWhiteSpace(_listKey["700000800003"]))
                                        _listKey["700000800002"] = _dict.GetValue("dict_tipname_UL", _rp.ReportId, _listKey["700000800003"], -1);
                                }
                            }
                        }
                    }
                    else
                    {
                        var elemNameOrgInfo = elemNameOrg.Element(_nameSpace + "NameOrg");

                        if (elemNameOrgInfo != null)
                        {
                            // parsN holds: [0] name type code, [1] its decoded text, [2]
                            // transliteration type code, [3] its decoded text, [4] transliterated
                            // name, [5] English name.
                            var parsN = ParsingName(elemNameOrgInfo);
                            _listKey["700000800003"] = parsN[0];
                            _listKey["700000800002"] = parsN[1];
                            _listKey["700050800003"] = parsN[2];
                            _listKey["700050800002"] = parsN[3];
                            _listKey["700050900002"] = parsN[4];
                            _listKey["700000900002"] = parsN[5];
                        }
                    }

                    XElement elem2 = elemNameOrg.Element(_nameSpace + "Address");

                    if (elem2 != null)
                    {
                        // The slots are [0] address type code, [1] its decoded text, [2]
                        // structured address, [3] free-text address. Free text goes to
                        // 700001500002 when the decoded type is non-blank, and to 700001600002
                        // otherwise. For example, with no legalAddressType, [1] stays "" and the
                        // free text lands in 700001600002.
                        var pars2 = ParsingAddress(elem2);
                        if (pars2 != null)
                        {
                            _listKey["700001400002"] = pars2[2];
                            _listKey["700001100003"] = pars2[0];
                            _listKey["700001100002"] = pars2[1];

                            if (!string.IsNullOrWhiteSpace(pars2[1]))
                            {
                                _listKey["700001500002"] = pars2[3];
                            }
                            else
                            {
                                _listKey["700001600002"] = pars2[3];
                            }
                        }
                    }

                    XElement elemNameOrg2 = elemNameOrg.Element(_nameSpace + "DocSpec");

                    if (elemNameOrg2 != null)
                    {
                        // CorrDocRefId is looked up in the stf namespace, not the default one.
                        XElement elemNameOrg3 = elemNameOrg2.Element(_stf + "CorrDocRefId");

                        if (elemNameOrg3 != null)
                        {
                            _listKey["700001800002"] = elemNameOrg3.Value;
                        }
                    }

                    // Only RU:5.06 reads ReportingCode. Code "0" fills license rows, code "2"
                    // fills liquidation data, and any other code stores only the code itself.
                    if (_verFormat == "RU:5.06")
                    {
                        string кодОтч = XmlTools.StringAttribute(elemNameOrg, "ReportingCode", "");
                        _listKey["700060600003"] = кодОтч;

                        if (кодОтч == "0")
                        {
                            // j is the zero-based row index passed to ConvertCellNumber, so each
                            // InfoLicense element gets its own set of row keys.
                            int j = 0;
                            foreach (var elemRez in (elemNameOrg.Elements(_nameSpace + "InfoLicense")))
                            {
                                DateTime iddate;
                                // DateCancel must parse exactly as yyyy-MM-dd and is stored as
                                // dd.MM.yyyy. If it fails to parse, that row gets no date key, but
                                // its code and decoded text are still written.
                                if (DateTime.TryParseExact(XmlTools.StringAttribute(elemRez, "DateCancel", ""), "yyyy-MM-dd", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out iddate))
                                    _listDinamicKey[CellKey.ConvertCellNumber("700062200001", null, -1, j)] = iddate.ToString("dd.MM.yyyy");
                                _listDinamicKey[CellKey.ConvertCellNumber("700062200003", null, -1, j)] = XmlTools.StringAttribute(elemRez, "ReestrCode", "");
                                // The lookup runs even when ReestrCode is missing, in which case
                                // GetValue receives "".
                                _listDinamicKey[CellKey.ConvertCellNumber("700062200002", null, -1, j)] = _dict.GetValue("ReestrCode", _rp.ReportId, XmlTools.StringAttribute(elemRez, "ReestrCode", ""), -1);
                                j++;
                            }
                        }
                        else if (кодОтч == "2")
                        {
                            XElement elemNameOrg1 = elemNameOrg.Element(_nameSpace + "Infoliquid");
                            if (elemNameOrg1 != null)
                            {
                                // если ИНН указан
                                if (XmlTools.HasElement(elemNameOrg1, _nameSpace + "INN"))
                                    _listKey["700061200002"] = XmlTools.StringAttribute(elemNameOrg1.Element(_nameSpace + "INN"), "INN", "");

                                XElement elem12 = elemNameOrg1.Element(_nameSpace + "Address");
                                if (elem12 != null)
                                {
                                    var pars2 = ParsingAddress(elem12);
                                    if (pars2 != null)
                                    {
                                        _listKey["700061400002"] = pars2[2];
                                        _listKey["700061100003"] = pars2[0];
                                        _listKey["700061100002"] = pars2[1];

                                        if (!string.IsNullOrWhiteSpace(pars2[1]))
                                        {
                                            _listKey["700061500002"] = pars2[3];
                                        }
                                        else
                                        {
                                            _listKey["700061600002"] = pars2[3];
                                        }
                                    }
                                }
                            }

                            // NameOrg is read only when Infoliquid exists. Its six parsed values
                            // map in the same order as the ReportingFI name.
                            var elemNameOrg11 = elemNameOrg1 != null ? elemNameOrg1.Element(_nameSpace + "NameOrg") : null;
                            if (elemNameOrg11 != null)
                            {
                                var parsN = ParsingName(elemNameOrg11);
                                _listKey["700062600003"] = parsN[0];
                                _listKey["700062600002"] = parsN[1];
                                _listKey["700062700003"] = parsN[2];
                                _listKey["700062700002"] = parsN[3];
                                _listKey["700062900002"] = parsN[4];
                                _listKey["700062800002"] = parsN[5];
                            }
                        }
                    }
                }
            }
        }

        //Метод парсинга адреса
        private string[] ParsingAddress(XElement elem5)
        {
            // Always returns a four-slot array with "" defaults, so callers get blanks rather than
            // null for missing parts.
            string[] massRezAddress = new string[4] { "", "", "", "" };

            if (XmlTools.HasAttribute(elem5, "legalAddressType"))
            {
                massRezAddress[0] = elem5.Attribute("legalAddressType").Value;
                massRezAddress[1] = _dict.GetValue("dict_vidaddress", _rp.ReportId, massRezAddress[0], -1);
            }

            //Свободный
            XElement elem15 = elem5.Element(_cfc + "AddressFix");
            if (elem15 != null)
            {
                string[] adrFree = new string[9] { "", "", "", "", "", "", "", "", "" };
                // The position of each name in AdrFree fixes its slot in the joined string. Child
                // elements with other names are ignored, and a repeated name keeps its last value.
                // For example, with only Street "A" and City "B", the joined result is
                // "A,,,,,,,B,".
                string[] AdrFree = new string[9] { _cfc + "Street", _cfc + "BuildingIdentifier", _cfc + "SuiteIdentifier", _cfc + "FloorIdentifier", _cfc + "DistrictName", _cfc + "POB", _cfc + "PostCode", _cfc + "City", _cfc + "CountrySubentity" };

                foreach (var oneAttr in elem15.Elements())
                {
                    if (AdrFree.Contains(oneAttr.Name.ToString()))
                    {
                        var index = Array.FindIndex(AdrFree, ii => ii == oneAttr.Name.ToString());
                        adrFree[index] = oneAttr.Value;
                    }
                }
                // When AddressFix is absent, slot 2 stays "" and the structured address cell
                // receives an empty string.
                massRezAddress[2] = string.Join(",", adrFree);


                // AddressFree is read in both branches, so the free text does not depend on
                // whether a structured address exists.
                XElement elem14 = elem5.Element(_cfc + "AddressFree");
                if (elem14 != null)
                {
                    massRezAddress[3] = elem14.Value;
                }
            }
            else
            {
                XElement elem14 = elem5.Element(_cfc + "AddressFree");
                if (elem14 != null)
                {
                    massRezAddress[3] = elem14.Value;
                }
            }

            return massRezAddress;
        }

        //Метод парсинга наименований
        private string[] ParsingName(XElement elem4)
        {
            // Blank type codes skip their dictionary lookup, which leaves the decoded text slots
            // as "".
            string[] massName = new string[6] { "", "", "", "", "", "" };

            massName[0] = XmlTools.StringAttribute(elem4, "nameType", "");

            if (!string.IsNullOrWhiteSpace(massName[0]))
                massName[1] = _dict.GetValue("dict_tipname_UL", _rp.ReportId, massName[0], -1);

            massName[2] = XmlTools.StringAttribute(elem4, "TranslitType", "");

            if (!string.IsNullOrWhiteSpace(massName[2]))
                massName[3] = _dict.GetValue("TranslitType_org", _rp.ReportId, massName[2], -1);

            massName[4] = XmlTools.StringAttribute(elem4, "NameEntTranslit", "");
            massName[5] = XmlTools.StringAttribute(elem4, "NameEntEng", "");

            return massName;
        }

        public void SaveList()
        {
            // Fixed keys are converted to cell numbers here with row -1, while dynamic keys were
            // already converted per row in FullList. The two loops also pass different values for
            // the last UpdateCellCommand argument.
            Guid зДокумент = new Guid(_rp.DocId);
            foreach (KeyValuePair<string, string> kvp in _listKey)
            {
                UpdateCellCommand.Execute(зДокумент, CellKey.ConvertCellNumber(kvp.Key, null, -1, -1), kvp.Value, false, false);
            }

            foreach (KeyValuePair<string, string> kvp in _listDinamicKey)
            {
                UpdateCellCommand.Execute(зДокумент, kvp.Key, kvp.Value, false, true);
            }

            // The dictionaries registered for this report in the constructor are removed only
            // after every cell has been written.
            _dict.RemoveDictionary(_rp.ReportId);
        }
    }
}
