/*
 * Loads every private person together with subject, address region and certificate type, then
 * flattens each into a light list item. Each item holds names, birth date, INN and two
 * comma-joined text summaries. The list is unlocked for adding and locked again before it is
 * returned, so callers get a read-only list.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.PrivatePerson.Info
{
    public class PrivatePersonLightInfoListFactory : ObjectFactory
    {
        public PrivatePersonLightInfoList Fetch()
        {
            var entity = new PrivatePersonLightInfoList();

            SetIsReadOnly(entity, false);
            List<B2NPrivatePerson> dtos;
            using (var dbMan = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // No filter is applied, so all rows are read into memory before the manager is
                // disposed. Including the nested paths also loads the address and certificate
                // themselves.
                dtos = dbMan.DbContext.B2NPrivatePerson
                    .Include(p => p.B2NSubject)
                    .Include(p => p.B2NAddress.B2NNsiRegion)
                    .Include(p => p.B2NCertificate.B2NCertificateType)
                    .ToList();
            }

            foreach (var dto in dtos)
            {
                var item = new PrivatePersonLightInfo();

                LoadProperty(item, PrivatePersonLightInfo.IdProperty, dto.Id);
                LoadProperty(item, PrivatePersonLightInfo.DateOfBirthProperty, dto.BirthDate);
                LoadProperty(item, PrivatePersonLightInfo.FirstNameProperty, dto.FirstName);
                LoadProperty(item, PrivatePersonLightInfo.LastNameProperty, dto.LastName);
                LoadProperty(item, PrivatePersonLightInfo.PatrNameProperty, dto.PatrName);

                // Subject is dereferenced with no null check, so a person missing it throws here.
                // Address, certificate, region and certificate type may be null.
                LoadProperty(item, PrivatePersonLightInfo.InnProperty, dto.B2NSubject.Inn);

                // Joins region, area, city, locality, street, building, block and apartment with
                // commas. Trim removes only leading and trailing commas, so empty inner parts
                // remain: with region missing, city X, street S and the rest empty, the result is
                // "X,,S".
                LoadProperty(item, PrivatePersonLightInfo.AddressDataProperty, 
                    dto.B2NAddress == null ? string.Empty : string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                    dto.B2NAddress.B2NNsiRegion == null ? string.Empty : dto.B2NAddress.B2NNsiRegion.ShortName,
                    dto.B2NAddress.Area, 
                    dto.B2NAddress.City, 
                    dto.B2NAddress.Locality, 
                    dto.B2NAddress.Street, 
                    dto.B2NAddress.Building, dto.B2NAddress.Block, dto.B2NAddress.Apartment).Trim(','));

                // The certificate summary is type name, series, number, issue date and issuing
                // body. ToShortDateString makes the date format follow the current culture, and a
                // missing date leaves an empty slot.
                LoadProperty(item, PrivatePersonLightInfo.CertificateDataProperty, 
                    dto.B2NCertificate == null ? string.Empty : string.Format("{0},{1},{2},{3},{4}",
                        dto.B2NCertificate.B2NCertificateType == null ? string.Empty : dto.B2NCertificate.B2NCertificateType.Name,
                        dto.B2NCertificate.Series, dto.B2NCertificate.Number, dto.B2NCertificate.IssueDate.HasValue ?
                    dto.B2NCertificate.IssueDate.Value.ToShortDateString() : string.Empty,
                        dto.B2NCertificate.IssueOrg).Trim(','));
                entity.Add(item);
            }
            SetIsReadOnly(entity, true);
            return entity;
        }
    }
}
