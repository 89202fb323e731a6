/*
 * Builds read-only taxpayer summaries from the SQL Server EF6 context for the CSLA data portal.
 * The Guid overload loads one taxpayer row with its subject and the subject's branch-office
 * children. It then passes that entity to DataPortal.Fetch. The entity overload turns a loaded row
 * into the info object, deriving a display name from the subject's type, INN, KPP and names.
 */
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.TaxPayer.Info;
using System;
using System.Linq;
using System.Data.Entity;
using Csla;
using SubjectTypeEnum = DrasaVex.Domain.Enums.SubjectType;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.TaxPayer.Info
{

    public class TaxPayerInfoFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocalAttribute()]
        public DrasaVex.Domain.Security.TaxPayer.Info.TaxPayerInfo Fetch(System.Guid id)
        {
            using (Csla.Data.EF6.DbContextManager<B2SqlDbContext> db = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
               // Including the subject lets the entity overload read it. SingleOrDefault yields
               // null when no row matches and throws if several share the id.
               var item =  db.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ChildId).
                    SingleOrDefault(t => t.Id == id);

               if (item != null)
                   return DataPortal.Fetch<DrasaVex.Domain.Security.TaxPayer.Info.TaxPayerInfo>(item);
            }

            return null;
        }

        [Csla.RunLocalAttribute()]
        public DrasaVex.Domain.Security.TaxPayer.Info.TaxPayerInfo Fetch(B2NTaxPayer dto)
        {
            TaxPayerInfo info = new TaxPayerInfo();

            LoadProperty<Guid>(info, TaxPayerInfo.IdProperty, dto.Id);

            // Private persons always show FullName. Other subjects use ShortName unless it is
            // blank or whitespace, then FullName.
            string shortName = 
                dto.B2NSubject.Type == (int)SubjectTypeEnum.PrivatePerson ?
                dto.B2NSubject.FullName :
                    string.IsNullOrWhiteSpace(dto.B2NSubject.ShortName) ?
                    dto.B2NSubject.FullName :
                    dto.B2NSubject.ShortName;

            string complexName;
            // A legal person with Inn 7701, Kpp 7702 and short name Acme gives "[7701/7702] Acme".
            // A private person gets "[Inn] name". Any other type gets fixed fallback text.
            if(dto.B2NSubject.Type == (int)SubjectTypeEnum.PrivatePerson)
                complexName = string.Format("[{0}] {1}", dto.B2NSubject.Inn, shortName);
            else if(dto.B2NSubject.Type == (int)SubjectTypeEnum.LegalPerson)
                complexName = string.Format("[{0}/{1}] {2}", dto.B2NSubject.Inn, dto.B2NSubject.Kpp, shortName);
            else
                complexName = "Неизвестный налогоплательщик";

            LoadProperty<string>(info, TaxPayerInfo.ComplexNameProperty, complexName);
            LoadProperty<bool>(info, DrasaVex.Domain.Security.TaxPayer.Info.TaxPayerInfo.IsUseInRoleProperty, false);
            // Needs TaxPayerType to hold a value, since .Value on a null nullable throws.
            LoadProperty<TaxPayerTypeEnum>(info, DrasaVex.Domain.Security.TaxPayer.Info.TaxPayerInfo.TaxPayerTypeValueProperty, (TaxPayerTypeEnum)dto.TaxPayerType.Value);

            return info;
        }
    }
}
