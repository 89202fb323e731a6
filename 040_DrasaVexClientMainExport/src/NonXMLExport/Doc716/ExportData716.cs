/*
 * Reads a report slot's cells by fixed cell codes and reshapes them into strings and small structs
 * for a non-XML account-report export. Header values and the reporting institution's doc spec,
 * name and address come from static rows. Per-account data is read with a page index, and
 * repeating groups (residence countries with TINs, addresses, controlling persons) are walked
 * through that page's dynamic row indexes. The person struct owns lists created in its
 * constructor, and its add methods drop empty entries. Correction references are blanked when
 * НомКорр is "0", the same test the doc-spec stringer uses to leave out CorrDocRefId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraPrinting.Native;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    public class ExportData716 : ExportData
    {
        /// <summary>
        /// Values accepted by hasAccountReport; any other cell value, including an empty one, means
        /// the page carries no account report.
        /// </summary>
        string[] _signDwnod = new string[] { "1", "2", "3" }; // признак сдачи отчета о счетах (New,Correted,Deleted)

        /// <summary>
        /// The class keeps no state beyond _signDwnod; every property and method reads its cells on
        /// demand, so repeated reads query the slot again.
        /// </summary>
        public ExportData716(DocSlot aSlot, ExportingParams aExpParams) : base(aSlot, aExpParams) { }
        //
        public override string ВерсФорм { get { return "RU:5.04"; } }
        //
        public string Timestamp 
        { 
            get 
            {
                // Evaluated on every read: local time is converted to UTC and written to the
                // second with no offset or fraction, so two reads can differ.
                var DT = DateTime.Now;
                return DT.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss"); 
            } 
        }
        //
        public string ReportingPeriod
        {
            get
            {
                // EndDate is nullable; without it the period is exported as an empty string, with
                // it only the date part is kept in year-month-day form.
                if (slot.Period.EndDate != null)
                    return slot.Period.EndDate.Value.ToString("yyyy-MM-dd");
                else
                    return "";
            }
        }
        #region [заголовок отчета]
        //  признак исправительного сообщения
        public string MessageTypeIndic { get { return getStaticRowCellValue("600000200003"); } }
        //  уникальный ИД сообщения
        public string MessageRefId  { get { return getStaticRowCellValue("600000400002"); } }
        //
        public string Warning  { get { return getStaticRowCellValue("600001900002"); } }
        //
        public string MessageType  { get { return "CRS"; } }
        //  страна получателя сообщения
        public string ReceivingCountry { get { return "RU"; } }
        //  страна источника отправки сообщения
        public string TransmittingCountry { get { return "RU"; } }
        //  ИНН респондируемой организации
        public string SendingCompanyIN { get { return getStaticRowCellValue("600002000002"); } }
        //
        public bool hasAccountReport ( int index )
        {
            // The index selects the page, and the cell must equal one of _signDwnod exactly, so an
            // empty cell or a value with extra spaces gives false.
            string AccountReport = getStaticRowCellValue("010009900002", index);
            return _signDwnod.Contains(AccountReport);
        }
        //
        public struct strContactPerson
        {
            public string Phone;
            public string Email;
            public string LastName;
            public string FirstName;
            public string MiddleName;
        }
        //
        public strContactPerson ContactPerson
        {
            get
            {
                // The struct is declared without new, so every field must be assigned before it is
                // returned, as the compiler requires.
                strContactPerson cp;
                cp.Phone = getStaticRowCellValue("600001700002");
                cp.Email = getStaticRowCellValue("600001800002");
                cp.LastName = getStaticRowCellValue("600001300002");
                cp.FirstName = getStaticRowCellValue("600001400002");
                cp.MiddleName = getStaticRowCellValue("600001500002");
                return cp;
            }
        }
        #endregion
        #region [предоставляемый документ]
        //базовый набор полей <DocSpec>
        public struct strDocSpec
        {
            public string DocTypeIndic;
            public string DocRefId;
            public string CorrDocRefId;

            public strDocSpec ( string DocTypeIndic, string DocRefId, string CorrDocRefId)
            {
                this.DocTypeIndic = DocTypeIndic;
                this.DocRefId = DocRefId;
                this.CorrDocRefId = CorrDocRefId;
            }
        };
        //
        //  по докее финансового учреждения
        public strDocSpec docSpecReportingFI ()
        {
            // Arguments follow the constructor order: type indicator, reference id, then the
            // correction reference, which is read only when НомКорр is not "0" and is string.Empty
            // otherwise.
            return new strDocSpec (
                                     getStaticRowCellValue("700002000003")
                                    ,getStaticRowCellValue("700001700002")
                                    ,"0" == НомКорр ? string.Empty : getStaticRowCellValue("700001800002")
            );
        }
        // по докее по счету
        public strDocSpec docSpecAccReport( int idsPage)
        {
            // Same rule as docSpecReportingFI, but the three cells are read from the account page
            // idsPage.
            return new strDocSpec (
                                     getStaticRowCellValue("010009900003",idsPage)
                                    ,getStaticRowCellValue("010001800002", idsPage)
                                    ,"0" == НомКорр ? string.Empty : getStaticRowCellValue("010001900002", idsPage)
                );
        }
        //  ИНН предоставляемого ФИ-учреждения
        public string RepFI_INN { get { return getStaticRowCellValue("700001200002"); } }
        //
        public struct strName
        {
            public string name;
            public string nameType;

            public strName( string name, string nameType)
            {
                this.name = name;
                this.nameType = nameType;
            }
            /// <summary>
            /// True when either part is non-empty; strPerson.addNames uses it to drop blank names,
            /// so ("", null) is skipped while ("", "X") is kept.
            /// </summary>
            public bool hasValue
            {
                get { return 
                               !string.IsNullOrEmpty(this.name) 
                            || !string.IsNullOrEmpty(this.nameType); }
            }
        }
        //
        public strName getRepFI_Name()
        {
            // Both cells are read from page index 0 explicitly.
            return new strName(
                         getStaticRowCellValue("700000900002", 0)
                        ,getStaticRowCellValue("700000800003", 0) 
                    );
        }
        // адрес предоставляемого ФИ-учреждения
        public struct strAddress
        {
            public string legalAddressType;
            public string CountryCode;
            public bool isFix;
            public string AddressFree;
            public string AddressFix;
            public strAddress( bool isFix, string legalAddressType, string CountryCode,  string AddressFree, string AddressFix) 
            {
                this.isFix = isFix;
                this.legalAddressType = legalAddressType;
                this.CountryCode = CountryCode;
                // Both address texts pass through Translit_RU_ENG here, so every strAddress built
                // in this class stores the converted text; legalAddressType and CountryCode are
                // stored as given.
                this.AddressFree = RENBERIO.SysLib.Lib2._Lib2.Translit_RU_ENG(AddressFree);
                this.AddressFix = RENBERIO.SysLib.Lib2._Lib2.Translit_RU_ENG(AddressFix);
            }
            //
            public bool hasValue 
            { 
                // Tested on the stored, converted values; isFix is not considered, so an address
                // with only a country code still counts as present.
                get 
                { return !string.IsNullOrEmpty(legalAddressType)
                      || !string.IsNullOrEmpty(this.CountryCode)
                      || !string.IsNullOrEmpty(this.AddressFree)
                      || !string.IsNullOrEmpty(this.AddressFix);
                } 
            }
        }
        //
        public strAddress repFiAddr ()
        {
            // isFix is true when this cell is empty. In that case the free text comes from
            // 700001500002 and the fixed text from 700001400002. Otherwise the non-empty cell
            // becomes AddressFree and AddressFix is empty: for example, the cell "A" gives isFix
            // false, AddressFree "A" after conversion, and AddressFix "". The country is always
            // "RU".
            string AddressFix = getStaticRowCellValue("700001600002");
            bool isFix = string.IsNullOrEmpty(AddressFix);

            strAddress sAddress = new strAddress(
                        isFix
                        , getStaticRowCellValue("700001100003")
                        , "RU"
                        , isFix ? getStaticRowCellValue("700001500002") : AddressFix
                        , isFix ? getStaticRowCellValue("700001400002") : string.Empty
                      );
            return sAddress;
        }
        #endregion
        #region [отчетные данные по счету]
        //
        //  причина, почему нет значения в TIN
        public string getReportingPersonCode(int index) { return getStaticRowCellValue("010003500003", index); }
        //  зафиксированные значения реквизитов счета
        public struct strAccountNumber
        {
            public string AcctNumberType ;
            public string accState;
            public string DateOpen;
            public string AcctNumberClass;
            public string AccountNumber;
        }
        //
        public strAccountNumber getAccountNumber(int index)
        {
            // All five cells come from the same page; the account-state cell here is the one
            // getAccountBalance tests for "ClosedAccount".
            strAccountNumber AN;
            AN.AcctNumberType = getStaticRowCellValue("010000400003", index);
            AN.accState = getStaticRowCellValue("010000700003", index);
            AN.DateOpen = getStaticRowCellValue("010000600002", index);
            AN.AcctNumberClass = getStaticRowCellValue("010006000003", index);
            AN.AccountNumber = getStaticRowCellValue("010000500002", index);
            //
            return AN;
        }
        //  физическое или юридическое лицо
        public Boolean accountHolderIsIndividual(int index) { return "Individual" == getStaticRowCellValue("010002100003", index); }
        #endregion
        #region [держатель счета]
        //
        public string getAcctHolderType(int index) { return getStaticRowCellValue( "010003200003", index); }
        //
        public struct strBirthInfo
        {
            public string BirthDate;
            public string City;
            public string CitySubentity;
            public string CountryCode;
            public string FormerCountryName;

            public strBirthInfo (
                           string BirthDate
                          ,string City
                          ,string CitySubentity
                          ,string CountryCode
                          ,string FormerCountryName
                        )
            {
                this.BirthDate = BirthDate;
                this.City = City;
                this.CitySubentity = CitySubentity;
                this.CountryCode = CountryCode;
                this.FormerCountryName = FormerCountryName;
            }
            /// <summary>
            /// True when any of the five parts is non-empty.
            /// </summary>
            public bool hasValue 
            { 
                get 
                { return !string.IsNullOrEmpty(this.BirthDate)
                       ||!string.IsNullOrEmpty(this.City)
                       ||!string.IsNullOrEmpty(this.CitySubentity)
                       ||!string.IsNullOrEmpty(this.CountryCode)
                       ||!string.IsNullOrEmpty(this.FormerCountryName);
                } 
            }
        }
        //
        public struct strPersonName
        {
            public string PrecedingTitle;
            public IList<string> Title;
            public string FirstName;
            public IList<string> MiddleName;
            public string NamePrefix;
            public string LastName;
            public IList<string> GenerationIdentifier;
            public IList<string> Suffix;
            public string GeneralSuffix;

            /// <summary>
            /// The four list fields start empty here; a strPersonName created without this
            /// constructor leaves them null.
            /// </summary>
            public strPersonName (string PrecedingTitle
                                , string FirstName
                                , string NamePrefix
                                , string LastName
                                , string GeneralSuffix)
            {
                this.Title = new List<string>();
                this.MiddleName = new List<string>();
                this.GenerationIdentifier = new List<string>();
                this.Suffix = new List<string>();

                this.PrecedingTitle = PrecedingTitle;
                this.FirstName = FirstName;
                this.NamePrefix = NamePrefix;
                this.LastName = LastName;
                this.GeneralSuffix = GeneralSuffix;
            }
        };
        //
        public struct strTIN_Type
        {
            public string tinType;
            public string issuedBy;
            public string TypeIdn;
            public string ReasonCodeInd;
            public string ReasonDescription;
            public string ResIndiciaInd;
            public string RequestResult;
            //
            public bool hasValue { get { return (   (!string.IsNullOrEmpty(this.tinType))
                                                 || (!string.IsNullOrEmpty(this.issuedBy))
                                                 || (!string.IsNullOrEmpty(this.TypeIdn))
                                                 || (!string.IsNullOrEmpty(this.ReasonCodeInd))
                                                 || (!string.IsNullOrEmpty(this.ReasonDescription))
                                                 || (!string.IsNullOrEmpty(this.ResIndiciaInd))
                                                 || (!string.IsNullOrEmpty(this.RequestResult))
                                                ); 
                                 } }
            /// <summary>
            /// Only tinType passes through Translit_RU_ENG; the other six strings are stored
            /// unchanged, and hasValue looks at the converted tinType.
            /// </summary>
            public strTIN_Type(string tinType, string issuedBy, string TypeIdn, string ReasonCodeInd, string ReasonDescription, string ResIndiciaInd, string RequestResult) 
            {
                string _issuedBy = issuedBy;
                //
                this.tinType = RENBERIO.SysLib.Lib2._Lib2.Translit_RU_ENG( tinType);
                this.issuedBy = _issuedBy;
                this.TypeIdn = TypeIdn;
                this.ReasonCodeInd = ReasonCodeInd;
                this.ReasonDescription = ReasonDescription;
                this.ResIndiciaInd = ResIndiciaInd;
                this.RequestResult = RequestResult;
            }
        };
        //
        public struct strPerson
        {
            //
            public IList<string> ResCountryCodes;
            /// <summary>
            /// These lists are references held inside a struct, so copies of a strPerson share them
            /// and an add through one copy shows in all. They are non-null only after the
            /// constructor has run, and hasValue and the add methods depend on that.
            /// </summary>
            public IList<strTIN_Type> TINs;
            public IList<strName> Names;
            public IList<strAddress> Addresses;
            public IList<string> ReasonCodeInds;
            //
            public string BirthInfo;    // информация о рождении
            public string TINRus;
            public string ConfirmCountryCode;
            public string NameRus;
            //
            public strPerson(   
                        string BirthInfo
                        , string TINRus
                        , string ConfirmCountryCode
                        , string NameRus)
            {
                ResCountryCodes = new List<string>();
                TINs = new List<strTIN_Type>();
                Addresses = new List<strAddress>();
                ReasonCodeInds = new List<string>();
                Names = new List<strName>();
                //
                this.BirthInfo = BirthInfo;
                this.TINRus = TINRus;
                this.ConfirmCountryCode = ConfirmCountryCode;
                // NameRus passes through Translit_ENG_RU; the other three strings are stored as
                // given.
                this.NameRus = RENBERIO.SysLib.Lib2._Lib2.Translit_ENG_RU(NameRus);
            }
            //
            public bool hasValue
            {
                get
                {
                    bool a = false;
                    // True if any scalar is non-empty or any list has an item. Because the add
                    // methods filter blanks, a person built only from empty cells yields false.
                    a = (!string.IsNullOrEmpty(this.BirthInfo))
                        || (!string.IsNullOrEmpty(this.TINRus))
                        || (!string.IsNullOrEmpty(this.ConfirmCountryCode))
                        || (!string.IsNullOrEmpty(this.NameRus))
                        || ResCountryCodes.Any()
                        || TINs.Any()
                        || Names.Any()
                        || Addresses.Any()
                        || ReasonCodeInds.Any();
                    return a;
                }
            }
            //
            public void addResCountryCodes(string s)
            {
                // Every add method keeps its item only when it has content, so these lists never
                // hold empty strings or structs whose hasValue is false.
                if (!string.IsNullOrEmpty(s))
                    ResCountryCodes.Add(s);
            }
            //
            public void addTINs( strTIN_Type T)
            {
                if (T.hasValue)
                    TINs.Add(T);
            }
            //
            public void addNames(strName N)
            {
                if (N.hasValue)
                    Names.Add(N);
            }
            //
            public void addAddresses(strAddress A)
            {
                if (A.hasValue)
                    Addresses.Add(A);
            }
            //
            public void addReasonCodeInds(string s)
            {
                if (!string.IsNullOrEmpty(s))
                    ReasonCodeInds.Add(s);
            }
        };
        //
        public struct strIN
        {
            /// <summary>
            /// Holds one identification row as read; nothing is filtered or converted.
            /// </summary>
            public string _IN,
                          TypeIdn,
                          ReasonCodeEnt,
                          ReasonDescription,
                          ResIndiciaEnt,
                          RequestResult;

            public strIN(string _IN, string TypeIdn, string ReasonCodeEnt, string ReasonDescription, string ResIndiciaEnt, string RequestResult)
            {
                this._IN = _IN;
                this.TypeIdn = TypeIdn;
                this.ReasonCodeEnt = ReasonCodeEnt;
                this.ReasonDescription = ReasonDescription;
                this.ResIndiciaEnt = ResIndiciaEnt;
                this.RequestResult = RequestResult;
            }
        }
        //
        public struct strOrganisationParty
        {
            //
            public IList<string> ResCountryCodes;
            public IList<strIN> INs;
            public IList<strAddress> Addresses;
            public IList<strName> Names;
            //
            public string TINRus;
            public string KPPRus;
            public string ConfirmCountryCode;
            public string ReasonCodeEnt;
            public string NameRus;
            //
            public strOrganisationParty(
                                        string TINRus
                                        , string KPPRus
                                        , string ConfirmCountryCode
                                        , string ReasonCodeEnt
                                        , string NameRus)
            {
                // This struct has no hasValue and no filtering add methods, so callers add to its
                // lists directly. NameRus passes through Translit_ENG_RU.
                ResCountryCodes = new List<string>();
                INs = new List<strIN>();
                Addresses = new List<strAddress>();
                Names = new List<strName>();
                //
                this.TINRus = TINRus;
                this.KPPRus = KPPRus;
                this.ConfirmCountryCode = ConfirmCountryCode;
                this.ReasonCodeEnt = ReasonCodeEnt;
                this.NameRus = RENBERIO.SysLib.Lib2._Lib2.Translit_ENG_RU(NameRus);
            }
        }
        #endregion
        //
        //
        //
        #region [сумма выплат]
        public struct strPayment
        {
            public string amt;
            public string type;
            public string currCode;

            /// <summary>
            /// Only the amount counts: a payment with a currency code but no amount is left out.
            /// </summary>
            public bool hasValue { get { return !string.IsNullOrEmpty(this.amt); } }
        };
        //
        public IEnumerable<strPayment> paymentRow(int idxPage)
        {
            // This is an iterator, so cells are read only as the sequence is enumerated, and each
            // enumeration reads them again. Up to four payments come out in the fixed order
            // CRS501, CRS502, CRS503, CRS504, and each is skipped when its amount cell is empty.
            // For example, amounts only in the second and fourth cells yield CRS502 and then
            // CRS504.
            strPayment dividend;
            dividend.amt = getStaticRowCellValue("010001500002", idxPage);
            dividend.currCode = getStaticRowCellValue("010001500003", idxPage);
            dividend.type = "CRS501";
            if ( dividend.hasValue)
                yield return dividend;
            //
            strPayment interest;
            interest.amt = getStaticRowCellValue("010001600002", idxPage);
            interest.currCode = getStaticRowCellValue("010001600003", idxPage);
            interest.type = "CRS502";
            if ( interest.hasValue)
                yield return interest;
            //
            strPayment gross;
            gross.amt = getStaticRowCellValue("010001700002", idxPage);
            gross.currCode = getStaticRowCellValue("010001700003", idxPage);
            gross.type = "CRS503";
            if ( gross.hasValue)
                yield return gross;
            //
            strPayment other;
            other.amt = getStaticRowCellValue("010000800002", idxPage);
            other.currCode = getStaticRowCellValue("010000800003", idxPage);
            other.type = "CRS504";
            if ( other.hasValue)
                yield return other;
        }
        #endregion
        #region [держатель счета]
        //
        public strPerson getAccHolderPerson( int idxPage)
        {
            strPerson pp;
            // pp is a local variable, so the add calls below change it in place; its lists are
            // created here and are ready for those adds.
            pp = new strPerson(
                   getStaticRowCellValue("010002800002", idxPage)
                  ,getStaticRowCellValue("010006500002", idxPage)
                  ,getStaticRowCellValue("010004700003", idxPage)
                  ,getStaticRowCellValue("010006700002", idxPage)
                );
            utilsNonXML.splitter spl;
            // Each dynamic row of the group adds its country code and one TIN from the same row.
            // Blanks are filtered separately, so a row can add a country without a TIN, or the
            // reverse.
            foreach (int idxRow in getDynamicRowsIndexes("010006300000", idxPage))
            {
                pp.addResCountryCodes(getDynaRowCellValue("010006300003", idxRow, idxPage));
                // The TIN cell is split on '/': the part before the slash becomes issuedBy and the
                // part after it becomes tinType. For example, "A/B" gives issuedBy "A" and tinType
                // "B" after conversion.
                spl = new utilsNonXML.splitter(getDynaRowCellValue("010006300004", idxRow, idxPage), '/');
                pp.addTINs( 
                                        new strTIN_Type(
                                            spl[1]
                                            , spl[0]
                                            , getDynaRowCellValue( "010006300008", idxRow, idxPage)
                                            , getDynaRowCellValue("010006300007", idxRow, idxPage)
                                            , getDynaRowCellValue("010006300006", idxRow, idxPage)
                                            , getDynaRowCellValue("010006300009", idxRow, idxPage)
                                            , getDynaRowCellValue("010006300010", idxRow, idxPage)
                                            )
                                        );
            }
            // Address rows use the same getAddress mapping as getOrganisationParty; here empty
            // addresses are dropped by addAddresses.
            getDynamicRowsIndexes("010004300000", idxPage).ForEach
                (
                    idxRow => pp.addAddresses(getAddress(idxRow,idxPage))
                );

            // One name, then two separate reason-code cells, each kept only when non-empty.
            pp.addNames( new strName(getStaticRowCellValue("010002700002", idxPage)
                                               , getStaticRowCellValue("010002600003", idxPage)));
            pp.addReasonCodeInds( getStaticRowCellValue("010006600003", idxPage));
            pp.addReasonCodeInds( getStaticRowCellValue("010006800003", idxPage));
            return pp;
        }
        //
        public strOrganisationParty getOrganisationParty( int idxPage)
        {
            strOrganisationParty op;
            // Arguments follow the constructor order TINRus, KPPRus, ConfirmCountryCode,
            // ReasonCodeEnt, NameRus. The TIN and confirm-country cells are the same ones
            // getAccHolderPerson reads.
            op = new strOrganisationParty(
                  getStaticRowCellValue("010006500002", idxPage)
                , getStaticRowCellValue("010006400002", idxPage)
                , getStaticRowCellValue("010004700003", idxPage)
                , getStaticRowCellValue("010007600003", idxPage)
                , getStaticRowCellValue("010007700002", idxPage));
                
            foreach (int idxRow in getDynamicRowsIndexes("010007300000", idxPage))
            {
                // The lists are filled directly, so each dynamic row adds a country code and a
                // strIN even when its cells are empty, and the name and every address row are
                // added without a hasValue check.
                op.ResCountryCodes.Add( getDynaRowCellValue("010007300003", idxRow, idxPage) );
                op.INs.Add( new ExportData716.strIN(
                                   getDynaRowCellValue("010007300004", idxRow, idxPage)
                                 , getDynaRowCellValue("010007300008", idxRow, idxPage)
                                 , getDynaRowCellValue("010007300007", idxRow, idxPage)
                                 , getDynaRowCellValue("010007300006", idxRow, idxPage)
                                 , getDynaRowCellValue("010007300009", idxRow, idxPage)
                                 , getDynaRowCellValue("010007300010", idxRow, idxPage))
                          );
            }
            op.Names.Add( new ExportData716.strName(
                                      getStaticRowCellValue("010003400002", idxPage)
                                    , getStaticRowCellValue("010003300003", idxPage)
                                    )
            );
            getDynamicRowsIndexes("010004300000", idxPage).ForEach(
                                                        idxRow => op.Addresses.Add(getAddress(idxRow, idxPage)));
            return op;
        }
        //
        private strAddress getAddress( int rowIdx, int pageIdx)
        {
            // Same isFix rule as repFiAddr, applied to dynamic cells. If 010004300006 is empty,
            // the free text comes from 010004300005 and the fixed text from 010004300004;
            // otherwise 010004300006 becomes the free text and the fixed text is empty.
            bool isFix = string.IsNullOrEmpty(getDynaRowCellValue("010004300006", rowIdx, pageIdx));
            return new strAddress(
                                    isFix
                                    , getDynaRowCellValue("010004300007", rowIdx, pageIdx)
                                    , getDynaRowCellValue("010004300003", rowIdx, pageIdx)
                                    , isFix 
                                        ? getDynaRowCellValue("010004300005", rowIdx, pageIdx) 
                                        : getDynaRowCellValue("010004300006", rowIdx, pageIdx)
                                    , isFix ? getDynaRowCellValue("010004300004", rowIdx, pageIdx) : string.Empty
                                  );
        }
        /// <summary>
        /// Row indexes of the controlling-person group on a page; pass each one, together with the
        /// same page, to getCtrlgPersonType and getCntrlPerson.
        /// </summary>
        public IEnumerable<int> getCtrlgPersonsRows( int idxPage) { return getDynamicRowsIndexes("010005300000", idxPage); }
        //
        public string getCtrlgPersonType( int idxPage, int idxRow) {
            // The parameters are page then row, while getDynaRowCellValue takes row then page; the
            // order is swapped here and in getCntrlPerson.
            return getDynaRowCellValue("010005300014", idxRow, idxPage);
        }
        //
        public strPerson getCntrlPerson( int idxPage, int idxRow)
        {
            // Everything comes from one dynamic row, so a controlling person gets at most one
            // residence country, one TIN, one name and one address, plus up to two reason codes.
            strPerson p = new strPerson(
                     getDynaRowCellValue("010005300017", idxRow, idxPage)
                    ,getDynaRowCellValue("010005300020", idxRow, idxPage)
                    ,getDynaRowCellValue("010005300025", idxRow, idxPage)
                    ,getDynaRowCellValue("010005300023", idxRow, idxPage));
            p.addResCountryCodes(getDynaRowCellValue("010005300003", idxRow, idxPage));
            // Same '/' split as for account holders: the first part is issuedBy and the second is
            // tinType.
            utilsNonXML.splitter spl = new utilsNonXML.splitter(getDynaRowCellValue("010005300004", idxRow, idxPage), '/');
            p.addTINs(   new strTIN_Type(
                                    spl[1]
                                    , spl[0]
                                    , getDynaRowCellValue("010005300027", idxRow, idxPage)
                                    , getDynaRowCellValue("010005300026", idxRow, idxPage)
                                    , getDynaRowCellValue("010005300006", idxRow, idxPage)
                                    , getDynaRowCellValue("010005300028", idxRow, idxPage)
                                    , getDynaRowCellValue("010005300029", idxRow, idxPage)
                                    )
                              );
            p.addNames( new strName(
                 getDynaRowCellValue("010005300008", idxRow, idxPage)
                ,getDynaRowCellValue("010005300015", idxRow, idxPage)));
            string AddressFix = getDynaRowCellValue("010005300013", idxRow, idxPage);
            // Same isFix rule as repFiAddr, applied to this row's cells.
            bool isFix = string.IsNullOrEmpty(AddressFix);
            p.addAddresses(new strAddress(isFix
                         ,getDynaRowCellValue("010005300016", idxRow, idxPage)
                         ,getDynaRowCellValue("010005300010", idxRow, idxPage)
                         , isFix 
                                ? getDynaRowCellValue("010005300012", idxRow, idxPage)
                                : getDynaRowCellValue("010005300013", idxRow, idxPage)
                         ,isFix ? getDynaRowCellValue("010005300011", idxRow, idxPage) : string.Empty));
            p.addReasonCodeInds(getDynaRowCellValue("010005300022", idxRow, idxPage));
            p.addReasonCodeInds(getDynaRowCellValue("010005300019", idxRow, idxPage));
            return p;
        }
        //
        public string getAccountBalance( int idxPage)
        {
            // A closed account reports the literal "Zero" whatever the balance cell holds; the
            // state comes from the same cell as accState in getAccountNumber.
            if ( "ClosedAccount" == getStaticRowCellValue("010000700003", idxPage))
                return "Zero";
            else  
                return getStaticRowCellValue("010001200002", idxPage); 
        }
        //
        public string getAccountBalance_CurrCode(int idxPage)
        {
            // Read regardless of account state, so a closed account reported as "Zero" can still
            // carry a currency code.
            return getStaticRowCellValue("010001200003", idxPage);
        }
        #endregion

    }
}
