/*
 * Builds a read-only tax payer summary from Entity Framework rows, looked up either by subject id
 * or by tax payer id. Both Fetch overloads run the same query, which eager-loads the subject's
 * legal person, private person and branch office links. They then pass the first match, or null,
 * to LoadInfo. LoadInfo unlocks the object, copies the subject fields and then either the legal
 * person or the private person fields into it, and locks it again. It resolves address display
 * names and a branch's main office through further data portal fetches. When no row matches, the
 * object comes back with nothing loaded.
 */
using DrasaVex.Domain;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TaxPayer.Info;
using System;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Info
{
    public class TaxPayerInfoFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal keeps this fetch on the calling side instead of routing it through a remote
        /// data portal server.
        /// </summary>
        [RunLocal]
        public DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo Fetch(TaxPayerInfoCriteria c)
        {
            B2NTaxPayer taxPayerDto;

            // LoadInfo runs inside this using block, so the nested data portal fetches it triggers
            // happen while this context is still open.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The three Includes load exactly the subject relations that LoadInfo reads, and
                // FirstOrDefault yields null when no tax payer has this subject id.
                taxPayerDto = ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NLegalPerson)
                    .Include(tp => tp.B2NSubject.B2NPrivatePerson)
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .FirstOrDefault(s => s.SubjectId == c.SubjectID);

                return LoadInfo(taxPayerDto);
            }
        }

        [RunLocal]
        public TaxPayerInfo Fetch(Guid taxPayerId)
        {
            B2NTaxPayer taxPayerDto;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Same query as the criteria overload, except that it matches on the tax payer's
                // own Id rather than its SubjectId.
                taxPayerDto = ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NLegalPerson)
                    .Include(tp => tp.B2NSubject.B2NPrivatePerson)
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .FirstOrDefault(s => s.Id == taxPayerId);
                return LoadInfo(taxPayerDto);
            }
        }

        public DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo LoadInfo(B2NTaxPayer dto)
        {
            var t = new DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo();
            // The object is opened for LoadProperty calls here and locked again just before it is
            // returned, in both the found and the not-found case.
            t.SetIsReadOnly(false);
            if (dto != null)
            {
                t.LoadProperty(TaxPayerInfo.IdProperty, dto.Id);
                t.LoadProperty(TaxPayerInfo.InnProperty, dto.B2NSubject.Inn);
                t.LoadProperty(TaxPayerInfo.KppProperty, dto.B2NSubject.Kpp);
                t.LoadProperty(TaxPayerInfo.SubjectIdProperty, dto.SubjectId);
                // The conversion goes through ToString, so the stored value must spell a
                // SubjectType member name or number. An unknown name makes Enum.Parse throw.
                t.LoadProperty(TaxPayerInfo.SubjectTypeProperty, Enum.Parse(typeof(SubjectType), dto.B2NSubject.Type.ToString()));
                t.LoadProperty(TaxPayerInfo.TaxPayerShortNameProperty, dto.B2NSubject.ShortName);
                t.LoadProperty(TaxPayerInfo.TaxPayerFullNameProperty, dto.B2NSubject.FullName);
                // A subject counts as a separate division when it appears as the child in at least
                // one branch office link.
                t.LoadProperty(TaxPayerInfo.IsSeparateDivisionProperty, dto.B2NSubject.B2NBranchOffice_ChildId.Any());

                if (t.IsSeparateDivision)
                {
                    // Only the first link's parent is used. Its Id is sent back through the
                    // criteria Fetch, which can recurse again if that parent is itself a branch.
                    var parent = dto.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().B2NSubject_ParentId.Id;
                    t.LoadProperty(TaxPayerInfo.MainOfficeProperty,
                        DataPortal.Fetch<TaxPayerInfo>(new TaxPayerInfoCriteria(parent)).Id);
                }

                t.LoadProperty(TaxPayerInfo.TaxPayerCategoryProperty, 2);

                if (dto.TaxPayerType.HasValue)
                {
                    // The stored integer is cast straight to the enum with no range check. When
                    // TaxPayerType is null, Type keeps its default.
                    t.LoadProperty(TaxPayerInfo.TypeProperty, (TaxPayerTypeEnum)dto.TaxPayerType.Value);
                }
                if (dto.Archived)
                {
                    // IsArchived is only ever set to true here. Otherwise it keeps its default
                    // value.
                    t.LoadProperty(TaxPayerInfo.IsArchivedProperty, true);
                }
                // Legal person data wins. The private person branch is taken only when the subject
                // has no legal person rows.
                if (dto.B2NSubject.B2NLegalPerson != null && dto.B2NSubject.B2NLegalPerson.Any())
                {
                    var legalPerson = dto.B2NSubject.B2NLegalPerson.FirstOrDefault();
                    if (legalPerson != null)
                    {
                        t.LoadProperty(TaxPayerInfo.LegalPersonIdProperty, legalPerson.Id);
                        t.LoadProperty(TaxPayerInfo.OkatoProperty, legalPerson.Okato);
                        t.LoadProperty(TaxPayerInfo.OktmoProperty, legalPerson.Oktmo);
                        t.LoadProperty(TaxPayerInfo.OkvedProperty, legalPerson.OkvedCode);
                        t.LoadProperty(TaxPayerInfo.OkopfProperty, legalPerson.OkopfCode);
                        t.LoadProperty(TaxPayerInfo.OgrnProperty, legalPerson.Ogrn);
                        t.LoadProperty(TaxPayerInfo.OkpoProperty, legalPerson.Okpo);
                        t.LoadProperty(TaxPayerInfo.PhoneProperty, legalPerson.Phone);
                        t.LoadProperty(TaxPayerInfo.EMailProperty, legalPerson.Email);
                        t.LoadProperty(TaxPayerInfo.FssRegNumberProperty, legalPerson.FssRegNumber);

                        if (legalPerson.B2NAddress_PostAddressId != null)
                        {
                            t.LoadProperty(TaxPayerInfo.AddressIdProperty, legalPerson.B2NAddress_PostAddressId.Id);
                            // The display name comes from a separate AddressInfo fetch keyed by
                            // the id loaded just above.
                            t.LoadProperty(TaxPayerInfo.AddressProperty, DataPortal.Fetch<AddressInfo>(t.AddressId).NavFullName);
                        }
                        if (legalPerson.B2NAddress_RegAddressId != null)
                        {
                            t.LoadProperty(TaxPayerInfo.AddressUIdProperty, legalPerson.B2NAddress_RegAddressId.Id);
                            t.LoadProperty(TaxPayerInfo.AddressUProperty, DataPortal.Fetch<AddressInfo>(t.AddressUId).NavFullName);
                            // When IsSameAddress is true, the postal address is replaced by the
                            // registration address, and its already-fetched name is reused instead
                            // of fetching again.
                            if (legalPerson.IsSameAddress != null && (bool)legalPerson.IsSameAddress)
                            {
                                t.LoadProperty(TaxPayerInfo.AddressIdProperty, legalPerson.B2NAddress_RegAddressId.Id);
                                t.LoadProperty(TaxPayerInfo.AddressProperty, t.AddressU);
                            }
                        }
                    }
                }
                else if (dto.B2NSubject.B2NPrivatePerson != null && dto.B2NSubject.B2NPrivatePerson.Any())
                {
                    var privatePerson = dto.B2NSubject.B2NPrivatePerson.FirstOrDefault();
                    // The work phone is preferred. The home phone is used when the work phone is
                    // null, empty or whitespace.
                    t.LoadProperty(TaxPayerInfo.PhoneProperty, (!string.IsNullOrWhiteSpace(privatePerson.WorkPhone) ? privatePerson.WorkPhone : privatePerson.HomePhone));
                    t.LoadProperty(TaxPayerInfo.EMailProperty, privatePerson.Email);

                    if (privatePerson != null)
                    {
                        t.LoadProperty(TaxPayerInfo.PrivatePersonIdProperty, privatePerson.Id);
                    }
                    // The address is loaded only when HomeAdressId is set and is not Guid.Empty.
                    if ((privatePerson.HomeAdressId != null) && (privatePerson.HomeAdressId != Guid.Empty))
                    {
                        t.LoadProperty(TaxPayerInfo.AddressIdProperty, privatePerson.B2NAddress.Id);
                        t.LoadProperty(TaxPayerInfo.AddressProperty, DataPortal.Fetch<AddressInfo>(t.AddressId).NavFullName);
                    }
                }

            }
            t.SetIsReadOnly(true);
            return t;
        }
    }
}
