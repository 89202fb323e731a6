/*
 * Lists who may sign for one tax payer: its employees as type 1 and its envoys as type 2, plus
 * those of its head organisation that are marked to show in branches. Fetch reads both kinds
 * through one EF6 context. A shared local add builds each SignerInfo and attaches a warrant
 * matching the signer's subject, origin and the requested receiver. The list is writable only
 * while it is being filled, and it is returned read-only.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Signers.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Signers.Info
{
    /// <summary> Who may sign for a tax payer: its officers (type 1) and representative organisations (type 2), with the head's ones shown
    /// in branches, each with its active warrant for the receiver (twin of 021's). </summary>
    public class SignerInfoListFactory : ObjectFactory
    {
        public SignerInfoList Fetch(Domain.Signers.Criteria.SignersCriteria criteria)
        {
            var list = new SignerInfoList();
            SetIsReadOnly(list, false);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var c = ctx.DbContext;
                // The head is the parent in a branch row that names the tax payer as child;
                // without such a row headId is Guid.Empty.
                var headId = c.B2NBranchOffice.Where(b => b.ChildId == criteria.TaxPayerId).Select(b => (Guid?)b.ParentId).FirstOrDefault() ?? Guid.Empty;
                byte receiver = (byte)criteria.DocFormReceiver;
                Action<Guid, int, Guid?, string, Guid, Guid?> add = (id, type, envoyId, name, subjectId, originId) =>
                {
                    var info = new SignerInfo();
                    LoadProperty(info, SignerInfo.IdProperty, id);
                    LoadProperty(info, SignerInfo.TypeProperty, type);
                    // An employee with no envoy record leaves EnvoyId unset.
                    if (envoyId.HasValue) LoadProperty(info, SignerInfo.EnvoyIdProperty, envoyId.Value);
                    LoadProperty(info, SignerInfo.NameProperty, name);
                    // The first active match wins; with none, the warrant name and id stay unset.
                    var warrant = c.B2NWarrant.FirstOrDefault(f => f.SubjectId == subjectId && f.IsActive && f.OriginSubjectId == originId && f.ContoraType == receiver);
                    if (warrant != null)
                    {
                        LoadProperty(info, SignerInfo.WarrantNameProperty, warrant.Caption);
                        LoadProperty(info, SignerInfo.WarrantIdProperty, warrant.Id);
                    }
                    list.Add(info);
                };
                // Type 2 skips employees and type 1 skips envoys; any other value lists both.
                if (criteria.Type != 2)
                    foreach (var e in c.B2NEmployee.Include(e => e.B2NPrivatePerson.B2NSubject).Include(e => e.B2NEnvoy)
                        .Where(w => w.EmployerId == criteria.TaxPayerId || (w.EmployerId == headId && w.ShowInBranches == true)).ToList())
                        add(e.Id, 1, e.B2NEnvoy.Select(v => (Guid?)v.Id).FirstOrDefault(), e.B2NPrivatePerson.B2NSubject.FullName, e.B2NPrivatePerson.B2NSubject.Id, e.EmployerId);
                // Envoys show their short name unless it is blank, else the full name, and their
                // warrant origin is the envoy's EmployeeId.
                if (criteria.Type != 1)
                    foreach (var v in c.B2NEnvoy.Include(s => s.B2NSubject_SubjectId).Where(w => w.B2NSubject_SubjectId.Type == (int)DrasaVex.Domain.Enums.SubjectType.Envoy
                        && (w.PrincipalId == criteria.TaxPayerId || (w.PrincipalId == headId && w.ShowInBranches == true))).ToList())
                        add(v.Id, 2, v.Id, string.IsNullOrWhiteSpace(v.B2NSubject_SubjectId.ShortName) ? v.B2NSubject_SubjectId.FullName : v.B2NSubject_SubjectId.ShortName,
                            v.B2NSubject_SubjectId.Id, v.EmployeeId);
            }
            SetIsReadOnly(list, true);
            return list;
        }
    }
}
