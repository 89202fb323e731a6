using Csla;
using Csla.Server;
using DrasaVex.Domain.BranchOffice.Info;
using System;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;
using System.Linq;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.LegalPerson.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.BranchOffice.Info
{
    public class BranchOfficeInfoFactory : ObjectFactory
    {
        [RunLocal]
        public BranchOfficeInfo Fetch(Guid subjectId)
        {
            // Read-only info object for one branch office, keyed by the branch's own subject id.
            BranchOfficeInfo infoObj = new BranchOfficeInfo();
            // Read-only must be lifted while properties load and restored before returning.
            SetIsReadOnly(infoObj, false);

            B2NBranchOffice ent;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // загружаем отдел компании по id его собственного субъекта
                ent = ctx.DbContext.B2NBranchOffice.Include(b => b.Child).FirstOrDefault(a => a.ChildId == subjectId);
                
            }
            // With no matching row the object is returned empty rather than null.
            if (ent != null)
            {
                LoadProperty(infoObj, BranchOfficeInfo.IdProperty, ent.Id);
                LoadProperty(infoObj, BranchOfficeInfo.ParentIdProperty, ent.ParentId);
                LoadProperty(infoObj, BranchOfficeInfo.ChildIdProperty, ent.ChildId);
                LoadProperty(infoObj, BranchOfficeInfo.KppProperty, ent.Child.Kpp); //берем КПП юридического лица отдела компании, т.к. стандартно у компаний и  у ее отделов (филиалов) КПП указывается одинаковый.

                //выполняем стандартный синхронный вызов DataPortal, получаем Info-объект родительской компании прямо внутри Fetch-операции нашего филиала 
                LoadProperty<LegalPersonInfo>(infoObj, BranchOfficeInfo.HeadLpProperty, DataPortal.Fetch<LegalPersonInfo>(new LegalPersonBySubjectID(ent.ParentId)));
              
            }
            // Restored on both paths, so callers always receive a read-only object.
            SetIsReadOnly(infoObj, true);
            return infoObj;
        }
    }
}
