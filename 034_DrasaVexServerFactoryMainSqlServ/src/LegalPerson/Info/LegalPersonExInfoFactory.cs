/*
 * Fills a LegalPersonExInfo with the extra attributes of one legal person for the single extension
 * kind named in the criteria. The kind selects which table is queried: bank, insurance, foreign
 * organisation representation or budget organisation. Only the first row matching the legal person
 * id in that table is used. All reads happen inside one context scope, and the object is returned
 * without any child fetches.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Info {
	using System.Data.Entity;
	using System.Linq;
	using Csla;
	using Csla.Data.EF6;
	using Csla.Server;
	using DrasaVex.Domain.LegalPerson.Criteria;
	using DrasaVex.Domain.LegalPerson.Info;
	using DrasaVex.Server.Factory.Main.SqlServer.Util;

	public class LegalPersonExInfoFactory: ObjectFactory {

		[RunLocal]
		public LegalPersonExInfo Fetch(LegalPersonExCriteria aCriteria) {
			var obj = new LegalPersonExInfo();
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
				// The id and the extension type are loaded before the switch, so they are set even
				// when no matching extension row exists.
				LoadProperty(obj, LegalPersonExInfo.LegalPersonIdProperty, aCriteria.LegalPersonID);
				LoadProperty(obj, LegalPersonExInfo.ExTypeProperty, aCriteria.ExType);
				// An ExType with no case here, or a matching case whose query finds no row, leaves
				// every extension property at its default, so the result holds only the id and the
				// type.
				switch (aCriteria.ExType) {
					case LegalPersonExType.Bank:
						var bankDto = (from b in ctx.DbContext.B2NBank
									   where b.LegalPersonId == aCriteria.LegalPersonID
									   select b).FirstOrDefault();
						if (bankDto != null){
							LoadProperty(obj, LegalPersonExInfo.BankRegNumberProperty, bankDto.RegNumber);
							LoadProperty(obj, LegalPersonExInfo.BankBikProperty, bankDto.Bik);
							LoadProperty(obj, LegalPersonExInfo.BankMfoProperty, bankDto.Mfo);
							LoadProperty(obj, LegalPersonExInfo.BankReportReceiverProperty, bankDto.ReportReceiver);
						}
						break;
					case LegalPersonExType.Insurance:
						var insurDto = (from b in ctx.DbContext.B2NInsurance
									   where b.LegalPersonId == aCriteria.LegalPersonID
									   select b).FirstOrDefault();
						if (insurDto != null){
							LoadProperty(obj, LegalPersonExInfo.InsurEgrssdNumberProperty, insurDto.RegNumber);
						}
						break;
					case LegalPersonExType.ForeignOrgRepresentation:
						// Both country ids are passed through ServerUtils.SrvDenull<int> before
						// loading, while the name, code and address are copied as stored.
						var foreDto = (from b in ctx.DbContext.B2NForeignOrgRep where b.LegalPersonId == aCriteria.LegalPersonID select b).FirstOrDefault();
						if (foreDto != null) {
							LoadProperty(obj, LegalPersonExInfo.ForeignOrgNameProperty, foreDto.OrgName);
							LoadProperty(obj, LegalPersonExInfo.ForeignTpCodeProperty, foreDto.ForeignTpCode);
							LoadProperty(obj, LegalPersonExInfo.ForeignRegCountryIdProperty, ServerUtils.SrvDenull<int>(foreDto.RegCountryId));
							LoadProperty(obj, LegalPersonExInfo.ForeignRegCountryAddressProperty, foreDto.RegCountryAddress);
							LoadProperty(obj, LegalPersonExInfo.ForeignLocCountryIdProperty, ServerUtils.SrvDenull<int>(foreDto.LocationCountryId));
						}
						break;
					case LegalPersonExType.BudgetOrg:
						var budDto = (from b in ctx.DbContext.B2NBudgetOrg where b.LegalPersonId == aCriteria.LegalPersonID select b).FirstOrDefault();
						if (budDto != null) {
							LoadProperty(obj, LegalPersonExInfo.BudgRbsNameProperty, budDto.RbsName);
							LoadProperty(obj, LegalPersonExInfo.BudgRbsCodeProperty, budDto.RbsCode);
						}
						break;
				}
			}
			return obj;
		}
	}
}
