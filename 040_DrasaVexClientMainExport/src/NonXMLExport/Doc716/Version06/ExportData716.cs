/*
 * Reads the cells of one exported document through the inherited static and dynamic cell accessors
 * and shapes them into strings, flags and small structs for the export writer. Static cells are
 * addressed by a cell code and an index. Header values are read at index 0, and account-report
 * values at the page index the caller passes. Dynamic cells also need a row index, which comes
 * from getDynamicRowsIndexes on a table code. Person and organisation builders first call a
 * constructor that allocates their lists, then fill them from rows, and strPerson drops empty
 * parts through its add methods. The class caches no values, so every getter rereads its cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain;
using DevExpress.XtraPrinting.Native;
using RENBERIO.SysLib.Lib2;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
  /// <summary>
  /// доступ к данным ячеек, описывающим выгружаемый документ
  /// </summary>
  public class ExportData716 : ExportData
  {
    /// <summary>
    /// Joined with the "RU:" prefix in ВерсФорм, giving "RU:5.06".
    /// </summary>
    const string versFormat = "5.06";
    /// <summary>
    /// The values accepted for the cell read in enableExportAccountReport. Any other value,
    /// including an empty string, makes that method return false.
    /// </summary>
    string[] _signDwnod = new string[] { "1", "2", "3" };
    /// <summary>
    /// All cell access goes through the base class, which is built from the slot and the export
    /// parameters.
    /// </summary>
    public ExportData716(DocSlot aSlot, ExportingParams aExpParams) : base(aSlot, aExpParams) { }


    public override string ВерсФорм
    {
      get
      {
        return string.Format("RU:{0}", versFormat);
      }
    }
    /// <summary>
    /// The value is not stored. Each read yields the current moment, so two reads during one export
    /// can differ.
    /// </summary>
    public string Timestamp
    {
      get
      {
        var dt = System.DateTime.Now;
        // The time is converted to UTC and written with no offset or fraction. For example, a
        // local 15:30:00 at UTC+3 is written as 12:30:00.
        return dt.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss");
      }
    }

    public string ReportingPeriod
    {
      get
      {
        // Only the end date of the slot's period is used. A period with no end date yields an
        // empty string instead of throwing.
        return (slot.Period.EndDate != null) ? slot.Period.EndDate.Value.ToString("yyyy-MM-dd") : "";
      }
    }

    /// <summary>
    /// This header getter and the ones after it read the static cell at index 0.
    /// </summary>
    public string MessageTypeIndic
    {
      get
      {
        return getStaticRowCellValue("600000200003", 0);
      }
    }

    public string MessageRefId
    {
      get
      {
        return getStaticRowCellValue("600000400002", 0);
      }
    }

    public string Warning
    {
      get
      {
        return getStaticRowCellValue("600001900002", 0);
      }
    }

    /// <summary>
    /// Fixed literals that are not read from cells.
    /// </summary>
    public string MessageType
    {
      get
      {
        return "CRS";
      }
    }
    public string ReceivingCountry
    {
      get
      {
        return "RU";
      }
    }
    public string TransmittingCountry
    {
      get
      {
        return "RU";
      }
    }
    /// <summary>
    /// The code is read from a header cell as it stands, with no check for emptiness.
    /// </summary>
    public string SendingCompanyIN
    {
      get
      {
        return getStaticRowCellValue("600002000002", 0);
      }
    }

    /// <summary>
    /// Decides whether the account report on a page is exported. The disable cell must not equal
    /// "1", and the type cell must be one of _signDwnod. For example, disable "" with type "2"
    /// gives true, disable "1" gives false whatever the type, and type "4" gives false.
    /// </summary>
    public bool enableExportAccountReport(int index)
    {
      string Disable_Show_Page = getStaticRowCellValue("010008800002", index);
      bool isnoinfo = "1" != Disable_Show_Page;
      string DwnodOrProbDwnod = getStaticRowCellValue("010009900002", index);
      return isnoinfo && _signDwnod.Contains(DwnodOrProbDwnod);
    }


    /// <summary>
    /// Builds a new struct from five header cells on every read. No field is checked for emptiness.
    /// </summary>
    public strContactPerson ContactPerson
    {
      get
      {
        return new strContactPerson()
        {
          Phone = getStaticRowCellValue("600001700002", 0),
          Email = getStaticRowCellValue("600001800002", 0),
          LastName = getStaticRowCellValue("600001300002", 0),
          FirstName = getStaticRowCellValue("600001400002", 0),
          MiddleName = getStaticRowCellValue("600001500002", 0)
        };
      }
    }

    /// <summary>
    /// Identifying fields for one part of the document. CorrDocRefId holds string.Empty whenever
    /// the inherited НомКорр is "0".
    /// </summary>
    public struct strDocSpec
    {
      public string DocTypeIndic;
      public string DocRefId;
      public string CorrDocRefId;
      public string ReportingCode;
      public strDocSpec(string DocTypeIndic, string DocRefId, string CorrDocRefId, string ReportingCode)
      {
        this.DocTypeIndic = DocTypeIndic;
        this.DocRefId = DocRefId;
        this.CorrDocRefId = CorrDocRefId;
        this.ReportingCode = ReportingCode;
      }
    }
    /// <summary>
    /// Builds the spec for the reporting-institution block at index 0. The correction reference is
    /// read only when НомКорр is not "0". So "0" gives string.Empty, and any other value, such as
    /// "1", gives the cell's content.
    /// </summary>
    public strDocSpec docSpecReportingFI()
    {
      return new strDocSpec(
          getStaticRowCellValue("700002000003", 0),
          getStaticRowCellValue("700001700002", 0),
          ("0" == НомКорр) ? string.Empty : getStaticRowCellValue("700001800002", 0),
          getStaticRowCellValue("700060600003", 0));
    }
    /// <summary>
    /// Applies the same correction rule as docSpecReportingFI, but per account-report page, with
    /// the reporting code passed as a literal instead of read from a cell.
    /// </summary>
    public strDocSpec docSpecAccReport(int idsPage)
    {
      return new strDocSpec(
          getStaticRowCellValue("010009900003", idsPage),
          getStaticRowCellValue("010001800002", idsPage),
          ("0" == НомКорр) ? string.Empty : getStaticRowCellValue("010001900002", idsPage), "???????");
    }

    /// <summary>
    /// Reads a per-page static cell. Like the other page getters, it expects the page index that
    /// the caller also passes to enableExportAccountReport.
    /// </summary>
    public string getAccountTypeC(int idsPage)
    {
      return getStaticRowCellValue("010060400003", idsPage);
    }

    public string RepFI_INN
    {
      get
      {
        return getStaticRowCellValue("700001200002", 0);
      }
    }

    public string innInfoliquid
    {
      get
      {
        return getStaticRowCellValue("700061200002", 0);
      }
    }

    /// <summary>
    /// Name block shared by persons, organisations and the institution. Every builder in this class
    /// fills nameEntEng from the same cell as name.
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
      /// <summary>
      /// Only name, nameType and translitType are checked. A value with only the two nameEnt fields
      /// filled counts as empty, so strPerson.addNames drops it.
      /// </summary>
      public bool hasValue
      {
        get
        {
          return !string.IsNullOrEmpty(name) || !string.IsNullOrEmpty(nameType) || !string.IsNullOrEmpty(translitType);
        }
      }
      /// <summary>
      /// Returns the default instance, whose fields are all null, so hasValue is false.
      /// </summary>
      public static strName Empty
      {
        get
        {
          return new strName();
        }
      }
    }
    /// <summary>
    /// The first and fourth arguments come from the same cell, so name and nameEntEng are always
    /// equal here.
    /// </summary>
    public strName getInfoliquid_Name()
    {
      return new strName(
          getStaticRowCellValue("700062800002", 0),
          getStaticRowCellValue("700062600003", 0),
          getStaticRowCellValue("700062700003", 0),
          getStaticRowCellValue("700062800002", 0),
          getStaticRowCellValue("700062900002", 0));
    }

    public strName getRepFI_Name()
    {
      return new strName(
          getStaticRowCellValue("700000900002", 0),
          getStaticRowCellValue("700000800003", 0),
          getStaticRowCellValue("700050800003", 0),
          getStaticRowCellValue("700000900002", 0),
          getStaticRowCellValue("700050900002", 0));
    }

    /// <summary>
    /// Address block. isFix records which of AddressFree and AddressFix the builder took from
    /// separate cells.
    /// </summary>
    public struct strAddress
    {
      public string legalAddressType;
      public string CountryCode;
      public bool isFix;
      public string AddressFree;
      public string AddressFix;

      /// <summary>
      /// Both address strings pass through _Lib2.Translit_RU_ENG here, so no builder has to call
      /// it.
      /// </summary>
      public strAddress(bool isFix, string legalAddressType, string CountryCode, string AddressFree, string AddressFix)
      {
        this.isFix = isFix;
        this.legalAddressType = legalAddressType;
        this.CountryCode = CountryCode;
        this.AddressFree = _Lib2.Translit_RU_ENG(AddressFree);
        this.AddressFix = _Lib2.Translit_RU_ENG(AddressFix);
      }
      public bool hasValue
      {
        get
        {
          // True if any string field is non-empty. isFix alone does not count.
          return !string.IsNullOrEmpty(legalAddressType) || !string.IsNullOrEmpty(CountryCode) || !string.IsNullOrEmpty(AddressFree) || !string.IsNullOrEmpty(AddressFix);
        }
      }
      /// <summary>
      /// Built through the constructor, so its empty strings go through the same transliteration as
      /// real addresses.
      /// </summary>
      public static strAddress Empty
      {
        get
        {
          return new strAddress(
          false,
          string.Empty,
          string.Empty,
          string.Empty,
          string.Empty);
        }
      }
    }


    /// <summary>
    /// Builds the institution address at index 0 with the literal "RU" as its country code. The
    /// cell read into the local legalAddressType decides the form. If that cell is empty, isFix is
    /// true and the free and fixed texts come from their own cells. If it is filled, its text
    /// becomes AddressFree and AddressFix is empty. The result's legalAddressType field comes from
    /// a different cell.
    /// </summary>
    public strAddress repFiAddr()
    {
      string legalAddressType = getStaticRowCellValue("700001600002", 0);
      bool isFix = string.IsNullOrEmpty(legalAddressType);

      return new strAddress(
          isFix,
          getStaticRowCellValue("700001100003", 0),//legalAddressType
          "RU",
          isFix ? getStaticRowCellValue("700001500002", 0) : legalAddressType,//AddressFree
          isFix ? getStaticRowCellValue("700001400002", 0) : string.Empty);//AddressFix
    }

    /// <summary>
    /// Uses the same scheme as repFiAddr on the 70006 group of cells.
    /// </summary>
    public strAddress addrInfoLiquid()
    {
      string legalAddressType = getStaticRowCellValue("700061600002", 0);
      bool isFix = string.IsNullOrEmpty(legalAddressType);

      return new strAddress(
          isFix,
          getStaticRowCellValue("700061100003", 0),//legalAddressType
          "RU",
          isFix ? getStaticRowCellValue("700061500002", 0) : legalAddressType,//AddressFree
          isFix ? getStaticRowCellValue("700061400002", 0) : string.Empty);//AddressFix
    }

    /// <summary>
    /// Reads a per-page static cell and returns it unchanged, including when it is empty.
    /// </summary>
    public string getReportingPersonCode(int index)
    {
      return getStaticRowCellValue("010003500003", index);
    }

    /// <summary>
    /// Flat account data for one page. Every field except JointAccount is the raw cell text.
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
    public strAccountNumber getAccountNumber(int index)
    {
      return new strAccountNumber()
      {
        AcctNumberType = getStaticRowCellValue("010000400003", index),
        accState = getStaticRowCellValue("010000700003", index),
        ClosedAccountEnforced = getStaticRowCellValue("010050700003", index),//ClosedAccountEnforced
        DateOpen = getStaticRowCellValue("010000600002", index),
        AcctNumberClass = getStaticRowCellValue("010006000003", index),
        AccountNumber = getStaticRowCellValue("010000500002", index),
        AcctContractType = getStaticRowCellValue("010050500003", index),//AcctContractType
        JointAccount = "JointAccount" == getStaticRowCellValue("010051000003", index)//common.JointAccount
      };
    }

    /// <summary>
    /// Uses an exact, case-sensitive comparison with "Individual", so an empty cell gives false.
    /// </summary>
    public bool accountHolderIsIndividual(int index)
    {
      return ("Individual" == getStaticRowCellValue("010002100003", index));
    }

    /// <summary>
    /// Reads the same cell code that getOrganisationParty passes to the AcctHolderType argument of
    /// strOrganisationParty.
    /// </summary>
    public string getAcctHolderType(int index)
    {
      return getStaticRowCellValue("010003200003", index);
    }

    public string getDueDilThirdParty(int index)
    {
      return getStaticRowCellValue("010053500003", index);
    }

    public struct strInfoLicense
    {
      public string InfoLicense;
      public string DateCancel;
      public string ReestrCode;
    }
    /// <summary>
    /// Lazily yields one entry per dynamic row of the license table at index 0. Cells are read only
    /// when the caller enumerates. InfoLicense is always an empty string.
    /// </summary>
    public IEnumerable<strInfoLicense> getInfoLicenses()
    {
      return getDynamicRowsIndexes("700062200000", 0).Select((index) => new strInfoLicense()
      {
        InfoLicense = "",
        DateCancel = getDynaRowCellValue("700062200001", index, 0),
        ReestrCode = getDynaRowCellValue("700062200003", index, 0),
      });
    }

    /// <summary>
    /// Both filters test the same cell that docSpecReportingFI uses as ReportingCode. "0" selects
    /// licenses and "2" selects the liquidation block, so at most one of the two can be true.
    /// </summary>
    public bool filterInfoLicense()
    {
      return ("0" == getStaticRowCellValue("700060600003", 0));
    }
    public bool filterInfoliquid()
    {
      return ("2" == getStaticRowCellValue("700060600003", 0));
    }

    /// <summary>
    /// Builds the account-holder person of a page in a fixed order. It passes scalar fields to the
    /// constructor, then adds one residence code and one TIN per row of the residence table, then
    /// addresses, one name, up to two reason codes and the identity documents. Each add method
    /// discards empty input, so blank rows produce no entries.
    /// </summary>
    public strPerson getAccHolderPerson(int idxPage)
    {
      strPerson pp = new strPerson(
        getStaticRowCellValue("010002800002", idxPage),
        getStaticRowCellValue("010006500002", idxPage),
        getStaticRowCellValue("010004700003", idxPage),
        getStaticRowCellValue("010006700002", idxPage));

      foreach (int row in getDynamicRowsIndexes("010006300000", idxPage))
      {
        pp.addResCountryCodes(getDynaRowCellValue("010006300003", row, idxPage));
        // The identifier cell is split on '/'. Index 1 becomes tinType and index 0 becomes
        // issuedBy. Index 0 is also reused as ResCountryCodeRepeat, falling back to "XX" when
        // empty. For "AB/123", tinType is "123", and issuedBy and the repeat code are both "AB".
        Common.utilsNonXML.splitter spl = new Common.utilsNonXML.splitter(getDynaRowCellValue("010006300004", row, idxPage), '/');
        pp.addTINs(new strTIN_Type(
          spl[1],
          spl[0],
          getDynaRowCellValue("010006300008", row, idxPage),
          getDynaRowCellValue("010006300007", row, idxPage),
          getDynaRowCellValue("010006300006", row, idxPage),
          getDynaRowCellValue("010006300014", row, idxPage),
          getDynaRowCellValue("010006300010", row, idxPage),
          getDynaRowCellValue("010006300012", row, idxPage),
          !string.IsNullOrEmpty(spl[0]) ? spl[0] : "XX",
          getDynaRowCellValue("010006300003", row, idxPage)
          ));
      }

      // Addresses come from the same dynamic table and the same helper that getOrganisationParty
      // uses.
      getDynamicRowsIndexes("010004300000", idxPage).ForEach((idxRow) => pp.addAddresses(getAddress(idxRow, idxPage)));

      pp.addNames(new strName(
        getStaticRowCellValue("010002700002", idxPage),
        getStaticRowCellValue("010002600003", idxPage),
        getStaticRowCellValue("010052600003", idxPage),
        getStaticRowCellValue("010002700002", idxPage),
        string.Empty));

      // Two separate cells are each added only if non-empty, so ReasonCodeInds ends with zero to
      // two entries.
      pp.addReasonCodeInds(getStaticRowCellValue("010006600003", idxPage));
      pp.addReasonCodeInds(getStaticRowCellValue("010006800003", idxPage));

      // Each row holds a comma-separated identity-document string, which strPerson.addDUL parses
      // and filters.
      getDynamicRowsIndexes("010056600000", idxPage).ForEach((idxDUL) => pp.addDUL(getDynaRowCellValue("010056600002", idxDUL, idxPage)));
      return pp;
    }

    /// <summary>
    /// Organisation counterpart of getAccHolderPerson. Its lists are filled with Add directly, so
    /// no entry is filtered: a blank row still adds an empty country code and an empty identifier,
    /// and the single name is added even when empty.
    /// </summary>
    public strOrganisationParty getOrganisationParty(int idxPage)
    {
      strOrganisationParty op = new strOrganisationParty(
        getStaticRowCellValue("010006500002", idxPage),
        getStaticRowCellValue("010006400002", idxPage),
        getStaticRowCellValue("010004700003", idxPage),
        getStaticRowCellValue("010007600003", idxPage),
        getStaticRowCellValue("010007700002", idxPage),
        getStaticRowCellValue("010003200003", idxPage),
        getStaticRowCellValue("010057200003", idxPage));

      foreach (int row in getDynamicRowsIndexes("010007300000", idxPage))
      {
        op.ResCountryCodes.Add(getDynaRowCellValue("010007300003", row, idxPage));
        op.INs.Add(new strIN(
          getDynaRowCellValue("010007300004", row, idxPage),
          getDynaRowCellValue("010007300008", row, idxPage),
          getDynaRowCellValue("010007300007", row, idxPage),
          getDynaRowCellValue("010007300006", row, idxPage),
          getDynaRowCellValue("010007300009", row, idxPage),
          getDynaRowCellValue("010007300010", row, idxPage)));
      }

      op.Names.Add(new strName(
        getStaticRowCellValue("010003400002", idxPage),
        getStaticRowCellValue("010003300003", idxPage),
        getStaticRowCellValue("010053400003", idxPage),
        getStaticRowCellValue("010003400002", idxPage),
        getStaticRowCellValue("010054000002", idxPage)));

      getDynamicRowsIndexes("010004300000", idxPage).ForEach((idxRow) => op.Addresses.Add(getAddress(idxRow, idxPage)));
      return op;
    }

    /// <summary>
    /// Reads one row of the shared address table. If the first cell read is filled, the address is
    /// free-form, with that text as AddressFree and no fixed part. If it is empty, isFix is set and
    /// both texts come from their own cells. For example, a first cell holding "x" gives isFix
    /// false, AddressFree "x" and AddressFix empty.
    /// </summary>
    private strAddress getAddress(int rowIdx, int pageIdx)
    {
      string legalAddressType = getDynaRowCellValue("010004300006", rowIdx, pageIdx);
      bool isFix = string.IsNullOrEmpty(legalAddressType);
      string addrType = getDynaRowCellValue("010004300007", rowIdx, pageIdx);
      string countryCode = getDynaRowCellValue("010004300003", rowIdx, pageIdx);
      string addressFix = isFix ? getDynaRowCellValue("010004300004", rowIdx, pageIdx) : string.Empty;

      return new strAddress(
        isFix,
        addrType,//legalAddressType
        countryCode,//CountryCode
        isFix ? getDynaRowCellValue("010004300005", rowIdx, pageIdx) : legalAddressType,//AddressFree
        addressFix);//AddressFix
    }


    /// <summary>
    /// Identity-document parts taken from one comma-separated string. empty() is true only when all
    /// three parts are null or empty.
    /// </summary>
    public struct strDUL
    {
      public string NumDUL;
      public string TypeDUL;
      public string issuedBy;

      public bool empty()
      {
        return (string.IsNullOrEmpty(NumDUL) && string.IsNullOrEmpty(TypeDUL) && string.IsNullOrEmpty(issuedBy));
      }
    }
    /// <summary>
    /// The lists are allocated only by the constructor, so a default instance has null lists and
    /// its hasValue would throw. Because this is a struct, copies share the same list objects, so
    /// add calls on a copy also change the original's lists.
    /// </summary>
    public struct strPerson
    {
      public IList<strDUL> DULs;
      public IList<string> ResCountryCodes;//[0,*]
      public IList<strTIN_Type> TINs;//[0,*]
      public IList<strName> Names;//[1,*]
      public IList<strAddress> Addresses;//[0,*]
      public IList<string> ReasonCodeInds;//[0,2]
      public string BirthInfo;//[0,1]
      public string TINRus;
      public string ConfirmCountryCode;
      public string NameRus;

      public strPerson(
        string BirthInfo,
        string TINRus,
        string ConfirmCountryCode,
        string NameRus)
      {
        ResCountryCodes = new List<string>();
        TINs = new List<strTIN_Type>();
        Addresses = new List<strAddress>();
        ReasonCodeInds = new List<string>();
        Names = new List<strName>();
        DULs = new List<strDUL>();

        this.BirthInfo = BirthInfo;
        this.TINRus = TINRus;
        this.ConfirmCountryCode = ConfirmCountryCode;
        // NameRus is passed through _Lib2.Translit_ENG_RU before it is stored.
        this.NameRus = _Lib2.Translit_ENG_RU(NameRus);
      }
      public bool hasValue
      {
        get
        {
          bool hasValue = false;
          // DULs are not part of this test, so a person whose only data is identity documents
          // reads as having no value.
          hasValue =
            !string.IsNullOrEmpty(BirthInfo) ||
            !string.IsNullOrEmpty(TINRus) ||
            !string.IsNullOrEmpty(ConfirmCountryCode) ||
            !string.IsNullOrEmpty(NameRus) ||
          ResCountryCodes.Any() || TINs.Any() || Names.Any() || Addresses.Any() || ReasonCodeInds.Any();

          return hasValue;
        }
      }

      /// <summary>
      /// Ignores null or empty input. Otherwise it splits on ',' and takes the first three parts as
      /// number, type and issuer, keeping the entry only when at least one of them is non-empty.
      /// </summary>
      public void addDUL(string sdul)
      {
        if (string.IsNullOrEmpty(sdul))
          return;
        Common.utilsNonXML.splitter spl = new Common.utilsNonXML.splitter(sdul, ',');
        var dulspl = new strDUL()
        {
          NumDUL = spl[0],
          TypeDUL = spl[1],
          issuedBy = spl[2]
        };

        if (!dulspl.empty())
          DULs.Add(dulspl);
      }

      public void addResCountryCodes(string s)
      {
        if (!string.IsNullOrEmpty(s))
          ResCountryCodes.Add(s);
      }

      /// <summary>
      /// Each add method keeps its argument only when it carries a value, which is why the builders
      /// can pass blank cells without checks.
      /// </summary>
      public void addTINs(strTIN_Type T)
      {
        if (T.hasValue)
          TINs.Add(T);
      }

      public void addNames(strName N)
      {
        if (N.hasValue)
          Names.Add(N);
      }

      public void addAddresses(strAddress A)
      {
        if (A.hasValue)
          Addresses.Add(A);
      }

      public void addReasonCodeInds(string s)
      {
        if (!string.IsNullOrEmpty(s))
          ReasonCodeInds.Add(s);
      }

    }

    public struct strTIN_Type
    {
      public string ResCountryCodeRepeat;
      public string RequestOffshoreResult;
      public string tinType;
      public string issuedBy;
      public string TypeIdn;
      public string ReasonCodeInd;
      public string ReasonDescription;
      public string ResIndiciaInd;
      public string RequestResult;
      public string ResCountryCode;
      public bool hasValue
      {
        get
        {
          // Requires tinType or issuedBy, plus at least one of six detail fields. ResCountryCode
          // and RequestOffshoreResult do not count. Both person builders always pass a non-empty
          // ResCountryCodeRepeat ("XX" at least), so for them only the first condition decides.
          return (!string.IsNullOrEmpty(tinType) || !string.IsNullOrEmpty(issuedBy)) &&
            (!string.IsNullOrEmpty(TypeIdn) || !string.IsNullOrEmpty(ReasonCodeInd) || !string.IsNullOrEmpty(ReasonDescription) || !string.IsNullOrEmpty(ResIndiciaInd) || !string.IsNullOrEmpty(RequestResult) || !string.IsNullOrEmpty(ResCountryCodeRepeat));
        }
      }
      /// <summary>
      /// The argument order differs from the field order: tinType and issuedBy come first and
      /// ResCountryCodeRepeat is ninth. Only tinType is transliterated.
      /// </summary>
      public strTIN_Type(string tinType, string issuedBy, string TypeIdn, string ReasonCodeInd, string ReasonDescription, string ResIndiciaInd, string RequestResult, string RequestOffshoreResult, string ResCountryCodeRepeat, string ResCountryCode)
      {
        this.tinType = _Lib2.Translit_RU_ENG(tinType);
        this.issuedBy = issuedBy;
        this.TypeIdn = TypeIdn;
        this.ReasonCodeInd = ReasonCodeInd;
        this.ReasonDescription = ReasonDescription;
        this.ResIndiciaInd = ResIndiciaInd;
        this.RequestResult = RequestResult;
        this.RequestOffshoreResult = RequestOffshoreResult;
        this.ResCountryCodeRepeat = ResCountryCodeRepeat;
        this.ResCountryCode = ResCountryCode;
      }
    }

    /// <summary>
    /// Organisation block with the same rule as strPerson: its lists exist only after the
    /// constructor runs, and copies share them.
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

      public strOrganisationParty(
        string TINRus,
        string KPPRus,
        string ConfirmCountryCode,
        string ReasonCodeEnt,
        string NameRus,
        string AcctHolderType,
        string TrustIndicia)
      {
        ResCountryCodes = new List<string>();
        INs = new List<strIN>();
        Addresses = new List<strAddress>();
        Names = new List<strName>();
        this.TINRus = TINRus;
        this.KPPRus = KPPRus;
        this.ConfirmCountryCode = ConfirmCountryCode;
        this.ReasonCodeEnt = ReasonCodeEnt;
        // NameRus is transliterated the same way as in strPerson.
        this.NameRus = _Lib2.Translit_ENG_RU(NameRus);
        this.AcctHolderType = AcctHolderType;
        this.TrustIndicia = TrustIndicia;
      }
    }
    public struct strIN
    {
      public string _IN;
      public string TypeIdn;
      public string ReasonCodeEnt;
      public string ReasonDescription;
      public string ResIndiciaEnt;
      public string RequestResult;


      public strIN(
        string _IN,
        string TypeIdn,
        string ReasonCodeEnt,
        string ReasonDescription,
        string ResIndiciaEnt,
        string RequestResult)
      {
        this._IN = _IN;
        this.TypeIdn = TypeIdn;
        this.ReasonCodeEnt = ReasonCodeEnt;
        this.ReasonDescription = ReasonDescription;
        this.ResIndiciaEnt = ResIndiciaEnt;
        this.RequestResult = RequestResult;
      }
    }


    public struct strBirthInfo
    {
      public string BirthDate;
      public string City;
      public string CitySubentity;
      public string CountryCode;
      public string FormerCountryName;

      public strBirthInfo(string BirthDate,
        string City,
        string CitySubentity,
        string CountryCode,
        string FormerCountryName)
      {
        this.BirthDate = BirthDate;
        this.City = City;
        this.CitySubentity = CitySubentity;
        this.CountryCode = CountryCode;
        this.FormerCountryName = FormerCountryName;
      }

      /// <summary>
      /// True if any of the five fields is non-empty.
      /// </summary>
      public bool hasValue
      {
        get
        {
          return !string.IsNullOrEmpty(BirthDate) ||
            !string.IsNullOrEmpty(City) ||
            !string.IsNullOrEmpty(CitySubentity) ||
            !string.IsNullOrEmpty(CountryCode) ||
            !string.IsNullOrEmpty(FormerCountryName);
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

      /// <summary>
      /// The constructor allocates the four list fields empty, while a default instance leaves them
      /// null.
      /// </summary>
      public strPersonName(
        string PrecedingTitle,
        string FirstName,
        string NamePrefix,
        string LastName,
        string GeneralSuffix)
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
    }
    /// <summary>
    /// Returns the row indexes of the dynamic table that getCntrlPerson reads. Pass each index as
    /// the second argument of getCtrlgPersonType and getCntrlPerson.
    /// </summary>
    public IEnumerable<int> getCtrlgPersonsRows(int idxPage)
    {
      return getDynamicRowsIndexes("010005300000", idxPage);
    }
    public string getCtrlgPersonType(int idxPage, int idxRow)
    {
      return getDynaRowCellValue("010005300014", idxRow, idxPage);
    }

    /// <summary>
    /// Reads, as a dynamic cell, the same cell code that getAcctHolderType reads as a static cell.
    /// </summary>
    public string strAcc_CtrlgPersonType(int idxPage, int idxRow)
    {
      return getDynaRowCellValue("010003200003", idxRow, idxPage);
    }

    /// <summary>
    /// Builds one person from a single table row. Unlike getAccHolderPerson, it reads no further
    /// tables, so the result has at most one residence code, one TIN, one name, one address, two
    /// reason codes and one identity document, each dropped if empty.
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

      // The identifier is split on '/' exactly as in getAccHolderPerson, with the same "XX"
      // fallback for the repeat country code.
      Common.utilsNonXML.splitter spl = new Common.utilsNonXML.splitter(getDynaRowCellValue("010005300004", idxRow, idxPage), '/');

      p.addTINs(new strTIN_Type(
        spl[1],
        spl[0],
        getDynaRowCellValue("010005300027", idxRow, idxPage),//TypeIdn
        getDynaRowCellValue("010005300026", idxRow, idxPage),
        getDynaRowCellValue("010005300006", idxRow, idxPage),
        getDynaRowCellValue("010005300028", idxRow, idxPage),
        getDynaRowCellValue("010005300029", idxRow, idxPage),
        getDynaRowCellValue("010005300034", idxRow, idxPage),
        !string.IsNullOrEmpty(spl[0]) ? spl[0] : "XX",//Код страны идентифицирующей НП
        getDynaRowCellValue("010005300003", idxRow, idxPage)//"ResCountryCodes"
        ));

      p.addNames(new strName(
        getDynaRowCellValue("010005300008", idxRow, idxPage),//name
        getDynaRowCellValue("010005300015", idxRow, idxPage),//nameType
        getDynaRowCellValue("010005300032", idxRow, idxPage),//translitType
        getDynaRowCellValue("010005300008", idxRow, idxPage),//nameEntEng
        string.Empty//nameEntTranslit
        ));

      // Uses the same free-versus-fixed rule as getAddress, with the row's own country cell.
      string legalAddressType = getDynaRowCellValue("010005300013", idxRow, idxPage);
      bool isFix = string.IsNullOrEmpty(legalAddressType);
      p.addAddresses(new strAddress(
        isFix,
        getDynaRowCellValue("010005300016", idxRow, idxPage),//legalAddressType
        getDynaRowCellValue("010005300010", idxRow, idxPage), //CountryCode
        isFix ? getDynaRowCellValue("010005300012", idxRow, idxPage) : legalAddressType,//AddressFree
        isFix ? getDynaRowCellValue("010005300011", idxRow, idxPage) : string.Empty));//AddressFix

      p.addReasonCodeInds(getDynaRowCellValue("010005300022", idxRow, idxPage));
      p.addReasonCodeInds(getDynaRowCellValue("010005300019", idxRow, idxPage));
      p.addDUL(getDynaRowCellValue("010005300031", idxRow, idxPage));
      return p;
    }


    /// <summary>
    /// A state cell equal to "ClosedAccount" forces the literal "Zero" instead of the stored
    /// balance. The currency getter below does not check the state.
    /// </summary>
    public string getAccountBalance(int idxPage)
    {
      if ("ClosedAccount" == getStaticRowCellValue("010000700003", idxPage))
      {
        return "Zero";
      }
      else
        return getStaticRowCellValue("010001200002", idxPage);
    }

    public string getAccountBalance_CurrCode(int idxPage)
    {
      return getStaticRowCellValue("010001200003", idxPage);
    }

    /// <summary>
    /// Returns the row indexes for getDueDilThirdPartyInfo. That method takes (idxRow, idxPage),
    /// the reverse of the other row getters.
    /// </summary>
    public IEnumerable<int> getDueDilThirdPartyInfos(int idxPage)
    {
      return getDynamicRowsIndexes("010053800000", idxPage);
    }

    public struct strDueDilThirdPartyInfo
    {
      public string TINRus;
      public string KPPRus;
      public string NameShRus;
    }

    public strDueDilThirdPartyInfo getDueDilThirdPartyInfo(int idxRow, int idxPage)
    {
      return new strDueDilThirdPartyInfo()
      {
        TINRus = getDynaRowCellValue("010053800002", idxRow, idxPage),
        KPPRus = getDynaRowCellValue("010053800003", idxRow, idxPage),
        NameShRus = getDynaRowCellValue("010053800001", idxRow, idxPage)
      };
    }
    /// <summary>
    /// Filled by the ContactPerson getter from header cells at index 0.
    /// </summary>
    public struct strContactPerson
    {
      public string Phone;
      public string Email;
      public string LastName;
      public string FirstName;
      public string MiddleName;
    }

    public struct strPayment
    {
      public string amt;
      public string type;
      public string currCode;
      public string date;
      /// <summary>
      /// Only the amount decides, so a payment with a currency or date but no amount is skipped.
      /// </summary>
      public bool hasValue
      {
        get
        {
          return !string.IsNullOrEmpty(amt);
        }
      }
    };

    /// <summary>
    /// Iterator over up to four payments, always in the order CRS501, CRS502, CRS503, CRS504,
    /// skipping any whose amount cell is empty. Cells are read only during enumeration and are read
    /// again on each enumeration. If only the second and fourth amounts are filled, it yields two
    /// items typed CRS502 and CRS504.
    /// </summary>
    public IEnumerable<strPayment> paymentRow(int idxPage)
    {
      {
        var payment = new strPayment()
        {
          amt = getStaticRowCellValue("010001500002", idxPage),
          currCode = getStaticRowCellValue("010001500003", idxPage),
          date = getStaticRowCellValue("010001500004", idxPage),
          type = "CRS501"
        };
        if (payment.hasValue)
          yield return payment;
      }

      {
        var payment = new strPayment()
        {
          amt = getStaticRowCellValue("010001600002", idxPage),
          currCode = getStaticRowCellValue("010001600003", idxPage),
          date = getStaticRowCellValue("010001600004", idxPage),
          type = "CRS502"
        };
        if (payment.hasValue)
          yield return payment;
      }

      {
        var payment = new strPayment()
        {
          amt = getStaticRowCellValue("010001700002", idxPage),
          currCode = getStaticRowCellValue("010001700003", idxPage),
          date = getStaticRowCellValue("010001700004", idxPage),
          type = "CRS503"
        };
        if (payment.hasValue)
          yield return payment;
      }

      {
        var payment = new strPayment()
        {
          amt = getStaticRowCellValue("010000800002", idxPage),
          currCode = getStaticRowCellValue("010000800003", idxPage),
          date = getStaticRowCellValue("010000800004", idxPage),
          type = "CRS504"
        };
        if (payment.hasValue)
          yield return payment;
      }
    }

    /// <summary>
    /// Looks up a code in the named dictionary from the inherited docMan, matching in column
    /// codeColumnNo (default 1) and returning column valueColumnNo (default 2).
    /// </summary>
    public string getFromDict(string code, string dictName, int codeColumnNo = 1, int valueColumnNo = 2)
    {
      var dict = docMan.getB2NDictionary(dictName);
      return dict.valueByCode(code, codeColumnNo, valueColumnNo);
    }
  }
}
