/*
 * Copies records from a B2W source database into this application's CSLA domain objects: tax
 * payers, branch offices, employees, envoys, private persons and report streams. Most import
 * methods work the same way. They read B2W info objects by the ids on a navigation tree item,
 * build the matching edit object and save it. They then record a link from the B2W id to the new
 * Guid through ImportB2WCash.AddOrUpdateLink. Later imports depend on earlier ones: staff,
 * branches and streams read their parent tax payer through item.ParentB2NId, and report streams
 * find their signers through links written by employee and envoy imports. The report stream list
 * is fetched once at construction and is used for the duplicate check, and Dispose closes the B2W
 * connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Info;
using DrasaVex.Domain.BankTaxPayer.Info;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Domain.BranchOffice.Info;
using DrasaVex.Domain.BranchOffice.Edit;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.EmployeePosition.Info;
using DrasaVex.Domain.Interfaces;
using Unity;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions;
using Csla;

using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Domain.Enums;
using DevExpress.XtraGrid.Columns;
using DrasaVex.Domain.B2WMasterImport.B2WLegalPerson;
using DrasaVex.Domain.B2WMasterImport.B2WNavigatorTree;
using DrasaVex.Domain.B2WMasterImport.Criteria;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit;
using DrasaVex.Domain.B2WMasterImport.B2WCash;
using DrasaVex.Domain.B2WMasterImport.B2WAddress;
using DrasaVex.Domain.B2WMasterImport.B2WCertificate;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.B2WMasterImport.B2WPersonel;
using DrasaVex.Domain.B2WMasterImport.B2WNaturalPerson;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.EmployeePosition.Command;
using DrasaVex.Domain.Subject.Edit;
using DrasaVex.Domain.Envoy.Edit;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Others.Command;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.B2WMasterImport.B2WAccStream;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.StateAgencyOffice.Command;
using DrasaVex.Domain.B2WMasterImport.B2WContoraSearch;
using DrasaVex.Domain.B2WMasterImport.B2NImportContora;
using DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command;
using DrasaVex.Domain.FatcaFFI.Info;


namespace DrasaVex.Client.Main.Controller.ImportFromB2W
{
    /// <summary>
    /// Holds one import session: the cached report stream list and the log of the last tax payer or
    /// branch import. It implements IDisposable only to call B2WConnection.Disconnect, so wrapping
    /// it in a using block closes the B2W connection when the import ends.
    /// </summary>
    public class MasterB2WProcess : IDisposable
    {
        string _dbPath;
        string _taxPayerIdHead;
        /// <summary>
        /// Replaced with a fresh list at the start of ImportTaxPayer and ImportBranch, so it holds
        /// only that call's messages. Both add an rsError entry and return without saving when the
        /// B2W category maps to a type their switch does not handle. Callers read it after the call
        /// returns. ImportExecutiveOrEnvoy and ImportReportStream neither reset nor write it.
        /// </summary>
        public List<LogText> listLog;
        /// <summary>
        /// Snapshot of the report streams taken in the constructor. ImportReportStream saves new
        /// streams without adding them here, so IsExistsRs sees only streams that existed when this
        /// object was built.
        /// </summary>
        private ReportStreamInfoList _streams;


        /// <summary>
        /// конструтор объекта
        /// </summary>
        /// <param name="dbPath"></param>
        public MasterB2WProcess(string dbPath)
        {
            _dbPath = dbPath;
            listLog = new List<LogText>();
            
            // The data portal fetch runs once per object, and a failing fetch throws out of the
            // constructor, so no instance exists without this list.
            _streams = Csla.DataPortal.Fetch<ReportStreamInfoList>();
           
        }

        public Guid? IsExistsRs(Guid taxPayerId, Guid office1, Guid? office2, ReportStreamType? reportStreamType)
        {
            // All four keys must match exactly. Receiver2Id and office2 are nullable Guids, so a
            // query with office2 = null matches only streams that have no second receiver; a
            // cached stream with Receiver2Id = G does not match it. The stream type compares the
            // same way.
            ReportStreamInfo item = _streams.FirstOrDefault(s => s.TaxPayerId == taxPayerId
                                         && s.ReceiverId == office1
                                         && s.Receiver2Id == office2
                                         && s.ReportStreamTypeValue == reportStreamType);
            // Returns the first match's Id, or null when nothing matches; ImportReportStream
            // treats a non-null result as an existing duplicate.
            return item == null ? null: (Guid?)item.Id;
        }


        /// <summary>
        /// получение списка из бд B2W в древовидном формате
        /// </summary>
        /// <returns></returns>
        public B2WNavigationTreeItemEditList GetTreeList(bool isMerg = false)
        {
            // Loads the whole B2W navigation tree in one call, with fixed values for the other
            // arguments and isMerg forwarded as given.
            return B2WNavigationTreeItemEditList.GetB2WNavigationTreeItemEditList(-1, Guid.Empty, null, 0, isMerg);
        }
       
        /// <summary>
        /// завершение работы с соединением с B2W
        /// </summary>
        public void Dispose()
        {
            ///отключаемся с B2wID
            B2WConnection.Disconnect();
        }

        /// <summary>
        /// Иморт налогоплательщика из B2W
        /// </summary>
        /// <param name="item"></param>
        public void ImportTaxPayer(B2WNavigationTreeItemEdit item)
        {
            // Imports one tax payer node. B2WType 1 takes the natural person path and always
            // yields an Individual tax payer. Any other value reads a legal person and derives the
            // type from LPCategory, whose .Value throws when it is null. Address and certificate
            // records are fetched only when their id is present and non-zero, so a missing or zero
            // id leaves the local null and the copy step below skips it.
            listLog = new List<LogText>();
                                 
            B2WLegalPersonInfo legalPerson = null;
            B2WNaturalPersonInfo naturalPerson = null;
            B2WCertificateInfo iNNRegCertificate = null;
            B2WCertificateInfo certificate = null;
            B2WAddressInfo regAddress = null;
            B2WAddressInfo workAddress = null;
            B2WAddressInfo abroadAddress = null;
            TaxPayerTypeEnum type;
            Domain.Interfaces.ITaxPayer taxPayer;
            if (item.B2WType == 1)
            {
                type = TaxPayerTypeEnum.Individual;
               
                naturalPerson = B2WNaturalPersonInfo.GetB2WNaturalPersonInfo(item.B2wPersonId, Guid.Empty, null, 0, false);
                 
                    
                // For a natural person the home address becomes the registration address and the
                // abroad address supplies only foreign address text; no work address is read.
                if (naturalPerson.HomeAddressId.HasValue && naturalPerson.HomeAddressId.Value != 0)
                regAddress = B2WAddressInfo.GetB2WAddressInfo((int)naturalPerson.HomeAddressId, Guid.Empty, null, 0, false);

                if (naturalPerson.AbroadAddressId.HasValue && naturalPerson.AbroadAddressId.Value != 0)
                abroadAddress = B2WAddressInfo.GetB2WAddressInfo((int)naturalPerson.AbroadAddressId, Guid.Empty, null, 0, false); 
                    
                if (naturalPerson.IdentityDocId.HasValue && naturalPerson.IdentityDocId.Value != 0)
                certificate = B2WCertificateInfo.GetB2WCertificateInfo((int)naturalPerson.IdentityDocId, Guid.Empty, null, 0, false);
            }
            else
            {
                legalPerson = B2WLegalPersonInfo.GetB2WLegalPersonInfo(item.B2wPersonId, Guid.Empty, null, 0, false);
                type = EnumUtils<int>.TaxPayerTypeB2WToEnum(legalPerson.LPCategory.Value);
                    
                if (legalPerson.RegAddressId.HasValue && legalPerson.RegAddressId.Value != 0)
                regAddress = B2WAddressInfo.GetB2WAddressInfo((int)legalPerson.RegAddressId, Guid.Empty, null, 0, false); 
                    
                // The control address is copied later into PostAddress, not RegAddress.
                if (legalPerson.CtrlAddressId.HasValue && legalPerson.CtrlAddressId.Value != 0)
                workAddress = B2WAddressInfo.GetB2WAddressInfo((int)legalPerson.CtrlAddressId, Guid.Empty, null, 0, false); 

                if (legalPerson.InnRegCertificateID.HasValue && legalPerson.InnRegCertificateID.Value != 0)
                iNNRegCertificate = B2WCertificateInfo.GetB2WCertificateInfo((int)legalPerson.InnRegCertificateID, Guid.Empty, null, 0, false);
                
            }
            taxPayer = null;
            // Builds the concrete edit object and fills the fields only that type has; the shared
            // legal or private person fields are filled after the switch through the interfaces.
            // Osno, Usno and NongovPf need no extra fields here. The Credit, Insurance, Budget and
            // ForeignOrgRep cases read legalPerson, so they rely on the non-individual path having
            // loaded it.
            switch (type)
            {
                case TaxPayerTypeEnum.Osno:
                    taxPayer = DrasaVex.Domain.OsnoTaxPayer.Edit.OsnoTaxPayerEdit.CreateTaxPayer();
                    break;
                case TaxPayerTypeEnum.Credit:
                    BankTaxPayerEdit BankTaxPayer = BankTaxPayerEdit.CreateTaxPayer();
                    BankTaxPayer.RegNumber = legalPerson.BankRegNumber;
                    BankTaxPayer.Bik = legalPerson.BankBIC;
                    BankTaxPayer.Mfo = legalPerson.BankMFO;
                    BankTaxPayer.ReportReceiver = legalPerson.BankReceiver;
                    taxPayer = BankTaxPayer;
                    break;
                case TaxPayerTypeEnum.Insurance:
                    InsuranceTaxPayerEdit InsuranceTaxPayer = InsuranceTaxPayerEdit.CreateTaxPayer();
                    InsuranceTaxPayer.RegNumber = legalPerson.EGRSSDCode;
                    taxPayer = InsuranceTaxPayer;
                    break;
                case TaxPayerTypeEnum.Budget:
                    BudgetTaxPayerEdit BudgetTaxPayer = BudgetTaxPayerEdit.CreateTaxPayer();
                    BudgetTaxPayer.RbsCode = legalPerson.BudgMasterPPP;
                    BudgetTaxPayer.RbsName = legalPerson.BudgMasterName;
                    taxPayer = BudgetTaxPayer;
                    break;
                case TaxPayerTypeEnum.ForeignOrgRep:
                    ForeignOrgRepTaxPayerEdit ForeignOrgRepTaxPayer = ForeignOrgRepTaxPayerEdit.CreateTaxPayer();
                    ForeignOrgRepTaxPayer.ForeignOrgName = legalPerson.FPName;
                    ForeignOrgRepTaxPayer.ForeignTpCode = legalPerson.FPINN;
                    // The foreign registration address keeps only its unstructured text. The two
                    // country ids are translated from B2W ids to local ids through
                    // ImportB2WCash.GetCountryId and stay unset when missing or zero.
                    if (legalPerson.FPRegAddrID.HasValue && legalPerson.FPRegAddrID.Value != 0)
                    {
                        B2WAddressInfo address = B2WAddressInfo.GetB2WAddressInfo((int)legalPerson.FPRegAddrID, Guid.Empty, null, 0, false);
                        ForeignOrgRepTaxPayer.RegCountryAddress = address.NonStruct;
                    }

                    if (legalPerson.FPRegCountryID.HasValue && legalPerson.FPRegCountryID.Value != 0)
                    {
                        ForeignOrgRepTaxPayer.RegCountryId = ImportB2WCash.GetCountryId((int)legalPerson.FPRegCountryID);
                    }
                    if (legalPerson.FPPermanentCountryID.HasValue && legalPerson.FPPermanentCountryID.Value != 0)
                    {
                        ForeignOrgRepTaxPayer.LocCountryId = ImportB2WCash.GetCountryId((int)legalPerson.FPPermanentCountryID);
                    }
                    taxPayer = ForeignOrgRepTaxPayer;
                    break;
                case TaxPayerTypeEnum.Usno:
                    taxPayer = DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.CreateTaxPayer();
                    break;
                case TaxPayerTypeEnum.NongovPf:
                    taxPayer = NongovPfTaxPayerEdit.CreateTaxPayer();
                    break;
                case TaxPayerTypeEnum.Individual:
                    SelfEmployedTaxPayerEdit selfEmployedTaxPayer = SelfEmployedTaxPayerEdit.CreateTaxPayer();
                    selfEmployedTaxPayer.Ogrnip = naturalPerson.OGRNIP;
                    // Both PFR numbers get dashes only when they are 12 characters with no dash;
                    // see FormatPFRNum.
                    selfEmployedTaxPayer.PfrRegnum = FormatPFRNum(naturalPerson.PFRNumber);
                    selfEmployedTaxPayer.PfrRegnumSelf = FormatPFRNum(naturalPerson.PFRNumberForSelf);
                    selfEmployedTaxPayer.FssRegnum = naturalPerson.FSSRegNumber;
                    selfEmployedTaxPayer.FssRegnumSelf = naturalPerson.FSSRegNumForSelf;
                    selfEmployedTaxPayer.OkvedName = naturalPerson.ActivityName;
                    selfEmployedTaxPayer.OkvedCode = naturalPerson.ActivityOCVED;
                    selfEmployedTaxPayer.Okpo = naturalPerson.OCPO;
                    selfEmployedTaxPayer.OkfsName = naturalPerson.EstateFormName;
                    selfEmployedTaxPayer.OkfsCode = naturalPerson.EstateFormOCFS;
                    selfEmployedTaxPayer.OkopfName = naturalPerson.LegalFormName;
                    selfEmployedTaxPayer.OkopfCode = naturalPerson.LegalFormOCOPF;
                    selfEmployedTaxPayer.BookRegNumber = naturalPerson.KGRKORegNum;
                    selfEmployedTaxPayer.BookOrderNumber = naturalPerson.KGRKOOrdNum;

                    taxPayer = selfEmployedTaxPayer;
                    break;
                // An unmapped type is logged and the method returns before anything is saved,
                // archived or linked.
                default:
                    listLog.Add(new LogText(B2WImportResultEnum.rsError, "Неопределеный тип налогоплательщика"));
                    ///ошибка не определен тип НП неизвестен тип НП
                    return;
            }
            
            // The new tax payer reuses the tree item's Guid, so the saved record and the tree node
            // share one id.
            taxPayer.Id = item.Id;
           
            if (taxPayer != null)
            {
                // A tax payer that implements ILegalPersonTaxPayer gets the legal person fields,
                // and any other is treated as a private person in the else branch. isl is kept for
                // the archive decision after Save.
                var isl = taxPayer as Domain.Interfaces.ILegalPersonTaxPayer;
                if (isl != null)
                {
                    var legalPersonDM = isl.GetLegalPerson();
                    legalPersonDM.BookRegNumber = legalPerson.KGRKORegNum;
                    legalPersonDM.BookOrderNumber = legalPerson.KGRKOOrdNum;
                    legalPersonDM.Inn = legalPerson.Inn;
                    legalPersonDM.Kpp = legalPerson.Kpp;
                    legalPersonDM.ShortName = legalPerson.ShortName;
                    legalPersonDM.FullName = legalPerson.FullName;
                    legalPersonDM.Ogrn = legalPerson.OGRN;
                    if (iNNRegCertificate != null)
                    {
                        legalPersonDM.InnRegCertificate.Series = iNNRegCertificate.Series;
                        legalPersonDM.InnRegCertificate.CertificateNumber = iNNRegCertificate.Number;
                        if (iNNRegCertificate.IssueDate != null)
                        {
                            legalPersonDM.InnRegCertificate.IssueDate = iNNRegCertificate.IssueDate.Value;
                        }
                        legalPersonDM.InnRegCertificate.IssueOrg = iNNRegCertificate.IssueOrg;
                        legalPersonDM.InnRegCertificate.IssueOrgCode = iNNRegCertificate.IssueOrgCode;
                        legalPersonDM.InnRegCertificate.CertificateType = iNNRegCertificate.TypeId;
                    }
                   // A 12-character PFR number such as 123456789012 is stored as 123-456-789012;
                   // other values are stored as given.
                   legalPersonDM.PfrNumber = FormatPFRNum(legalPerson.PFRNumber);
                    
                    legalPersonDM.FssRegNumber = legalPerson.FSSRegNumber;
                    legalPersonDM.FssAddCode = legalPerson.FssAddCode;
                    if (regAddress != null)
                    {
                        // B2W Building goes into Block and House into Building; every address copy
                        // in this class uses this same mapping.
                        legalPersonDM.RegAddress.Apartment = regAddress.Flat;
                        legalPersonDM.RegAddress.Area = regAddress.Area;
                        legalPersonDM.RegAddress.Block = regAddress.Building;
                        legalPersonDM.RegAddress.Building = regAddress.House;
                        legalPersonDM.RegAddress.City = regAddress.City;
                        // Country and region are copied only when non-null and non-zero, so a zero
                        // in B2W leaves the domain default instead of storing 0.
                        if (regAddress.CountryId != null && regAddress.CountryId != 0)
                        {
                            legalPersonDM.RegAddress.CountryId = regAddress.CountryId;
                        }
                        legalPersonDM.RegAddress.Locality = regAddress.Village;
                        legalPersonDM.RegAddress.NonStruct = regAddress.NonStruct;
                        if (regAddress.RegionId != null && regAddress.RegionId != 0)
                        {
                            legalPersonDM.RegAddress.RegionId = regAddress.RegionId;
                        }
                        legalPersonDM.RegAddress.Street = regAddress.Street;
                        legalPersonDM.RegAddress.ZipCode = regAddress.PostIndex;
                    }
                    legalPersonDM.Email = legalPerson.Email;
                    legalPersonDM.Fax = legalPerson.Fax;
                    legalPersonDM.Phone = legalPerson.Phone;
                    // True only for the value 1; null, 0 or any other number gives false.
                    legalPersonDM.IsSameAddress = legalPerson.IsSameAddress != null && legalPerson.IsSameAddress == 1;
                    if (workAddress != null)
                    {
                        // The B2W control address becomes the postal address.
                        legalPersonDM.PostAddress.Apartment = workAddress.Flat;
                        legalPersonDM.PostAddress.Area = workAddress.Area;
                        legalPersonDM.PostAddress.Block = workAddress.Building;
                        legalPersonDM.PostAddress.Building = workAddress.House;
                        legalPersonDM.PostAddress.City = workAddress.City;
                        if (workAddress.CountryId != null && workAddress.CountryId != 0)
                        {
                            legalPersonDM.PostAddress.CountryId = workAddress.CountryId;
                        }
                        legalPersonDM.PostAddress.Locality = workAddress.Village;
                        legalPersonDM.PostAddress.NonStruct = workAddress.NonStruct;
                        if (workAddress.RegionId != null && workAddress.RegionId != 0)
                        {
                            legalPersonDM.PostAddress.RegionId = workAddress.RegionId;
                        }
                        legalPersonDM.PostAddress.Street = workAddress.Street;
                        legalPersonDM.PostAddress.ZipCode = workAddress.PostIndex;
                    }
                    legalPersonDM.Okpo = legalPerson.OCPO;
                    legalPersonDM.IndustryName = legalPerson.SectorName;
                    legalPersonDM.Okogu = legalPerson.OCOGU;
                    legalPersonDM.Okato = legalPerson.OCATO;
                    legalPersonDM.Oktmo = legalPerson.OCTMO;
                    legalPersonDM.OkvedName = legalPerson.ActivityName;
                    legalPersonDM.OkvedCode = legalPerson.ActivityOCVED;
                    legalPersonDM.OkfsName = legalPerson.EstateFormName;
                    legalPersonDM.OkfsCode = legalPerson.EstateFormOCFS;
                    legalPersonDM.OkopfName = legalPerson.LegalFormName;
                    legalPersonDM.OkopfCode = legalPerson.LegalFormOCOPF;
                    // Overwritten before Save by the tax payer id further down.
                    this._taxPayerIdHead = legalPersonDM.SubjectId.ToString();
                }
                else
                {
                    // isp is used without a null check, so every tax payer that is not a legal
                    // person tax payer must implement IPrivatePersonTaxPayer.
                    var isp = taxPayer as Domain.Interfaces.IPrivatePersonTaxPayer;
                    var privatePerson = isp.GetPrivatePerson();
                    privatePerson.LastName = naturalPerson.Surname;
                    privatePerson.FirstName = naturalPerson.Name;
                    privatePerson.PatrName = naturalPerson.Patronymic;
                   privatePerson.Inn = naturalPerson.Inn;
                    // Sex 1 gives Gender 0 and any other non-zero value, for example 2, gives 1;
                    // null or 0 leaves Gender unset.
                    if (naturalPerson.Sex != null && naturalPerson.Sex != 0)
                        privatePerson.Gender = (byte)((naturalPerson.Sex == 1) ? 0 : 1);
                    if (naturalPerson.BirthDate != null)
                        privatePerson.BirthDate = naturalPerson.BirthDate;
                   privatePerson.BirthPlace = naturalPerson.BirthPlace;
                    // A zero citizenship id is treated like a missing one and leaves the field
                    // unset.
                    if (naturalPerson.CitizenshipID != null && naturalPerson.CitizenshipID != 0)
                        privatePerson.CitizenshipId = naturalPerson.CitizenshipID;
                  
                    if (certificate != null)
                    {
                        privatePerson.IdentityCard.CertificateType = certificate.TypeId;
                        privatePerson.IdentityCard.Series = certificate.Series;
                        privatePerson.IdentityCard.CertificateNumber = certificate.Number;
                        if (certificate.IssueDate != null)
                            privatePerson.IdentityCard.IssueDate = certificate.IssueDate.Value;
                        privatePerson.IdentityCard.IssueOrg = certificate.IssueOrg;
                        privatePerson.IdentityCard.IssueOrgCode = certificate.IssueOrgCode;

                    }

                    if (regAddress != null)
                    {
                        privatePerson.Address.Apartment = regAddress.Flat;
                        privatePerson.Address.Area = regAddress.Area;
                        privatePerson.Address.Block = regAddress.Building;
                        privatePerson.Address.Building = regAddress.House;
                        privatePerson.Address.City = regAddress.City;
                        if (regAddress.CountryId != null && regAddress.CountryId != 0)
                        {
                            privatePerson.Address.CountryId = regAddress.CountryId;
                        }
                        privatePerson.Address.Locality = regAddress.Village;
                        privatePerson.Address.NonStruct = regAddress.NonStruct;
                        if (regAddress.RegionId != null && regAddress.RegionId != 0)
                        {
                            privatePerson.Address.RegionId = regAddress.RegionId;
                        }

                       privatePerson.Address.Street = regAddress.Street;
                        privatePerson.Address.ZipCode = regAddress.PostIndex;
                    }
                    
                    privatePerson.HomePhone = naturalPerson.HomeTelephone;
                   privatePerson.WorkPhone = naturalPerson.WorkTelephone;

                    if (abroadAddress != null)
                    {
                        // Only the unstructured text of the abroad address is kept.
                        privatePerson.ForeignAddress = abroadAddress.NonStruct;
                    }

                    this._taxPayerIdHead = privatePerson.SubjectId.ToString();
                    
                   // An 11-character SNILS without dashes such as 12345678901 becomes 123-456-789
                   // 01; anything else is stored as is.
                   privatePerson.Snils = this.FormatSnils(naturalPerson.SNILS);
                }
             
                
                // Replaces the subject id set in either branch, so after the call _taxPayerIdHead
                // holds the tax payer's own id as text.
                this._taxPayerIdHead = taxPayer.Id.ToString();
                // CSLA Save returns the saved object, so the result is reassigned and its Id is
                // what gets archived and linked.
                taxPayer = ((Csla.Core.ISavable)taxPayer).Save() as Domain.Interfaces.ITaxPayer;
                // The archive flag comes from the B2W record the tax payer was built from: the
                // natural person when isl is null, otherwise the legal person. Only Archival 1
                // archives.
                ArchivateCommand.Execute(taxPayer.Id, ((isl == null) ? (naturalPerson.Archival == 1) : (legalPerson.Archival == 1)));
                // Maps the B2W id to the saved tax payer under item.Context with the TaxPayer
                // object type.
                ImportB2WCash.AddOrUpdateLink(item.B2wId, B2WObjectType.TaxPayer, taxPayer.Id, item.Context);
            }
        }
        /// <summary>
        /// импорт североздления
        /// </summary>
        /// <param name="item"></param>
        public void ImportBranch(B2WNavigationTreeItemEdit item)
        {
            // Imports a branch office node as a legal person tax payer placed inside a
            // BranchOfficeEdit under its head tax payer. It follows ImportTaxPayer's legal path
            // with these differences. The switch has no Usno or Individual case, so those
            // categories are logged as errors. Only the control address is read, and it fills
            // PostAddress, leaving RegAddress as created. Archival is not applied.
            listLog = new List<LogText>();
            B2WLegalPersonInfo legalPerson = null;
            B2WCertificateInfo iNNRegCertificate = null;
            B2WAddressInfo regAddress = null;
            legalPerson = B2WLegalPersonInfo.GetB2WLegalPersonInfo(item.B2wPersonId, Guid.Empty, null, 0, false);
            if (legalPerson.CtrlAddressId.HasValue && legalPerson.CtrlAddressId.Value != 0)
                regAddress = B2WAddressInfo.GetB2WAddressInfo((int)legalPerson.CtrlAddressId, Guid.Empty, null, 0, false);
            if (legalPerson.InnRegCertificateID.HasValue && legalPerson.InnRegCertificateID.Value != 0)
                iNNRegCertificate = B2WCertificateInfo.GetB2WCertificateInfo((int)legalPerson.InnRegCertificateID, Guid.Empty, null, 0, false);
            // LPCategory must have a value; .Value throws when it is null.
            TaxPayerTypeEnum type = EnumUtils<int>.TaxPayerTypeB2WToEnum(legalPerson.LPCategory.Value);
            ITaxPayer taxPayer = null;
            switch (type)
            {
                case TaxPayerTypeEnum.Osno:
                    taxPayer = DrasaVex.Domain.OsnoTaxPayer.Edit.OsnoTaxPayerEdit.CreateTaxPayer();
                    break;
                case TaxPayerTypeEnum.Credit:
                    BankTaxPayerEdit BankTaxPayer = BankTaxPayerEdit.CreateTaxPayer();
                    BankTaxPayer.RegNumber = legalPerson.BankRegNumber;
                    BankTaxPayer.Bik = legalPerson.BankBIC;
                    BankTaxPayer.Mfo = legalPerson.BankMFO;
                    BankTaxPayer.ReportReceiver = legalPerson.BankReceiver;
                    taxPayer = BankTaxPayer;
                    break;
                case TaxPayerTypeEnum.Insurance:
                    InsuranceTaxPayerEdit InsuranceTaxPayer = InsuranceTaxPayerEdit.CreateTaxPayer();
                    InsuranceTaxPayer.RegNumber = legalPerson.EGRSSDCode;
                    taxPayer = InsuranceTaxPayer;
                    break;
                case TaxPayerTypeEnum.Budget:
                    BudgetTaxPayerEdit BudgetTaxPayer = BudgetTaxPayerEdit.CreateTaxPayer();
                    BudgetTaxPayer.RbsCode = legalPerson.BudgMasterPPP;
                    BudgetTaxPayer.RbsName = legalPerson.BudgMasterName;
                    taxPayer = BudgetTaxPayer;
                    break;
                case TaxPayerTypeEnum.ForeignOrgRep:
                    ForeignOrgRepTaxPayerEdit ForeignOrgRepTaxPayer = ForeignOrgRepTaxPayerEdit.CreateTaxPayer();
                    ForeignOrgRepTaxPayer.ForeignOrgName = legalPerson.FPName;
                    ForeignOrgRepTaxPayer.ForeignTpCode = legalPerson.FPINN;
                    if (legalPerson.FPRegAddrID.HasValue && legalPerson.FPRegAddrID.Value != 0)
                    {
                        B2WAddressInfo address = B2WAddressInfo.GetB2WAddressInfo((int)legalPerson.FPRegAddrID, Guid.Empty, null, 0, false);
                        ForeignOrgRepTaxPayer.RegCountryAddress = address.NonStruct;
                    }

                    if (legalPerson.FPRegCountryID.HasValue && legalPerson.FPRegCountryID.Value != 0)
                    {
                        ForeignOrgRepTaxPayer.RegCountryId = ImportB2WCash.GetCountryId((int)legalPerson.FPRegCountryID);
                    }
                    if (legalPerson.FPPermanentCountryID.HasValue && legalPerson.FPPermanentCountryID.Value != 0)
                    {
                        ForeignOrgRepTaxPayer.LocCountryId = ImportB2WCash.GetCountryId((int)legalPerson.FPPermanentCountryID);
                    }
                    taxPayer = ForeignOrgRepTaxPayer;
                    break;
                case TaxPayerTypeEnum.NongovPf:
                    taxPayer = NongovPfTaxPayerEdit.CreateTaxPayer();
                    break;
                default:
                    listLog.Add(new LogText(B2WImportResultEnum.rsError, "Неопределеный тип обособленного подразделения"));
                    ///ошибка не определен тип НП неизвестен тип НП
                    return;
            }
            taxPayer.Id = item.Id;
            if (taxPayer != null)
            {
                // isl is not null-checked, so every type built by the switch above must implement
                // ILegalPersonTaxPayer.
                ILegalPersonTaxPayer isl = taxPayer as ILegalPersonTaxPayer;
                LegalPersonEdit legalPersonDM = isl.GetLegalPerson();
                legalPersonDM.BookRegNumber = legalPerson.KGRKORegNum;
                legalPersonDM.BookOrderNumber = legalPerson.KGRKOOrdNum;
                legalPersonDM.Inn = legalPerson.Inn;
                legalPersonDM.Kpp = legalPerson.Kpp;
                legalPersonDM.ShortName = legalPerson.ShortName;
                legalPersonDM.FullName = legalPerson.FullName;
                legalPersonDM.Ogrn = legalPerson.OGRN;
                if (iNNRegCertificate != null)
                {
                    legalPersonDM.InnRegCertificate.Series = iNNRegCertificate.Series;
                    legalPersonDM.InnRegCertificate.CertificateNumber = iNNRegCertificate.Number;
                    if (iNNRegCertificate.IssueDate != null)
                    {
                        legalPersonDM.InnRegCertificate.IssueDate = iNNRegCertificate.IssueDate.Value;
                    }
                    legalPersonDM.InnRegCertificate.IssueOrg = iNNRegCertificate.IssueOrg;
                    legalPersonDM.InnRegCertificate.IssueOrgCode = iNNRegCertificate.IssueOrgCode;
                    legalPersonDM.InnRegCertificate.CertificateType = iNNRegCertificate.TypeId;
                }
                legalPersonDM.PfrNumber = FormatPFRNum(legalPerson.PFRNumber);
                legalPersonDM.FssRegNumber = legalPerson.FSSRegNumber;
                legalPersonDM.FssAddCode = legalPerson.FssAddCode;
                legalPersonDM.Email = legalPerson.Email;
                legalPersonDM.Fax = legalPerson.Fax;
                legalPersonDM.Phone = legalPerson.Phone;
                legalPersonDM.IsSameAddress = legalPerson.IsSameAddress != null && legalPerson.IsSameAddress == 1;
                if (regAddress != null)
                {
                    legalPersonDM.PostAddress.Apartment = regAddress.Flat;
                    legalPersonDM.PostAddress.Area = regAddress.Area;
                    legalPersonDM.PostAddress.Block = regAddress.Building;
                    legalPersonDM.PostAddress.Building = regAddress.House;
                    legalPersonDM.PostAddress.City = regAddress.City;
                    if (regAddress.CountryId != null && regAddress.CountryId != 0)
                    {
                        legalPersonDM.PostAddress.CountryId = regAddress.CountryId;
                    }
                    legalPersonDM.PostAddress.Locality = regAddress.Village;
                    legalPersonDM.PostAddress.NonStruct = regAddress.NonStruct;
                    if (regAddress.RegionId != null && regAddress.RegionId != 0)
                    {
                        legalPersonDM.PostAddress.RegionId = regAddress.RegionId;
                    }

                    legalPersonDM.PostAddress.Street = regAddress.Street;
                    legalPersonDM.PostAddress.ZipCode = regAddress.PostIndex;
                }
                legalPersonDM.Okpo = legalPerson.OCPO;
                legalPersonDM.IndustryName = legalPerson.SectorName;
                legalPersonDM.Okogu = legalPerson.OCOGU;
                legalPersonDM.Okato = legalPerson.OCATO;
                legalPersonDM.Oktmo = legalPerson.OCTMO;
                legalPersonDM.OkvedName = legalPerson.ActivityName;
                legalPersonDM.OkvedCode = legalPerson.ActivityOCVED;
                legalPersonDM.OkfsCode = legalPerson.EstateFormOCFS;
                legalPersonDM.OkfsName = legalPerson.EstateFormName;
                legalPersonDM.OkopfName = legalPerson.LegalFormName;
                legalPersonDM.OkopfCode = legalPerson.LegalFormOCOPF;
                // ParentB2NId must hold the head tax payer's Guid; the cast throws when it is
                // null. The branch office gets a fresh Guid while the tax payer attached through
                // its TaxPayer property keeps item.Id.
                BranchOfficeEdit tax = new BranchOfficeEdit();
                tax.HeadTaxPayerId = (Guid)item.ParentB2NId;
                tax.TaxPayer = taxPayer as Csla.IBusinessBase;
                tax.Id = Guid.NewGuid();
                tax = tax.Save();
                // The link points at the tax payer's id, not the branch office's, and uses the
                // TaxPayer object type.
                ImportB2WCash.AddOrUpdateLink(item.B2wId, B2WObjectType.TaxPayer, taxPayer.Id, item.Context);
            }
        }
        /// <summary>
        /// Splits a 12-character PFR number into 3-3-6 groups: 123456789012 becomes 123-456-789012.
        /// Null, blank, already dashed or other-length input is returned unchanged, so formatting
        /// an already formatted value leaves it as is.
        /// </summary>
        private string FormatPFRNum(string num)
        {
            if (String.IsNullOrWhiteSpace(num) || num.IndexOf("-") != -1 || num.Length != 12)
                return num;
            return num.Substring(0, 3) + "-" + num.Substring(3, 3) + "-" + num.Substring(6, 6);
        }
        /// <summary>
        /// Formats an 11-character SNILS as three groups of three joined by dashes, then a space
        /// and the last two: 12345678901 becomes 123-456-789 01. Null, blank, dashed or
        /// other-length input is returned as given.
        /// </summary>
        private string FormatSnils(string num)
        {
            if (String.IsNullOrWhiteSpace(num) || num.IndexOf("-") != -1 || num.Length != 11)
                return num;
            return                   num.Substring(0, 3) + "-" + 
                num.Substring(3, 3) + "-" + 
                num.Substring(6, 3)+ " "+ 
                num.Substring(9, 2);
        }
        /// <summary>
        /// импорт исполнителей и представителей
        /// </summary>
        /// <param name="item"></param>
        public void ImportExecutiveOrEnvoy (B2WNavigationTreeItemEdit item)
        {
            
            // Imports one staff record of a tax payer. The personnel record is read by item.B2wId
            // and the person behind it by item.B2wPersonId. B2WType 1 produces an employee backed
            // by a private person, and any other value produces an envoy for a legal person
            // through ImportEnvoy.
            B2WPersonelInfo personel = B2WPersonelInfo.GetB2WPersonelInfo((int)item.B2wId, Guid.Empty, null, 0, false);
            if (item.B2WType == 1)
            {
                B2WNaturalPersonInfo naturalPerson = B2WNaturalPersonInfo.GetB2WNaturalPersonInfo(item.B2wPersonId, Guid.Empty, null, 0, false);
                // Looks for a private person already imported for item.B2wId under Context2,
                // stored with the LegalPerson object type. When found, the item is pointed at it
                // instead of creating another. Otherwise ImportPrivatePerson creates one and fills
                // item.RealPersonId.
                B2NImportLinkEdit LinkP = ImportB2WCash.GetLink((int)item.B2wId, B2WObjectType.LegalPerson, item.Context2);
                if (LinkP != null)
                {
                    
                    item.RealPersonId = LinkP.B2NId;
                    item.SubjectId = PrivatePersonInfo.GetPrivatePersonInfo(LinkP.B2NId).SubjectId;
                }
                else
                {
                    ImportPrivatePerson(item, naturalPerson);
                    // Must run after ImportPrivatePerson, because the cast reads the RealPersonId
                    // that call sets.
                    ImportB2WCash.AddOrUpdateLink((int)item.B2wId, B2WObjectType.LegalPerson, (Guid)item.RealPersonId, (string)item.Context2);
                }
                EmployeeEdit employee = new EmployeeEdit();
                employee.Id = item.Id;
                // Joined as first name, surname and patronymic with single spaces; a null part
                // leaves an empty slot between the spaces.
                employee.EmployeeName = naturalPerson.Name + " " + naturalPerson.Surname + " " + naturalPerson.Patronymic;
                employee.Email = naturalPerson.EMail;
                // The employer is the subject of the parent tax payer, so that tax payer must
                // already exist under item.ParentB2NId.
                employee.EmployerSubjectId = TaxPayerInfo.GetTaxPayerInfo((Guid)item.ParentB2NId).SubjectId;
                employee.Fax = personel.Fax;
                employee.IsChiefExecutive = personel.IsFormalBoss == 1;
                employee.Phone = personel.Telephone;
              employee.PositionId = GetOrCreatePositionCommand.Execute(personel.PostName);
                // The private person is reloaded by id, whether it was found through the link or
                // just created above.
                employee.PrivatePerson = PrivatePersonEdit.GetPrivatePersonEdit((Guid)item.RealPersonId);
                employee.PrivatePersonId = (Guid)item.RealPersonId;
                employee.ShowInBranches = personel.ShowInBranches == 1;
                employee.Save();
                // Maps the B2W personnel id to the employee under item.Context with the Employe
                // type, which is where ImportReportStream looks for leader and executor signers.
                ImportB2WCash.AddOrUpdateLink((int)item.B2wId, B2WObjectType.Employe, employee.Id, (string)item.Context);
            }
            else
            {

                B2WLegalPersonInfo legalPerson = B2WLegalPersonInfo.GetB2WLegalPersonInfo(item.B2wPersonId, Guid.Empty, null, 0, false);
                ImportEnvoy (item, legalPerson, personel);
            }
        }
        /// <summary>
        /// импорт представителей из B2W
        /// </summary>
        /// <param name="item"></param>
        /// <param name="legalPerson"></param>
        /// <param name="personel"></param>
        public void ImportEnvoy(B2WNavigationTreeItemEdit item, B2WLegalPersonInfo legalPerson, B2WPersonelInfo personel)
        {

            // Creates a new legal person subject from the B2W legal person's INN, KPP and full
            // name, and an envoy for it whose principal is the parent tax payer's subject. The
            // envoy reuses item.Id. The subject id and envoy id are written back into item so the
            // caller can see what was created. A new subject is made on every call, with no lookup
            // of an existing one.
            SubjectEdit subj = new SubjectEdit();
            subj.Id = Guid.NewGuid();
            subj.Inn = legalPerson.Inn;
            subj.Kpp = legalPerson.Kpp;
            subj.Name = legalPerson.FullName;
            subj.Type = Domain.Enums.SubjectType.LegalPerson;
            EnvoyEdit envoy = new EnvoyEdit();
            envoy.Id = item.Id;
            envoy.ShowInBranches = personel.ShowInBranches == 1;

            envoy.PrincipalId = TaxPayerInfo.GetTaxPayerInfo((Guid)item.ParentB2NId).SubjectId;

            envoy.Subject = subj;
            envoy.Save();
            // Here item.RealPersonId holds the envoy id, while in the employee path it holds a
            // private person id.
            item.SubjectId = subj.Id;
            item.RealPersonId = envoy.Id;
            // Linked with the Envoy object type, which ImportReportStream uses to find the envoy
            // signer.
            ImportB2WCash.AddOrUpdateLink((int)item.B2wId, B2WObjectType.Envoy, envoy.Id, (string)item.Context);
        }
        /// <summary>
        /// импорт физического лица из B2W
        /// </summary>
        /// <param name="item"></param>
        /// <param name="naturalPerson"></param>
        public void ImportPrivatePerson(B2WNavigationTreeItemEdit item, B2WNaturalPersonInfo naturalPerson)
        {
            // Creates and saves a new private person from a B2W natural person and reports the new
            // ids back through item.SubjectId and item.RealPersonId. Address and identity card
            // come from GetAddress and GetCertificate when their B2W ids are non-zero; otherwise
            // they are empty objects, so both are always set before Save. No link is stored here;
            // ImportExecutiveOrEnvoy does that with the RealPersonId set at the end.
            PrivatePersonEdit PrivatePerson = new PrivatePersonEdit();
            if (naturalPerson.BirthDate != null)
                PrivatePerson.BirthDate = naturalPerson.BirthDate;
            PrivatePerson.BirthPlace = naturalPerson.BirthPlace;
            if (naturalPerson.HomeAddressId != null && naturalPerson.HomeAddressId != 0)
            {
                PrivatePerson.Address = this.GetAddress((int)naturalPerson.HomeAddressId);
            }
            else
            {
                PrivatePerson.Address = new AddressEdit();
            }
            if (naturalPerson.CitizenshipID != null && naturalPerson.CitizenshipID != 0)
                PrivatePerson.CitizenshipId = naturalPerson.CitizenshipID;
            PrivatePerson.FirstName = naturalPerson.Name; 
            if (naturalPerson.AbroadAddressId != null && naturalPerson.AbroadAddressId != 0)
            {
                // Only the unstructured text of the abroad address is kept, although GetAddress
                // fills the whole record.
                PrivatePerson.ForeignAddress = this.GetAddress((int)naturalPerson.AbroadAddressId).NonStruct;
            }
            // Sex 2 gives Gender 1 and any other non-zero value, for example 1, gives 0; null or 0
            // leaves it unset.
            if (naturalPerson.Sex != null && naturalPerson.Sex != 0)
                PrivatePerson.Gender = (byte)((naturalPerson.Sex == 2) ? 1 : 0);
            PrivatePerson.HomePhone = naturalPerson.HomeTelephone;
            // Both the person and its subject get new Guids on every call, so calling twice for
            // the same B2W person saves two records.
            PrivatePerson.Id = Guid.NewGuid();
            if (naturalPerson.IdentityDocId != null && naturalPerson.IdentityDocId != 0)
            {
                PrivatePerson.IdentityCard = this.GetCertificate((int)naturalPerson.IdentityDocId);
            }
            else
            {
                PrivatePerson.IdentityCard = new CertificateEdit();
            }
            PrivatePerson.Inn = naturalPerson.Inn;
            PrivatePerson.LastName = naturalPerson.Surname;
            PrivatePerson.PatrName = naturalPerson.Patronymic;
            PrivatePerson.WorkPhone = naturalPerson.WorkTelephone;
            PrivatePerson.SubjectId = Guid.NewGuid();
            PrivatePerson.Save();
            item.SubjectId = PrivatePerson.SubjectId;
            item.RealPersonId = PrivatePerson.Id;
            
        }
        /// <summary>
        /// Builds a new AddressEdit from the B2W address with id addr; 0 returns an empty
        /// AddressEdit without reading B2W. Flat goes to Apartment, Building to Block and House to
        /// Building. Country and region are copied only when non-null and non-zero.
        /// </summary>
        public AddressEdit GetAddress(int addr)
        {
            AddressEdit address = new AddressEdit();
            if (addr != 0)
            {
                B2WAddressInfo oldAddress = B2WAddressInfo.GetB2WAddressInfo(addr, Guid.Empty, null, 0, false);
                address.Apartment = oldAddress.Flat;
                address.Area = oldAddress.Area;
                address.Block = oldAddress.Building;
                address.Building = oldAddress.House;
                address.City = oldAddress.City;
                if (oldAddress.CountryId!= null)
                {
                    if (oldAddress.CountryId != 0)
                    {
                        address.CountryId = oldAddress.CountryId;
                    }
                }

                address.Locality = oldAddress.Village;
                address.NonStruct = oldAddress.NonStruct;
                if (oldAddress.RegionId != null)
                {
                    if (oldAddress.RegionId != 0)
                    {
                        address.RegionId = oldAddress.RegionId;
                    }
                }

                address.Street = oldAddress.Street;
                address.ZipCode = oldAddress.PostIndex;

            }

            return address;
        }
        /// <summary>
        /// Builds a new CertificateEdit from the B2W certificate with id certId; 0 returns an empty
        /// one without a fetch. IssueDate is set only when present and otherwise keeps its default.
        /// </summary>
        public CertificateEdit GetCertificate(int certId)
        {
            CertificateEdit certificateEdit = new CertificateEdit();
            if (certId != 0)
            {
                B2WCertificateInfo oldCertificate = B2WCertificateInfo.GetB2WCertificateInfo(certId, Guid.Empty, null, 0, false);
                certificateEdit.CertificateType = oldCertificate.TypeId;
                certificateEdit.Series = oldCertificate.Series;
                certificateEdit.CertificateNumber = oldCertificate.Number;
                if (oldCertificate.IssueDate != null)
                {
                    certificateEdit.IssueDate = oldCertificate.IssueDate.Value;
                }

                certificateEdit.IssueOrg = oldCertificate.IssueOrg;
                certificateEdit.IssueOrgCode = oldCertificate.IssueOrgCode;
            }
            return certificateEdit;
        }
        /// <summary>
        /// Imports one report stream for the tax payer item.ParentB2NId and returns true when a new
        /// stream was saved. It resolves up to two receiving offices and fills signers from links
        /// written by earlier employee and envoy imports in item.Context. It then copies
        /// type-specific fields and checks the cached stream list. On a duplicate it saves nothing,
        /// points item.Id at the existing stream and returns false.
        /// </summary>
        public bool ImportReportStream(B2WNavigationTreeItemEdit item)
        {
            B2WAccStreamInfo oldStream = B2WAccStreamInfo.GetB2WAccStreamInfo((int)item.B2wId, Guid.Empty, null, 0, false);
            ReportStreamEdit newStream = new ReportStreamEdit();
            // A null result from this mapping makes type.Value further down throw.
            ReportStreamType? type = EnumUtils<int>.ReportStreamTypeB2WToB2N(oldStream.AccStreamType);
           Guid? contoraOneId; contoraOneId = null;
            Guid? contoraTwoId; contoraTwoId = null;

            if (type == ReportStreamType.FinMarket)
            {
                // FinMarket streams go to the office found by this fixed code and ignore both B2W
                // tax office ids; that office must exist locally, since the result is read
                // directly.
                StateAgencyOfficeInfo contoraB2N = StateAgencyOfficeInfo.GetStateAgencyOfficeInfoByCode("9965");
                contoraOneId = contoraB2N.Id;
            }
            else
            {
                // For other types each non-zero B2W office id is looked up, and a missing office
                // or blank code leaves that receiver null. The B2W office type is mapped, and
                // GetOrAddContoraCommand returns a local office id for the code, type and name. A
                // null mapped type makes .Value throw.
                if (oldStream.TaxOfficeId != 0)
                {

                    B2WContoraSearchInfo b2wContoraOne = B2WContoraSearchInfo.GetB2WContoraInfo(oldStream.TaxOfficeId, Guid.Empty, null);
                    if (b2wContoraOne != null && !string.IsNullOrWhiteSpace(b2wContoraOne.ContoraCode))
                    {
                        string code1 = b2wContoraOne.ContoraCode;
                        Domain.Enums.StateAgencyType? type1;
                        type1 = StateAgencyTypeUtils.StateAgencyTypeB2WToB2N(b2wContoraOne.ContoraType);
                        contoraOneId = GetOrAddContoraCommand.Execute(code1, (int)type1.Value, b2wContoraOne.ContoraName);
                    }
                }
                if (oldStream.TaxOffice2ID != 0)
                {
                    B2WContoraSearchInfo b2wContoraTwo = B2WContoraSearchInfo.GetB2WContoraInfo(oldStream.TaxOffice2ID, Guid.Empty, null);
                    if (b2wContoraTwo != null && !string.IsNullOrWhiteSpace(b2wContoraTwo.ContoraCode))
                    {
                        string code2 = b2wContoraTwo.ContoraCode;
                        Domain.Enums.StateAgencyType? type1;
                        type1 = StateAgencyTypeUtils.StateAgencyTypeB2WToB2N(b2wContoraTwo.ContoraType);
                        contoraTwoId = GetOrAddContoraCommand.Execute(code2, (int)type1.Value, b2wContoraTwo.ContoraName);
                    }
                }
            }

            newStream.Id = item.Id;
            newStream.TaxPayerId = (Guid)item.ParentB2NId;

            newStream.TaxPayerTypeValue = TaxPayerInfo.GetTaxPayerInfo(newStream.TaxPayerId).Type;
            newStream.ReportStreamTypeValue = type.Value;
            // Receivers are placed as follows. With both found, the first goes to ReceiverId and
            // the second to ReceiverId2. With only the first, it goes to ReceiverId alone. With
            // only the second, ReceiverId is Guid.Empty, the office goes to ReceiverId2 and
            // IsSecondReceiver is true. With neither, no receiver is set.
            newStream.IsSecondReceiver = false;
            if (contoraOneId.HasValue)
            {
                newStream.ReceiverId = contoraOneId.Value;
                if (contoraTwoId.HasValue)
                {
                    newStream.ReceiverId2 = contoraTwoId.Value;
                }
            }
            else
            {
                if (contoraTwoId.HasValue)
                {
                    newStream.ReceiverId = Guid.Empty;
                    newStream.ReceiverId2 = contoraTwoId.Value;
                    newStream.IsSecondReceiver = true;
                }
            }

            // Receiver codes are read back from the local offices; a Guid.Empty first receiver
            // skips the lookup.
            if (newStream.ReceiverId != Guid.Empty)
            {                
                StateAgencyOfficeInfo Contora = StateAgencyOfficeInfo.GetStateAgencyOfficeInfo(newStream.ReceiverId);
                newStream.ReceiverCode = Contora.Code;
            }
            if (newStream.ReceiverId2 != null)
            {

                StateAgencyOfficeInfo Contora = StateAgencyOfficeInfo.GetStateAgencyOfficeInfo(newStream.ReceiverId2.Value);
                newStream.ReceiverCode2 = Contora.Code;
            }
            B2NImportLinkEdit link = null;
            // Each signer is set only when its B2W flag is 1 and a link for the signer's B2W id
            // exists under item.Context; without a link the sign flag stays off. Leaders and
            // executors must therefore already be imported as employees, and the envoy signer as
            // an envoy, before the stream.
            if (oldStream.FLS_IsSigned == 1)
            {
                link = ImportB2WCash.GetLink(oldStream.FirstLeaderID, B2WObjectType.Employe, item.Context);
                if (link != null)
                {
                    newStream.HeadSignId = link.B2NId;
                    newStream.IsHeadSign = true;
                }
            }
            if (oldStream.SLS_IsSigned == 1)
            {
                link = ImportB2WCash.GetLink(oldStream.SecondLeaderID, B2WObjectType.Employe, item.Context);
                if (link != null)
                {
                    newStream.AccGeneralSignId = link.B2NId;
                    newStream.IsAccGeneralSign = true;
                }
            }
            if (oldStream.ELS_IsSigned == 1)
            {
                link = ImportB2WCash.GetLink(oldStream.ELS_SignerID, B2WObjectType.Envoy, item.Context);
                if (link != null)
                {
                    newStream.EnvoySignId = link.B2NId;
                    newStream.IsEnvoySign = true;
                }
            }
            if (oldStream.Exec_IsSigned == 1)
            {
                link = ImportB2WCash.GetLink(oldStream.ExecutorID, B2WObjectType.Employe, item.Context);
                if (link != null)
                {
                    newStream.ExecutorSignId = link.B2NId;
                    newStream.IsExecutorSign = true;
                }
            }

            // AutoDisplayName 1 turns the automatic name on; the full and short names both take
            // DisplayName.
            newStream.AutoName = oldStream.AutoDisplayName == 1;
            newStream.ReportStreamName = oldStream.DisplayName;
            newStream.ReportStreamShortName = oldStream.DisplayName;
            newStream.DeliveryKpp = oldStream.Kpp;
            newStream.Okato = oldStream.OCATO;
            newStream.Oktmo = oldStream.OCTMO;

            // TFOMS-specific numbers are copied only for TfomsSubject streams.
            if (type == ReportStreamType.TfomsSubject)
            {
                newStream.FssSubCode = oldStream.FssSubCode;
                newStream.TfomsNumber = oldStream.TfomsNumber;
                newStream.TfomsNumberSelf = oldStream.TfomsNumberForSelf;
               
            }
            if (type == ReportStreamType.FinMarket)
            {
                newStream.OfrAbonentCode = oldStream.OfrAbonentCode;
                if (!String.IsNullOrWhiteSpace(oldStream.OfrDeclarantType))
                {
                    // Convert.ToInt32 throws FormatException for a non-numeric declarant type;
                    // blank values are skipped.
                    newStream.OfrDeclarantType = Convert.ToInt32(oldStream.OfrDeclarantType);
                }
                newStream.OfrForeignTaxCode = oldStream.OfrForeignTaxCode;
                newStream.OfrNationalBic = oldStream.OfrNationalBIC;
                newStream.SwiftCode = oldStream.SwiftCode;
              
          // The foreign name comes from the first FATCA entry found for the abonent code; no match
          // leaves it unset.
          if (!String.IsNullOrWhiteSpace(newStream.OfrAbonentCode))
              {
                  FatcaFFIInfoList fatcaffiInfolist = FatcaFFIInfoList.GetFatcaFFIInfoList(null, newStream.OfrAbonentCode);
                  if (fatcaffiInfolist != null && fatcaffiInfolist.Count > 0)
                  {
                      newStream.OfrForeignName = fatcaffiInfolist.FirstOrDefault().FatcaFFIName;
                  }
              }
            }
            // The display name is refreshed after all fields are set, so it reflects them before
            // the duplicate check and save.
            newStream.RefreshDisplayName();
            // A stream counts as a duplicate when a cached one has the same tax payer, first
            // receiver, second receiver and type. For example, payer P, receiver R, no second
            // receiver and type T matches only a cached stream with P, R, a null second receiver
            // and T.
            Guid? stream=IsExistsRs(newStream.TaxPayerId, newStream.ReceiverId, newStream.ReceiverId2, newStream.ReportStreamTypeValue);
            if (stream == null)
            {
                // For a new stream, save, link and archive happen in this order, all using
                // newStream.Id, which equals item.Id.
                newStream.Save();
                ImportB2WCash.AddOrUpdateLink(item.B2wId, B2WObjectType.ReportStream, newStream.Id, item.Context);
                ArchivateCommand.Execute(newStream.Id, oldStream.Archival == 1);
                return true;
            }
            // On a duplicate the tree item is redirected to the existing stream's id, and no link
            // or archive flag is written.
            item.Id = (Guid)stream;
            return false;


        }
    }
}
