/*
 * Persists a new branch office. Update is the CSLA data portal entry point, and it only inserts:
 * deleting or editing a saved record throws NotSupportedException. InsertObject saves the branch's
 * tax payer and gives the object an id if it has none. It then adds a row that links the subject
 * of the branch's legal person to the subject of the head organisation's tax payer, all through
 * the shared DbContext.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.BranchOffice.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Interfaces;

namespace DrasaVex.Server.Factory.Main.PgSql.BranchOffice.Edit
{
    public class BranchOfficeEditFactory : ObjectFactory
    {
        [RunLocal]
        public BranchOfficeEdit Update(BranchOfficeEdit obj)
        {
            // A deleted object that was never saved needs no database work, so it falls through to
            // the final return unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                 using (BypassPropertyChecks(obj))
                {
                    throw new NotSupportedException();
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);
                // MarkOld clears the new and dirty flags, so the object reports itself as
                // persisted after the insert.
                MarkOld(obj);
            }
            else
                if (obj.IsDirty)
                    using (BypassPropertyChecks(obj))
                        throw new NotSupportedException();
                return obj;
        }
        private void InsertObject(BranchOfficeEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                    // The tax payer is saved first and the returned instance is stored back,
                    // because ChildId below is read from that tax payer's legal person.
                    LoadProperty(obj, BranchOfficeEdit.TaxPayerProperty, obj.TaxPayer.Save());

                    // Создание планового id родительской сущности
                    if (obj.Id == Guid.Empty) LoadProperty(obj, BranchOfficeEdit.IdProperty, Guid.NewGuid());

                    // NB! В схеме инфраструктуры так же вводится Id отсутствующее в доменной модели 
                    var backoffice = new B2NBranchOffice();
                    // в схеме инфраструктуры в качестве минимума для создания экземляра сущности помимо ключа указаны ссылки на ассоциации.
                    backoffice.Id = obj.Id;
                    backoffice.ChildId = ((ILegalPersonTaxPayer)obj.TaxPayer).GetLegalPerson().SubjectId;
                    //получаем Id субъекта головной организации по Id её налогоплательщика
                    backoffice.ParentId = ctx.DbContext.B2NTaxPayer.FirstOrDefault(tp => tp.Id == obj.HeadTaxPayerId).SubjectId;
                    ctx.DbContext.B2NBranchOffice.Add(backoffice);
                    // SaveChanges runs only when RefCount is 1, meaning this call opened the named
                    // context; if a caller already holds the same manager, that caller does the
                    // saving.
                    if (ctx.RefCount == 1)
                        ctx.DbContext.SaveChanges();
            }
        }
    }
}
