/*
 * Builds a LegalPersonExInfo for one legal person that holds only the extra attributes for the
 * requested type. It opens the "B2PgDbContext" manager, copies the criteria's id and type onto the
 * result, and then the switch picks one table: bank, insurance, foreign organisation
 * representative or budget organisation. The first row found there for that legal person has its
 * fields copied into the matching properties. If no row is found, or the type has none of the four
 * cases, the result carries only the id and type.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql.Util;

namespace DrasaVex.Server.Factory.Main.PgSql.LegalPerson.Info
{
    /// <summary>
    /// Фабрика информации ограниченного состава дополнительных реквизитов юридического лица
    /// </summary>
    public class LegalPersonExInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Загрузка определенных дополнительных реквизитов по идентификатору юридического лица и типу
        /// </summary>
        /// <param name="aCriteria">Критерии фильтрации дополнительных реквизитов</param>
        /// <returns>Объект дополнительных реквизитов юр. лица</returns>
        [RunLocal]
        public LegalPersonExInfo Fetch (LegalPersonExCriteria aCriteria)
        {
            var result = new LegalPersonExInfo();
            using (var dbm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The id and type are loaded before any query, so they are present even when the
                // switch finds nothing.
                LoadProperty<Guid>(result, LegalPersonExInfo.LegalPersonIdProperty, aCriteria.LegalPersonID);
                LoadProperty<LegalPersonExType>(result, LegalPersonExInfo.ExTypeProperty, aCriteria.ExType);



                switch(aCriteria.ExType)
                {
                    // банк
                    case LegalPersonExType._Bank:

						// Only the first bank row tied to this legal person is read; when there is
						// none, every bank property stays at its default.
						var bnk = 
							dbm.DbContext
							.B2NBank
							.FirstOrDefault (a => a.LegalPersonId == aCriteria.LegalPersonID);
                        if (bnk != null)
                        {
						
	                        LoadProperty<string>(result, LegalPersonExInfo.BankRegNumberProperty, bnk.RegNumber);
							LoadProperty<string>(result, LegalPersonExInfo.BankBikProperty, bnk.Bik);
							LoadProperty<string>(result, LegalPersonExInfo.BankMfoProperty, bnk.Mfo);
							LoadProperty<string>(result, LegalPersonExInfo.BankReportReceiverProperty, bnk.ReportReceiver);

                        }

						break;
                    // страхование
					case LegalPersonExType._Insurance:

						// For insurance only the registration number is taken, and it is stored as
						// the EGRSSD number property.
						var ins = 
							dbm.DbContext
							.B2NInsurance
							.FirstOrDefault (a => a.LegalPersonId == aCriteria.LegalPersonID);
						if (ins != null)
						{

							LoadProperty<string>(result, LegalPersonExInfo.InsurEgrssdNumberProperty, ins.RegNumber);
						
						}

						break;
                    // нерезиденты
					case LegalPersonExType._ForeignOrgRep:

						var fdrg = 
							dbm.DbContext
							.B2NForeignOrgRep
							.FirstOrDefault (a => a.LegalPersonId == aCriteria.LegalPersonID);
						if (fdrg != null)
						{

							LoadProperty<string>(result, LegalPersonExInfo.ForeignOrgNameProperty, fdrg.OrgName);
						    LoadProperty<string>(result, LegalPersonExInfo.ForeignTpCodeProperty, fdrg.ForeignTpCode);
						    // The registration and location country ids go through SrvDenull so
						    // they can be stored in the int properties.
						    LoadProperty<int>(result, LegalPersonExInfo.ForeignRegCountryIdProperty, fdrg.RegCountryId.SrvDenull<int>());
							LoadProperty<string>(result, LegalPersonExInfo.ForeignRegCountryAddressProperty, fdrg.RegCountryAddress);
							LoadProperty<int>(result, LegalPersonExInfo.ForeignLocCountryIdProperty, fdrg.LocationCountryId.SrvDenull<int>());

						}

						break;
                    // бюджетники
					case LegalPersonExType._BudgetOrganization:

						var budg = 
							dbm.DbContext
							.B2NBudgetOrg
							.FirstOrDefault (a => a.LegalPersonId == aCriteria.LegalPersonID);
						if (budg != null)
						{

							LoadProperty<string>(result, LegalPersonExInfo.BudgRbsNameProperty, budg.RbsName);
							LoadProperty<string>(result, LegalPersonExInfo.BudgRbsCodeProperty, budg.RbsCode);

						}

						break;

                }
            }
            // Every value has already been copied into the result, so returning it after the
            // context manager is disposed needs no further database access.
            return result;
        }
    }
}
