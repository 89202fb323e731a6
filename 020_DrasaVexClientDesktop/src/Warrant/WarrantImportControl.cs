/*
 * Imports a power of attorney from a user-chosen XML file into warrant domain objects, and
 * optionally saves them. Import drives the run: Validate loads the file and sets the namespace
 * prefix and format, then Import locates the data element and GetSvDv reads number, dates and
 * GUID. Next come two duplicate checks that can delete existing warrants, then FillFieldsAll
 * builds the party objects and the power list, and SaveWarrant stores them. The methods share
 * state through the instance fields, so _all, _nameSpace, _verFormat, _docum and _elem must be set
 * in that order before the fill methods read them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Csla;
using DevExpress.XtraPrinting.Native;
using NLog;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.Warrant.Command;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Domain.Warrant.Info;
using DrasaVex.Domain.Address.Edit;
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.Warrant
{
    public class WarrantImportControl 
    {
		/// <summary>
		/// Used only by Validate, to record exceptions raised while loading or inspecting the file.
		/// </summary>
		private readonly Logger _logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Copied from the Import arguments. They scope the duplicate-check query and seed the new
		/// warrant.
		/// </summary>
		private Guid _subjectId;
        private Guid _principalId;
        private Guid? _employeeId;
		/// <summary>
		/// The element that holds the warrant data. For format 5.01 it is the "Документ" element
		/// itself; for the other formats it is its "Довер" child.
		/// </summary>
		private XElement _elem;
		/// <summary>
		/// The "Документ" child of the root. GetUl and GetSvDv also read "Подписант" and
		/// "РегНомДовер" from it for the non-5.01 formats.
		/// </summary>
		private XElement _docum;
        /// <summary>
        /// Root element loaded by Validate.
        /// </summary>
        private XElement _all;
        private string _file;
        /// <summary>
        /// Either empty or "{uri}" of the root's default namespace. Adding it to a local name gives
        /// a string that converts to a namespaced XName. FillFields and GetUl/GetFl look names up
        /// without this prefix, while FillFields3, GetUl3 and GetFl3 use it.
        /// </summary>
        private string _nameSpace = "";

        #region Поля

        private WarrantEdit _warrant;
        /// <summary>
        /// Created once in the constructor. The fill methods only add to it, each adding at most
        /// one entry per call.
        /// </summary>
        private readonly WarrantPowerPlaceEditList _wrntPowerPlaceEditList;
        /// <summary>
        /// The six party slots: representative, principal and envoy, each in a legal or a private
        /// variant. A slot stays null when the file has no such party, and Import returns them in
        /// this declaration order.
        /// </summary>
        private WarrantSubjectEdit _wrntRepresentLegalEdit;
        private WarrantSubjectEdit _wrntRepresentPrivateEdit;
        private WarrantSubjectEdit _wrntPrinceLegalEdit;
        private WarrantSubjectEdit _wrntPrincePrivateEdit;
        private WarrantSubjectEdit _wrntEnvoyLegalEdit;
        private WarrantSubjectEdit _wrntEnvoyPrivateEdit;
        /// <summary>
        /// Reference lists fetched once per instance and searched by code when XML values are
        /// mapped to ids.
        /// </summary>
        private readonly CountryInfoList _country;
        private readonly CertificateTypeInfoList _certType;
        private readonly WarrantPowerTypeInfoList _powers;
        private readonly RegionInfoList _regions;
        /// <summary>
        /// Existing warrants for the current subject, principal and employee, refreshed on each
        /// Import and used only by the duplicate checks.
        /// </summary>
        private WarrantInfoList _warrants;
        /// <summary>
        /// Set by Validate. It selects the element paths and the fill routine used for the rest of
        /// the run.
        /// </summary>
        private WarrantImportFormat _verFormat;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Loads the reference lists through DataPortal, so building an instance costs several
		/// server fetches before any file is chosen.
		/// </summary>
		public WarrantImportControl()
        {
            _country = DataPortal.Fetch<CountryInfoList>();
            _certType = DataPortal.Fetch<CertificateTypeInfoList>(3);
            _powers = DataPortal.Fetch<WarrantPowerTypeInfoList>();
            _regions = DataPortal.Fetch<RegionInfoList>();
            _wrntPowerPlaceEditList = new WarrantPowerPlaceEditList();
        }

        #endregion

        #region Методы
        /// <summary>
        /// Returns null when the dialog is cancelled, the file is rejected, the user cancels a
        /// duplicate prompt, a deletion is refused, filling fails or any exception occurs.
        /// Otherwise it returns the warrant, the six party slots (which may contain nulls) and the
        /// power list. With isSave false nothing is stored. A given id is kept as the warrant Id,
        /// and both duplicate checks skip records with that Id.
        /// </summary>
        public Tuple<WarrantEdit, WarrantSubjectEdit[], WarrantPowerPlaceEditList> Import(
			Guid subjectId,
            Guid principalId,
            Guid? employeeId, 
            bool isSave = true, 
            Guid? id = null)
        {
            try
            {
                _subjectId = subjectId;
                _principalId = principalId;
                _employeeId = employeeId;

				// Both duplicate checks compare only against this list, so warrants outside this
				// subject, principal, employee and Supplier scope are never flagged.
				_warrants = DataPortal.Fetch<WarrantInfoList>(new WarrantInfoListCriteria(_subjectId, _principalId, _employeeId, WarrantContoraType.Supplier)); //только доверенности, в которых мы являемся доверителем

                // Starts inactive. The fixed caption is only a seed that the next line replaces.
                _warrant = new WarrantEdit
                {
                    Id = id ?? Guid.NewGuid(),
                    SubjectId = _subjectId,
                    IsActive = false,
                    OriginSubjectId = _principalId,
                    AutoCaption = true,
                    Caption = "Доверенность",
                    EmployeeId = _employeeId,
                    SmartBranchData = false,
                    SmartKppSusbst = false,
                    ContoraType = WarrantContoraType.Supplier
                };

                _warrant.Caption = _warrant.AutoNameConstruct();

                // A cancelled dialog gives an empty name, skips the whole block and ends in the
                // final return null.
                _file = OiDialogs.AskFileNameForOpening("Выберите файл с доверенностью для импорта", @"Файлы XML|*.xml", "", "ImportWarrant");

                if (!string.IsNullOrEmpty(_file))
                {
                    // The GUID is taken as the last 36 characters of the file name without
                    // extension, 36 being the length of a hyphenated GUID string. A 50-character
                    // name gives characters 14 to 49, and any name shorter than 36 gives null.
                    // GetSvDv may later overwrite it with a value read from the XML.
                    _warrant.WarrantGuid = Path.GetFileNameWithoutExtension(_file);

                    _warrant.WarrantGuid = _warrant.WarrantGuid.Length >= 36
                        ? _warrant.WarrantGuid.Substring(_warrant.WarrantGuid.Length - 36, 36)
                        : null;

                    // Validate has to run first, because it loads _all and sets _nameSpace and
                    // _verFormat, which everything below reads.
                    if (!Validate())
                    {
                        OiDialogs.ErrorMsgBox("Выбран файл неверного формата или неподдерживаемой версии.", "Импорт доверенности из XML");
                        return null;
                    }
                    // Maps the detected import format to the stored format version, with CoH as
                    // the fallback for any other value.
                    _warrant.FormatVersion = _verFormat == WarrantImportFormat.FnsOne ? WarrantFormatVersion.FnsOne :
                                             _verFormat == WarrantImportFormat.FnsTwo ? WarrantFormatVersion.FnsTwo :
                                             _verFormat == WarrantImportFormat.FnsThree ? WarrantFormatVersion.FnsThree :
                                             _verFormat == WarrantImportFormat.AllThree ? WarrantFormatVersion.AllThree : WarrantFormatVersion.CoH;

                    // The 5.01 layout keeps the data directly on "Документ"; the later layouts
                    // nest it in "Документ/Довер".
                    _docum = _all.Element(_nameSpace + "Документ");
                    if (_verFormat == WarrantImportFormat.FnsOne)
                    {
                        _elem = _docum;
                    }
                    else
                    {
                        if (_docum != null)
                        {
                            _elem = _docum.Element(_nameSpace + "Довер");
                        }
                    }

                    // Runs before the duplicate checks because it fills WarrantyNumber and
                    // BeginDate, and may replace WarrantGuid, all of which the checks compare.
                    GetSvDv();

                    if (_warrant.WarrantGuid != null)
                    {
                        var exGuid = ValidateExistGuid();
                        if (exGuid != null)
                        {
                            // The text switches between singular and plural by the number of
                            // matches, and Cancel (the third button) is the default. Yes deletes
                            // the matches, No keeps them and continues the import, and Cancel
                            // aborts.
                            var prm = OiDialogs.YesNoCancelMsgBox(
                                @"Уже есть доверенност" + (exGuid.Length == 1 ? "ь" : "и") +
                                @" с таким GUID. Удалить " + (exGuid.Length == 1 ? "ee" : "их") + "?",
                                "Импорт доверенности из XML",
                                MessageBoxDefaultButton.Button3);
                            if (prm == DialogResult.Cancel)
                            {
                                return null;
                            }
                            if (prm == DialogResult.Yes)
                            {
                                // The wait form is disposed when the using block ends, including
                                // on the early return.
                                using (WaitFormManager.Show("... Идет удаление доверенностей"))
                                {
                                    if (!DeleteWarrant(exGuid))
                                    {
                                        return null;
                                    }
                                }
                            }
                        }
                    }

                    // A second check by number and start date. It runs even after the GUID check,
                    // so a file can prompt twice.
                    var exNnD = ValidateExistNumDate(_warrant.WarrantyNumber, _warrant.BeginDate);
                    if (exNnD != null)
                    {
                        var prm = OiDialogs.YesNoCancelMsgBox(
                            @"Уже есть доверенност" + (exNnD.Length == 1 ? "ь" : "и") +
                            @" с такими номером и датой. Удалить " + (exNnD.Length == 1 ? "ee" : "их") + "?",
                            "Импорт доверенности из XML",
                            MessageBoxDefaultButton.Button3);
                        if (prm == DialogResult.Cancel)
                        {
                            return null;
                        }
                        if (prm == DialogResult.Yes)
                        {
                            using (WaitFormManager.Show("... Идет удаление доверенностей"))
                            {
                                if (!DeleteWarrant(exNnD))
                                {
                                    return null;
                                }
                            }
                        }
                    }

                    string errmessage;

                    // Chooses the routine for the detected format. In the shown routines
                    // errmessage is always empty and the result is always true.
                    if (!FillFieldsAll(out errmessage))
                    {
                        OiDialogs.ErrorMsgBox(errmessage, "Импорт доверенности из XML");
                        return null;
                    }

                    // The objects are stored only when isSave is true; otherwise the caller gets
                    // unsaved edit objects.
                    if (isSave)
                    {
                        SaveWarrant();
                    }
                    return new Tuple<WarrantEdit, WarrantSubjectEdit[], WarrantPowerPlaceEditList>(_warrant,
                        new[]
                        {
                            _wrntRepresentLegalEdit, _wrntRepresentPrivateEdit, _wrntPrinceLegalEdit,
                            _wrntPrincePrivateEdit, _wrntEnvoyLegalEdit, _wrntEnvoyPrivateEdit
                        }, _wrntPowerPlaceEditList);
                }
            }
            catch (Exception ex)
            {
                // Shows the exception text to the user and falls through to return null, so a
                // throw inside any helper ends the import.
                OiDialogs.ErrorMsgBox(ex.Message, "Импорт доверенности");
            }
            return null;
        }

        /// <summary>
        /// Order matters here. Each party is saved first so its new Id can go onto the warrant,
        /// then the warrant is saved, and only then are the power places stamped with its Id and
        /// saved.
        /// </summary>
        private void SaveWarrant()
        {
            // The three type fields are reset to 0 before saving, whatever the fill routines
            // produced.
            _warrant.AgentType = 0;
            _warrant.WitnessType = 0;
            _warrant.PrincipalType = 0;

            if (string.IsNullOrEmpty(_warrant.Caption))
            {
                _warrant.Caption = "Доверенность";
            }

            if (_wrntRepresentLegalEdit != null)
            {
                // ApplyEdit commits pending edits on the party and on its child address (and
                // certificate, for private parties) before Save.
                _wrntRepresentLegalEdit.ApplyEdit();
                _wrntRepresentLegalEdit.Address.ApplyEdit();
                _warrant.RepresentLegalId = _wrntRepresentLegalEdit.Save().Id;
            }
            if (_wrntRepresentPrivateEdit != null)
            {
                _wrntRepresentPrivateEdit.ApplyEdit();
                _wrntRepresentPrivateEdit.Address.ApplyEdit();
                _wrntRepresentPrivateEdit.Certificate.ApplyEdit();
                _warrant.RepresentPrivateId = _wrntRepresentPrivateEdit.Save().Id;
            }

            if (_wrntPrinceLegalEdit != null)
            {
                _wrntPrinceLegalEdit.ApplyEdit();
                _wrntPrinceLegalEdit.Address.ApplyEdit();
                _warrant.PrincipalLegalId = _wrntPrinceLegalEdit.Save().Id;
            }
            if (_wrntPrincePrivateEdit != null)
            {
                _wrntPrincePrivateEdit.ApplyEdit();
                if (_wrntPrincePrivateEdit.Address != null)
                {
                    _wrntPrincePrivateEdit.Address.ApplyEdit();
                }
                _wrntPrincePrivateEdit.Certificate.ApplyEdit();
                _warrant.PrincipalPrivateId = _wrntPrincePrivateEdit.Save().Id;
            }

            if (_wrntEnvoyLegalEdit != null)
            {
                _wrntEnvoyLegalEdit.ApplyEdit();
                _wrntEnvoyLegalEdit.Address.ApplyEdit();
                _warrant.LagentSubjectId = _wrntEnvoyLegalEdit.Save().Id;
            }
            if (_wrntEnvoyPrivateEdit != null)
            {
                _wrntEnvoyPrivateEdit.ApplyEdit();
                _wrntEnvoyPrivateEdit.Address.ApplyEdit();
                _wrntEnvoyPrivateEdit.Certificate.ApplyEdit();
                _warrant.NagentSubjectId = _wrntEnvoyPrivateEdit.Save().Id;
            }

            _warrant.ApplyEdit();
            // Save returns a new instance. Reassigning keeps the saved one, whose Id is used just
            // below.
            _warrant = _warrant.Save();

            if (_wrntPowerPlaceEditList.Any())
            {
                // Each power place is stamped with the Id of the warrant as saved.
                _wrntPowerPlaceEditList.ForEach(fe => fe.WarrantId = _warrant.Id);
                _wrntPowerPlaceEditList.Save();
            }
        }

        /// <summary>
        /// Accepts two layouts. The first has ВерсФорм 5.01, 5.02 or 5.03 and also needs a
        /// "Документ" child whose КНД attribute equals one fixed code, or it returns false at once.
        /// The second has ВерсФорм "EMCHD_1", which maps to AllThree with no further check. Any
        /// other version, or a missing attribute, gives false. Load or parse exceptions are logged
        /// and also give false.
        /// </summary>
        private bool Validate()
        {
            try
            {
                _all = XElement.Load(_file);
                // The prefix is set only for a non-empty default namespace, so files without one
                // use bare local names.
                if (!string.IsNullOrWhiteSpace(_all.GetDefaultNamespace().ToString()))
                {
                    _nameSpace = "{" + _all.GetDefaultNamespace() + "}";
                }

                if (XmlTools.HasAttribute(_all, "ВерсФорм"))
                {
                    // Maps 5.01 to FnsOne, 5.02 to FnsTwo and 5.03 to FnsThree.
                    if (_all.Attribute("ВерсФорм").Value == "5.01" || _all.Attribute("ВерсФорм").Value == "5.02" || _all.Attribute("ВерсФорм").Value == "5.03")
                    {
                        //формат сохраняется в соответствии с файлом
                        _verFormat = _all.Attribute("ВерсФорм").Value == "5.01" ? WarrantImportFormat.FnsOne :
                                     _all.Attribute("ВерсФорм").Value == "5.02" ? WarrantImportFormat.FnsTwo : WarrantImportFormat.FnsThree;
                        if (!XmlTools.HasElement(_all, _nameSpace + "Документ") || !XmlTools.HasAttribute(_all.Element(_nameSpace + "Документ"), "КНД") || _all.Element(_nameSpace + "Документ").Attribute("КНД").Value != "1110310")
                        {
                            return false;
                        }

                        return true;
                    }
                }
                //EMCHD_1
                if (XmlTools.HasAttribute(_all, "ВерсФорм") && _all.Attribute("ВерсФорм").Value == "EMCHD_1")
                {
                    //формат сохраняется в соответствии с файлом
                    _verFormat = WarrantImportFormat.AllThree;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return false;
            }
        }

		/// <summary>
		/// Returns the Ids of every other loaded warrant whose GUID string matches exactly and
		/// case-sensitively, or null when there are none. Import calls it only for a non-null GUID.
		/// </summary>
		private Guid[] ValidateExistGuid()
		{
            if (_warrants.Any(a => a.WarrantGuid == _warrant.WarrantGuid && a.Id != _warrant.Id))
			{
                return _warrants.Where(a => a.WarrantGuid == _warrant.WarrantGuid && a.Id != _warrant.Id).Select(d => d.Id).ToArray();
			}
			return null;
		}

        /// <summary>
        /// The loaded list stores BeginDate as a string, so the date is formatted with the client
        /// culture's short date pattern before comparing. With the pattern dd.MM.yyyy, for example,
        /// the stored text must have a two-digit day and month to match. A missing number or date
        /// skips the check and returns null.
        /// </summary>
        private Guid[] ValidateExistNumDate(string num, DateTime? date)
        {
            if (!string.IsNullOrEmpty(num) && date.HasValue)
            {
                if (_warrants.Any(a => a.Number == num && a.BeginDate == date.Value.ToString(DrasaVex.Core.B2Culture.ClientCulture.DateTimeFormat.ShortDatePattern) && a.Id != _warrant.Id))
                {
                    return _warrants.Where(a => a.Number == num && a.BeginDate == date.Value.ToString(DrasaVex.Core.B2Culture.ClientCulture.DateTimeFormat.ShortDatePattern) && a.Id != _warrant.Id).Select(d => d.Id).ToArray();
                }
            }
            return null;
        }

        private bool DeleteWarrant(Guid[] wrnts)
        {
            // Checks every id before deleting any. If even one is already used, nothing is deleted
            // and the import stops.
            if (wrnts.Any(IsUsedWarrantCommand.Execute))
            {
                OiDialogs.ErrorMsgBox("Операция удаления не может быть выполнена, так одна или более удаляемых доверенностей были использованы для проставления признака подписи документа.", "Удаление доверенности");
                return false;
            }
            foreach (var wrnt in wrnts)
            {
                // Deletes one by one. An exception here propagates to Import's catch, and warrants
                // deleted before it stay deleted.
                DeleteWarrantCommand.Execute(wrnt);
            }
            return true;
        }

		/// <summary>
		/// FillFields3 handles the EMCHD_1 layout (AllThree); FillFields handles 5.01, 5.02 and
		/// 5.03.
		/// </summary>
		private bool FillFieldsAll(out string errmessage)
		{
            if (_verFormat == WarrantImportFormat.AllThree)
			{
                return FillFields3(out errmessage);
			}
            return FillFields(out errmessage);
		}

        #region FillFields

        /// <summary>
        /// Works on the 5.0x layout using unprefixed names. It builds the representative from
        /// "СвДоверит" and copies it into the principal slot. It then reads the envoy from
        /// "СвУпПред" and, when that element exists, adds one power-place entry listing the
        /// recognised power codes.
        /// </summary>
        private bool FillFields(out string errmessage)
		{
			var svDov = _elem.Element("СвДоверит");
			if (svDov != null)
			{
			    var svDovUl = svDov.Element("НПЮЛ");
			    var svDovIO = svDov.Element("ИО");
			    var svDovFl = svDov.Element("НПФЛ");
                // A Russian organisation (НПЮЛ) or a foreign one (ИО) takes priority. A person
                // (НПФЛ) is used only when neither is present.
                if (svDovUl != null || svDovIO != null)//не может быть одновременно NPUL и ИнО
                {
                    _wrntRepresentLegalEdit = GetUl(svDovUl, svDovIO);
                }
                else if (svDovFl != null)
                {
                    _wrntRepresentPrivateEdit = GetFl(svDovFl);
                }
            }
            if (_wrntRepresentLegalEdit != null)
            {
                // The principal is a clone of the representative, so the two are separate objects
                // saved as separate records.
                _wrntPrinceLegalEdit = _wrntRepresentLegalEdit.Clone();
            }
            if (_wrntRepresentPrivateEdit != null)
            {
                _wrntPrincePrivateEdit = _wrntRepresentPrivateEdit.Clone();
            }
            var svUpProp = _elem.Element("СвУпПред");
			if (svUpProp != null)
			{
			    var prd = svUpProp;
				// In 5.01 the envoy data sits one level deeper, under "СвПред".
				if (_verFormat == WarrantImportFormat.FnsOne)
				{
					prd = svUpProp.Element("СвПред");
				}
				if (prd != null)
				{
				    var prUOrg = prd.Element("СвОрг");
				    var prUPhys = prd.Element("СведФизЛ");
				    if (prUOrg != null)
				    {
                        _wrntEnvoyLegalEdit = GetUl(prUOrg, null);
				    }
				    if (prUPhys != null)
				    {
                        // When the envoy is a person and the file names no envoy organisation, the
                        // legal envoy slot is filled with a clone of a legal representative.
                        if (prUOrg == null && _wrntRepresentLegalEdit != null)
                        {
                            _wrntEnvoyLegalEdit = _wrntRepresentLegalEdit.Clone();//для ФЛ это вроде нормально
                        }
                        _wrntEnvoyPrivateEdit = GetFl(prUPhys);
					}
				}
			}
			if (svUpProp != null)
			{
                var sInn = _wrntRepresentLegalEdit != null ? _wrntRepresentLegalEdit.Inn : _wrntRepresentPrivateEdit.Inn;
                var sKpp = _wrntRepresentLegalEdit != null ? _wrntRepresentLegalEdit.Kpp : _wrntRepresentPrivateEdit.Kpp;

				// The power place is keyed by the INN and KPP of the legal representative if there
				// is one, else of the private one.
				var wrntPowerPlaceEdit = new WarrantPowerPlaceEdit
				{
					Id = Guid.NewGuid(),
					Inn = sInn,
					Kpp = sKpp, //признак подписи документа при необходимости изменим на форме
					PowerList = new List<int>(),
					WarrantId = _warrant.Id
				};
                // Marking it as a child lets it be saved through the list in SaveWarrant instead
                // of as a standalone object.
                wrntPowerPlaceEdit.MarkChild();
                
				// In 5.01 the power codes are under "СвУпПред"; in 5.02 and 5.03 they are direct
				// children of "Довер". Each code must match a power type's Code exactly, and
				// unknown or empty codes are skipped.
				foreach (var pPol in _verFormat == WarrantImportFormat.FnsOne ? svUpProp.Elements("ПрОблПолн") : _elem.Elements("ПрОблПолн"))
				{
					var codePpol = pPol.Value;
					if (!string.IsNullOrEmpty(codePpol))
					{
						var defPow = _powers.FirstOrDefault(f => f.Code == codePpol);
						if (defPow != null)
						{
							wrntPowerPlaceEdit.PowerList.Add(defPow.Id);
						}
					}
				}
                _wrntPowerPlaceEditList.Add(wrntPowerPlaceEdit);
			}
			errmessage = "";
			return true;
		}

        /// <summary>
        /// Works on the EMCHD_1 layout, always with the namespace prefix. The principal under
        /// "СвДоверит/Доверит" can be a Russian or foreign organisation, a person or an individual
        /// entrepreneur. The envoy under "СвУпПред/Пред" has the same four kinds, and
        /// machine-readable power codes come from "СвПолн".
        /// </summary>
        private bool FillFields3(out string errmessage)
        {
            var svDov = _elem.Element(_nameSpace + "СвДоверит").Element(_nameSpace + "Доверит");
            if (svDov != null)
            {
                var svDovUl = svDov.Element(_nameSpace + "РосОргДовер");
                var svDovIO = svDov.Element(_nameSpace + "ИнОргДовер");
                var svDovFl = svDov.Element(_nameSpace + "ФЛДовер");
                var svDovIP = svDov.Element(_nameSpace + "ИПДовер");
                if (svDovUl != null || svDovIO != null)
                {
                    _wrntRepresentLegalEdit = GetUl3(svDovUl, svDovIO);
                }
                else if (svDovFl != null || svDovIP != null)
                {
                    _wrntRepresentPrivateEdit = GetFl3(svDovFl, svDovIP);
                }
            }
            if (_wrntRepresentLegalEdit != null)
            {
                _wrntPrinceLegalEdit = _wrntRepresentLegalEdit.Clone();
            }
            if (_wrntRepresentPrivateEdit != null)
            {
                _wrntPrincePrivateEdit = _wrntRepresentPrivateEdit.Clone();
            }

            var svUpProp = _elem.Element(_nameSpace + "СвУпПред");
            if (svUpProp != null)
            {
                var prd = svUpProp;
                if (_verFormat == WarrantImportFormat.FnsOne || _verFormat == WarrantImportFormat.AllThree)
                {
                    prd = svUpProp.Element(_nameSpace + "Пред");
                }
                if (prd != null)
                {
                    var prUOrg = prd.Element(_nameSpace + "СведОрг");
                    var prUPhys = prd.Element(_nameSpace + "СведФизЛ");
                    var prUPhysIp = prd.Element(_nameSpace + "СведИП");
                    var prUPhysIo = prd.Element(_nameSpace + "СведИО");
                    // A Russian organisation or a foreign organisation fills the legal envoy slot.
                    if (prUOrg != null || prUPhysIo != null)
                    {
                        _wrntEnvoyLegalEdit = GetUl3(prUOrg, prUPhysIo);
                    }
                    if (prUPhys != null || prUPhysIp != null)
                    {
                        if (prUOrg == null && _wrntRepresentLegalEdit != null)
                        {
                            _wrntEnvoyLegalEdit = _wrntRepresentLegalEdit.Clone();//для ФЛ это вроде нормально
                        }
                        _wrntEnvoyPrivateEdit = GetFl3(prUPhys, prUPhysIp);

                        // Overrides the person type from the ТипПред attribute of "СвУпПред": "2"
                        // becomes 3 and "3" becomes 2. Any other value leaves the 1 that GetFl3
                        // set.
                        var sTypePred = XmlTools.StringAttribute(svUpProp, "ТипПред", "");
                        if (sTypePred == "2")
                        {
                            _wrntEnvoyPrivateEdit.PersonType = 3;
                        }
                        if (sTypePred == "3")
                        {
                            _wrntEnvoyPrivateEdit.PersonType = 2;
                        }
                    }
                }
            }

            if (svUpProp != null)
            {
                var sInn = _wrntRepresentLegalEdit != null ? _wrntRepresentLegalEdit.Inn : _wrntRepresentPrivateEdit.Inn;
                var sKpp = _wrntRepresentLegalEdit != null ? _wrntRepresentLegalEdit.Kpp : _wrntRepresentPrivateEdit.Kpp;

                var wrntPowerPlaceEdit = new WarrantPowerPlaceEdit
                {
                    Id = Guid.NewGuid(),
                    Inn = sInn,
                    Kpp = sKpp, //признак подписи документа при необходимости изменим на форме
                    PowerList = new List<int>(),
                    WarrantId = _warrant.Id
                };
                wrntPowerPlaceEdit.MarkChild();

                if (_elem.Element(_nameSpace + "СвПолн") != null)
                {

                    // Each "МашПолн" element's КодПолн attribute is matched by its last two
                    // characters only, so a value "AB12" is looked up as "12". A one-character
                    // value makes Substring throw, which Import catches and reports.
                    foreach (var codePolByte in _elem.Element(_nameSpace + "СвПолн").Elements(_nameSpace + "МашПолн"))
                    {
                        XAttribute pow = codePolByte.Attribute("КодПолн");
                        if (pow != null && !string.IsNullOrWhiteSpace(pow.Value))
                        {
                            string codePpol = pow.Value.Substring(pow.Value.Length - 2, 2);
                            var defPow = _powers.FirstOrDefault(f => f.Code == codePpol);
                            if (defPow != null)
                            {
                                wrntPowerPlaceEdit.PowerList.Add(defPow.Id);
                            }
                        }
                    }
                }

                _wrntPowerPlaceEditList.Add(wrntPowerPlaceEdit);
            }
            errmessage = "";
            return true;
        }
        #endregion

		/// <summary>
		/// Builds a private party (PersonType 1) from a 5.0x person element. It reads INN, OGRNIP
		/// and SNILS attributes, citizenship by country numeric code, the birth date, the identity
		/// document under "УдЛичн" and the name parts under "ФИО". The certificate is always
		/// attached, even when no document data is found.
		/// </summary>
		private WarrantSubjectEdit GetFl(XElement svDovFl)
		{
            var wrntSubjectEdit = new WarrantSubjectEdit
            {
				PersonType = 1,
				Inn = XmlTools.StringAttribute(svDovFl, "ИННФЛ", ""), //Значение одной из полей Сведения о физическом лице, указанных в доверенности: ИНН в РФ (для резидентов РФ), ИНН в стране гражданства (для нерезидентов РФ).
				Ogrn = XmlTools.StringAttribute(svDovFl, "ОГРНИП", ""),
                Snils = XmlTools.StringAttribute(svDovFl, "СНИЛС", ""),
                // ReSharper disable once PossibleNullReferenceException
            };

            var cnt = XmlTools.StringAttribute(svDovFl, "Гражданство", "");
            if (cnt != null)
            {
                // Citizenship is matched against the country NumberCode. With no match,
                // CitizenshipId is left unset.
                var country = _country.FirstOrDefault(f => f.NumberCode == cnt);
                if (country != null)
                {
                    wrntSubjectEdit.CitizenshipId = country.Id;
                }
            }

            wrntSubjectEdit.BirthDate = XmlTools.DateAttribute(svDovFl, "ДатаРожд", XmlDateFormat.Russian);

            var certEdit = new CertificateEdit();
            var symbol = svDovFl.XPathSelectElement("УдЛичн");
            if (symbol != null)
            {
                var kvd = XmlTools.StringAttribute(symbol, "КодВидДок", "");
                if (kvd != null)
                {
                    // The document kind is left-padded to two characters before lookup, so "1" is
                    // matched as "01".
                    var cType = _certType.FirstOrDefault(f => f.Code == kvd.PadLeft(2, '0'));
                    if (cType != null)
                    {
                        certEdit.CertificateType = cType.Id;
                    }
                }
            }
            var sernum = XmlTools.StringAttribute(symbol, "СерНомДок", "");
            if (sernum != null)
            {
                // The series and number are split on spaces, with the last token taken as the
                // number and the rest as the series. "AB CD 123" gives Series "AB CD" and number
                // "123"; a single token sets only the number.
                var arseria = sernum.Split(' ');
                if (arseria.Length == 1)
                {
                    certEdit.CertificateNumber = sernum;
                }
                else
                {
                    certEdit.Series = string.Join(" ", arseria.ToList().GetRange(0, arseria.Length - 1));
                    certEdit.CertificateNumber = arseria.LastOrDefault();
                }
            }
            certEdit.IssueOrg = XmlTools.StringAttribute(symbol, "ВыдДок", "");
            certEdit.IssueOrgCode = XmlTools.StringAttribute(symbol, "КодВыдДок", "");
            certEdit.IssueDate = XmlTools.DateAttribute(symbol, "ДатаДок");


            var fio = svDovFl.XPathSelectElement("ФИО");
            if (fio != null)
            {
                wrntSubjectEdit.Name = XmlTools.StringAttribute(fio, "Имя", "");
                wrntSubjectEdit.Surname = XmlTools.StringAttribute(fio, "Фамилия", "");
                wrntSubjectEdit.Patronymic = XmlTools.StringAttribute(fio, "Отчество", "");
            }

            wrntSubjectEdit.Certificate = certEdit;

            return wrntSubjectEdit;
		}

        /// <summary>
        /// Builds a private party for EMCHD_1 from a person element or, if that is null, an
        /// entrepreneur element. INN and SNILS come from the outer element, and personal data from
        /// its "СведФЛ" child: citizenship, birth date, the document under "УдЛичнФЛ", name, and
        /// home address under "АдрМЖ". Leader data is read only for the person variant.
        /// </summary>
        private WarrantSubjectEdit GetFl3(XElement svDovFl, XElement svDovIp)
        {
            var symbFl = svDovFl != null
                ? svDovFl.Element(_nameSpace + "СведФЛ")
                : svDovIp.Element(_nameSpace + "СведФЛ");

            var wrntSubjectEdit = new WarrantSubjectEdit
            {
                PersonType = 1,
                Inn = XmlTools.StringAttribute(svDovFl ?? svDovIp, "ИННФЛ", ""), //Значение одной из полей Сведения о физическом лице, указанных в доверенности: ИНН в РФ (для резидентов РФ), ИНН в стране гражданства (для нерезидентов РФ).
                Snils = XmlTools.StringAttribute(svDovFl ?? svDovIp, "СНИЛС", ""),
                // ReSharper disable once PossibleNullReferenceException
            };

            var cnt = XmlTools.StringAttribute(symbFl, "Гражданство", "");
            if (cnt != null)
            {
                var country = _country.FirstOrDefault(f => f.NumberCode == cnt);
                if (country != null)
                {
                    wrntSubjectEdit.CitizenshipId = country.Id;
                }
            }

            wrntSubjectEdit.BirthDate = XmlTools.DateAttribute(symbFl, "ДатаРожд",
                XmlDateFormat.Russian);

            var certEdit = new CertificateEdit();

            var symbol = symbFl.Element(_nameSpace + "УдЛичнФЛ");
            
            if (symbol != null)
            {
                var kvd = XmlTools.StringAttribute(symbol, "КодВидДок", "");
                if (kvd != null)
                {
                    var cType = _certType.FirstOrDefault(f => f.Code == kvd.PadLeft(2, '0'));
                    if (cType != null)
                    {
                        certEdit.CertificateType = cType.Id;
                    }
                    // Document kind "21" forces citizenship to the Russia id from the country
                    // dictionary, overriding the lookup by citizenship code above.
                    if (kvd == "21")
                    {
                        wrntSubjectEdit.CitizenshipId = DrasaVex.Client.Main.Common.Dicts.CountriesDict.cRussiaCountryID;
                    }
                }
            }
            var sernum = XmlTools.StringAttribute(symbol, "СерНомДок", "");
            if (sernum != null)
            {
                var arseria = sernum.Split(' ');
                if (arseria.Length == 1)
                {
                    certEdit.CertificateNumber = sernum;
                }
                else
                {
                    certEdit.Series = string.Join(" ", arseria.ToList().GetRange(0, arseria.Length - 1));
                    certEdit.CertificateNumber = arseria.LastOrDefault();
                }
            }
            certEdit.IssueOrg = XmlTools.StringAttribute(symbol, "ВыдДок", "");
            certEdit.IssueOrgCode = XmlTools.StringAttribute(symbol, "КодВыдДок", "");
            certEdit.IssueDate = XmlTools.DateAttribute(symbol, "ДатаДок", XmlDateFormat.Russian);


            var fio = symbFl.Element(_nameSpace + "ФИО");
            if (fio != null)
            {
                wrntSubjectEdit.Name = XmlTools.StringAttribute(fio, "Имя", "");
                wrntSubjectEdit.Surname = XmlTools.StringAttribute(fio, "Фамилия", "");
                wrntSubjectEdit.Patronymic = XmlTools.StringAttribute(fio, "Отчество", "");
            }

            wrntSubjectEdit.Certificate = certEdit;

            var svMjPrj = symbFl.Element(_nameSpace + "АдрМЖ");
            if (svMjPrj != null)
            {
                var prj = svMjPrj.Element(_nameSpace + "АдрРФ");
                if (prj != null)
                {
                    // The structured address is parsed first. A "ФИАСАдрРФ" value read next is
                    // written over NonStruct, replacing any unstructured text ParseAddress put
                    // there.
                    wrntSubjectEdit.Address = ParseAddress(prj.Value);
                }
                var inPrj = svMjPrj.Element(_nameSpace + "ФИАСАдрРФ");
                if (inPrj != null)
                {
                    wrntSubjectEdit.Address.NonStruct = inPrj.Value;
                }
            }
            if (svDovFl != null)
            {
                XElement svZPR = null;
                // Leader INN and post are taken only from the person variant's "СвЗакПредРук"; the
                // entrepreneur variant never fills them.
                svZPR = svDovFl.Element(_nameSpace + "СвЗакПредРук");
                if (svZPR != null)
                {
                    wrntSubjectEdit.LeaderInn = XmlTools.StringAttribute(svZPR, "ИННФЛ", "");
                    wrntSubjectEdit.LeaderPost = XmlTools.StringAttribute(svZPR, "Должность", "");
                }
            }
            return wrntSubjectEdit;
        }

        /// <summary>
        /// Builds a legal party (PersonType 0) from a Russian organisation element, a foreign one,
        /// or both. INN, KPP and name read from both elements are joined end to end. Leader INN and
        /// post come from "ЛицоБезДов/СвФЛ" or "СвРукОП", the address from "АдрРФ/АдрРус", and
        /// leader name parts from the document's signer.
        /// </summary>
        private WarrantSubjectEdit GetUl(XElement svDovUl = null, XElement svDovIO = null)
		{
            var wrntSubjectEdit = new WarrantSubjectEdit
            {
                PersonType = 0,
				Inn = XmlTools.StringAttribute(svDovUl, "ИННЮЛ", "") + XmlTools.StringAttribute(svDovIO, "ИННЮЛ", ""),
				Kpp = XmlTools.StringAttribute(svDovUl, "КПП", "") + XmlTools.StringAttribute(svDovIO, "КПП", ""),//только у юрлица
				Ogrn = XmlTools.StringAttribute(svDovUl, "ОГРН", ""),
				FullName = XmlTools.StringAttribute(svDovUl, "НаимОрг", "") + XmlTools.StringAttribute(svDovIO, "НаимИО", ""),
                // ReSharper disable once PossibleNullReferenceException
            };


            XElement symbol = null;
			if (svDovUl != null)
			{
				symbol = svDovUl.XPathSelectElement("ЛицоБезДов/СвФЛ");
			}
			else if (svDovIO != null)
			{
				symbol = svDovIO.XPathSelectElement("СвРукОП");
			}
			if (symbol != null)
			{
                wrntSubjectEdit.LeaderInn = XmlTools.StringAttribute(symbol, "ИННФЛ", "");
                wrntSubjectEdit.LeaderPost = XmlTools.StringAttribute(symbol, "Должность", "");
			}
			if (svDovUl != null)
			{
				var svAdrRF = svDovUl.XPathSelectElement("АдрРФ");
				if (svAdrRF != null)
				{
					var svAddr = svAdrRF.XPathSelectElement("АдрРус");
					if (svAddr != null)
					{
						wrntSubjectEdit.Address = ParseAddress(svAddr.Value);
					}
				}
			}
			// The signer is a child of "Документ" in every 5.0x layout: _elem for 5.01, _docum
			// otherwise. Its names go into the Leader name fields.
			var prd = _verFormat == WarrantImportFormat.FnsOne ? _elem.XPathSelectElement("Подписант") : _docum.XPathSelectElement("Подписант");
			if (prd != null)
			{
                wrntSubjectEdit.LeaderName = XmlTools.StringAttribute(prd, "Имя", "");
                wrntSubjectEdit.LeaderSurname = XmlTools.StringAttribute(prd, "Фамилия", "");
                wrntSubjectEdit.LeaderPatronymic = XmlTools.StringAttribute(prd, "Отчество", "");
			}
			return wrntSubjectEdit;
		}

        /// <summary>
        /// Legal party for EMCHD_1. Identity attributes come from "СвРосОрг" or, if no Russian
        /// element is given, "СвИнОрг". Leader names come from the nested "СведФЛ/ФИО" of a person
        /// acting without a warrant. The address comes from "АдрРег" for Russian organisations or
        /// "АдрМНФакт" for foreign ones.
        /// </summary>
        private WarrantSubjectEdit GetUl3(XElement svDovUl = null, XElement svDovIO = null)
        {
            var org = svDovUl != null ? svDovUl.Element(_nameSpace + "СвРосОрг") : svDovIO.Element(_nameSpace + "СвИнОрг");
            var wrntSubjectEdit = new WarrantSubjectEdit
            {
                PersonType = 0,
                Inn = XmlTools.StringAttribute(org, "ИННЮЛ", ""),
                Kpp = XmlTools.StringAttribute(org, "КПП", ""),//только у юрлица
                Ogrn = XmlTools.StringAttribute(org, "ОГРН", ""),
                FullName = XmlTools.StringAttribute(org, "НаимОрг", "") + XmlTools.StringAttribute(org, "НаимИО", ""),
            };


            XElement symbol = null;
            if (svDovUl != null)
            {
                symbol = svDovUl.Element(_nameSpace + "ЛицоБезДов");
                if (symbol != null)
                {
                    symbol = symbol.Element(_nameSpace + "СвФЛ");
                }
                if (symbol != null)
                {
                    // Reads "СведФЛ/ФИО" under "СвФЛ" to fill the leader's first name, surname and
                    // patronymic.
                    var symf = symbol.Element(_nameSpace + "СведФЛ").Element(_nameSpace + "ФИО");
                    if (symf != null)
                    {
                        wrntSubjectEdit.LeaderName = XmlTools.StringAttribute(symf, "Имя", "");
                        wrntSubjectEdit.LeaderSurname = XmlTools.StringAttribute(symf, "Фамилия", "");
                        wrntSubjectEdit.LeaderPatronymic = XmlTools.StringAttribute(symf, "Отчество", "");
                    }
                }
            }
            else if (svDovIO != null)
            {
                symbol = svDovIO.Element(_nameSpace + "СвРукОП");
            }
            if (symbol != null)
            {
                wrntSubjectEdit.LeaderInn = XmlTools.StringAttribute(symbol, "ИННФЛ", "");
                wrntSubjectEdit.LeaderPost = XmlTools.StringAttribute(symbol, "Должность", "");
            }
            if (svDovUl != null)
            {
                var svAdrRF = org.Element(_nameSpace + "АдрРег");
                if (svAdrRF != null)
                {
                    var svAddr = svAdrRF.Element(_nameSpace + "АдрРФ");
                    if (svAddr != null)
                    {
                        wrntSubjectEdit.Address = ParseAddress(svAddr.Value);
                    }
                    var svInAddr = svAdrRF.Element(_nameSpace + "ФИАСАдрРФ");
                    if (svInAddr != null)
                    {
                        wrntSubjectEdit.Address.NonStruct = svInAddr.Value;
                    }
                }
            }
            // For a foreign organisation both address variants go to NonStruct, and "ФИАСАдрРФ",
            // assigned second, wins when both are present.
            if (svDovIO != null)
            {
                var svAdrMnFct = org.Element(_nameSpace + "АдрМНФакт");
                if (svAdrMnFct != null)
                {
                    var svInAddr = svAdrMnFct.Element(_nameSpace + "АдрРФ");
                    if (svInAddr != null)
                    {
                        wrntSubjectEdit.Address.NonStruct = svInAddr.Value;
                    }
                    var svInAddr2 = svAdrMnFct.Element(_nameSpace + "ФИАСАдрРФ");
                    if (svInAddr2 != null)
                    {
                        wrntSubjectEdit.Address.NonStruct = svInAddr2.Value;
                    }
                }
            }
            return wrntSubjectEdit;
        }

        /// <summary>
        /// A string of exactly ten comma-separated fields is read as country code, zip, region
        /// code, area, city, locality, street, building, block and apartment. "C,Z,R,,,,S,B,,A"
        /// fills those slots with empty ones left blank. Any other field count, or an empty or null
        /// string, is stored unparsed in NonStruct. Fields are used as they stand, without
        /// trimming.
        /// </summary>
        private AddressEdit ParseAddress(string addr)
        {
            var rez = new AddressEdit();
            if (!string.IsNullOrEmpty(addr))
            {
                var par = addr.Split(',');
                if (par.Length == 10)
                {
                    rez.CountryCode = par[0];
                    if (!string.IsNullOrEmpty(rez.CountryCode))
                    {
                        // Country and region names prefer ShortName, falling back to FullName.
                        // Codes with no match leave only the code set.
                        var country = _country.FirstOrDefault(f => f.NumberCode == rez.CountryCode);
                        if (country != null)
                        {
                            rez.CountryId = country.Id;
                            rez.CountryName = country.ShortName ?? country.FullName;
                        }
                    }
                    rez.ZipCode = par[1];
                    rez.RegionCode = par[2];
                    if (!string.IsNullOrEmpty(rez.RegionCode))
                    {
                        var region = _regions.FirstOrDefault(f => f.Code == rez.RegionCode);
                        if (region != null)
                        {
                            rez.RegionId = region.Id;
                            rez.RegionName = region.ShortName ?? region.FullName;
                        }
                    }
                    rez.Area = par[3];
                    rez.City = par[4];
                    rez.Locality = par[5];
                    rez.Street = par[6];
                    rez.Building = par[7];
                    rez.Block = par[8];
                    rez.Apartment = par[9];
                }
                else
                {
                    rez.NonStruct = addr;
                }
            }
            else
            {
                rez.NonStruct = addr;
            }

            return rez;
        }

        /// <summary>
        /// Reads the warrant number, dates and GUID, and their source depends on the format. For
        /// 5.0x these are the "СвДов" number and start and end dates. In 5.01 a number that parses
        /// as a GUID becomes the GUID, and the number is cleared. In 5.02 and 5.03 "РегНомДовер"
        /// becomes the GUID and the fallback number. EMCHD_1 uses issue date and validity, and
        /// copies the number into the GUID.
        /// </summary>
        private void GetSvDv()
		{
            if (_verFormat == WarrantImportFormat.FnsOne || _verFormat == WarrantImportFormat.FnsTwo || _verFormat == WarrantImportFormat.FnsThree)
            {
                var symb = _elem.Element(_nameSpace + "СвДов");
                if (symb != null)
                {
                    _warrant.WarrantyNumber = XmlTools.StringAttribute(symb, "НомДовер");
                    _warrant.BeginDate = XmlTools.DateAttribute(symb, "ДатаНач", XmlDateFormat.Russian);
                    var d = XmlTools.DateAttribute(symb, _nameSpace + "ДатаОкон", XmlDateFormat.Russian);
                    // EndDate is assigned only when a value is read, so an absent end date keeps
                    // the default.
                    if (d != null)
                    {
                        _warrant.EndDate = d;
                    }
                }
                if (_verFormat == WarrantImportFormat.FnsOne && !string.IsNullOrWhiteSpace(_warrant.WarrantyNumber))
                {
                    Guid gd;
                    // The number is moved to WarrantGuid and cleared, so the number-and-date
                    // duplicate check is then skipped for this file.
                    if (Guid.TryParse(_warrant.WarrantyNumber, out gd))
                    {
                        _warrant.WarrantGuid = _warrant.WarrantyNumber;
                        _warrant.WarrantyNumber = null;
                    }
                }
            }
			if (_verFormat == WarrantImportFormat.FnsTwo || _verFormat == WarrantImportFormat.FnsThree)
			{
			    var attrRegNomDover = _docum.Attribute("РегНомДовер");
				if (attrRegNomDover != null)
				{
					// This overrides the GUID taken from the file name.
					_warrant.WarrantGuid = attrRegNomDover.Value;
					if (string.IsNullOrWhiteSpace(_warrant.WarrantyNumber))
					{
						_warrant.WarrantyNumber = attrRegNomDover.Value;
					}
				}
			}
            if (_verFormat == WarrantImportFormat.AllThree)
            {
                var symb = _elem.Element(_nameSpace + "СвДов");
                if (symb != null)
                {
                    _warrant.WarrantyNumber = XmlTools.StringAttribute(symb, "НомДовер");
                    _warrant.BeginDate = XmlTools.DateAttribute(symb, "ДатаВыдДовер", XmlDateFormat.Russian);
                    var d = XmlTools.DateAttribute(symb, "СрокДейст", XmlDateFormat.Russian);
                    if (d != null)
                    {
                        _warrant.EndDate = d;
                    }
                    // For EMCHD_1 the GUID always equals the warrant number, replacing the one
                    // taken from the file name even when the number is null.
                    _warrant.WarrantGuid = _warrant.WarrantyNumber;
                }
                
            }
        }
		#endregion
	}
}
