/*
 * Saves and loads one envoy together with its subject row through Entity Framework, driven by the
 * object's CSLA state. Update picks delete, insert or update from the state flags. InsertObject
 * and UpdateObject share a context manager and call SaveChanges only when they own it. Fetch
 * rebuilds an EnvoyEdit with its subject and marks it old, so the next save takes the update path.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Envoy.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Envoy.Edit
{
    public partial class EnvoyEditFactory : ObjectFactory
    {
        [RunLocal]
        public EnvoyEdit Update(EnvoyEdit obj)
        {
            // A deleted object that was never inserted needs no database work and is returned as
            // is.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.SubjectId);
                    }

                    // After the delete the object counts as new again, so saving it once more
                    // would insert fresh rows; this also happens when SubjectId is null and Delete
                    // did nothing.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // MarkOld clears the new and dirty flags, so a later save goes to UpdateObject
                // rather than inserting again.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }

            // An old object with no changes falls through every branch and comes back untouched.
            return obj;
        }

        private void InsertObject(EnvoyEdit obj)
        {
            using (var dbm = DbContextManager<B2PgDbContext>.GetManager())
            {
                //создание B2NSubject
                var subject = new B2NSubject()
                {
                    Id = Guid.NewGuid(),
                    Inn = obj.Subject.Inn,
                    Kpp = obj.Subject.Kpp,
                    ShortName = obj.Subject.Name,
                    FullName = obj.Subject.Name,
                    Type = 3
                };
                // Both ids are made here by Guid.NewGuid, so the envoy row can reference the
                // subject before SaveChanges and no generated key has to be read back.
                dbm.DbContext.B2NSubject.Add(subject);

                //создание B2NEnvoy
                var envoy = new B2NEnvoy()
                {
                    Id = Guid.NewGuid(),
                    PrincipalId = obj.PrincipalId,
                    SubjectId = subject.Id,
                };
                dbm.DbContext.B2NEnvoy.Add(envoy);

                // RefCount is 1 only when this call opened the context manager; when an outer
                // caller already holds it, the added rows stay pending until that caller saves.
                if (dbm.RefCount == 1)
                    dbm.DbContext.SaveChanges();

                LoadProperty(obj, EnvoyEdit.IdProperty, envoy.Id);
                LoadProperty(obj, EnvoyEdit.SubjectIdProperty, subject.Id);
            }
        }

        private void UpdateObject(EnvoyEdit obj)
        {
            using (var dbm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A missing subject or envoy row is skipped without error; only the columns set
                // below change, and PrincipalId is not updated here.
                var subject = dbm.DbContext.B2NSubject.FirstOrDefault(f => f.Id == obj.SubjectId);
                if (subject != null)
                {
                    subject.FullName = obj.Subject.Name;
                    subject.ShortName = obj.Subject.Name;
                    subject.Inn = obj.Subject.Inn;
                    subject.Kpp = obj.Subject.Kpp;
                }

                var envoy = dbm.DbContext.B2NEnvoy.FirstOrDefault(f => f.Id == obj.Id);
                if (envoy != null)
                {
                    // ShowInBranches is written only on update; InsertObject does not set it.
                    envoy.ShowInBranches = obj.ShowInBranches;
                }
                if (dbm.RefCount == 1)
                    dbm.DbContext.SaveChanges();
            }
        }

        public EnvoyEdit Fetch(Guid id)
        {
            EnvoyEdit res = null;

            using (var dbm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Subject and Principal are loaded eagerly because the subject is read after the
                // query; dto.Subject may be null.
                var dto =
                    dbm.DbContext.B2NEnvoy.Include(e => e.Subject).Include(e => e.Principal)
                    .FirstOrDefault(f => f.Id == id);
                // No matching row means Fetch returns null rather than an empty object.
                if (dto != null)
                {
                    res = new EnvoyEdit();
                    LoadProperty(res, EnvoyEdit.IdProperty, dto.Id);
                    LoadProperty(res, EnvoyEdit.PrincipalIdProperty, dto.PrincipalId);
                    LoadProperty(res, EnvoyEdit.EnvoyCertIdProperty, dto.EnvoyCertId);
                    LoadProperty(res, EnvoyEdit.SubjectIdProperty, dto.SubjectId);
                    LoadProperty(res, EnvoyEdit.ShowInBranchesProperty, dto.ShowInBranches);
                    LoadProperty(res, EnvoyEdit.EmployeeIdProperty, dto.EmployeeId);
                    
                    if (dto.Subject != null)
                    {
                    // The subject's Name is taken from ShortName, and the stored integer Type is
                    // cast straight to SubjectType.
                    var enSubject = new DrasaVex.Domain.Subject.Edit.SubjectEdit
                    {
                        Id = dto.Subject.Id,
                        Inn = dto.Subject.Inn,
                        Kpp = dto.Subject.Kpp,
                        Name = dto.Subject.ShortName,
                        Type = (Domain.Enums.SubjectType)dto.Subject.Type,
                    };

                    LoadProperty(res, EnvoyEdit.SubjectProperty, enSubject);
                    }

                    // Marking the result old makes a later Update choose UpdateObject, or the
                    // delete path once it is marked deleted.
                    MarkOld(res);
                }
            }

            return res;
        }

        /// <summary>Deletes the envoy of the subject with its warrants and subject, as DeleteInvoyCommand does.</summary>
        private void Delete(Guid? subjectId)
        {
            // A null SubjectId leaves the database unchanged.
            if (subjectId.HasValue)
                DrasaVex.Domain.Envoy.Command.DeleteInvoyCommand.Execute(subjectId.Value);
        }
    }
}
