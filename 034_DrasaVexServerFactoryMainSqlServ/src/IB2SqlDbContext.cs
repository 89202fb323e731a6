/*
 * Defines the data-access contract for the SQL Server side: one Entity Framework 6 DbSet per
 * entity type, three SaveChanges overloads, and a long list of named operations. Each named
 * operation takes nullable scalars, strings, DataTables or byte arrays, returns an int, and
 * sometimes returns more through out parameters. Work done through the DbSets reaches the database
 * only when a SaveChanges overload runs. The named operations get all their input from arguments.
 * Several are linked only by matching parameter names, such as a volume and database name returned
 * by one PFR call and taken by the next.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
  /// <summary>
  /// Extending IDisposable lets a caller scope an instance with a using block; nothing here says
  /// whether one instance may be shared across threads or units of work.
  /// </summary>
  public interface IB2SqlDbContext : IDisposable
  {
    /// <summary>
    /// Each DbSet is a queryable, change-tracked collection of one entity type. LINQ queries on it
    /// run when enumerated, and Add or Remove calls wait in the context until SaveChanges. The
    /// setters let an implementation or a test double assign its own sets.
    /// </summary>
    System.Data.Entity.DbSet<B2NActiveClient> B2NActiveClient { get; set; }
    System.Data.Entity.DbSet<B2NAddress> B2NAddress { get; set; }
    System.Data.Entity.DbSet<B2NBank> B2NBank { get; set; }
    System.Data.Entity.DbSet<B2NBigDataCell> B2NBigDataCell { get; set; }
    System.Data.Entity.DbSet<B2NBigDataPart> B2NBigDataPart { get; set; }
    System.Data.Entity.DbSet<B2NBigDataRow> B2NBigDataRow { get; set; }
    System.Data.Entity.DbSet<B2NBranchOffice> B2NBranchOffice { get; set; }
    System.Data.Entity.DbSet<B2NBudgetOrg> B2NBudgetOrg { get; set; }
    System.Data.Entity.DbSet<B2NCertificate> B2NCertificate { get; set; }
    System.Data.Entity.DbSet<B2NCertificateGroup> B2NCertificateGroup { get; set; }
    System.Data.Entity.DbSet<B2NCertificateType> B2NCertificateType { get; set; }
    System.Data.Entity.DbSet<B2NCrsSheet> B2NCrsSheet { get; set; }
    System.Data.Entity.DbSet<B2NCrsSheetCell> B2NCrsSheetCell { get; set; }
    System.Data.Entity.DbSet<B2NDictAttachmentSet> B2NDictAttachmentSet { get; set; }
    System.Data.Entity.DbSet<B2NDictAttachmentType> B2NDictAttachmentType { get; set; }
    System.Data.Entity.DbSet<B2NDocCollab> B2NDocCollab { get; set; }
    System.Data.Entity.DbSet<B2NDocForm> B2NDocForm { get; set; }
    System.Data.Entity.DbSet<B2NDocFormProfile> B2NDocFormProfile { get; set; }
    System.Data.Entity.DbSet<B2NDocFormReceiver> B2NDocFormReceiver { get; set; }
    System.Data.Entity.DbSet<B2NDocKeyValue> B2NDocKeyValue { get; set; } 
    System.Data.Entity.DbSet<B2NDocType> B2NDocType { get; set; }
    System.Data.Entity.DbSet<B2NDocument> B2NDocument { get; set; }
    System.Data.Entity.DbSet<B2NDocumentLock> B2NDocumentLock { get; set; }
    System.Data.Entity.DbSet<B2NDynamicRow> B2NDynamicRow { get; set; }
    System.Data.Entity.DbSet<B2NDynamicSheet> B2NDynamicSheet { get; set; }
    System.Data.Entity.DbSet<B2NEmployee> B2NEmployee { get; set; }
    System.Data.Entity.DbSet<B2NEmployeePosition> B2NEmployeePosition { get; set; }
    System.Data.Entity.DbSet<B2NEnvoy> B2NEnvoy { get; set; }
    System.Data.Entity.DbSet<B2NEventLog> B2NEventLog { get; set; }
    System.Data.Entity.DbSet<B2NExternalAttribute> B2NExternalAttribute { get; set; }
    System.Data.Entity.DbSet<B2NExternalLoadCell> B2NExternalLoadCell { get; set; }
    System.Data.Entity.DbSet<B2NExternalLoadDoc> B2NExternalLoadDoc { get; set; }
    System.Data.Entity.DbSet<B2NExternalTemplate> B2NExternalTemplate { get; set; }
    System.Data.Entity.DbSet<B2NExternalUnloadCell> B2NExternalUnloadCell { get; set; }
    System.Data.Entity.DbSet<B2NExternalUnloadDoc> B2NExternalUnloadDoc { get; set; }
    System.Data.Entity.DbSet<B2NFavorite> B2NFavorite { get; set; }
    System.Data.Entity.DbSet<B2NFile> B2NFile { get; set; }
    System.Data.Entity.DbSet<B2NFileType> B2NFileType { get; set; }
    System.Data.Entity.DbSet<B2NForeignOrgRep> B2NForeignOrgRep { get; set; }
    System.Data.Entity.DbSet<B2NFssDocCircles> B2NFssDocCircles { get; set; }
    System.Data.Entity.DbSet<B2NIcrsAddress> B2NIcrsAddress { get; set; }
    System.Data.Entity.DbSet<B2NIcrsCitizenship> B2NIcrsCitizenship { get; set; }
    System.Data.Entity.DbSet<B2NIcrsControlPerson> B2NIcrsControlPerson { get; set; }
    System.Data.Entity.DbSet<B2NIcrsDul> B2NIcrsDul { get; set; }
    System.Data.Entity.DbSet<B2NIcrsLegalPerson> B2NIcrsLegalPerson { get; set; }
    System.Data.Entity.DbSet<B2NIcrsPrivatePerson> B2NIcrsPrivatePerson { get; set; }
    System.Data.Entity.DbSet<B2NIcrsThirdparty> B2NIcrsThirdparty { get; set; }
    System.Data.Entity.DbSet<B2NIfatcaCitizenship> B2NIfatcaCitizenship { get; set; }
    System.Data.Entity.DbSet<B2NIfatcaCountry> B2NIfatcaCountry { get; set; }
    System.Data.Entity.DbSet<B2NIfatcaOwner> B2NIfatcaOwner { get; set; }
    System.Data.Entity.DbSet<B2NIfatcaSubject> B2NIfatcaSubject { get; set; }
    System.Data.Entity.DbSet<B2NIfatcaTin> B2NIfatcaTin { get; set; }
    System.Data.Entity.DbSet<B2NImportLinkB2W> B2NImportLinkB2W { get; set; }
    System.Data.Entity.DbSet<B2NInsurance> B2NInsurance { get; set; }
    System.Data.Entity.DbSet<B2NKeAccount> B2NKeAccount { get; set; }
    System.Data.Entity.DbSet<B2NKeCertificates> B2NKeCertificates { get; set; }
    System.Data.Entity.DbSet<B2NKeOrganization> B2NKeOrganization { get; set; }
    System.Data.Entity.DbSet<B2NKladrAbbrevs> B2NKladrAbbrevs { get; set; }
    System.Data.Entity.DbSet<B2NKladrObjects> B2NKladrObjects { get; set; }
    System.Data.Entity.DbSet<B2NLegalPerson> B2NLegalPerson { get; set; }
    System.Data.Entity.DbSet<B2NLicenses> B2NLicenses { get; set; }
    System.Data.Entity.DbSet<B2NNsiCbc> B2NNsiCbc { get; set; }
    System.Data.Entity.DbSet<B2NNsiCbcHistory> B2NNsiCbcHistory { get; set; }
    System.Data.Entity.DbSet<B2NNsiCountry> B2NNsiCountry { get; set; }
    System.Data.Entity.DbSet<B2NNsiCurrency> B2NNsiCurrency { get; set; }
    System.Data.Entity.DbSet<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; }
    System.Data.Entity.DbSet<B2NNsiFatcaFfi> B2NNsiFatcaFfi { get; set; }
    System.Data.Entity.DbSet<B2NNsiOkato> B2NNsiOkato { get; set; }
    System.Data.Entity.DbSet<B2NNsiOkei> B2NNsiOkei { get; set; }
    System.Data.Entity.DbSet<B2NNsiOkfs> B2NNsiOkfs { get; set; }
    System.Data.Entity.DbSet<B2NNsiOkopf> B2NNsiOkopf { get; set; }
    System.Data.Entity.DbSet<B2NNsiOkp> B2NNsiOkp { get; set; }
    System.Data.Entity.DbSet<B2NNsiOkpd2> B2NNsiOkpd2 { get; set; }
    System.Data.Entity.DbSet<B2NNsiOkved> B2NNsiOkved { get; set; }
    System.Data.Entity.DbSet<B2NNsiRegion> B2NNsiRegion { get; set; }
    System.Data.Entity.DbSet<B2NNsiTnved> B2NNsiTnved { get; set; }
    System.Data.Entity.DbSet<B2NPermBlock> B2NPermBlock { get; set; }
    System.Data.Entity.DbSet<B2NPermConnect> B2NPermConnect { get; set; }
    System.Data.Entity.DbSet<B2NPermDocType> B2NPermDocType { get; set; }
    System.Data.Entity.DbSet<B2NPermMultiBlock> B2NPermMultiBlock { get; set; }
    System.Data.Entity.DbSet<B2NPermObject> B2NPermObject { get; set; }
    System.Data.Entity.DbSet<B2NPfrAddress> B2NPfrAddress { get; set; }
    System.Data.Entity.DbSet<B2NPfrCell> B2NPfrCell { get; set; }
    System.Data.Entity.DbSet<B2NPfrEndFormOptions> B2NPfrEndFormOptions { get; set; }
    System.Data.Entity.DbSet<B2NPfrError> B2NPfrError { get; set; }
    System.Data.Entity.DbSet<B2NPfrPersons> B2NPfrPersons { get; set; }
    System.Data.Entity.DbSet<B2NPfrSubdoc> B2NPfrSubdoc { get; set; }
    System.Data.Entity.DbSet<B2NPfrVolume> B2NPfrVolume { get; set; }
    System.Data.Entity.DbSet<B2NPrivatePerson> B2NPrivatePerson { get; set; }
    System.Data.Entity.DbSet<B2NReportLevel> B2NReportLevel { get; set; }
    System.Data.Entity.DbSet<B2NReportPeriod> B2NReportPeriod { get; set; }
    System.Data.Entity.DbSet<B2NReportProfDetails> B2NReportProfDetails { get; set; }
    System.Data.Entity.DbSet<B2NReportProfile> B2NReportProfile { get; set; }
    System.Data.Entity.DbSet<B2NReportStream> B2NReportStream { get; set; }
    System.Data.Entity.DbSet<B2NReportStreamLicense> B2NReportStreamLicense { get; set; }
    System.Data.Entity.DbSet<B2NReportStreamOfrlictype> B2NReportStreamOfrlictype { get; set; }
    System.Data.Entity.DbSet<B2NReportStreamType> B2NReportStreamType { get; set; }
    System.Data.Entity.DbSet<B2NRole> B2NRole { get; set; }
    System.Data.Entity.DbSet<B2NSelfEmployed> B2NSelfEmployed { get; set; }
    System.Data.Entity.DbSet<B2NSettings> B2NSettings { get; set; }
    System.Data.Entity.DbSet<B2NSlobObject> B2NSlobObject { get; set; }
    System.Data.Entity.DbSet<B2NStateAgency> B2NStateAgency { get; set; }
    System.Data.Entity.DbSet<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; }
    System.Data.Entity.DbSet<B2NStateDc> B2NStateDc { get; set; }
    System.Data.Entity.DbSet<B2NSubject> B2NSubject { get; set; }
    System.Data.Entity.DbSet<B2NTaxPayer> B2NTaxPayer { get; set; }
    System.Data.Entity.DbSet<B2NTextParts> B2NTextParts { get; set; }
    System.Data.Entity.DbSet<B2NUser> B2NUser { get; set; }
    System.Data.Entity.DbSet<B2NUserRole> B2NUserRole { get; set; }
    System.Data.Entity.DbSet<B2NValues> B2NValues { get; set; } 
    /// <summary>
    /// The sets from B2NVBranchReportSlot through B2NVStreamSenderReceiver share a prefix but are
    /// declared like the rest, with setters, so nothing in this contract marks them read-only.
    /// </summary>
    System.Data.Entity.DbSet<B2NVBranchReportSlot> B2NVBranchReportSlot { get; set; }
    System.Data.Entity.DbSet<B2NVDocForm> B2NVDocForm { get; set; }
    System.Data.Entity.DbSet<B2NVersion> B2NVersion { get; set; }
    System.Data.Entity.DbSet<B2NVlic> B2NVlic { get; set; }
    System.Data.Entity.DbSet<B2NVNavPeriod> B2NVNavPeriod { get; set; }
    System.Data.Entity.DbSet<B2NVNavReportSlot> B2NVNavReportSlot { get; set; }
    System.Data.Entity.DbSet<B2NVNavReportSlotOk> B2NVNavReportSlotOk { get; set; }
    System.Data.Entity.DbSet<B2NVNavSlotDoc> B2NVNavSlotDoc { get; set; }
    System.Data.Entity.DbSet<B2NVNavSlotNodoc> B2NVNavSlotNodoc { get; set; }
    System.Data.Entity.DbSet<B2NVReportSlot> B2NVReportSlot { get; set; }
    System.Data.Entity.DbSet<B2NVStreamSenderReceiver> B2NVStreamSenderReceiver { get; set; }
    System.Data.Entity.DbSet<B2NWarrant> B2NWarrant { get; set; }
    System.Data.Entity.DbSet<B2NWorkflowDocument> B2NWorkflowDocument { get; set; }
    System.Data.Entity.DbSet<B2NWrntPower> B2NWrntPower { get; set; }
    System.Data.Entity.DbSet<B2NWrntPowerPlace> B2NWrntPowerPlace { get; set; }
    System.Data.Entity.DbSet<B2NWrntPowerType> B2NWrntPowerType { get; set; }
    System.Data.Entity.DbSet<B2NWrntSubject> B2NWrntSubject { get; set; }

    /// <summary>
    /// In EF6 this writes every pending insert, update and delete tracked through the sets above
    /// and returns the number of state entries written. It returns 0 when nothing is pending.
    /// </summary>
    int SaveChanges();
    /// <summary>
    /// The task yields the same count as SaveChanges. If the implementation is an EF6 context,
    /// await it before starting another operation on the same instance, since EF6 rejects
    /// overlapping operations on one context.
    /// </summary>
    Task<int> SaveChangesAsync();
    /// <summary>
    /// A cancelled token ends the save with an OperationCanceledException rather than a zero count.
    /// </summary>
    Task<int> SaveChangesAsync(CancellationToken cancellationToken);

    
    /// <summary>
    /// Every member from here on returns int. Value-type parameters are nullable, so null can be
    /// passed for any of them, and the signatures do not say which must be non-null. fullPath here
    /// matches the parameter of that name on UpdReportProfDetail.
    /// </summary>
    int AlterReportProfDetails (Guid? docFormId, string fullPath);
    int BdCalcCreateAllData (Guid? docId, int? partId, string dbName, string tbNo);
    int BdCalcDeleteList (string dbName, string tbNo, string listName);
    /// <summary>
    /// All four table names come back through out parameters; C# requires the implementation to
    /// assign each before returning, though any of them may still be null. tableCell has the same
    /// name as the last parameter of BdCalcSetValue.
    /// </summary>
    int BdCalcGetTableNames (string dbName, string tbNo, out string tableCell, out string tableRow, out string tablePart, out string tableCalc);
    /// <summary>
    /// The value is passed as a string whatever the target column holds, and tableCell names the
    /// table, matching the tableCell output of BdCalcGetTableNames.
    /// </summary>
    int BdCalcSetValue (int? rowId, short? colNo, string cellValue, string tableCell);
    /// <summary>
    /// The result arrives in rez, separate from the int return. BdCalcToDecimal has the same shape
    /// with decimal in place of DateTime.
    /// </summary>
    int BdCalcToDate (string val, DateTime? defVal, out DateTime? rez);
    int BdCalcToDecimal (string val, decimal? defVal, out decimal? rez);
    int BdCalcUpdateListData021 (Guid? docId, int? partId, string dbName, string tbNo, DataTable @params);
    int BdCalcUpdateListData0211078 (Guid? docId, int? partId, string dbName, string tbNo, DataTable @params);
    int BdCalcUpdateListData021990 (Guid? docId, int? partId, string dbName, string tbNo, DataTable @params);
    int BdCalcUpdateListData022 (Guid? docId, int? partId, string dbName, string tbNo, DataTable @params);
    int BdCalcUpdateListData023 (Guid? docId, int? partId, string dbName, string tbNo, DataTable @params);
    int BdCalcUpdateListData031 (Guid? docId, int? partId, string dbName, string tbNo, DataTable @params);
    /// <summary>
    /// Unlike the six methods above, this one and the next two take no DataTable, only docId,
    /// partId, dbName and tbNo.
    /// </summary>
    int BdCalcUpdateListData1111078 (Guid? docId, int? partId, string dbName, string tbNo);
    int BdCalcUpdateListData111990 (Guid? docId, int? partId, string dbName, string tbNo);
    int BdCalcUpdateListData1411078 (Guid? docId, int? partId, string dbName, string tbNo);
    /// <summary>
    /// isClearTable and isAddData also appear on ImportFormCrsTable and ImportFormFatcaTable. As
    /// nullable bools each has three states: true, false and null.
    /// </summary>
    int ClearCrsTable (Guid? docId, bool? isClearTable, bool? isAddData);
    int ClearDocument (Guid? reportId);
    /// <summary>
    /// Takes the old and new document ids plus docRefId and two tables, cells and notcells.
    /// CreateCorrDocCrs below takes only the two ids.
    /// </summary>
    int CopyCrsData (Guid? oldDocId, Guid? newDocId, string docRefId, DataTable cells, DataTable notcells);
    int CopyDocumentData (Guid? oldDocId, Guid? newDocId);
    /// <summary>
    /// CreateAddress and UpdateAddress take the same thirteen parameters in the same order, so a
    /// change to one list usually needs the same change in the other.
    /// </summary>
    int CreateAddress (Guid? id, string kladrCode, int? countryId, string zipCode, int? regionId, string area, string city, string locality, string street, string building, string block, string apartment, string nonStruct);
    /// <summary>
    /// legalPersonId appears only on the create form; UpdateBank takes id and four strings. So, as
    /// far as these signatures go, the link to the legal person is set once.
    /// </summary>
    int CreateBank (Guid? id, Guid? legalPersonId, string regNumber, string bik, string mfo, string reportReceiver);
    int CreateBranchOffice(Guid? id, Guid? branchSubjectId, Guid? headTaxPayerId);
    /// <summary>
    /// Same pattern as CreateBank: legalPersonId only at creation, while UpdateBudgetOrg takes id,
    /// rbsName and rbsCode.
    /// </summary>
    int CreateBudgetOrg (Guid? id, Guid? legalPersonId, string rbsName, string rbsCode);
    /// <summary>
    /// CreateCertificate and UpdateCertificate take the same seven parameters.
    /// </summary>
    int CreateCertificate(Guid? id, int? typeId, string series, string number, DateTime? issueDate, string issueOrgCode, string issueOrg);
    int CreateCorrDocCrs (Guid? oldDocId, Guid? newDocId);
    /// <summary>
    /// newDocId is an input, so the caller supplies the new document's Guid. copyPrevData appears
    /// again, in lower case, on DublicateBigData.
    /// </summary>
    int CreateCorrectedDocument (Guid? oldDocId, bool? copyPrevData, Guid? newDocId);
    /// <summary>
    /// id is an input, so the caller picks the Guid while docNumber comes back from the
    /// implementation. As a nullable int it may still return null even though C# requires the out
    /// value to be assigned.
    /// </summary>
    int CreateDocument (Guid? id, Guid? docTypeId, short? status, Guid? taxPayerId, byte? unit, DateTime? regDate, string dbName, string tbName, Guid? reportStreamId, Guid? reportPeriodId, Guid? docFormId, byte? calcStatus, byte? checkStatus, byte? xsdCheckStatus, out int? docNumber);
    /// <summary>
    /// Unlike CreateDocument, this takes correctionNum and instanceNum, has no docTypeId or
    /// taxPayerId, and returns no document number.
    /// </summary>
    int CreateDocumentForImport (Guid? id, Guid? streamId, Guid? periodId, Guid? docFormId, int? correctionNum, int? instanceNum, short? status, byte? unit, DateTime? regDate, string dbName);
    /// <summary>
    /// UpdateEmployee lacks employerId, positionName, beginDate and endDate, so those are passed
    /// only here.
    /// </summary>
    int CreateEmployee(Guid? id, Guid? positionId, Guid? privatePersonId, Guid? employerId, string phone, string email, string fax, bool? isChiefExecutive, bool? showInBranches, string positionName, DateTime? beginDate, DateTime? endDate);
    int CreateEnvoy(Guid? id, string inn, string kpp, string shortName, short? type, string fullName, Guid? envoyCertId, Guid? principalId, bool? showInBranches, Guid? employeeId);
    /// <summary>
    /// fileData goes across as a whole byte array. docId and fileType are the same pair that
    /// DeleteFileByDocAndType takes.
    /// </summary>
    int CreateFile(Guid? id, Guid? docId, string fileName, int? fileType, int? attachmentType, byte[] fileData, DateTime? modified, string subFolder);
    /// <summary>
    /// UpdateForeignOrgRep lacks legalPersonId, matching the Bank and BudgetOrg pattern.
    /// </summary>
    int CreateForeignOrgRep(Guid? id, Guid? legalPersonId, string orgName, string foreignTpCode, int? regCountryId, string regCountryAddress, int? locationCountryId);
    int CreateInsurance (Guid? id, Guid? legalPersonId, string regNumber);
    /// <summary>
    /// CreateLegalPerson and UpdateLegalPerson take the same 27 parameters in the same order. With
    /// so many nullable arguments of one type in a row, named arguments at call sites keep values
    /// from landing in the wrong slot.
    /// </summary>
    int CreateLegalPerson(Guid? id, Guid? subjectId, Guid? regAddressId, bool? isSameAddress, Guid? postAddressId, string ogrn, string pfrNumber, string okpo, string industryName, string okvedCode, string okvedName, string phone, string fax, string email, int? lpCategory, string ocogu, string okato, string fssRegNumber, string fssAddCode, string oktmo, Guid? innRegCertificateId, string okfsCode, string okfsName, string okopfCode, string okopfName, string bookRegNum, string bookOrderNum);
    /// <summary>
    /// Create and UpdatePfrAddress share this list. The seven ab-prefixed strings mirror area
    /// through apartment one for one.
    /// </summary>
    int CreatePfrAddress (Guid? id, byte? addressType, string kladrCode, int? countryId, string zipCode, int? regionId, string area, string city, string locality, string street, string house, string build, string apartment, string abArea, string abCity, string abLocality, string abStreet, string abHouse, string abBuild, string abApartment, string nonStruct);
    /// <summary>
    /// CreatePfrPerson and UpdatePfrPerson share this parameter list. regAddressId, actualAddressId
    /// and passportId are Guid references rather than inline fields.
    /// </summary>
    int CreatePfrPerson (Guid? id, Guid? employerTpId, string surname, string name, string patronymic, string tabNumber, string snils, string inn, bool? isDismissed, DateTime? dismissDate, DateTime? birthDate, byte? birthPlaceType, string birthCountry, string birthRegion, string birthDistrict, string birthCity, byte? gender, int? citizenshipId, Guid? regAddressId, byte? isActualAddress, Guid? actualAddressId, string homePhone, string workPhone, byte? residentStatus, int? foreignCountryId, string foreignAddress, string innForeign, Guid? passportId, string customId);
    int CreatePrivatePerson (Guid? id, string firstName, string patrName, string lastName, Guid? subjectId, byte? gender, DateTime? birthDate, string birthPlace, int? citizenshipId, Guid? identityCardId, Guid? homeAdressId, string homePhone, string workPhone, string foreignAddress, string email, string snils);
    /// <summary>
    /// clientTodate appears here but not on UpdateReportStream; otherwise the two lists match in
    /// order. The four sign flags are each followed by their Guid, the same pairs that
    /// UpdateDocument takes.
    /// </summary>
    int CreateReportStream(Guid? id, string name, Guid? senderId, Guid? receiverId, Guid? receiverId2, string kpp, int? reportStreamTypeCode, string okato, string oktmo, string fssSubcode, string tfomsNumber, DateTime? clientTodate, bool? isHeadSign, Guid? headSignId, bool? isEnvoySign, Guid? envoySignId, bool? isAccGeneralSign, Guid? accGeneralSignId, bool? isExecutorSign, Guid? executorSignId, bool? autoName, string ofrAbonentCode, byte? ofrDeclarantType, string swiftCode, string ofrNationalBic, string ofrForeignTaxCode, string tfomsNumberSelf, string ofrForeignName, bool? issecondreceiver, string rfmidentifier, int? lastMonth, int? lastYear);
    int CreateSelfEmployed(Guid? id, string ogrnip, string pfrRegnum, string pfrRegnumSelf, string fssRegnum, string fssRegnumSelf, string okvedCode, string okvedName, string okpo, Guid? privatePersonId, string okfsCode, string okfsName, string okopfCode, string okopfName, string bookRegNum, string bookOrderNum, string oktmo);
    /// <summary>
    /// CreateSubject and UpdateSubject share six parameters, and CreateEnvoy opens with the same
    /// six. CreateTaxPayer and CreateLegalPerson refer to a subject by subjectId instead.
    /// </summary>
    int CreateSubject(Guid? id, string inn, string kpp, string shortName, short? type, string fullName);
    int CreateTaxPayer(Guid? id, Guid? subjectId, short? taxPayerType);
    int DeleteBank (Guid? id);
    /// <summary>
    /// DeleteDocument and ClearDocument name their key reportId, while CreateDocument names the
    /// same kind of Guid id.
    /// </summary>
    int DeleteDocument (Guid? reportId);
    int DeleteEmployee(Guid? id);
    int DeleteFileByDocAndType (Guid? docId, int? fileType);
    int DeleteFileById (Guid? id);
    int DeleteInsurance (Guid? id);
    int DeletePfrPerson (Guid? id);
    int DeleteReportStream (Guid? id);
    int DeleteTaxPayer (Guid? id);
    /// <summary>
    /// Removal is keyed by two strings, a user name and a computer name, not by a document id.
    /// </summary>
    int DeleteUserLocks (string pUserName, string pCompName);
    int DeleteWarrants (Guid? objectId, byte? objectType);
    /// <summary>
    /// Old and new values come in pairs: docId/docIdNew, dbname/dbnameNew and tbname/tbnameNew.
    /// parts is a single string, so its format is a convention between caller and implementation.
    /// </summary>
    int DublicateBigData (Guid? docId, Guid? docIdNew, string dbname, string dbnameNew, string tbname, string tbnameNew, bool? copyprevdata, string parts);
    /// <summary>
    /// The part ids here are int?, while ImportBigData takes partid as short?. A part id of 40000
    /// fits here but not there.
    /// </summary>
    int DublicatePartBigData (Guid? docId, string dbname, string tbname, int? partidold, int? partidnew, DataTable listnum, string listunique);
    int ExportUnitItTable (int? loadid, Guid? docid, string inn, string kpp, short? ptype, short? pno, int? pyear, short? template, short? corrno);
    /// <summary>
    /// currSheet goes in and findSheet comes out. findMode is a byte, so only 0 to 255 can be
    /// passed.
    /// </summary>
    int FindCrsData (Guid? docId, int? currSheet, string findValue, byte? findMode, DataTable cells, out int? findSheet);
    /// <summary>
    /// pRes is out, so any value the caller's variable held is replaced; check it for null after
    /// the call.
    /// </summary>
    int GetActualDocFormId (Guid? pDocId, out Guid? pRes);
    /// <summary>
    /// One docId yields five Guids through out parameters, and all five are assigned before the
    /// method returns.
    /// </summary>
    int GetDocGenealogy (Guid? docId, out Guid? docTypeId, out Guid? taxPayerId, out Guid? reportStreamId, out Guid? branchId, out Guid? parentTaxPayerId);
    /// <summary>
    /// partid is short? here, limiting it to -32768 through 32767, unlike the int? part ids on the
    /// other BigData methods.
    /// </summary>
    int ImportBigData (string dbname, string tbname, short? partid, DataTable list);
    int ImportBigDataCells (string dbname, string tbname, bool? onlymark, DataTable list);
    int ImportBigDataFromBook (Guid? docIdFrom, Guid? docIdTo, int? partId, string dbname, string tbname, DataTable listcell);
    /// <summary>
    /// Three counts come back through out parameters beside the int return. beg and end also bound
    /// the LegalPerson and PrivatePerson helpers; the signature does not show whether they are
    /// inclusive.
    /// </summary>
    int ImportFormCrsTable (Guid? docId, bool? isClearTable, bool? isAddData, string inn, string year, int? beg, int? end, out int? countJl, out int? countFl, out int? countKl);
    /// <summary>
    /// The Address, CitizenShip, ControlPerson, Dul and ThirdParty helpers share jurFiz,
    /// parentIdFrom, parentIdTo and sheetNum. The last is named ImportFromCrsTableThirdParty, so a
    /// search on the ImportFormCrsTable prefix misses it.
    /// </summary>
    int ImportFormCrsTableAddress (bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum);
    int ImportFormCrsTableCitizenShip (bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum);
    int ImportFormCrsTableControlPerson (bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum);
    /// <summary>
    /// This cell helper keys the sheet by an int sheetId, while ImportFormFatcaTableCreateCell keys
    /// by docId.
    /// </summary>
    int ImportFormCrsTableCreateCell (int? sheetId, string cellKey, string cellValue, int? sheetNum, int? rowNum);
    int ImportFormCrsTableDul (bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum);
    int ImportFormCrsTableLegalPerson (Guid? docId, int? beg, int? end);
    int ImportFormCrsTablePrivatePerson (Guid? docId, int? beg, int? end);
    /// <summary>
    /// Returns three counts through out parameters, as ImportFormCrsTable does.
    /// </summary>
    int ImportFormFatcaTable (Guid? docId, bool? isClearTable, bool? isAddData, out int? countSub, out int? countOwn, out int? countGr);
    /// <summary>
    /// The Country, Owner and Tin helpers take an int subjectId with docId and sheetNum, in that
    /// order.
    /// </summary>
    int ImportFormFatcaTableCountry (int? subjectId, Guid? docId, int? sheetNum);
    int ImportFormFatcaTableCreateCell (Guid? docId, string cellKey, string cellValue, int? sheetNum, int? rowNum);
    /// <summary>
    /// The row helper puts docId last, while the cell helper puts it first and the sheet helper
    /// last, so positional argument lists cannot be copied between them.
    /// </summary>
    int ImportFormFatcaTableCreateRow (string rowKey, int? sheetNum, int? rowNum, Guid? docId);
    int ImportFormFatcaTableCreateSheet (string reportPartKey, int? sheetNum, Guid? docId);
    int ImportFormFatcaTableGrTypeAcc (Guid? docId);
    int ImportFormFatcaTableOwner (int? subjectId, Guid? docId, int? sheetNum);
    int ImportFormFatcaTableSubject (Guid? docId);
    int ImportFormFatcaTableTin (int? subjectId, Guid? docId, int? sheetNum);
    int ImportFromCrsTableThirdParty (bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum);
    /// <summary>
    /// Shares loadid and docid with ExportUnitItTable, which also takes inn, kpp and the period
    /// fields.
    /// </summary>
    int ImportUnitItTable (int? loadid, Guid? docid);
    /// <summary>
    /// InsertSheets takes both the dynamics and cells tables that InsertDynamic and InsertCells
    /// take separately.
    /// </summary>
    int InsertCells (Guid? docId, DataTable cells);
    int InsertDynamic (Guid? docId, DataTable dynamics);
    int InsertFavorite(Guid? itemId, Guid? parentItemId, Guid? taxPayerId, string navigatorItemType, string parentNavItemType, string itemName, string fullItemName, short? imageIndex, int? itemHashCode, Guid? documentId);
    /// <summary>
    /// rSaved is a result separate from the int return. The count limits are nullable ints, so null
    /// and 0 are different inputs.
    /// </summary>
    int InsertLicense (Guid? id, int? mainType, int? subType, int? bindType, int? termYear, int? termMonth, string inn, string kpp, string sid, int? usersCount, int? branchesCount, int? itemsCount, string anchor, int? keyNum, string signature, int? dontRemindLater, string uniqueHash, out int? rSaved);
    int InsertSheets (Guid? docId, DataTable dynamics, DataTable cells);
    /// <summary>
    /// isedited is a nullable bool, so null is a third state distinct from false.
    /// </summary>
    int InsertSlob (Guid? docId, string key, bool? isedited, string value);
    int PfrDeletePfrPartOfDocument (Guid? docId);
    int PfrDeletePfrPartOfTaxpayer (Guid? taxpayerId);
    int PfrDeleteSubDoc (string dbName, long? subDocId);
    /// <summary>
    /// The two outputs, rDbname and rVolumeId, have the types PfrInsertSubDoc takes as dbName and
    /// volumeId.
    /// </summary>
    int PfrFindPfrVolume (Guid? docId, string volumeCode, bool? createIfNotExists, out string rDbname, out int? rVolumeId);
    /// <summary>
    /// rSubDocId comes back as long?, the type PfrUpdateSubDoc and PfrDeleteSubDoc take together
    /// with dbName.
    /// </summary>
    int PfrInsertSubDoc (string dbName, int? volumeId, Guid? pfrPersonId, short? subDocType, string surname, string name, string patronymic, short? repYear, byte? repMonth, byte? corrType, int? num, string exData1, string exData2, string exData3, string snils, string inn, DateTime? birthDate, int? paspType, string paspSeries, string paspNumber, DataTable cells, out long? rSubDocId);
    int PfrSetEndFormOptions (int? endFormId, int? perSheafLimit);
    /// <summary>
    /// Takes the fields of PfrInsertSubDoc except volumeId and pfrPersonId, and is keyed by dbName
    /// and subDocId.
    /// </summary>
    int PfrUpdateSubDoc (string dbName, long? subDocId, string surname, string name, string patronymic, short? repYear, byte? repMonth, byte? corrType, int? num, string exData1, string exData2, string exData3, string snils, string inn, DateTime? birthDate, int? paspType, string paspSeries, string paspNumber, DataTable cells);
    /// <summary>
    /// The period is passed as pYear and monthId ints, and uToken and originalToken are two
    /// separate strings.
    /// </summary>
    int RegisterSharingEvent (Guid? reportStreamId, int? pYear, int? monthId, int? grp, string uToken, DateTime? lastTime, string originalToken);
    int SynchDynamic (Guid? docId, DataTable logs);
    /// <summary>
    /// deleteThis appears here and on UpdDocFormProfile, UpdDocType and UpdReportProfile.
    /// docFormNum and endDate share their names with the parameters of UtlDocFormClose.
    /// </summary>
    int UpdDocForm (Guid? id, Guid? docTypeId, DateTime? beginDate, DateTime? endDate, int? docFormNum, bool? canCorrect, bool? canInstantiate, string exportFormatType, string altName, Guid? scatterToDocTypeId, byte? attachmentsSet, bool? disabled, bool? alterProfDetails, bool? deleteThis, bool? canSignExecutor, DateTime? xmlFormatDate, string xmlFormatScheme, string xmlFormatVersion, int? docFormReceiverId);
    int UpdDocFormProfile (Guid? docFormId, short? taxPayerType, short? stateAgencyType, bool? allowedHead, bool? allowedBranch, bool? deleteThis);
    /// <summary>
    /// id is out, so C# forbids the method from reading any value the caller put there before
    /// assigning it; an existing id cannot be passed in this way. UpdReportProfile has the same
    /// shape.
    /// </summary>
    int UpdDocType (out Guid? id, string typeName, string description, string regularName, string knd, bool? isaccumulable, byte? scaleIndex, short? docTypeGroupNo, int? orderNum, bool? deleteThis);
    /// <summary>
    /// Unlike UpdReportProfile, this takes its id as an input.
    /// </summary>
    int UpdReportProfDetail (Guid? id, Guid? reportProfileId, Guid? reportPeriodId, Guid? docFormId, DateTime? dateOfReport, string fullPath, DateTime? dateOfReportFl);
    int UpdReportProfile (out Guid? id, Guid? docTypeId, Guid? reportLevelId, Guid? reportStreamTypeId, bool? deleteThis);
    int UpdateAddress (Guid? id, string kladrCode, int? countryId, string zipCode, int? regionId, string area, string city, string locality, string street, string building, string block, string apartment, string nonStruct);
    int UpdateBank (Guid? id, string regNumber, string bik, string mfo, string reportReceiver);
    /// <summary>
    /// Takes a database name and a text argument, sqLtext, both as plain strings.
    /// </summary>
    int UpdateBigDataBase (string dbname, string sqLtext);
    int UpdateBudgetOrg (Guid? id, string rbsName, string rbsCode);
    int UpdateCertificate (Guid? id, int? typeId, string series, string number, DateTime? issueDate, string issueOrgCode, string issueOrg);
    /// <summary>
    /// Takes two status codes, a source and a target, as nullable shorts.
    /// </summary>
    int UpdateDocStatus (Guid? id, short? sourceStatus, short? targetStatus);
    /// <summary>
    /// Carries the same four sign-flag and Guid pairs as CreateReportStream, plus separate warrant
    /// ids for accGeneral and envoy.
    /// </summary>
    int UpdateDocument (Guid? id, short? status, bool? isHeadSign, Guid? headSignId, bool? isEnvoySign, Guid? envoySignId, bool? isAccGeneralSign, Guid? accGeneralSignId, bool? isExecutorSign, Guid? executorSignId, DateTime? signingDate, byte? unit, DateTime? regDate, bool? isVerified, Guid? accGeneralWarId, Guid? envoyWarId, byte? calcStatus, byte? checkStatus, byte? xsdCheckStatus);
    int UpdateEmployee(Guid? id, Guid? positionId, Guid? privatePersonId, string phone, string email, string fax, bool? isChiefExecutive, bool? showInBranches);
    int UpdateForeignOrgRep (Guid? id, string orgName, string foreignTpCode, int? regCountryId, string regCountryAddress, int? locationCountryId);
    int UpdateImportCrsSheet (Guid? docId, DataTable listCell);
    int UpdateInsurance (Guid? id, string regNumber);
    int UpdateLegalPerson(Guid? id, Guid? subjectId, Guid? regAddressId, bool? isSameAddress, Guid? postAddressId, string ogrn, string pfrNumber, string okpo, string industryName, string okvedCode, string okvedName, string phone, string fax, string email, int? lpCategory, string ocogu, string okato, string fssRegNumber, string fssAddCode, string oktmo, Guid? innRegCertificateId, string okfsCode, string okfsName, string okopfCode, string okopfName, string bookRegNum, string bookOrderNum);
    int UpdatePfrAddress (Guid? id, byte? addressType, string kladrCode, int? countryId, string zipCode, int? regionId, string area, string city, string locality, string street, string house, string build, string apartment, string abArea, string abCity, string abLocality, string abStreet, string abHouse, string abBuild, string abApartment, string nonStruct);
    int UpdatePfrPerson (Guid? id, Guid? employerTpId, string surname, string name, string patronymic, string tabNumber, string snils, string inn, bool? isDismissed, DateTime? dismissDate, DateTime? birthDate, byte? birthPlaceType, string birthCountry, string birthRegion, string birthDistrict, string birthCity, byte? gender, int? citizenshipId, Guid? regAddressId, byte? isActualAddress, Guid? actualAddressId, string homePhone, string workPhone, byte? residentStatus, int? foreignCountryId, string foreignAddress, string innForeign, Guid? passportId, string customId);
    int UpdatePrivatePerson (Guid? id, string firstName, string patrName, string lastName, Guid? subjectId, byte? gender, DateTime? birthDate, string birthPlace, int? citizenshipId, Guid? identityCardId, Guid? homeAdressId, string homePhone, string workPhone, string foreignAddress, string email, string snils);
    int UpdateReportStream(Guid? id, string name, Guid? senderId, Guid? receiverId, Guid? receiverId2, string kpp, int? reportStreamTypeCode, string okato, string oktmo, string fssSubcode, string tfomsNumber, bool? isHeadSign, Guid? headSignId, bool? isEnvoySign, Guid? envoySignId, bool? isAccGeneralSign, Guid? accGeneralSignId, bool? isExecutorSign, Guid? executorSignId, bool? autoName, string ofrAbonentCode, byte? ofrDeclarantType, string swiftCode, string ofrNationalBic, string ofrForeignTaxCode, string tfomsNumberSelf, string ofrForeignName, bool? issecondreceiver, string rfmidentifier, int? lastMonth, int? lastYear);
    int UpdateSelfEmployed(Guid? id, string ogrnip, string pfrRegnum, string pfrRegnumSelf, string fssRegnum, string fssRegnumSelf, string okvedCode, string okvedName, string okpo, Guid? privatePersonId, string okfsCode, string okfsName, string okopfCode, string okopfName, string bookRegNum, string bookOrderNum, string oktmo);
    int UpdateSubject(Guid? id, string inn, string kpp, string shortName, short? type, string fullName);
    /// <summary>
    /// Key and value are both strings, so any conversion of the value is left to the caller.
    /// </summary>
    int UpdateValue (string dataKey, string dataValue);
    int UtlDocFormClose (int? docFormNum, DateTime? endDate);
  }
}
