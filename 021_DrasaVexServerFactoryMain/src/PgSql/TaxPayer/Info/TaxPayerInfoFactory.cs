/*
 * Builds read-only TaxPayerInfo objects from taxpayer rows in the PostgreSQL entity model. Each
 * Fetch runs an eager-loading query, by subject id or by taxpayer id, and hands the matched row to
 * LoadInfo. LoadInfo copies subject fields, then legal-person or private-person details, and calls
 * DataPortal again for address names and for the main office of a branch. LoadInfo is also called
 * directly by the list factory.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using NLog;
using System.Data.Entity;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Info
{
    /// <summary>
    /// CSLA object factory that serves TaxPayerInfo fetches.
    /// </summary>
    public class TaxPayerInfoFactory:Csla.Server.ObjectFactory
    {
        [Csla.RunLocalAttribute]
        public TaxPayerInfo Fetch(TaxPayerInfoCriteria c)
        {
            B2NTaxPayer taxPayerDto;
            TaxPayerInfo taxPayer;
            // GetManager shares one reference-counted context per name, so nested fetches made on
            // the same thread during LoadInfo can reuse it.
            using (var B2PgDbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Includes the subject's legal-person, private-person and branch-office-child
                // collections because LoadInfo reads all three; FirstOrDefault yields null when no
                // taxpayer has this subject id.
                taxPayerDto = B2PgDbContextManager.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject.B2NLegalPerson).Include(tp => tp.B2NSubject.B2NPrivatePerson).Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId).FirstOrDefault(s => s.SubjectId == c.SubjectID);

                taxPayer = LoadInfo(taxPayerDto);

            }
            return taxPayer;
        }

        [Csla.RunLocalAttribute]
        public TaxPayerInfo Fetch(Guid taxPayerId)
        {
            B2NTaxPayer taxPayerDto;
            TaxPayerInfo taxPayer;
            using (var B2PgDbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Same query as the criteria overload, matched on the taxpayer's own Id instead of
                // SubjectId.
                taxPayerDto = B2PgDbContextManager.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject.B2NLegalPerson).Include(tp => tp.B2NSubject.B2NPrivatePerson).Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId).FirstOrDefault(s => s.Id == taxPayerId);

                taxPayer = LoadInfo(taxPayerDto);

            }
            return taxPayer;
        }

        /// <summary>
        /// With a null dto (no row found) this returns an empty TaxPayerInfo rather than null.
        /// </summary>
        public TaxPayerInfo LoadInfo(B2NTaxPayer dto)
        {
            TaxPayerInfo info = new TaxPayerInfo();
            // The object stays writable only while properties are loaded and is locked again
            // before it is returned.
            this.SetIsReadOnly(info, false);
            if (null != dto)
            {
                LoadProperty(info, TaxPayerInfo.IdProperty, dto.Id);
                LoadProperty(info, TaxPayerInfo.InnProperty, dto.B2NSubject.Inn);
                LoadProperty(info, TaxPayerInfo.KppProperty, dto.B2NSubject.Kpp);
                LoadProperty(info, TaxPayerInfo.SubjectIdProperty, dto.SubjectId);
                // The stored type goes through its string form so Enum.Parse can map it onto
                // SubjectType; a string naming no member throws ArgumentException.
                LoadProperty(info, TaxPayerInfo.SubjectTypeProperty, Enum.Parse(typeof(SubjectType), dto.B2NSubject.Type.ToString()));
                LoadProperty(info, TaxPayerInfo.TaxPayerShortNameProperty, dto.B2NSubject.ShortName);
                LoadProperty(info, TaxPayerInfo.TaxPayerFullNameProperty, dto.B2NSubject.FullName);

                // The subject counts as a separate division when it appears as the child in any
                // branch-office link.
                LoadProperty(info, TaxPayerInfo.IsSeparateDivisionProperty, dto.B2NSubject.B2NBranchOffice_ChildId.Any());
                if (info.IsSeparateDivision)
                {
                    // The first link's Parent is the main office; its Id is passed as the
                    // criteria's subject id, and only the fetched taxpayer's Id is kept.
                    var mainOfficeDto = dto.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().Parent;
                    LoadProperty(info, TaxPayerInfo.MainOfficeProperty, DataPortal.Fetch<TaxPayerInfo>(new TaxPayerInfoCriteria(mainOfficeDto.Id)).Id);
                }

                // Category is set to the literal 2 for every row.
                LoadProperty(info, TaxPayerInfo.TaxPayerCategoryProperty, 2);
                if (dto.TaxPayerType.HasValue)
                    LoadProperty(info, TaxPayerInfo.TypeProperty, (TaxPayerTypeEnum)dto.TaxPayerType.Value);
                if (dto.Archived)
                    LoadProperty(info, TaxPayerInfo.IsArchivedProperty, true);

                // Legal-person data wins: private-person data is read only when the subject has no
                // legal-person rows.
                if (dto.B2NSubject.B2NLegalPerson != null && dto.B2NSubject.B2NLegalPerson.Any())
                {
                    var legalPersonDto = dto.B2NSubject.B2NLegalPerson.FirstOrDefault();
                    if (legalPersonDto != null)
                    {
                        LoadProperty(info, TaxPayerInfo.LegalPersonIdProperty, legalPersonDto.Id);
                        LoadProperty(info, TaxPayerInfo.OkatoProperty, legalPersonDto.Okato);
                        LoadProperty(info, TaxPayerInfo.OktmoProperty, legalPersonDto.Oktmo);
                        LoadProperty(info, TaxPayerInfo.OkvedProperty, legalPersonDto.OkvedCode);
                        LoadProperty(info, TaxPayerInfo.OkopfProperty, legalPersonDto.OkopfCode);
                        LoadProperty(info, TaxPayerInfo.OgrnProperty, legalPersonDto.Ogrn);
                        LoadProperty(info, TaxPayerInfo.OkpoProperty, legalPersonDto.Okpo);
                        LoadProperty(info, TaxPayerInfo.PhoneProperty, legalPersonDto.Phone);
                        LoadProperty(info, TaxPayerInfo.EMailProperty, legalPersonDto.Email);
                        LoadProperty(info, TaxPayerInfo.FssRegNumberProperty, legalPersonDto.FssRegNumber);

                        if (legalPersonDto.PostAddress != null)
                        {
                            LoadProperty(info, TaxPayerInfo.AddressIdProperty, legalPersonDto.PostAddress.Id);
                            // The display text is the NavFullName of a separate AddressInfo fetch,
                            // keyed by the id just loaded.
                            LoadProperty(info, TaxPayerInfo.AddressProperty, DataPortal.Fetch<DrasaVex.Domain.Address.Info.AddressInfo>(info.AddressId).NavFullName);
                        }

                        if(legalPersonDto.RegAddress!=null)
                        {
                            LoadProperty(info, TaxPayerInfo.AddressUIdProperty, legalPersonDto.RegAddress.Id);
                            LoadProperty(info, TaxPayerInfo.AddressUProperty, DataPortal.Fetch<DrasaVex.Domain.Address.Info.AddressInfo>(info.AddressUId).NavFullName);
                      
                            // When IsSameAddress is true, the postal address is replaced by the
                            // registration address, reusing the text already fetched instead of a
                            // second fetch.
                            if (legalPersonDto.IsSameAddress.HasValue && legalPersonDto.IsSameAddress.Value)
                            {
                                LoadProperty(info, TaxPayerInfo.AddressIdProperty, legalPersonDto.RegAddress.Id);
                                LoadProperty(info, TaxPayerInfo.AddressProperty, info.AddressU);
                            }
                        }

                    
                    }
                }
                else if (dto.B2NSubject.B2NPrivatePerson != null && dto.B2NSubject.B2NPrivatePerson.Any())
                {

                    var lDto = dto.B2NSubject.B2NPrivatePerson.FirstOrDefault();

                    // The work phone is preferred; a null, empty or whitespace work phone falls
                    // back to the home phone.
                    LoadProperty(info, TaxPayerInfo.PhoneProperty, !string.IsNullOrWhiteSpace(lDto.WorkPhone) ? lDto.WorkPhone : lDto.HomePhone);
                    LoadProperty(info, TaxPayerInfo.EMailProperty, lDto.Email);
                    if (lDto != null)
                        LoadProperty(info, TaxPayerInfo.PrivatePersonIdProperty, lDto.Id);

                    // The address is loaded only when HomeAdressId has a value; the id itself is
                    // read from the B2NAddress navigation.
                    if (lDto.HomeAdressId.HasValue)
                    {
                        LoadProperty(info, TaxPayerInfo.AddressIdProperty, lDto.B2NAddress.Id);
                        LoadProperty(info, TaxPayerInfo.AddressProperty, DataPortal.Fetch<DrasaVex.Domain.Address.Info.AddressInfo>(info.AddressId).NavFullName);
                    }

                }

            }
            this.SetIsReadOnly(info, true);
            return info;
        }
    }
}
