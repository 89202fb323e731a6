/*
 * Changes a tax payer's type by id and makes sure the legal person on the same subject has a row
 * in the table for the new type. Four type values get such a row: foreign org rep, budget,
 * insurance and credit (bank). All reads and staged changes go through one EF6 context from
 * DbContextManager. They are written together by one SaveChanges call, and the command object is
 * handed back as received.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Command
{
    /// <summary>
    /// Смена вида налогоплательщика с налогом в воздухе
    /// </summary>
    public class ChangeTaxPayerTypeInTheAirCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public ChangeTaxPayerTypeInTheAirCommand Execute(ChangeTaxPayerTypeInTheAirCommand obj)
        {

            // The manager is keyed by the "B2PgDbContext" name. Everything up to SaveChanges uses
            // this one context, so the type change and any new row are written in the same save.
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                B2NTaxPayer taxpayer = dbContextManager
                                .DbContext
                                .B2NTaxPayer.FirstOrDefault(f => f.Id == obj.Id);

                // The legal person is matched through the tax payer's SubjectId, not through the
                // tax payer id.
                B2NLegalPerson legalperson = dbContextManager
                                .DbContext
                                .B2NLegalPerson.FirstOrDefault(f => f.SubjectId == taxpayer.SubjectId);

                // Смена их типа в инфокарточке
                if (taxpayer != null)
                {
                    // The enum is cast to short for the entity property. The change is only
                    // tracked here and reaches the database at SaveChanges.
                    taxpayer.TaxPayerType = (short)obj.Type;
                }

                // Only the type-specific row is added. Rows made for an earlier type are left in
                // place, so switching from Budget to Credit keeps the budget row and adds a bank
                // row.
                if (obj.Type == TaxPayerTypeEnum.ForeignOrgRep)
                {
                    // The existence check stops this code from adding a second row when the same
                    // type is set again for the same legal person.
                    var exist = dbContextManager.DbContext.B2NForeignOrgRep.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exist)
                    {
                        var b = new B2NForeignOrgRep()
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id
                        };
                        dbContextManager.DbContext.B2NForeignOrgRep.Add(b);
                    }
                }
                else if (obj.Type == TaxPayerTypeEnum.Budget)
                {
                    var exist = dbContextManager.DbContext.B2NBudgetOrg.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exist)
                    {
                        var b = new B2NBudgetOrg()
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id
                        };
                        dbContextManager.DbContext.B2NBudgetOrg.Add(b);
                    }
                }
                else if (obj.Type == TaxPayerTypeEnum.Insurance)
                {
                    var exist = dbContextManager.DbContext.B2NInsurance.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exist)
                    {
                        var b = new B2NInsurance()
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id
                        };
                        dbContextManager.DbContext.B2NInsurance.Add(b);
                    }
                }
                else if (obj.Type == TaxPayerTypeEnum.Credit)
                {
                    var exist = dbContextManager.DbContext.B2NBank.Any(a => a.LegalPersonId == legalperson.Id);
                    if (!exist)
                    {
                        var b = new B2NBank()
                        {
                            Id = Guid.NewGuid(),
                            LegalPersonId = legalperson.Id
                        };
                        dbContextManager.DbContext.B2NBank.Add(b);
                    }
                }

                // Writes the new type and any row added above in one call.
                var result = dbContextManager.DbContext.SaveChanges();
            }
            // The same command instance is returned, and this method does not change it.
            return obj;            
        }
    }
}
