/*
 * Changes a tax payer's type. For four of the types, it also makes sure the tax payer's legal
 * person has a row in the table that matches the new type. All lookups, the type change and any
 * insert go through one EF6 context. They are written by a single SaveChanges at the end, so
 * nothing is saved until every step has run. Rows that already exist are left as they are, so
 * running the command again adds no duplicates.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TaxPayer.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command
{
    public class ChangeTaxPayerTypeInTheAirCommandFactory : ObjectFactory
    {
        public ChangeTaxPayerTypeInTheAirCommand Execute(ChangeTaxPayerTypeInTheAirCommand obj)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                B2NTaxPayer taxpayer = ctx.DbContext.B2NTaxPayer.FirstOrDefault(f => f.Id == obj.Id);
                // The legal person is found through the tax payer's SubjectId. Every row added
                // below is keyed by this legal person's Id.
                B2NLegalPerson legalperson =
                    ctx.DbContext.B2NLegalPerson.FirstOrDefault(f => f.SubjectId == taxpayer.SubjectId);

                // The column is a nullable short, so the enum's numeric value is what gets stored.
                if (taxpayer != null)
                    taxpayer.TaxPayerType = (short?) obj.Type;

                // Each branch checks LegalPersonId before adding a row with a new Guid. Any type
                // other than these four only changes TaxPayerType.
                if (obj.Type == TaxPayerTypeEnum.ForeignOrgRep)
                {
                    bool exists = ctx.DbContext.B2NForeignOrgRep.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exists)
                    {
                        var dto = new B2NForeignOrgRep
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id,
                        };

                        ctx.DbContext.B2NForeignOrgRep.Add(dto);
                    }
                }
                else if (obj.Type == TaxPayerTypeEnum.Budget)
                {
                    bool exists = ctx.DbContext.B2NBudgetOrg.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exists)
                    {
                        var dto = new B2NBudgetOrg
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id,
                        };

                        ctx.DbContext.B2NBudgetOrg.Add(dto);
                    }
                }
                else if (obj.Type == TaxPayerTypeEnum.Insurance)
                {
                    bool exists = ctx.DbContext.B2NInsurance.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exists)
                    {
                        var dto = new B2NInsurance
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id,
                        };

                        ctx.DbContext.B2NInsurance.Add(dto);
                    }
                }
                else if (obj.Type == TaxPayerTypeEnum.Credit)
                {
                    bool exists = ctx.DbContext.B2NBank.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exists)
                    {
                        var dto = new B2NBank
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id,
                        };

                        ctx.DbContext.B2NBank.Add(dto);
                    }
                }

                // Saves the type change and any added row together.
                ctx.DbContext.SaveChanges();
            }

            return obj;
        }
    }
}
