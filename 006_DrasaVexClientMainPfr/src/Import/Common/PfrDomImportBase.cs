using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common.Address;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.UserInterface;
using static DrasaVex.Client.UserInterface.ProgressInternal.ProgressIterators;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.Common
{
    internal abstract class PfrDomImportBase : PfrImportBase
    {
        #region Fields

        protected XDocument             fXml;
        protected XmlNameTable          fNameTable;
        protected XmlNamespaceManager   fNsManager;
        protected IXmlLineInfo          fCurrentNode;
        #endregion


        #region XDocument basics

        protected void OpenXDocument(string aFileName)
        {
            // All four fields are reset first, so a failed load leaves no document from the
            // previous file behind.
            fXml = null;
            fNameTable = null;
            fNsManager = null;
            fCurrentNode = null;

            // The resolver is switched off so no DTD or external entity referenced by the file is
            // fetched while loading.
            using (XmlReader q = new XmlTextReader(aFileName) { XmlResolver = null })
            {
                // SetLineInfo is required: GetXmlNodeBookmark throws and error messages lose their
                // "line, position" suffix when nodes carry no line info.
                fXml = System.Xml.Linq.XDocument.Load(q, LoadOptions.SetLineInfo);
                // The name table is taken from the reader that built the document, so names
                // atomized during the load can be shared with a namespace manager built on it.
                fNameTable = q.NameTable;
            }

            fCurrentNode = fXml.Root;
        }

        #endregion

        #region CheckFilesAndLoadPersonsList


        /// <summary>
        /// Opens every file of the unit in turn, checks its header and taxpayer, and optionally
        /// reads its persons list; a critical error thrown by a check ends the whole pass.
        /// </summary>
        protected override void CheckFilesAndLoadPersonsList(bool aLoadPersonsList, IProgressBlock aProgress)
        {
            foreach (TFileProgress<ImportedFile> fileP in ProgressManager.IterateFilesListWithProgress(fImUnit.Files, aProgress, x => x.FileName))
            {
                IProgressBlock sum = fileP.Progress;
                fImFile = fileP.Item;
                // The bookmark and current file are cleared after each file, so errors raised
                // outside the loop are not tied to the last file.
                fCurrFileBookmark = fImFile.ItemID2.ToString();
                sum.SubCaption = (aLoadPersonsList ? "Загрузка списка сотрудников из файла: " : "Проверка формата файла: ") + fImFile.FileName;

                OpenXDocument(fImFile.FileName);

                // The header is checked before the taxpayer, so a file of the wrong form is
                // reported as a format mismatch rather than as a taxpayer problem.
                CheckHeader();
                LoadAndCheckTaxpayer();

                if (aLoadPersonsList)
                {
                    LoadPersonsFromCurrentFile(sum);
                }

                fCurrFileBookmark = null;
                fImFile = null;
            }
        }


        protected virtual void CheckHeader()
        {
        }

        protected virtual void LoadAndCheckTaxpayer()
        {
        }


        /// <summary>
        ///   Загружает из текущего файла список сотрудников.
        /// </summary>
        protected virtual void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
        {
        }

        protected virtual void LoadDataFromCurrentFile(IProgressBlock aProgress)
        {
        }

        #endregion

        #region LoadDocumentData

        /// <summary>
        /// Loads the data of every file, and when a mass importer is set, also feeds each opened
        /// document to it and saves the cells it returns at the end.
        /// </summary>
        protected override void LoadDocumentData(IProgressBlock aProgress)
        {
            if (MassKprImporter != null)
            {
                // The state returned here is passed to every ProcessFile call and to
                // FinishImportAndGetCells, so it must be created before the loop.
                fDataForMassKprImporter = MassKprImporter.StartImport();
            }

            foreach (TFileProgress<ImportedFile> fileP in ProgressManager.IterateFilesListWithProgress(fImUnit.Files, aProgress, x => x.FileName))
            {
                IProgressBlock sum = fileP.Progress;
                fImFile = fileP.Item;
                fCurrFileBookmark = fImFile.ItemID2.ToString();
                sum.SubCaption = "Загрузка из файла: " + fImFile.FileName;

                // With exactly one file the document opened by CheckFilesAndLoadPersonsList is
                // still in fXml and is reused; with several files fXml holds only the last one, so
                // each is reopened.
                if (fImUnit.Files.Count > 1 || fXml == null)
                {
                    OpenXDocument(fImFile.FileName);
                }

                LoadDataFromCurrentFile(sum);

                if (MassKprImporter != null)
                {
                    MassKprImporter.ProcessFile(fImFile, fXml, this, fDataForMassKprImporter);
                }

                fCurrFileBookmark = null;
                fImFile = null;
            }

            if (MassKprImporter != null)
            {
                IKprCellsStorage kprCells = MassKprImporter.FinishImportAndGetCells(fDataForMassKprImporter);

                // Если вернулся не null, то возвращённый объект надо присвоить в поле fKprCells, 
                // иначе останется старое пустое значение поля и ничего не загрузится в БД.
                if (kprCells != null)
                {
                    fKprCells = kprCells;
                }

                // SaveKprCells runs only with a mass importer, and only when a cell storage exists
                // from either this import or earlier.
                if (fKprCells != null)
                {
                    SaveKprCells();
                }
            }
        }

        #endregion

        #region Protected common for subclasses

        /// <summary>
        /// Subclasses return the report form's name for error text; null or empty makes the message
        /// speak of "the required form" generically.
        /// </summary>
        protected virtual string FormName()
        {
            return null;
        }

        /// <summary>
        /// Ends the given text with a period and appends a hint that the file may be of another
        /// form, e.g. "Root missing" becomes "Root missing. Вероятно, ...".
        /// </summary>
        protected string PossiblyFormatMismatchMessage(string aBeginOfMessage)
        {
            string b;
            if (Stuff.IsNullOrEmpty(this.FormName()))
            {
                b = "Вероятно, файл не является файлом со сведениями нужной отчетной формы.";
            }
            else
            {
                b = "Вероятно, файл не является файлом со сведениями формы '" + this.FormName() + "'.";
            }

            return Stuff.EndWith(Stuff.XTrim(aBeginOfMessage), ".") + " " + b;
        }
        #endregion

        #region Basic CheckHeader stuff

        /// <summary>
        ///   Verify that fXml.Root is present and has specified name.
        /// </summary>
        /// <param name="aRequiredName">Required root element's name.</param>
        protected void HeaderCheck_RootNameRequired(XName aRequiredName)
        {
            XElement root = fXml.Root;
            if (root == null)
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Не найден корневой узел xml-файла."));
            }

            if (root.Name != aRequiredName)
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Корневой узел должен иметь имя \"" + aRequiredName + "\"."));
            }
        }


        /// <summary>
        ///   Verify that fXml.Root is present and has exact one of specified absolute names.
        /// </summary>
        /// <param name="aRequiredNames">List of allowed root elements' names.</param>
        /// <returns>Index of required name in <paramref name="aRequiredNames"/>.</returns>
        protected int HeaderCheck_RootNameRequired(params XName[] aRequiredNames)
        {
            // An empty list checks nothing and returns -1; a single name uses the exact-name
            // overload and returns 0.
            if (aRequiredNames.Length == 0)
            {
                return -1;
            }
            if (aRequiredNames.Length == 1)
            {
                HeaderCheck_RootNameRequired(aRequiredNames[0]);
                return 0;
            }

            XElement root = fXml.Root;
            if (root == null)
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Не найден корневой узел xml-файла."));
            }

            for (int xi = 0; xi < aRequiredNames.Length; xi++)
            {
                if (root.Name == aRequiredNames[xi])
                {
                    return xi;
                }
            }

            // When all allowed names share a local name, the message lists only the namespaces,
            // which is where such files usually differ.
            bool xSameLocalNameForAll = true;
            for (int i = 1; i < aRequiredNames.Length; i++)
            {
                if (aRequiredNames[i].LocalName != aRequiredNames[0].LocalName)
                {
                    xSameLocalNameForAll = false;
                    break;
                }
            }

            string xMsg = null;
            if (xSameLocalNameForAll)
            {
                xMsg = "Корневой узел должен иметь имя \"" + aRequiredNames[0].LocalName + "\" в одном из следующих пространств имён: " +
                    string.Join(", ", aRequiredNames.Select(x => "\"" + x.NamespaceName + "\"")) + ".";
            }
            else
            {
                xMsg = "Корневой узел должен иметь одно из следующих имён: " +
                    string.Join(", ", aRequiredNames.Select(x => x.ToString())) + ".";
            }

            throw this.CriticalError(this.PossiblyFormatMismatchMessage(xMsg));
        }


        /// <summary>
        ///   Check that specified <paramref name="aNode"/> has attribute with name <paramref name="aAttrName"/>.<para />
        ///   If attribute is absent, that function throws critical error.
        /// </summary>
        protected void HeaderCheck_AttributePresenceRequired(XElement aNode, string aAttrName)
        {
            if (!aNode.HasAttribute(aAttrName))
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Отсутствует атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
            }
        }


        /// <summary>
        ///   Check that specified <paramref name="aNode"/> has attribute with name <paramref name="aAttrName"/> and that value of that attribute is not empty.<para />
        ///   If attribute is absent, that function throws critical error.<br />
        ///   If attribute value is empty, that function throws critical error.<br />
        ///   Returns value of that attribute.
        /// </summary>
        protected string HeaderCheck_AttributeNotEmptyRequired(XElement aNode, string aAttrName)
        {
            HeaderCheck_AttributePresenceRequired(aNode, aAttrName);

            string xValue = aNode.StringAttribute(aAttrName, "");
            if (Stuff.IsNullOrEmpty(xValue))
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
            }

            return xValue;
        }


        /// <summary>
        ///   Check that specified <paramref name="aNode"/> has attribute with name <paramref name="aAttrName"/> and that value of that attribute is not empty.<para />
        ///   If attribute is absent, that function throws critical error.<br />
        ///   If attribute value is not equals required specified <paramref name="aRequiredValue"/>, that function throws critical error.<para />
        ///   Returns value of that attribute.
        /// </summary>
        protected string HeaderCheck_AttributeValueRequired(XElement aNode, string aAttrName, string aRequiredValue)
        {
            HeaderCheck_AttributePresenceRequired(aNode, aAttrName);

            string xValue = aNode.StringAttribute(aAttrName, "");
            // An empty attribute passes only when the required value is also empty; it is reported
            // as unfilled otherwise.
            if (Stuff.IsNullOrEmpty(xValue))
            {
                if (Stuff.NotNullOrEmpty(aRequiredValue))
                {
                    throw this.CriticalError(this.PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
                }
            }
            else
            {
                if (xValue != aRequiredValue)
                {
                    throw this.CriticalError(this.PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + xValue + ") не совпадает с ожидаемым (" + aRequiredValue + ")."));
                }
            }

            return xValue;
        }


        /// <summary>
        ///   Check that specified <paramref name="aNode"/> has attribute with name <paramref name="aAttrName"/> and
        ///   that value of that attribute is one of specified in <paramref name="aRequiredValues"/>.<para />
        ///   If attribute is absent, that function throws critical error.<br />
        ///   If attribute value is not equals required specified <paramref name="aRequiredValues"/>, that function throws critical error.<para />
        ///   Returns value of that attribute.
        /// </summary>
        protected string HeaderCheck_AttributeValueRequired(XElement aNode, string aAttrName, string[] aRequiredValues, bool aIsEmptyValueAllowed = false)
        {
            HeaderCheck_AttributePresenceRequired(aNode, aAttrName);

            string xValue = aNode.StringAttribute(aAttrName, "");
            // With aIsEmptyValueAllowed, an empty value still fails unless "" is itself among the
            // allowed values.
            if (!aIsEmptyValueAllowed && Stuff.IsNullOrEmpty(xValue))
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
            }

            if (aRequiredValues.FindIndex(x => x == xValue) < 0)
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + xValue + ") не входит в список допустимых значений (" + string.Join(", ", aRequiredValues) + ")."));
            }

            return xValue;
        }


        /// <summary>
        ///   Check that specified <paramref name="aNode"/> has descendant (using XPath) node <paramref name="aPath"/>.<para />
        ///   If no such node, that function throws critical error.<br />
        ///   Returns node if found.
        /// </summary>
        protected XElement HeaderCheck_NodeByXPathRequired(XElement aNode, string aPath)
        {
            XElement node = aNode.XPathSelectElement(aPath);
            if (node == null)
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Отсутствует узел " + aNode.GetPath() + "/" + aPath + "."));
            }

            return node;
        }


        /// <summary>
        ///   Check that specified <paramref name="aParentNode"/> has child with required name <paramref name="aName"/>.<para />
        ///   If no such node, that function throws critical error.<br />
        ///   Returns node if found.
        /// </summary>
        protected XElement HeaderCheck_ChildNodeRequired(XElement aParentNode, XName aName)
        {
            XElement node = aParentNode.Element(aName);
            if (node == null)
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Отсутствует узел " + aParentNode.GetPath() + "/" + aName + "."));
            }

            return node;
        }


        /// <summary>
        ///   Check that specified <paramref name="aNode"/> has descendant <paramref name="aNodeName"/>.<para />
        ///   If no such node, that function throws critical error.<br />
        ///   Returns value of first such node if found.
        /// </summary>
        protected string HeaderCheck_StringNodeRequired(XElement aNode, XName aNodeName)
        {
            XElement node = aNode.Element(aNodeName);
            if (node == null)
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Отсутствует узел " + aNode.GetPath() + "/" + aNodeName + "."));
            }

            return node.Value;
        }


        /// <summary>
        ///   Check that specified <paramref name="aNode"/> has descendant <paramref name="aNodeName"/> and
        ///   value of that node containts valid int value.<para />
        ///   
        ///   If no such node, that function throws critical error.<br />
        ///   Returns int value of first such node if found.
        /// </summary>
        protected int HeaderCheck_IntNodeRequired(XElement aNode, XName aNodeName)
        {
            string strvalue = HeaderCheck_StringNodeRequired(aNode, aNodeName);
            int intvalue;
            // Failure to parse, including an empty node, is a critical format error.
            if (!Stable.TryStrToInt(strvalue, out intvalue, 0))
            {
                throw this.CriticalError(this.PossiblyFormatMismatchMessage("Узел " + aNode.GetPath() + "/" + aNodeName + " должен содержать целочисленное значение."));
            }

            return intvalue;
        }
        #endregion


        #region Node stuff

        /// <summary>
        /// Читает из node информацию о персоне, прочая информация в node пропускается.
        /// Если аFinalPass не установлен, то персона без ИНН и фамилии не возвращается (возвращается null).
        /// </summary>
        protected ImPfrPerson LoadPersonFrom2NdflIncomerNode_2010(XElement aNode, bool aFinalPass)
        {
            XElement           child;

            ImPfrPerson j = new ImPfrPerson();
            j.Inn = aNode.StringAttribute("ИННФЛ", "");
            j.ForeignInn = aNode.StringAttribute("ИННИно", "");

            // A missing or unknown status leaves ResidentStatus at its default value.
            switch (aNode.IntAttribute("Статус", -1))
            {
                case 1: j.ResidentStatus = PfrResidentStatus.Resident; break;
                case 2: j.ResidentStatus = PfrResidentStatus.NonResident; break;
                case 3: j.ResidentStatus = PfrResidentStatus.NRSpecialist; break;
                case 4: j.ResidentStatus = PfrResidentStatus.NRAssistant; break;
                case 5: j.ResidentStatus = PfrResidentStatus.NRRefugee; break;
                case 6: j.ResidentStatus = PfrResidentStatus.Patent; break;
                case 7: j.ResidentStatus = PfrResidentStatus.ResSpecialist; break;
                case 8: j.ResidentStatus = PfrResidentStatus.Remote; break;
                case 9: j.ResidentStatus = PfrResidentStatus.NREaes; break;
                case 0: j.ResidentStatus = PfrResidentStatus.ForAgent; break;
                default: break;
            }

            j.BirthDate = aNode.DateAttribute("ДатаРожд");

            {
                // The numeric citizenship code is padded to three digits for lookup, e.g. 643
                // stays "643" and 4 becomes "004"; an unknown code leaves CitizenshipCountryId
                // unset.
                var x = CountriesDict.RecognizeCountry(aNode.IntAttribute("Гражд", 0).ToNumCode(3));
                if (x != null)
                {
                    j.CitizenshipCountryId = x.Id;
                }
            }

            child = aNode.Element("ФИО");
            if (child != null)
            {
                j.Surname = child.StringAttribute("Фамилия", "");
                j.Name = child.StringAttribute("Имя", "");
                j.Patronymic = child.StringAttribute("Отчество", "");
            }

            child = aNode.Element("УдЛичнФЛ");
            if (child != null)
            {
                int intCode = child.IntAttribute("КодУдЛичн", 0);
                string strCode = child.StringAttribute("СерНомДок", "").XTrim();
                // A document node with a zero code and empty series/number is treated as absent,
                // so no "other document" passport is invented.
                if (intCode != 0 || strCode.NotNullOrEmpty())
                {
                    var ct = PassportTypesDict.GetByCode(intCode.ToNumCode(2));
                    // An unknown document code falls back to the "other documents" type instead of
                    // dropping the passport.
                    j.Passport.DocType = (ct != null) ? ct.Id : PassportTypesDict.OtherDocsPassportTypeId;

                    // ФНС: В случае отсутствия серии документа – реквизит "Серия документа" не заполняется, 
                    // а в реквизите "Номер документа" указывается номер документа без пробелов, например 34655476576.
                    // ПФР: серия и номер паспорта разделены пробелом, например "9876 543210".
                    {
                        string s1, s2;
                        // Only a value with a space yields a separate series: "9876 543210" gives
                        // series "9876" and number "543210", while "34655476576" becomes the whole
                        // number with an empty series.
                        if (strCode.SplitTwoTokens(' ', out s1, out s2, true))
                        {
                            s1 = s1.XTrim();
                            s2 = s2.XTrim();
                            j.Passport.Series = s1;
                            j.Passport.Number = s2;
                        }
                        else
                        {
                            j.Passport.Series = "";
                            j.Passport.Number = strCode;
                        }
                    }
                }
            }


            child = aNode.Element("АдрМЖРФ");
            if (child != null)
            {
                ImPfrAddress adr = j.RegAddress;
                adr.AddressType = PfrAddressType.Kladr;
                adr.ZipCode = child.StringAttribute("Индекс", "");

                // Some files use "КодРегион" and others "КодРегиона"; the second is read only when
                // the first is missing or zero.
                int regionCode = child.IntAttribute("КодРегион", 0);
                if (regionCode == 0)
                {
                    regionCode = child.IntAttribute("КодРегиона", 0);
                }

                adr.RegionId = RegionsDict.RegionIdByRegionCode(regionCode.ToNumCode(2), 0);

                string s1, s2;
                ParseAddressItem(child.StringAttribute("Район", ""), out s1, out s2);
                adr.Area = s1;
                adr.AbArea = s2;

                ParseAddressItem(child.StringAttribute("Город", ""), out s1, out s2);
                adr.City = s1;
                adr.AbCity = s2;

                ParseAddressItem(child.StringAttribute("НаселПункт", ""), out s1, out s2);
                adr.Locality = s1;
                adr.AbLocality = s2;

                ParseAddressItem(child.StringAttribute("Улица", ""), out s1, out s2);
                adr.Street = s1;
                adr.AbStreet = s2;

                adr.House = child.StringAttribute("Дом", "");
                adr.Build = child.StringAttribute("Корпус", "");
                adr.Apartment = child.StringAttribute("Кварт", "");
            }

            child = aNode.Element("АдрИНО");
            if (child != null)
            {
                j.ForeignCountryId = CountriesDict.RecognizeCountryAndGetId(child.StringAttribute("КодСтр", ""), 0);
                j.ForeignAddress = child.StringAttribute("АдрТекст", "");
            }

            // On the final pass every node yields a person, so each node can still be reported;
            // earlier passes drop nodes that have neither a tax number nor a surname.
            if (aFinalPass)
            {
                return j;
            }

            if (Stuff.NotNullOrEmpty(j.Inn) || Stuff.NotNullOrEmpty(j.Surname))
            {
                return j;
            }

            return null;
        }


        private static void ParseAddressItem(string aValue, out string rName, out string rAbbrev)
        {
            AddrUtils.SplitAddressItem(aValue, out rName, out rAbbrev);
        }


        /// <summary>
        /// Returns "line:position" for a node, e.g. "12:5"; null for a null node.
        /// </summary>
        protected static string GetXmlNodeBookmark(XElement aNode)
        {
            if (aNode == null)
            {
                return null;
            }

            IXmlLineInfo xl = aNode as IXmlLineInfo;
            if (xl != null)
            {
                if (xl.LineNumber > 0 || xl.LinePosition > 0)
                    return Stable.StableToString(xl.LineNumber) + ":" + Stable.StableToString(xl.LinePosition);
            }

            // Reaching here means the document was loaded without line info, which OpenXDocument
            // always requests.
            throw new InvalidOperationException("Internal error: invalid xml file open mode.");
        }

        /// <summary>
        /// Unlike GetXmlNodeBookmark, this returns null rather than throwing when line info is
        /// absent.
        /// </summary>
        protected string GetXmlPositionStringOf(XElement aXmlItem)
        {
            if (aXmlItem != null)
            {
                IXmlLineInfo i = aXmlItem as IXmlLineInfo;
                if (i != null)
                {
                    if (i.LineNumber != 0 || i.LinePosition != 0)
                    {
                        return "строка " + i.LineNumber.ToString() + ", позиция " + i.LinePosition.ToString();
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// The position suffix is appended only when the node carries line info, after making sure
        /// the message ends with a period.
        /// </summary>
        protected void AddError(ErrorLevel aLevel, string aMessage, XElement aXmlPlace, ErrorFlags aFlags = ErrorFlags.None)
        {
            string sPlace = GetXmlPositionStringOf(aXmlPlace);

            if (Stuff.NotNullOrEmpty(sPlace))
            {
                base.AddError(aLevel, Stuff.EndWith(aMessage, ".") + " Приблизительное место в файле: " + sPlace, aFlags);
            }
            else
            {
                base.AddError(aLevel, aMessage, aFlags);
            }
        }
        #endregion

    }
}
