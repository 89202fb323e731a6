/*
 * Each edit factory's deletion goes either to a shared row remover over the Entity Framework
 * context or to a domain delete command, keyed by the object's id. The shared remover and the
 * favourite update save only when their own call opened the context. Inside an outer unit of work,
 * the change is therefore written by the outer owner's save together with the rest. The file also
 * holds the document-form changer's insert and a count of matching person sheets in a document.
 */
using System;
using System.Linq;
using Csla.Data.EF6;

// The Delete(id) the edit factories call when a deleted object is saved: rows through the context, tax payers, streams and
// envoys through their delete commands (stored procedures DeleteTaxPayer, DeleteReportStream).
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    internal static class EditFactoryRows
    {
        /// <summary>
        /// set picks the DbSet from the context, so one method serves every table. Find looks the
        /// row up by key, including rows the context already tracks, and a missing row is ignored.
        /// </summary>
        internal static void Remove<T>(Func<B2SqlDbContext, System.Data.Entity.DbSet<T>> set, Guid id) where T : class
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var row = set(ctx.DbContext).Find(id);
                if (row != null)
                {
                    set(ctx.DbContext).Remove(row);
                    // RefCount 1 means this call created the context. When nested inside another
                    // manager, the outer owner saves, and the removal joins its changes.
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
        }
    }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.Address.Edit
{
    public partial class AddressEditFactory { private void Delete(Guid id) => EditFactoryRows.Remove(c => c.B2NAddress, id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.Employee.Edit
{
    public partial class EmployeeEditFactory { public void Delete(Guid id) => EditFactoryRows.Remove(c => c.B2NEmployee, id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Edit
{
    public partial class LegalPersonEditFactory { public void Delete(Guid id) => EditFactoryRows.Remove(c => c.B2NLegalPerson, id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Edit
{
    public partial class PrivatePersonEditFactory { private void Delete(Guid id) => EditFactoryRows.Remove(c => c.B2NPrivatePerson, id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.Envoy.Edit
{
    public partial class EnvoyEditFactory
    {
        /// <summary>
        /// A null subject id deletes nothing.
        /// </summary>
        private void Delete(Guid? subjectId)
        {
            if (subjectId.HasValue)
                DrasaVex.Domain.Envoy.Command.DeleteInvoyCommand.Execute(subjectId.Value);
        }
    }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Edit
{
    public partial class ReportStreamEditFactory { private void Delete(Guid id) => DrasaVex.Domain.ReportStream.Command.DeleteReportStreamCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.OsnoTaxPayer.Edit
{
    public partial class OsnoTaxPayerEditFactory { public void Delete(Guid id) => DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.UsnoTaxPayer.Edit
{
    public partial class UsnoTaxPayerEditFactory { public void Delete(Guid id) => DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.BudgetTaxPayer.Edit
{
    public partial class BudgetTaxPayerEditFactory { public void Delete(Guid id) => DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.ForeignOrgRepTaxPayer.Edit
{
    public partial class ForeignOrgRepTaxPayerEditFactory { public void Delete(Guid id) => DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.InsuranceTaxPayer.Edit
{
    public partial class InsuranceTaxPayerEditFactory { public void Delete(Guid id) => DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.NongovPfTaxPayer.Edit
{
    public partial class NongovPfTaxPayerEditFactory { public void Delete(Guid id) => DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.SelfEmployedTaxPayer.Edit
{
    public partial class SelfEmployedTaxPayerEditFactory { public void Delete(Guid id) => DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.Certificate.Edit
{
    public partial class CertificateEditFactory { private void Delete(Guid id) => EditFactoryRows.Remove(c => c.B2NCertificate, id); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Edit
{
    public partial class DocumentLightEditFactory { private void Delete(Guid id) => DrasaVex.Domain.Document.Command.DeleteDocumentCommand.Execute(id.ToString()); }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.Favorite.Edit
{
    public partial class FavoriteEditFactory
    {
        /// <summary>
        /// Copies every editable field onto the stored row. A missing row is ignored, and nothing
        /// is saved.
        /// </summary>
        private void UpdateObject(DrasaVex.Domain.Favorite.Edit.FavoriteEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var row = ctx.DbContext.B2NFavorite.Find(obj.Id);
                if (row == null) return;
                row.ItemId = obj.ItemId; row.ParentItemId = obj.ParentItemId; row.TaxPayerId = obj.TaxPayerId;
                row.NavigatorItemType = obj.NavigatorItemType; row.ParentNavItemType = obj.ParentNavItemType;
                row.ItemName = obj.ItemName; row.ItemFullName = obj.ItemFullName; row.ImageIndex = (short)obj.ImageIndex;
                row.ItemHashCode = obj.ItemHashCode; row.DocumentId = obj.DocumentId;
                // As in the shared remover, the save happens only when this call opened the
                // context.
                if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
            }
        }
    }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.DocForm.Changer
{
    // An item of the changer stands for a stored document: taking it off the list changes nothing stored, a new item
    // changes its document's form as an existing one does (saved by the list's Update).
    public partial class DocFormChangerEditListFactory
    {
        private void Delete() { }

        /// <summary>
        /// The manager opened here is passed to UpdateObject and disposed after it returns.
        /// </summary>
        private DrasaVex.Domain.DocForm.Changer.DocFormChangerEdit InsertObject(DrasaVex.Domain.DocForm.Changer.DocFormChangerEdit obj)
        {
            using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) UpdateObject(obj, man);
            return obj;
        }
    }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public partial class CheckInPFR
    {
        /// <summary>How many person sheets of the document carry the searched name (and INN, when given).</summary>
        public int Fetch()
        {
            // All sheets of the document are loaded first and matched in memory, because fio.eq is
            // a C# method that LINQ to Entities cannot turn into SQL. Null name parts compare as
            // empty strings, and a null or empty inn matches any Inn.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var subdocs = ctx.DbContext.B2NPfrSubdoc.Where(s => s.B2NPfrVolume.DocId == docID).ToList();
                return subdocs.Count(s => fio.eq(s.Surname ?? "", s.Name ?? "", s.Patronymic ?? "") && (string.IsNullOrEmpty(inn) || s.Inn == inn));
            }
        }
    }
}
