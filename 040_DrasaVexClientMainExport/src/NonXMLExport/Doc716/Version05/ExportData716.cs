/*
 * Reads cell values from the slot's static rows (by cell code and page index) and dynamic rows (by
 * cell code, row and page) and packs them into strings and small structs for a non-XML export in
 * format "RU:5.05". Header properties give message-level values, the docSpec methods give the
 * document spec triple, and the person, organisation, account and payment methods each take a page
 * index and gather one record. Person records fill their lists through add helpers that drop empty
 * entries. Nothing is cached: every property and method reads the slot again on each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraPrinting.Native;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using RENBERIO.SysLib.Lib2;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    /// <summary>
    /// Every value comes from getStaticRowCellValue or getDynaRowCellValue inherited from
    /// ExportData, keyed by a cell code, so the results always reflect the slot's current contents.
    /// </summary>
    public class ExportData716 : ExportData
    {
        /// <summary>
        /// Cell values of 010009900002 that mark a page as having an account report;
        /// hasAccountReport compares them exactly, so "01" or " 1" do not match.
        /// </summary>
        string[] _signDwnod = new string[3] { "1", "2", "3" };

        /// <summary>
        /// Forwards slot and export parameters to the base; this class keeps no per-instance data
        /// beyond _signDwnod.
        /// </summary>
        public ExportData716(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        { 
        }

        #region utils

        public override string ВерсФорм { get { return "RU:5.05"; } }

        public string Timestamp
        {
            get
            {
                // Converts local time to UTC so the stamp does not depend on the machine's time
                // zone; the format has whole seconds and no zone suffix, and two reads during one
                // export can differ.
                DateTime localTime = DateTime.Now;
                return localTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss");
            }
        }

        public string ReportingPeriod
        {
            get
            {
                // A missing Period.EndDate gives an empty string instead of failing on .Value;
                // otherwise only the date part is written, as yyyy-MM-dd.
                if (slot.Period.EndDate != null)
                    return slot.Period.EndDate.Value.ToString("yyyy-MM-dd");
                return "";
            }
        }

        public string MessageTypeIndic { get { return getStaticRowCellValue("600000200003"); } }

        public string MessageRefId { get { return getStaticRowCellValue("600000400002"); } }

        public string Warning { get { return getStaticRowCellValue("600001900002"); } }

        /// <summary>
        /// MessageType, ReceivingCountry and TransmittingCountry are constants and do not depend on
        /// the slot.
        /// </summary>
        public string MessageType { get { return "CRS"; } }

        public string ReceivingCountry { get { return "RU"; } }

        public string TransmittingCountry { get { return "RU"; } }

        public string SendingCompanyIN { get { return getStaticRowCellValue("600002000002"); } }

        public bool hasAccountReport(int index)
        {
            // Reads the page's marker cell at the given page index; a null or empty value is not
            // in _signDwnod, so the result is false.
            string instSingnDowndOD = getStaticRowCellValue("010009900002", index);
            return _signDwnod.Contains(instSingnDowndOD);
        }

        /// <summary>
        /// Holds three strings in the order taken by its constructor: type indicator, reference id,
        /// and corrected-document reference id.
        /// </summary>
        public struct strDocSpec
        {
            public string DocTypeIndic;
            public string DocRefId;
            public string CorrDocRefId;

            public strDocSpec(string DocTypeIndic, string DocRefId, string CorrDocRefId)
            {
                this.DocTypeIndic = DocTypeIndic;
                this.DocRefId = DocRefId;
                this.CorrDocRefId = CorrDocRefId;
            }
        }

        #endregion
        #region ](941)

        public struct strContactPerson
        {
            public string Phone;
            public string Email;
            public string LastName;
            public string FirstName;
            public string MiddleName;
        }

        public ExportData716.strContactPerson ContactPerson
        {
            get
            {
                // default leaves every field null, and each one is then set from row index 0 of
                // the static cells.
                ExportData716.strContactPerson cP = default(ExportData716.strContactPerson);

                cP.Phone = getStaticRowCellValue("600001700002", 0);
                cP.Email = getStaticRowCellValue("600001800002", 0);

                cP.LastName = getStaticRowCellValue("600001300002", 0);
                cP.FirstName = getStaticRowCellValue("600001400002", 0);
                cP.MiddleName = getStaticRowCellValue("600001500002", 0);

                return cP;
            }
        }

        #endregion
        #region ](10227)

        public ExportData716.strDocSpec docSpecReportingFI()
        {
            // When НомКорр is "0" the correction reference is empty and its cell is not read; any
            // other НомКорр value, including an empty one, reads 700001800002.
            return new ExportData716.strDocSpec(
                getStaticRowCellValue("700002000003", 0),
                getStaticRowCellValue("700001700002", 0),
                (НомКорр == "0") ? string.Empty : getStaticRowCellValue("700001800002", 0)
            );
        }

        public ExportData716.strDocSpec docSpecAccReport(int idsPage)
        {
            // Same rule as docSpecReportingFI, but the cells are read at page idxPage, so each
            // account page has its own spec.
            return new ExportData716.strDocSpec
            (
                getStaticRowCellValue("010009900003", idsPage),
                getStaticRowCellValue("010001800002", idsPage),
                (НомКорр == "0") ? string.Empty : getStaticRowCellValue("010001900002", idsPage)
            );
        }
        #endregion
        #region RepFI ](5634)

        public string RepFI_INN { get { return getStaticRowCellValue("700001200002", 0); } }

        public strName getRepFI_Name()
        {
            // Cell 700000900002 is read twice: with index 0 for name and through the overload
            // without an index for nameEntEng; 700050900002 also goes through that overload and
            // fills nameEntTranslit.
            strName n = new strName(
                getStaticRowCellValue("700000900002", 0),
                getStaticRowCellValue("700000800003", 0),
                getStaticRowCellValue("700050800003", 0),
                getStaticRowCellValue("700000900002"),
                getStaticRowCellValue("700050900002")
                );

            return n;
        }

        public strAddress repFiAddr()
        {
            string po = getStaticRowCellValue("700001600002", 0);
            // An empty post-office cell selects the structured form. Example: po empty gives isFix
            // true, AddressFree from 700001500002 and AddressFix from 700001400002; po "A1" gives
            // isFix false, AddressFree "A1" and AddressFix empty.
            bool iof = string.IsNullOrEmpty(po);

            // The country code is the literal "RU" and is never read from a cell.
            strAddress res = new strAddress(iof,
                getStaticRowCellValue("700001100003"),
                "RU",
                iof ? getStaticRowCellValue("700001500002") : po,
                iof ? getStaticRowCellValue("700001400002") : string.Empty
                );
            return res;
        }

        public string getReportingPersonCode(int index)
        {
            // Returns the raw cell at the given page index; the caller interprets it.
            return getStaticRowCellValue("010003500003", index);
        }

        #endregion
        #region ](16113)

        /// <summary>
        /// One tax-identification entry of a person; addTINs keeps it only when hasValue is true.
        /// </summary>
        public struct strTIN_Type
        {
            public string RequestOffshoreResult;
            public string tinType;
            public string issuedBy;
            public string TypeIdn;
            public string ReasonCodeInd;
            public string ReasonDescription;
            public string ResIndiciaInd;
            public string RequestResult;

            public bool hasValue
            {
                get
                {
                    // RequestOffshoreResult is not part of this test, so an entry whose only
                    // filled field is RequestOffshoreResult counts as empty and addTINs drops it.
                    return !string.IsNullOrEmpty(tinType)
                        || !string.IsNullOrEmpty(issuedBy)
                        || !string.IsNullOrEmpty(TypeIdn)
                        || !string.IsNullOrEmpty(ReasonCodeInd)
                        || !string.IsNullOrEmpty(ReasonDescription)
                        || !string.IsNullOrEmpty(ResIndiciaInd)
                        || !string.IsNullOrEmpty(RequestResult);
                }
            }

            /// <summary>
            /// The parameter order differs from the field order; RequestOffshoreResult comes last.
            /// </summary>
            public strTIN_Type(
                string tinType,
                string issuedBy,
                string TypeIdn,
                string ReasonCodeInd,
                string ReasonDescription,
                string ResIndiciaInd,
                string RequestResult,
                string RequestOffshoreResult
                )
            {
                // Only tinType goes through _Lib2.Translit_RU_ENG; the other arguments are stored
                // as given.
                this.tinType = _Lib2.Translit_RU_ENG(tinType);
                this.issuedBy = issuedBy;
                this.TypeIdn = TypeIdn;
                this.ReasonCodeInd = ReasonCodeInd;
                this.ReasonDescription = ReasonDescription;
                this.ResIndiciaInd = ResIndiciaInd;
                this.RequestResult = RequestResult;
                this.RequestOffshoreResult = RequestOffshoreResult;
            }

        }

        /// <summary>
        /// Name entry used by both persons and organisations; the caller fixes the order of the
        /// five constructor arguments.
        /// </summary>
        public struct strName
        {
            public string name;
            public string nameType;
            public string translitType;
            public string nameEntEng;
            public string nameEntTranslit;

            public strName(string name, string nameType, string translitType, string nameEntEng, string nameEntTranslit)
            {
                this.name = name;
                this.nameType = nameType;
                this.translitType = translitType;
                this.nameEntEng = nameEntEng;
                this.nameEntTranslit = nameEntTranslit;
            }

            public bool hasValue
            {
                get
                {
                    // Only name, nameType and translitType count; an entry with only nameEntEng or
                    // nameEntTranslit set is treated as empty.
                    return !string.IsNullOrEmpty(name)
                        || !string.IsNullOrEmpty(nameType)
                        || !string.IsNullOrEmpty(translitType);
                }
            }

        }

        /// <summary>
        /// Address entry in which isFix tells the reader which of AddressFree or AddressFix holds
        /// the main text, as set by the post-office rule in repFiAddr and getAddress.
        /// </summary>
        public struct strAddress
        {
            public string legalAddressType;
            public string CountryCode;
            public bool isFix;
            public string AddressFree;
            public string AddressFix;

            public strAddress(bool isFix, string legalAddressType, string CountryCode, string AddressFree, string AddressFix)
            {
                this.isFix = isFix;
                this.legalAddressType = legalAddressType;
                this.CountryCode = CountryCode;
                // Both address texts go through _Lib2.Translit_RU_ENG at construction, so callers
                // pass the text as it stands in the cells.
                this.AddressFree = _Lib2.Translit_RU_ENG(AddressFree);
                this.AddressFix = _Lib2.Translit_RU_ENG(AddressFix);
            }

            public bool hasValue
            {
                get
                {
                    return !string.IsNullOrEmpty(legalAddressType)
                        || !string.IsNullOrEmpty(this.CountryCode)
                        || !string.IsNullOrEmpty(this.AddressFree)
                        || !string.IsNullOrEmpty(this.AddressFix);
                }
            }

        }

        public struct strBirthInfo
        {
            public string BirthDate;
            public string City;
            public string CitySubentity;
            public string CountryCode;
            public string FormerCountryName;

            public strBirthInfo(string BirthDate, string City, string CitySubentity, string CountryCode, string FormerCountryName)
            {
                this.BirthDate = BirthDate;
                this.City = City;
                this.CitySubentity = CitySubentity;
                this.CountryCode = CountryCode;
                this.FormerCountryName = FormerCountryName;
            }

            public bool hasValue
            {
                get
                {
                    // True when any one of the five fields is non-empty; whitespace counts as a
                    // value.
                    return !string.IsNullOrEmpty(this.BirthDate)
                        || !string.IsNullOrEmpty(this.City)
                        || !string.IsNullOrEmpty(this.CitySubentity)
                        || !string.IsNullOrEmpty(this.CountryCode)
                        || !string.IsNullOrEmpty(this.FormerCountryName)
                        ;
                }
            }

        }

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

            public strPersonName(string PrecedingTitle, string FirstName, string NamePrefix, string LastName, string GeneralSuffix)
            {
                // The list fields are created here because default(strPersonName) leaves them null
                // and any Add on them would throw.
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

        }

        public struct strDUL
        {
            public string NumDUL;
            public string TypeDUL;
            public string issuedBy;

            /// <summary>
            /// True only when all three parts are null or empty; addDUL relies on this to skip
            /// blank documents.
            /// </summary>
            public bool empty()
            {
                return string.IsNullOrEmpty(NumDUL) && string.IsNullOrEmpty(TypeDUL)
                    && string.IsNullOrEmpty(issuedBy);
            }
        }

        /// <summary>
        /// Person record; the list fields are filled after construction through the add helpers,
        /// each of which drops empty input.
        /// </summary>
        public struct strPerson
        {
            /// <summary>
            /// Positions of the comma-separated parts in a document cell, used as splitter indexes:
            /// 0 number, 1 type, 2 issuer.
            /// </summary>
            enum DULColType { NumDUL, TypeDUL, issuedBy }
            public IList<strDUL> DULs;
            public IList<string> ResCountryCodes;
            public IList<strTIN_Type> TINs;
            public IList<strName> Names;
            public IList<strAddress> Addresses;
            public IList<string> ReasonCodeInds;
            public string BirthInfo;
            public string TINRus;
            public string ConfirmCountryCode;
            public string NameRus;

            public strPerson(string BirthInfo, string TINRus, string ConfirmCountryCode, string NameRus)
            {
                // Creating every list here is required: a default(strPerson) has null lists, so
                // the add helpers and hasValue's Any() calls would throw.
                this.ResCountryCodes = new List<string>();
                this.TINs = new List<strTIN_Type>();
                this.Addresses = new List<strAddress>();
                this.ReasonCodeInds = new List<string>();
                this.Names = new List<strName>();
                this.DULs = new List<strDUL>();

                this.BirthInfo = BirthInfo;
                this.TINRus = TINRus;
                this.ConfirmCountryCode = ConfirmCountryCode;
                // NameRus is converted with Translit_ENG_RU, the opposite direction of the
                // conversion used in strTIN_Type and strAddress.
                this.NameRus = _Lib2.Translit_ENG_RU(NameRus);
            }

            public bool hasValue
            {
                get
                {
                    bool mIsnNull = false;

                    // DULs are not checked, so a person whose only data is an identity document
                    // reports hasValue false.
                    mIsnNull = !string.IsNullOrEmpty(this.BirthInfo)
                        || !string.IsNullOrEmpty(this.TINRus)
                        || !string.IsNullOrEmpty(this.ConfirmCountryCode)
                        || !string.IsNullOrEmpty(this.NameRus)
                        || this.ResCountryCodes.Any()
                        || this.TINs.Any()
                        || this.Names.Any()
                        || this.Addresses.Any()
                        || this.ReasonCodeInds.Any();

                    return mIsnNull;
                }
            }

            public void addDUL(string sdul)
            {
                // Null or empty input returns before splitting, so no blank document is created.
                if (string.IsNullOrEmpty(sdul))
                    return;
                // A cell such as "N1,T2,I3" gives NumDUL "N1", TypeDUL "T2" and issuedBy "I3",
                // taken from positions 0 to 2 of the comma split.
                utilsNonXML.splitter spl = new utilsNonXML.splitter(sdul, ',');
                strDUL dul = new strDUL
                {
                    NumDUL = spl[(int)DULColType.NumDUL],
                    TypeDUL = spl[(int)DULColType.TypeDUL],
                    issuedBy = spl[(int)DULColType.issuedBy],
                };

                // A split that yields three empty parts is discarded, so DULs never holds a blank
                // entry.
                if (!dul.empty())
                    this.DULs.Add(dul);
            }

            public void addResCountryCodes(string s)
            {
                // Duplicates are kept; only null or empty codes are skipped.
                if (!string.IsNullOrEmpty(s))
                    this.ResCountryCodes.Add(s);
            }

            public void addTINs(strTIN_Type T)
            {
                // Filtering on hasValue keeps rows with no identification data out of TINs.
                if (T.hasValue)
                    this.TINs.Add(T);
            }

            public void addNames(strName N)
            {
                if (N.hasValue)
                    this.Names.Add(N);
            }

            public void addAddresses(strAddress A)
            {
                if (A.hasValue)
                    this.Addresses.Add(A);
            }

            public void addReasonCodeInds(string s)
            {
                if (!string.IsNullOrEmpty(s))
                    this.ReasonCodeInds.Add(s);
            }
        }

        public IEnumerable<int> getCtrlgPersonsRows(int idxPage)
        {
            // Returns the row indexes of the page's dynamic controlling-person table; these
            // indexes are the idxRow passed to getCtrlgPersonType and getCntrlPerson.
            return getDynamicRowsIndexes("010005300000", idxPage);
        }

        public string getCtrlgPersonType(int idxPage, int idxRow)
        {
            return getDynaRowCellValue("010005300014", idxRow, idxPage);
        }

        /// <summary>
        /// The argument order is (idxPage, idxRow), unlike getDueDilThirdPartyInfo, which takes
        /// (idxRow, idxPage).
        /// </summary>
        public strPerson getCntrlPerson(int idxPage, int idxRow)
        {
            strPerson p = new strPerson(
                getDynaRowCellValue("010005300017", idxRow, idxPage),
                getDynaRowCellValue("010005300020", idxRow, idxPage),
                getDynaRowCellValue("010005300025", idxRow, idxPage),
                getDynaRowCellValue("010005300023", idxRow, idxPage)
            );
            p.addResCountryCodes(getDynaRowCellValue("010005300003", idxRow, idxPage));

            // The identification cell holds two parts separated by '/'.
            utilsNonXML.splitter ss = new utilsNonXML.splitter(getDynaRowCellValue("010005300004", idxRow, idxPage), '/');
                        

            // Part 1 of the split becomes tinType and part 0 becomes issuedBy; for example "X/Y"
            // gives issuedBy "X" and tinType "Y".
            p.addTINs(new strTIN_Type(
                ss[1],
                ss[0],
                getDynaRowCellValue("010005300027", idxRow, idxPage),
                getDynaRowCellValue("010005300026", idxRow, idxPage),
                getDynaRowCellValue("010005300006", idxRow, idxPage),
                getDynaRowCellValue("010005300028", idxRow, idxPage),
                getDynaRowCellValue("010005300029", idxRow, idxPage),
                getDynaRowCellValue("010005300034", idxRow, idxPage)
            ));

            // The same cell 010005300008 fills both name and nameEntEng, and nameEntTranslit is
            // always empty for controlling persons.
            p.addNames(new strName(
                getDynaRowCellValue("010005300008", idxRow, idxPage),
                getDynaRowCellValue("010005300015", idxRow, idxPage),
                getDynaRowCellValue("010005300032", idxRow, idxPage),
                getDynaRowCellValue("010005300008", idxRow, idxPage),
                string.Empty
            ));

            string poBox = getDynaRowCellValue("010005300013", idxRow, idxPage);
            // Same post-office rule as getAddress, applied to this table's own cells.
            bool isFixAddr = string.IsNullOrEmpty(poBox);

            p.addAddresses(new strAddress(
                isFixAddr,
                getDynaRowCellValue("010005300016", idxRow, idxPage),
                getDynaRowCellValue("010005300010", idxRow, idxPage),
                isFixAddr ? getDynaRowCellValue("010005300012", idxRow, idxPage) : poBox,
                isFixAddr ? getDynaRowCellValue("010005300011", idxRow, idxPage) : string.Empty
            ));

            // Two reason codes are added in this order; either one is skipped when empty.
            p.addReasonCodeInds(getDynaRowCellValue("010005300022", idxRow, idxPage));
            p.addReasonCodeInds(getDynaRowCellValue("010005300019", idxRow, idxPage));

            // The identity-document cell is parsed by addDUL as a comma-separated triple.
            p.addDUL(getDynaRowCellValue("010005300031", idxRow, idxPage));

            return p;
        }

        /// <summary>
        /// Account fields read from one page's static cells; JointAccount is the only field that is
        /// not a string.
        /// </summary>
        public struct strAccountNumber
        {
            public string AcctNumberType;
            public string accState;
            public string ClosedAccountEnforced;
            public string DateOpen;
            public string AcctNumberClass;
            public string AccountNumber;
            public string AcctContractType;
            public bool JointAccount;
        }

        public ExportData716.strAccountNumber getAccountNumber(int index)
        {
            ExportData716.strAccountNumber an = default(ExportData716.strAccountNumber);

            an.AcctNumberType = getStaticRowCellValue("010000400003", index);
            an.accState = getStaticRowCellValue("010000700003", index);
            an.ClosedAccountEnforced = getStaticRowCellValue("010050700003", index);
            an.DateOpen = getStaticRowCellValue("010000600002", index);
            an.AcctNumberClass = getStaticRowCellValue("010006000003", index);

            an.AccountNumber = getStaticRowCellValue("010000500002", index);
            an.AcctContractType = getStaticRowCellValue("010050500003", index);

            string instJointAccount = getStaticRowCellValue("010051000003", index);
            // String.Equals does an ordinal, case-sensitive comparison, so only the exact text
            // "JointAccount" sets the flag; null gives false.
            an.JointAccount = String.Equals(instJointAccount, "JointAccount");

            return an;
        }

        public bool accountHolderIsIndividual(int index)
        {
            // The literal goes first, so a null cell value simply gives false.
            return "Individual" == getStaticRowCellValue("010002100003", index);
        }


        public string getAccountBalance(int idxPage)
        {
            // A closed account reports the literal "Zero" no matter what the balance cell holds;
            // the currency comes from getAccountBalance_CurrCode, which has no such check.
            if ("ClosedAccount" == getStaticRowCellValue("010000700003", idxPage))
                return "Zero";

            return getStaticRowCellValue("010001200002", idxPage);
        }

        public string getAccountBalance_CurrCode(int idxPage)
        {
            return getStaticRowCellValue("010001200003", idxPage);
        }

        public string getAcctHolderType(int index)
        {
            return getStaticRowCellValue("010003200003", index);
        }

        public string getDueDilThirdParty(int index)
        {
            // Returns the raw cell at page index; the third-party rows themselves come from
            // getDueDilThirdPartyInfos.
            return getStaticRowCellValue("010053500003", index);
        }

        public IEnumerable<int> getDueDilThirdPartyInfos(int idxPage)
        {
            // Row indexes of the page's third-party table, passed as idxRow to
            // getDueDilThirdPartyInfo.
            return getDynamicRowsIndexes("010053800000", idxPage);
        }

        public strDueDilThirdPartyInfo getDueDilThirdPartyInfo(int idxRow, int idxPage)
        {
            // The argument order is (idxRow, idxPage); the three cells are copied as they are,
            // with no empty check.
            return new strDueDilThirdPartyInfo
            {
                TINRus = getDynaRowCellValue("010053800002", idxRow, idxPage),
                KPPRus = getDynaRowCellValue("010053800003", idxRow, idxPage),
                NameShRus = getDynaRowCellValue("010053800001", idxRow, idxPage),
            };
        }

        /// <summary>
        /// Three Russian-side identifiers of a third party, copied from cells with no conversion.
        /// </summary>
        public struct strDueDilThirdPartyInfo
        {
            public string TINRus;
            public string KPPRus;
            public string NameShRus;
        }
        /// <summary>
        /// Данные о владельце счета - физическое или юридическое лицо
        /// </summary>
        public strPerson getAccHolderPerson(int idxPage)
        {
            // TINRus and ConfirmCountryCode come from the same cells (010006500002, 010004700003)
            // that getOrganisationParty uses for its TINRus and ConfirmCountryCode.
            strPerson p = new strPerson(
                getStaticRowCellValue("010002800002", idxPage),
                getStaticRowCellValue("010006500002", idxPage),
                getStaticRowCellValue("010004700003", idxPage),
                getStaticRowCellValue("010006700002", idxPage)
            );

            //residence countries
            foreach (var idxRow in getDynamicRowsIndexes("010006300000", idxPage))
            {
                // Each residence row adds a country code and a TIN entry; an empty part of either
                // is dropped separately, so the two lists can end up with different lengths.
                p.addResCountryCodes(getDynaRowCellValue("010006300003", idxRow, idxPage));

                // Same '/' split as for controlling persons: part 0 is the issuer and part 1 the
                // identifier.
                utilsNonXML.splitter s = new utilsNonXML.splitter(getDynaRowCellValue("010006300004", idxRow, idxPage), '/');
                p.addTINs(new strTIN_Type(
                    s[1],
                    s[0],
                    getDynaRowCellValue("010006300008", idxRow, idxPage),
                    getDynaRowCellValue("010006300007", idxRow, idxPage),
                    getDynaRowCellValue("010006300006", idxRow, idxPage),
                    getDynaRowCellValue("010006300014", idxRow, idxPage),
                    getDynaRowCellValue("010006300010", idxRow, idxPage),
                    getDynaRowCellValue("010006300012", idxRow, idxPage)
                ));
            }

            // Addresses come from the page's shared address table through getAddress, so the
            // holder person and the organisation party on one page get the same addresses.
            getDynamicRowsIndexes("010004300000", idxPage).ForEach(idxRow =>
            {
                p.addAddresses(getAddress(idxRow, idxPage));
            });

            // The name cell fills both name and nameEntEng; nameEntTranslit is always empty here.
            p.addNames(new strName(
                getStaticRowCellValue("010002700002", idxPage),
                getStaticRowCellValue("010002600003", idxPage),
                getStaticRowCellValue("010052600003", idxPage),
                getStaticRowCellValue("010002700002", idxPage),
                string.Empty
            ));

            // Two reason-code cells are added in this order; an empty one is skipped.
            p.addReasonCodeInds(getStaticRowCellValue("010006600003", idxPage));

            p.addReasonCodeInds(getStaticRowCellValue("010006800003", idxPage));

            // The identity-document cell is parsed by addDUL; an empty cell adds nothing.
            string strDUL = getStaticRowCellValue("010056600002", idxPage);
            p.addDUL(strDUL);

            return p;
        }

        /// <summary>
        /// Organisation record; unlike strPerson it has no add helpers and no hasValue, and its
        /// lists are filled directly by getOrganisationParty.
        /// </summary>
        public struct strOrganisationParty
        {
            public IList<string> ResCountryCodes;
            public IList<strIN> INs;
            public IList<strAddress> Addresses;
            public IList<strName> Names;
            public string TINRus;
            public string KPPRus;
            public string ConfirmCountryCode;
            public string ReasonCodeEnt;
            public string NameRus;
            public string AcctHolderType;
            public string TrustIndicia;

            public strOrganisationParty(string TINRus, string KPPRus, string ConfirmCountryCode, string ReasonCodeEnt, string NameRus
                , string AcctHolderType, string TrustIndicia)
            {
                this.ResCountryCodes = new List<string>();
                this.INs = new List<strIN>();
                this.Addresses = new List<strAddress>();
                this.Names = new List<strName>();

                this.TINRus = TINRus;
                this.KPPRus = KPPRus;
                this.ConfirmCountryCode = ConfirmCountryCode;
                this.ReasonCodeEnt = ReasonCodeEnt;
                // Like strPerson, only NameRus is converted, here with Translit_ENG_RU.
                this.NameRus = _Lib2.Translit_ENG_RU(NameRus);
                this.AcctHolderType = AcctHolderType;
                this.TrustIndicia = TrustIndicia;
            }
        }

        public strOrganisationParty getOrganisationParty(int idxPage)
        {
            // AcctHolderType reads the same cell 010003200003 that getAcctHolderType returns.
            strOrganisationParty p = new strOrganisationParty(
                getStaticRowCellValue("010006500002", idxPage),
                getStaticRowCellValue("010006400002", idxPage),
                getStaticRowCellValue("010004700003", idxPage),
                getStaticRowCellValue("010007600003", idxPage),
                getStaticRowCellValue("010007700002", idxPage),
                getStaticRowCellValue("010003200003", idxPage),
                getStaticRowCellValue("010057200003", idxPage)
            );

            foreach (var idxRow in getDynamicRowsIndexes("010007300000", idxPage))
            {
                // Values are added directly, so empty country codes and empty identifier rows stay
                // in the lists, one entry per dynamic row.
                p.ResCountryCodes.Add(getDynaRowCellValue("010007300003", idxRow, idxPage));

                // The object initializer sets the fields one by one; the constructor of strIN is
                // not used.
                p.INs.Add(new strIN
                {
                    _IN = getDynaRowCellValue("010007300004", idxRow, idxPage),
                    TypeIdn = getDynaRowCellValue("010007300008", idxRow, idxPage),                    
                    ReasonCodeEnt = getDynaRowCellValue("010007300007", idxRow, idxPage),
                    ReasonDescription = getDynaRowCellValue("010007300006", idxRow, idxPage),
                    ResIndiciaEnt = getDynaRowCellValue("010007300009", idxRow, idxPage),
                    RequestResult = getDynaRowCellValue("010007300010", idxRow, idxPage)
                });
            }

            // Unlike the person builders, nameEntTranslit is read from its own cell here rather
            // than left empty.
            p.Names.Add(new strName(
                getStaticRowCellValue("010003400002", idxPage),
                getStaticRowCellValue("010003300003", idxPage),
                getStaticRowCellValue("010053400003", idxPage),
                getStaticRowCellValue("010003400002", idxPage),
                getStaticRowCellValue("010054000002", idxPage)
            ));

            // Address rows are added without the hasValue filter, so blank address rows are kept.
            getDynamicRowsIndexes("010004300000", idxPage).ForEach(idxRow =>
            {
                p.Addresses.Add(getAddress(idxRow, idxPage));
            });

            return p;
        }

        /// <summary>
        /// One identifier row of an organisation, taken from one row of its residence table.
        /// </summary>
        public struct strIN
        {
            public string _IN;
            public string TypeIdn;
            public string ReasonCodeEnt;
            public string ReasonDescription;
            public string ResIndiciaEnt;
            public string RequestResult;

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

        /// <summary>
        /// Builds one address from a row of the page's address table; used by both
        /// getAccHolderPerson and getOrganisationParty.
        /// </summary>
        private ExportData716.strAddress getAddress(int rowIdx, int pageIdx)
        {
            string po = getDynaRowCellValue("010004300006", rowIdx, pageIdx);
            // An empty post-office cell selects the structured form: AddressFree is read from
            // 010004300005 and AddressFix from 010004300004; otherwise AddressFree holds the
            // post-office value and AddressFix is empty.
            bool iof = string.IsNullOrEmpty(po);

            strAddress res = new strAddress(
                iof,
                getDynaRowCellValue("010004300007", rowIdx, pageIdx),
                getDynaRowCellValue("010004300003", rowIdx, pageIdx),
                iof ? getDynaRowCellValue("010004300005", rowIdx, pageIdx) : po,
                iof ? getDynaRowCellValue("010004300004", rowIdx, pageIdx) : string.Empty
                );

            return res;
        }
        #endregion
        #region ](2164)
        /// <summary>
        /// One payment line; type is one of the literal codes set in paymentRow.
        /// </summary>
        public struct strPayment
        {
            public string amt;
            public string type;
            public string currCode;
            public string date; 

            public bool hasValue
            {
                get
                {
                    // Only the amount decides whether a payment is emitted; a currency or date
                    // with no amount is dropped.
                    return !string.IsNullOrEmpty(amt);
                }
            }
        }

        /// <summary>
        /// This is an iterator, so the cells are read only when the result is enumerated, and they
        /// are read again on each enumeration.
        /// </summary>
        public IEnumerable<ExportData716.strPayment> paymentRow(int idxPage)
        {
            strPayment p = new strPayment();
            p = new strPayment
            {
                amt = getStaticRowCellValue("010001500002", idxPage),
                currCode = getStaticRowCellValue("010001500003", idxPage),
                date = getStaticRowCellValue("010001500004", idxPage),
                type = "CRS501"
            };
            // Yields up to four payments in fixed order CRS501, CRS502, CRS503, CRS504; for
            // example, if only the 010001600002 and 010000800002 amounts are filled, the result is
            // CRS502 then CRS504.
            if (p.hasValue)
                yield return p;

            p = new strPayment
            {
                amt = getStaticRowCellValue("010001600002", idxPage),
                currCode = getStaticRowCellValue("010001600003", idxPage),
                date = getStaticRowCellValue("010001600004", idxPage),
                type = "CRS502"
            };
            if (p.hasValue)
                yield return p;

            p = new strPayment
            {
                amt = getStaticRowCellValue("010001700002", idxPage),
                currCode = getStaticRowCellValue("010001700003", idxPage),
                date = getStaticRowCellValue("010001700004", idxPage),
                type = "CRS503"
            };
            if (p.hasValue) yield return p;

            // The fourth payment reads the 0100008 cell group, not a group that continues from
            // 0100017.
            p = new strPayment
            {
                amt = getStaticRowCellValue("010000800002", idxPage),
                currCode = getStaticRowCellValue("010000800003", idxPage),
                date = getStaticRowCellValue("010000800004", idxPage),
                type = "CRS504"
            };
            if (p.hasValue) yield return p;
        }
        #endregion
    }
}
