/*
 * Copies a filled-in source report held in _bk into a child document container _bkChild opened for
 * docId, converting and relabelling values as it goes. Cells are addressed by a twelve-digit key,
 * a sheet index and a row index. _bk is read with GetValue2/GetValues, and _bkChild is written
 * with SetValue2. The report kind is chosen first, then title, licence, contact and signer data
 * are written. After that come non-personalised sheets, or one client with its accounts, or a
 * client with its founders. Rows and sheets past the first are grown through B2DynamicContainer
 * before they are written, and many codes also get a companion value looked up with
 * B2DictionaryContainer.GetRefVal.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Core;
using Csla;
using DrasaVex.Domain;
using DrasaVex.Domain.CrsDocument.GroupCreationNotice;
using System.Windows.Forms;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Util;
using System.Globalization;
using System.Data;
using System.Security.Cryptography.X509Certificates;


namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
{
    public partial class CreateFatcaN : XtraForm
    {
        /// <summary>
        /// Fills the child document for one notice. isNull forces the zero-report kind.
        /// numSheetPersU is the source sheet of a personalised client. numSheetNonPersU is only
        /// tested for null; the sheets it switches to are listed by _dc. groupAccount supplies the
        /// account sheet indexes, so it must be non-null whenever numSheetPersU is given and
        /// numSheetNonPersU is not.
        /// </summary>
        private void FillReport(Guid docId, bool isNull = false, int? numSheetPersU = null, int? numSheetNonPersU = null, AccountGroup groupAccount = null)
        {
            string idTitulSheet = docId.ToString();

            // The child container is fetched by the document id string. idTitulSheet is reused as
            // the document key for every AddRow and AddSheet call below.
            _bkChild = B2KeyBindingContainer.GetContainer(idTitulSheet, -1);

            // inn and kpp stay null unless a personalised sheet supplies them, and they are only
            // written in the personalised branches.
            string inn = null, kpp = null;
            if (numSheetPersU != null)
            {
                // GetValues returns the client's 010001200004 entries. The first entry whose value
                // is RU and the first whose value is anything else are picked out. FirstOrDefault
                // on a KeyValuePair yields a default pair with a null Value when nothing matches,
                // which is why each Value is tested before use.
                Dictionary<string, string> dct = _bk.GetValues("010001200004", numSheetPersU);
                if (dct.Any())
                {
                    KeyValuePair<string, string> kvprus =
                        dct.FirstOrDefault(f => f.Value == "RU");

                    KeyValuePair<string, string> kvprother =
                        dct.FirstOrDefault(f => f.Value != "RU");

                    if (!string.IsNullOrWhiteSpace(kvprus.Value))
                    {
                        // ConvertCellNumber combines 010001200002 with the matched entry's key to
                        // address its companion cell. inn comes from the RU entry's companion, and
                        // kpp from the first non-RU entry's companion.
                        inn = _bk.GetValue(CellKey.ConvertCellNumber("010001200002", kvprus.Key, -1, -1));
                    }

                    if (!string.IsNullOrWhiteSpace(kvprother.Value))
                    {
                        kpp = _bk.GetValue(CellKey.ConvertCellNumber("010001200002", kvprother.Key, -1, -1));
                    }

                }
            }
            // isNull wins over everything and gives 3. Otherwise a non-null numSheetNonPersU gives
            // 2, and the remaining case gives 1; for example, isNull false with numSheetNonPersU 4
            // yields 2. The code goes to the ...03 cell and its text to the ...02 cell, the same
            // pairing used by the other title fields below.
            string type = isNull ? "3" : numSheetNonPersU != null ? "2" : "1";
            _bkChild.SetValue2("600000200003", type, 0, 0);
            _bkChild.SetValue2("600000200002", type == "3" ? "Нулевая отчетность" : (type == "2" ? "НЕперсонифицированные сведения о клиентах" : "Персонифицированные сведения о клиентах"), 0, 0);
            if (numSheetPersU != null)
            {
                // Variant 2 is chosen only when all three hold: the client's 010001300003 values
                // include RU, inn is blank or does not start with 9909, and 010000500003 is not
                // Individual. Any other combination, such as a blank inn with no RU value, gives
                // variant 1. This write must come before the branch further down, which reads
                // 600000700003 back from _bkChild instead of recomputing it.
                if (_bk.GetValues("010001300003", numSheetPersU.Value).Values.Contains("RU") && (String.IsNullOrWhiteSpace(inn) || !inn.StartsWith("9909")) && _bk.GetValue2("010000500003", numSheetPersU.Value, 0) != "Individual")
                {
                    _bkChild.SetValue2("600000700003", "2", 0, 0);
                    _bkChild.SetValue2("600000700002", "Об иностранных учредителях клиента - российской организации", 0, 0);
                }
                else
                {
                    _bkChild.SetValue2("600000700003", "1", 0, 0);
                    _bkChild.SetValue2("600000700002", "Информация о клиенте, его счетах и договоре обслуживания", 0, 0);
                }
            }
            // The source code in 600000500003 maps to two values: 01, 02 and 05 give 1, and any
            // other value gives 2 (03 gives 2). nokods is kept because the same membership test
            // gates the organisation address further down.
            string kod = _bk.GetValue2("600000500003", 0, 0);
            List<string> nokods = new List<string> { "01", "02", "05" };
            type = nokods.Contains(kod) ? "1" : "2";
            _bkChild.SetValue2("600000500003", type, 0, 0);
            _bkChild.SetValue2("600000500002", type == "1" ? "от собственного имени" : "от имени другого лица", 0, 0);
            // The identifier joins the tax code, the year of the period end and the instance
            // number with underscores. EndDate must have a value, or .Value throws.
            _bkChild.SetValue2("600000400003", $"{_reportStream.OfrForeignTaxCode}_{_periodInfo.EndDate.Value.Year}_{_instanceNo}", 0, 0);
            // A missing creation date is written as an empty string; otherwise it is formatted as
            // day.month.year.
            _bkChild.SetValue2("600000300003", _doc.CreationDate == null ? "" : _doc.CreationDate.Value.ToString("dd.MM.yyyy"), 0, 0);
            _bkChild.SetValue2("600000800003", "0", 0, 0);


            // The short name is used only when the full name is null; an empty full name is still
            // written as it is.
            _bkChild.SetValue2("700000600004", _taxPayer.TaxPayerFullName ?? _taxPayer.TaxPayerShortName, 0, 0);
            // A null declarant type becomes empty. A one-character value is left-padded with 0, so
            // 5 is written and looked up as 05, while longer values pass unchanged.
            type = _reportStream.OfrDeclarantType == null ? "" : _reportStream.OfrDeclarantType.Value.ToString();
            if (type.Length == 1)
            {
                type = "0" + type;
            }
            _bkChild.SetValue2("700006700005", type, 0, 0);
            kod = B2DictionaryContainer.GetRefVal(_dict_zv, type, 0, 2);
            _bkChild.SetValue2("700006700004", kod, 0, 0);
            _bkChild.SetValue2("700006900001", _taxPayer.Inn, 0, 0);
            _bkChild.SetValue2("700006900002", _taxPayer.Kpp, 0, 0);
            _bkChild.SetValue2("700006900003", _taxPayer.Ogrn, 0, 0);
            _bkChild.SetValue2("700006900004", _reportStream.SwiftCode, 0, 0);
            _bkChild.SetValue2("700006900005", _reportStream.OfrNationalBic, 0, 0);
            // Licence rows: i counts only non-empty licences, so skipped entries leave no gaps and
            // the sequence number is i + 1. Row 0 is written without AddRow, so the first row must
            // already exist. Each later row is first added to group 7000011, whose code matches
            // the first seven digits of the cell keys written into it.
            int i = 0;
            foreach (NoticeLicEdit lic in _lics)
            {
                if (!lic.IsEmpty())
                {
                    if (i != 0)
                    {
                        B2DynamicContainer.Instance.AddRow(idTitulSheet, "700000000000", "0", "7000011");
                    }
                    _bkChild.SetValue2("700001100001", (i + 1).ToString(), 0, i);
                    _bkChild.SetValue2("700001100002", lic.LicNo, 0, i);
                    _bkChild.SetValue2("700001100003", lic.LicDate == null ? null : lic.LicDate.Value.ToString("dd.MM.yyyy"), 0, i);
                    _bkChild.SetValue2("700001100004", lic.LicType, 0, i);
                    _bkChild.SetValue2("700001100005", lic.LicTypeCode, 0, i);
                    i++;
                }
            }


            // The taxpayer address is fetched through the Csla DataPortal. When nothing comes
            // back, the country code, its _d04 lookup and the formatted address are left unset,
            // while the e-mail below is written regardless.
            AddressInfo addressInfo = DataPortal.Fetch<AddressInfo>(_taxPayer.AddressUId);
            if (addressInfo != null)
            {
                _bkChild.SetValue2("700003600005", addressInfo.CountryCodeAlfa2, 0, 0);
                kod = B2DictionaryContainer.GetRefVal(_d04, addressInfo.CountryCodeAlfa2, 0, 2);
                _bkChild.SetValue2("700003600004", kod, 0, 0);
                _bkChild.SetValue2("700003700004", Address(addressInfo), 0, 0);
            }
            _bkChild.SetValue2("700003800004", _legalPerson.Email, 0, 0);
            _bkChild.SetValue2("700001900004", _bk.GetValue2("700000700002", 0, 0), 0, 0);

            // Contacts follow the licence pattern: empty entries are skipped, i counts the rows
            // written, and rows after the first are added to group 7000046 before they are filled.
            i = 0;

            foreach (NoticeContactEdit cont in _contacts)
            {
                if (!cont.IsEmpty())
                {
                    if (i != 0)
                    {
                        B2DynamicContainer.Instance.AddRow(idTitulSheet, "700000000000", "0", "7000046");
                    }
                    _bkChild.SetValue2("700004600001", cont.LastName, 0, i);
                    _bkChild.SetValue2("700004600002", cont.FirstName, 0, i);
                    _bkChild.SetValue2("700004600003", cont.MiddleName, 0, i);
                    _bkChild.SetValue2("700004600004", cont.Email, 0, i);
                    _bkChild.SetValue2("700004600005", cont.Phone, 0, i);
                    i++;
                }
            }


            _bkChild.SetValue2("700004400001", _bk.GetValue2("700002400002", 0, 0), 0, 0);
            _bkChild.SetValue2("700004400002", _bk.GetValue2("700000900002", 0, 0), 0, 0);
            _bkChild.SetValue2("700004400003", _bk.GetValue2("700001600002", 0, 0), 0, 0);
            // The organisation address is written only when 700008800002 is 1 and the source
            // 600000500003 code is outside 01, 02 and 05, the case that produced 2 above.
            // 700001100002 is preferred, with the short argument 1. When it is blank, 700001000002
            // is used with argument 2; both calls pass / and , as the last two arguments of the
            // string Address overload.
            if (_bk.GetValue2("700008800002", 0, 0) == "1" && !nokods.Contains(_bk.GetValue2("600000500003", 0, 0)))
            {
                string orgAdres = _bk.GetValue2("700001100002", 0, 0);
                if (string.IsNullOrWhiteSpace(orgAdres))
                {
                    orgAdres = _bk.GetValue2("700001000002", 0, 0);
                    _bkChild.SetValue2("700004400004", Address(orgAdres, 2, "/", ","), 0, 0);
                }
                else
                {
                    _bkChild.SetValue2("700004400004", Address(orgAdres, 1, "/", ","), 0, 0);
                }
            }
            _bkChild.SetValue2("700004400005", _bk.GetValue2("700001600003", 0, 0), 0, 0);
            // Signer details come straight from _doc without conversion.
            _bkChild.SetValue2("700005100005", _doc.SignCode, 0, 0);
            _bkChild.SetValue2("700005100004", _doc.Sign, 0, 0);

            _bkChild.SetValue2("700005200004", _doc.Position, 0, 0);
            _bkChild.SetValue2("700005300004", _doc.Inn, 0, 0);
            _bkChild.SetValue2("700005500002", _doc.FirstName, 0, 0);
            _bkChild.SetValue2("700005500001", _doc.LastName, 0, 0);
            _bkChild.SetValue2("700005500003", _doc.MiddleName, 0, 0);
            _bkChild.SetValue2("700005500004", _doc.Email, 0, 0);
            _bkChild.SetValue2("700005500005", _doc.Phone, 0, 0);
            _bkChild.SetValue2("600000900002", _doc.Emp, 0, 0);
            _bkChild.SetValue2("600000900003", _doc.EmpId, 0, 0);

            // Non-personalised path: _dc lists the source sheets of section 020000000000, and each
            // non-empty one becomes one child sheet. After the first pass the increment leaves i
            // non-zero, and from then on i takes its value from AddSheet's return, which becomes
            // the sheet index written to.
            if (numSheetNonPersU != null)
            {
                i = 0;
                List<int> indexesNonPersonalizedAccount = _dc.GetListElement(_reportId, "020000000000");
                foreach (int item in indexesNonPersonalizedAccount)
                {
                    // Empty source sheets produce no child sheet and do not change i.
                    if (!_bk.IsEmptySheet("020000000000", item))
                    {
                        if (i != 0)
                        {
                            i = B2DynamicContainer.Instance.AddSheet(idTitulSheet, "020000000000");
                        }
                        type = _bk.GetValue2("020000200003", item, 0);
                        // Source type codes are renumbered: FATCA201 to 01, FATCA203 to 02,
                        // FATCA205 to 03, FATCA202 to 04 and FATCA206 to 06. Anything else becomes
                        // empty, and the empty code is still written and looked up.
                        switch (type)
                        {
                            case "FATCA201":
                                kod = "01";
                                break;
                            case "FATCA203":
                                kod = "02";
                                break;
                            case "FATCA205":
                                kod = "03";
                                break;
                            case "FATCA202":
                                kod = "04";
                                break;
                            case "FATCA206":
                                kod = "06";
                                break;
                            default:
                                kod = "";
                                break;
                        }
                        _bkChild.SetValue2("020000200003", kod, i, 0);
                        // kod is overwritten with the _dict_pool_type result, so the code itself
                        // has to be written before this line.
                        kod = B2DictionaryContainer.GetRefVal(_dict_pool_type, kod, 0, 2);
                        _bkChild.SetValue2("020000200002", kod, i, 0);

                        _bkChild.SetValue2("020000900002", _bk.GetValue2("020000900002", item, 0), i, 0);
                        _bkChild.SetValue2("020001100002", _bk.GetValue2("020001100002", item, 0), i, 0);
                        // type is reused to hold the 020001200003 code, which is written both raw
                        // and through _d07.
                        type = _bk.GetValue2("020001200003", item, 0);
                        _bkChild.SetValue2("020001200003", type, i, 0);
                        _bkChild.SetValue2("020001200002", B2DictionaryContainer.GetRefVal(_d07, type, 0, 2), i, 0);
                        ++i;
                    }
                }
            }
            else if (numSheetPersU != null)
            {
                // Personalised path, variant 1. The variant is read back from the value written to
                // _bkChild above.
                if (_bkChild.GetValue2("600000700003", 0, 0) == "1")
                {
                    type = _bk.GetValue2("010000500003", numSheetPersU.Value, 0);
                    // Only Organisation and Individual are recognised. Any other type leaves both
                    // flags false, so only the type, inn, residence, dates and accounts are
                    // written.
                    bool isOrg = type == "Organisation", isIndividual = type == "Individual";

                    _bkChild.SetValue2("010000500006", type, 0, 0);
                    // The client type's companion value comes from _dict_vlad_type, looked up with
                    // 1 as the last argument; most lookups here pass 2.
                    _bkChild.SetValue2("010000500005", B2DictionaryContainer.GetRefVal(_dict_vlad_type, type, 0, 1), 0, 0);

                    if (isOrg)
                    {
                        _bkChild.SetValue2("010000600005", _bk.GetValue2("010000600002", numSheetPersU.Value, 0), 0, 0);
                    }

                    if (isIndividual)
                    {
                        var individual = _bk.GetValue2("010000700002", numSheetPersU.Value, 0);
                        _bkChild.SetValue2("010000700005", Fio(individual), 0, 0);

                        i = 0;
                        // TIN holds the row indexes of source group 0100010 in the client sheet.
                        // One child row of group 0100008 is written per index, the first into the
                        // existing row 0, and a null list writes nothing. Each value is read from
                        // source cell 010001000003 at that row.
                        var TIN = _dc.GetListElement(_reportId, "010000000000", "0100010", numSheetPersU.Value.ToString());

                        if (TIN != null)
                        {
                            foreach (int indx in TIN)
                            {
                                if (i != 0)
                                {
                                    B2DynamicContainer.Instance.AddRow(idTitulSheet, "010000000000", "0", "0100008", true);
                                }
                                var TINPays = _bk.GetValue2("010001000003", numSheetPersU.Value, indx);
                                _bkChild.SetValue2("010000800006", TINPays, 0, i);
                                _bkChild.SetValue2("010000800005", B2DictionaryContainer.GetRefVal(_d04gr, TINPays, 0, 2), 0, i);
                                i++;
                            }
                        }

                        i = 0;
                        // Identity documents: rows of source group 0100172 are mapped cell by cell
                        // into child group 0100010, for example 010017200003 to 010001000003. The
                        // document code in 010017200008 is looked up in _d04, and the person code
                        // in 010017200007 in _kod_dul.
                        var docs = _dc.GetListElement(_reportId, "010000000000", "0100172", numSheetPersU.Value.ToString());
                        if (docs != null)
                        {
                            foreach (int indx in docs)
                            {
                                if (i != 0)
                                {
                                    B2DynamicContainer.Instance.AddRow(idTitulSheet, "010000000000", "0", "0100010", true);
                                }
                                _bkChild.SetValue2("010001000001", Fio2(_bk.GetValue2("010017200001", numSheetPersU.Value, indx)), 0, i);
                                var codeDoc = _bk.GetValue2("010017200008", numSheetPersU.Value, indx);
                                _bkChild.SetValue2("010001000012", codeDoc, 0, i);
                                _bkChild.SetValue2("010001000006", B2DictionaryContainer.GetRefVal(_d04, codeDoc, 0, 2), 0, i);
                                _bkChild.SetValue2("010001000003", _bk.GetValue2("010017200003", numSheetPersU.Value, indx), 0, i);
                                _bkChild.SetValue2("010001000004", _bk.GetValue2("010017200004", numSheetPersU.Value, indx), 0, i);
                                _bkChild.SetValue2("010001000005", _bk.GetValue2("010017200005", numSheetPersU.Value, indx), 0, i);
                                var person_kod = _bk.GetValue2("010017200007", numSheetPersU.Value, indx);
                                _bkChild.SetValue2("010001000011", person_kod, 0, i);
                                _bkChild.SetValue2("010001000002", B2DictionaryContainer.GetRefVal(_kod_dul, person_kod, 0, 1), 0, i);
                                i++;
                            }


                        }

                        var birthday = _bk.GetValue2("010001100002", numSheetPersU.Value, 0);
                        // Commas in the stored birth data become middle dots. The Replace call
                        // needs GetValue2 to return a string, not null.
                        _bkChild.SetValue2("010001100005", birthday.Replace(',', '·'), 0, 0);

                        // kpp, taken from the non-RU entry at the top, goes to 010011200005 for
                        // individuals and to 010011700005 for organisations.
                        _bkChild.SetValue2("010011200005", kpp, 0, 0);
                    }

                    if (isOrg)
                    {
                        _bkChild.SetValue2("010011700005", kpp, 0, 0);
                    }

                    // inn, taken from the RU entry, is written for every client type in this
                    // variant.
                    _bkChild.SetValue2("010001500005", inn, 0, 0);

                    // Only the first of the client's 010001300003 values is used, together with
                    // its _d04 lookup. With no entries, neither cell is written.
                    var resident = _bk.GetValues("010001300003", numSheetPersU.Value);
                    if (resident.Any())
                    {
                        var cd = resident.FirstOrDefault().Value;
                        _bkChild.SetValue2("010001400006", cd, 0, 0);
                        _bkChild.SetValue2("010001400005", B2DictionaryContainer.GetRefVal(_d04, cd, 0, 2), 0, 0);
                    }

                    // isResident is true when 010000800002 is blank, and isNoPermanentAddress when
                    // 010011900003 equals OECD304. Together they pick the source address cell and
                    // decide whether the organisation address is written at all.
                    var isResident = string.IsNullOrWhiteSpace(_bk.GetValue2("010000800002", numSheetPersU.Value, 0));
                    var isNoPermanentAddress = (_bk.GetValue2("010011900003", numSheetPersU.Value, 0) == "OECD304");

                    // For individuals, all four flag combinations end the same way. When
                    // isResident holds, the address is 010000900002 with slashes turned into
                    // commas; otherwise it is 010000800002 passed through Address with the short
                    // argument 3. The country from 010010900003 and its _d04 lookup are written in
                    // every combination.
                    if (isIndividual)
                    {
                        if (isResident && !isNoPermanentAddress)
                        {
                            _bkChild.SetValue2("010010600005", _bk.GetValue2("010000900002", numSheetPersU.Value, 0).Replace('/', ','), 0, 0);
                        }
                        if (!isResident && !isNoPermanentAddress)
                        {
                            _bkChild.SetValue2("010010600005", Address(_bk.GetValue2("010000800002", numSheetPersU.Value, 0), (short)3, "/", ","), 0, 0);
                        }

                        if (!isNoPermanentAddress)
                        {
                            var coutryPerson = _bk.GetValue2("010010900003", numSheetPersU.Value, 0);
                            _bkChild.SetValue2("010010700006", coutryPerson, 0, 0);
                            _bkChild.SetValue2("010010700005", B2DictionaryContainer.GetRefVal(_d04, coutryPerson, 0, 2), 0, 0);
                        }

                        if (isResident)
                        {
                            if (isNoPermanentAddress)
                            {
                                _bkChild.SetValue2("010010600005", _bk.GetValue2("010000900002", numSheetPersU.Value, 0).Replace('/', ','), 0, 0);
                            }
                        }
                        else
                        {
                            if (isNoPermanentAddress)
                            {
                                _bkChild.SetValue2("010010600005", Address(_bk.GetValue2("010000800002", numSheetPersU.Value, 0), (short)3, "/", ","), 0, 0);
                            }
                        }

                        if (isNoPermanentAddress)
                        {
                            var coutryPersonNo = _bk.GetValue2("010010900003", numSheetPersU.Value, 0);
                            _bkChild.SetValue2("010010700006", coutryPersonNo, 0, 0);
                            _bkChild.SetValue2("010010700005", B2DictionaryContainer.GetRefVal(_d04, coutryPersonNo, 0, 2), 0, 0);
                        }
                    }

                    // For organisations, the address and country are written only when
                    // isNoPermanentAddress holds; the address source is then chosen by isResident,
                    // as for individuals.
                    if (isOrg)
                    {
                        if (isResident)
                        {
                            if (isNoPermanentAddress)
                            {
                                _bkChild.SetValue2("010012200005", _bk.GetValue2("010000900002", numSheetPersU.Value, 0).Replace('/', ','), 0, 0);
                            }
                        }
                        else
                        {
                            if (isNoPermanentAddress)
                            {
                                _bkChild.SetValue2("010012200005", Address(_bk.GetValue2("010000800002", numSheetPersU.Value, 0), (short)3, "/", ","), 0, 0);
                            }
                        }

                        if (isNoPermanentAddress)
                        {
                            var coutryOrg = _bk.GetValue2("010010900003", numSheetPersU.Value, 0);
                            _bkChild.SetValue2("010012300006", coutryOrg, 0, 0);
                            _bkChild.SetValue2("010012300005", B2DictionaryContainer.GetRefVal(_d04, coutryOrg, 0, 2), 0, 0);
                        }
                    }

                    _bkChild.SetValue2("010001900005", _bk.GetValue2("010006700002", numSheetPersU.Value, 0), 0, 0);
                    string date = _bk.GetValue2("010006800002", numSheetPersU.Value, 0);
                    // A date is reformatted only if it contains a hyphen and parses exactly as
                    // yyyy-MM-dd in B2Culture.ClientCulture; it then becomes dd.MM.yyyy. Any other
                    // value, such as one already in dotted form, is written unchanged.
                    if (date.Contains("-") && DateTime.TryParseExact(date, "yyyy-MM-dd", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime d1))
                    {
                        date = d1.ToString("dd.MM.yyyy");
                    }
                    _bkChild.SetValue2("010002000005", date, 0, 0);
                    _bkChild.SetValue2("010002100005", _bk.GetValue2("010006900002", numSheetPersU.Value, 0), 0, 0);

                    i = 0;
                    // Each entry of groupAccount.AccountList is a source sheet index holding one
                    // account, and each becomes one row of child group 0100030. The first account
                    // is written into row 0; later ones are added first.
                    foreach (int itemAcc in groupAccount.AccountList)
                    {
                        if (i != 0)
                        {
                            B2DynamicContainer.Instance.AddRow(idTitulSheet, "010000000000", "0", "0100030", true);
                        }
                        _bkChild.SetValue2("010003000002", _bk.GetValue2("010002600002", itemAcc, 0), 0, i);
                        type = _bk.GetValue2("010002700003", itemAcc, 0);
                        _bkChild.SetValue2("010003000012", type, 0, i);
                        _bkChild.SetValue2("010003000003", B2DictionaryContainer.GetRefVal(_d07, type, 0, 2), 0, i);
                        _bkChild.SetValue2("010003000004", _bk.GetValue2("010002800002", itemAcc, 0), 0, i);
                        // When _isPif is set, every account row gets the fixed code 02 and its
                        // _dict_tsh lookup; otherwise those cells are left unwritten.
                        if (_isPif)
                        {
                            _bkChild.SetValue2("010003000011", "02", 0, i);
                            _bkChild.SetValue2("010003000001", B2DictionaryContainer.GetRefVal(_dict_tsh, "02", 0, 2), 0, i);
                        }
                        // The opening date is read from 010012600002 and goes through the same
                        // hyphen test and conversion.
                        date = _bk.GetValue2("010012600002", itemAcc, 0);
                        if (date.Contains("-") && DateTime.TryParseExact(date, "yyyy-MM-dd", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime dateAcOpen))
                        {
                            date = dateAcOpen.ToString("dd.MM.yyyy");
                        }
                        _bkChild.SetValue2("010003000005", date, 0, i);
                        // The closing date is written only when 010002900003 is exactly the string
                        // true. Any other value, True included, leaves the closing-date cell
                        // unwritten.
                        if (_bk.GetValue2("010002900003", itemAcc, 0) == "true")
                        {
                            date = _bk.GetValue2("010012900002", itemAcc, 0);
                            if (date.Contains("-") && DateTime.TryParseExact(date, "yyyy-MM-dd", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime d2))
                            {
                                date = d2.ToString("dd.MM.yyyy");
                            }
                            _bkChild.SetValue2("010003000006", date, 0, i);
                        }
                        // The remaining four cells are copied unchanged from the account sheet.
                        _bkChild.SetValue2("010003000007", _bk.GetValue2("010003000002", itemAcc, 0), 0, i);
                        _bkChild.SetValue2("010003000008", _bk.GetValue2("010003200002", itemAcc, 0), 0, i);
                        _bkChild.SetValue2("010003000009", _bk.GetValue2("010003400002", itemAcc, 0), 0, i);
                        _bkChild.SetValue2("010003000010", _bk.GetValue2("010003600002", itemAcc, 0), 0, i);
                        ++i;
                    }

                }
                else if (_bkChild.GetValue2("600000700003", 0, 0) == "2")
                {
                    _bkChild.SetValue2("040000600005", _bk.GetValue2("010000600002", numSheetPersU.Value, 0), 0, 0);
                    _bkChild.SetValue2("040000800005", inn, 0, 0);

                    // A blank 010000800002 means 010000900002 is formatted with the short argument
                    // 1; otherwise 010000800002 is formatted with 2. Variant 1 instead uses plain
                    // slash replacement for the former and argument 3 for the latter.
                    if (string.IsNullOrWhiteSpace(_bk.GetValue2("010000800002", numSheetPersU.Value, 0)))
                    {
                        _bkChild.SetValue2("040010800005", Address(_bk.GetValue2("010000900002", numSheetPersU.Value, 0), (short)1, "/", ","), 0, 0);
                    }
                    else
                    {
                        _bkChild.SetValue2("040010800005", Address(_bk.GetValue2("010000800002", numSheetPersU.Value, 0), (short)2, "/", ","), 0, 0);
                    }

                    string date = _bk.GetValue2("010006800002", numSheetPersU.Value, 0);
                    if (date.Contains("-") && DateTime.TryParseExact(date, "yyyy-MM-dd", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime d1))
                    {
                        date = d1.ToString("dd.MM.yyyy");
                    }
                    _bkChild.SetValue2("040002000005", date, 0, 0);


                    i = 0;
                    // Same account mapping as variant 1, written into the 0400030 group and its
                    // 040003000 cells.
                    foreach (int itemAcc in groupAccount.AccountList)
                    {
                        if (i != 0)
                        {
                            B2DynamicContainer.Instance.AddRow(idTitulSheet, "040000000000", "0", "0400030", true);
                        }
                        _bkChild.SetValue2("040003000002", _bk.GetValue2("010002600002", itemAcc, 0), 0, i);
                        type = _bk.GetValue2("010002700003", itemAcc, 0);
                        _bkChild.SetValue2("040003000012", type, 0, i);
                        _bkChild.SetValue2("040003000003", B2DictionaryContainer.GetRefVal(_d07, type, 0, 2), 0, i);
                        _bkChild.SetValue2("040003000004", _bk.GetValue2("010002800002", itemAcc, 0), 0, i);
                        if (_isPif)
                        {
                            _bkChild.SetValue2("040003000011", "02", 0, i);
                            _bkChild.SetValue2("040003000001", B2DictionaryContainer.GetRefVal(_dict_tsh, "02", 0, 2), 0, i);
                        }
                        date = _bk.GetValue2("010012600002", itemAcc, 0);
                        if (date.Contains("-") && DateTime.TryParseExact(date, "yyyy-MM-dd", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime dateAcOpen))
                        {
                            date = dateAcOpen.ToString("dd.MM.yyyy");
                        }
                        _bkChild.SetValue2("040003000005", date, 0, i);
                        if (_bk.GetValue2("010002900003", itemAcc, 0) == "true")
                        {
                            date = _bk.GetValue2("010012900002", itemAcc, 0);
                            if (date.Contains("-") && DateTime.TryParseExact(date, "yyyy-MM-dd", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime d2))
                            {
                                date = d2.ToString("dd.MM.yyyy");
                            }
                            _bkChild.SetValue2("040003000006", date, 0, i);
                        }
                        _bkChild.SetValue2("040003000007", _bk.GetValue2("010003000002", itemAcc, 0), 0, i);
                        _bkChild.SetValue2("040003000008", _bk.GetValue2("010003200002", itemAcc, 0), 0, i);
                        _bkChild.SetValue2("040003000009", _bk.GetValue2("010003400002", itemAcc, 0), 0, i);
                        _bkChild.SetValue2("040003000010", _bk.GetValue2("010003600002", itemAcc, 0), 0, i);
                        ++i;
                    }


                    // Finds the first account group whose AccountList contains the client sheet
                    // index. If none does, the default pair's Value is null, so the FounderList
                    // calls below need such a group to exist in _accountDict.
                    KeyValuePair<string, AccountGroup> result = _accountDict.FirstOrDefault(f => f.Value.AccountList.Any(a => a == numSheetPersU.Value));

                    bool founderLEIsPresents = false, founderPersonIsPresents = false;


                    // Founder tuples carry the founder kind in Item2 (1 or 2 here) and the source
                    // sheet and row in Item3 and Item4. Each kind present sets a yes flag with its
                    // companion text; an absent kind leaves both cells untouched.
                    if (result.Value.FounderList.Any(s => s.Item2 == 1))
                    {
                        founderLEIsPresents = true;
                        _bkChild.SetValue2("040003300006", "yes", 0, 0);
                        _bkChild.SetValue2("040003300005", "ДА", 0, 0);
                    }

                    if (result.Value.FounderList.Any(s => s.Item2 == 2))
                    {
                        founderPersonIsPresents = true;
                        _bkChild.SetValue2("040003400006", "yes", 0, 0);
                        _bkChild.SetValue2("040003400005", "ДА", 0, 0);

                    }

                    if (founderLEIsPresents)
                    {
                        i = 0;
                        // Kind 1 founders each get one sheet of section 050000000000. AddSheet's
                        // return is not read, so each founder's sheet index is the count of
                        // founders already written.
                        var Founders = result.Value.FounderList.Where(w => w.Item2 == 1);
                        if (Founders != null)
                        {
                            foreach (Tuple<string, short, int, int> itemFounder in Founders)
                            {
                                if (i != 0)
                                {
                                    B2DynamicContainer.Instance.AddSheet(idTitulSheet, "050000000000");
                                }
                                _bkChild.SetValue2("050000700005", Fio(_bk.GetValue2("010001600003", itemFounder.Item3, itemFounder.Item4)), i, 0);
                                // The founder's countries are semicolon-separated, and each
                                // becomes a row of group 0500008 on sheet i; A;B gives rows 0 and
                                // 1 holding A and B. Row 0 is added only when GetElement returns
                                // null for that group and sheet, while later rows are always
                                // added. An empty cell still splits into one empty entry, so one
                                // row is written.
                                List<string> orgCountrNew = _bk.GetValue2("010001600008", itemFounder.Item3, itemFounder.Item4).Split(';').ToList();
                                for (int itemRes = 0; itemRes < orgCountrNew.Count; ++itemRes)
                                {
                                    if (itemRes != 0 || B2DynamicContainer.Instance.GetElement(idTitulSheet, "050000000000", "0500008", i.ToString()) == null)
                                    {
                                        B2DynamicContainer.Instance.AddRow(idTitulSheet, "050000000000", i.ToString(), "0500008", true);
                                    }
                                    _bkChild.SetValue2("050000800006", orgCountrNew[itemRes], i, itemRes);
                                    _bkChild.SetValue2("050000800005", B2DictionaryContainer.GetRefVal(_d04gr, orgCountrNew[itemRes], 0, 2), i, itemRes);
                                }
                                _bkChild.SetValue2("050001100005", _bk.GetValue2("010001600009", itemFounder.Item3, itemFounder.Item4).Replace(",", "·"), i, 0);
                                string orgFounderWithTin = _bk.GetValue2("010001600011", itemFounder.Item3, itemFounder.Item4);
                                _bkChild.SetValue2("050001400006", orgFounderWithTin, i, 0);
                                _bkChild.SetValue2("050001400005", B2DictionaryContainer.GetRefVal(_d04, orgFounderWithTin, 0, 2), i, 0);
                                string orgFounderTin = _bk.GetValue2("010001600010", itemFounder.Item3, itemFounder.Item4);
                                // A founder TIN beginning with 9 goes to 050011200005; any other
                                // value, empty included, goes to 050001200005.
                                if (orgFounderTin.StartsWith("9"))
                                {
                                    _bkChild.SetValue2("050011200005", orgFounderTin, i, 0);
                                }
                                else
                                {
                                    _bkChild.SetValue2("050001200005", orgFounderTin, i, 0);
                                }

                                // If 010001600006 is blank, 010001600004 is written with slashes
                                // turned into commas. If 010001600004 is blank, 010001600006 is
                                // formatted through Address. When both are blank both writes run
                                // and the second wins; when neither is blank, no address is
                                // written.
                                if (string.IsNullOrWhiteSpace(_bk.GetValue2("010001600006", itemFounder.Item3, itemFounder.Item4)))
                                {
                                    _bkChild.SetValue2("050010600005", _bk.GetValue2("010001600004", itemFounder.Item3, itemFounder.Item4).Replace("/", ","), i, 0);
                                }
                                if (string.IsNullOrWhiteSpace(_bk.GetValue2("010001600004", itemFounder.Item3, itemFounder.Item4)))
                                {
                                    _bkChild.SetValue2("050010600005", Address(_bk.GetValue2("010001600006", itemFounder.Item3, itemFounder.Item4), (short)3, "/", ","), i, 0);
                                }
                                string orgFounderAdress = _bk.GetValue2("010001600007", itemFounder.Item3, itemFounder.Item4);
                                _bkChild.SetValue2("050010700006", orgFounderAdress, i, 0);
                                _bkChild.SetValue2("050010700005", B2DictionaryContainer.GetRefVal(_d04, orgFounderAdress, 0, 2), i, 0);

                                // Six semicolon-separated source cells feed one child column each.
                                // The dictionary key is the two-digit suffix of that child cell,
                                // so key 3 writes 050001000003 and key 11 writes 050001000011.
                                Dictionary<int, List<string>> dic = new Dictionary<int, List<string>>();
                                dic.Add(1, _bk.GetValue2("010001600014", itemFounder.Item3, itemFounder.Item4).Split(';').ToList());
                                dic.Add(11, _bk.GetValue2("010001600020", itemFounder.Item3, itemFounder.Item4).Split(';').ToList());
                                dic.Add(3, _bk.GetValue2("010001600016", itemFounder.Item3, itemFounder.Item4).Split(';').ToList());
                                dic.Add(4, _bk.GetValue2("010001600017", itemFounder.Item3, itemFounder.Item4).Split(';').ToList());
                                dic.Add(5, _bk.GetValue2("010001600018", itemFounder.Item3, itemFounder.Item4).Split(';').ToList());
                                dic.Add(12, _bk.GetValue2("010001600021", itemFounder.Item3, itemFounder.Item4).Split(';').ToList());

                                // The longest list decides how many rows are written, and shorter
                                // lists leave their cells empty in the extra rows. With lengths 2,
                                // 1, 1, 1, 1, 1, two rows are written and row 1 only gets key 1's
                                // second value. Row 0 follows the same GetElement test as the
                                // country rows.
                                int max = dic.Max(m => m.Value.Count);
                                for (int rows = 0; rows < max; rows++)
                                {
                                    if (rows != 0 || B2DynamicContainer.Instance.GetElement(idTitulSheet, "050000000000", "0500010", i.ToString()) == null)
                                    {
                                        B2DynamicContainer.Instance.AddRow(idTitulSheet, "050000000000", i.ToString(), "0500010", true);
                                    }

                                    foreach (var line in dic)
                                    {
                                        if (line.Value.Count() > rows)
                                        {
                                            var value = line.Value[rows];

                                            // Key 1 values go through Fio2 before writing; the
                                            // others are written as stored.
                                            _bkChild.SetValue2("0500010000" + line.Key.ToString().PadLeft(2, '0'), line.Key == 1 ? Fio2(value) : value, i, rows);

                                            // Keys 11 and 12 also get a looked-up companion. Key
                                            // 11 uses _kod_dul with last argument 1 and writes to
                                            // 050001000002; key 12 uses _d04 with argument 2 and
                                            // writes to 050001000006.
                                            if (line.Key == 11 || line.Key == 12)
                                            {
                                                var dct = line.Key == 11 ? _kod_dul : _d04;
                                                string index = line.Key == 11 ? "050001000002" : "050001000006";
                                                int cell = line.Key == 11 ? 1 : 2;

                                                _bkChild.SetValue2(index, B2DictionaryContainer.GetRefVal(dct, value, 0, cell), i, rows);
                                            }

                                        }

                                    }

                                }
                                i++;
                            }
                        }
                    }

                    // Kind 2 founders go into section 060000000000, but only those whose
                    // 010001600001 is Organisation. The others are skipped without advancing i, so
                    // the written sheets stay contiguous. Address selection follows the kind 1
                    // rules, including the both-blank and neither-blank outcomes.
                    if (founderPersonIsPresents)
                    {
                        i = 0;
                        var Founders = result.Value.FounderList.Where(w => w.Item2 == 2);
                        if (Founders != null)
                        {
                            foreach (Tuple<string, short, int, int> itemFounder in Founders)
                            {

                                if (_bk.GetValue2("010001600001", itemFounder.Item3, itemFounder.Item4) == "Organisation")
                                {
                                    if (i != 0)
                                    {
                                        B2DynamicContainer.Instance.AddSheet(idTitulSheet, "060000000000");
                                    }
                                    _bkChild.SetValue2("060000600005", _bk.GetValue2("010001600002", itemFounder.Item3, itemFounder.Item4), i, 0);
                                    string orgFounderTinCountry = _bk.GetValue2("010001600011", itemFounder.Item3, itemFounder.Item4);
                                    _bkChild.SetValue2("060001400006", orgFounderTinCountry, i, 0);
                                    _bkChild.SetValue2("060001400005", B2DictionaryContainer.GetRefVal(_d04, orgFounderTinCountry, 0, 2), i, 0);
                                    _bkChild.SetValue2("060011700005", _bk.GetValue2("010001600010", itemFounder.Item3, itemFounder.Item4), i, 0);
                                    if (string.IsNullOrWhiteSpace(_bk.GetValue2("010001600006", itemFounder.Item3, itemFounder.Item4)))
                                    {
                                        _bkChild.SetValue2("060012200005", _bk.GetValue2("010001600004", itemFounder.Item3, itemFounder.Item4).Replace("/", ","), i, 0);
                                    }
                                    if (string.IsNullOrWhiteSpace(_bk.GetValue2("010001600004", itemFounder.Item3, itemFounder.Item4)))
                                    {
                                        _bkChild.SetValue2("060012200005", Address(_bk.GetValue2("010001600006", itemFounder.Item3, itemFounder.Item4), (short)3, "/", ","), i, 0);
                                    }
                                    string orgFounderAdressCountr = _bk.GetValue2("010001600007", itemFounder.Item3, itemFounder.Item4);
                                    _bkChild.SetValue2("060012300006", orgFounderAdressCountr, i, 0);
                                    _bkChild.SetValue2("060012300005", B2DictionaryContainer.GetRefVal(_d04, orgFounderAdressCountr, 0, 2), i, 0);
                                    i++;
                                }
                            }
                        }
                    }

                }

            }

        }
    }
}
