/*
 * Saves and loads envoy objects. Update chooses the action from the CSLA state flags: a deleted
 * existing object goes to Delete by SubjectId, a new one is inserted through the CreateEnvoy
 * stored procedure inside an ADO.NET transaction, and a dirty one is updated through Entity
 * Framework. After each action the state flags are reset so the next save takes the right branch.
 * Fetch loads an envoy with its subject and principal and rebuilds the editable object.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Envoy.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Envoy.Edit
{
    public partial class EnvoyEditFactory
        : ObjectFactory
    {
        [RunLocal]
        public EnvoyEdit Update(EnvoyEdit obj)
        {
            // A deleted object that is still new has no database row, so nothing is done and its
            // flags are left as they are.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets persistence code set properties without triggering
                    // property rules or authorization.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.SubjectId);
                    }
                    // MarkNew records that no database row backs the object any more.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // MarkOld clears the new and dirty flags, so the next save goes to the update
                // branch.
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
            return obj;
        }

        private void InsertObject(EnvoyEdit obj)
        {
            using (var mgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = new SqlCommand("CreateEnvoy", mgr.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = mgr.Transaction;
                    // The generated Id is written back to the object, so it keeps the same key
                    // after the insert.
                    if (obj.Id == Guid.Empty) obj.Id = Guid.NewGuid();
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@INN", SqlDbType.VarChar, 12).Value = obj.Subject.Inn;
                    cmd.Parameters.Add("@KPP", SqlDbType.VarChar, 9).Value = obj.Subject.Kpp;
                    // The single Name value is sent as both the short and the full name, and the
                    // subject type is always Envoy.
                    cmd.Parameters.Add("@SHORT_NAME", SqlDbType.VarChar, 500).Value = obj.Subject.Name;
                    cmd.Parameters.Add("@Type", SqlDbType.SmallInt).Value = SubjectType.Envoy;
                    cmd.Parameters.Add("@FULL_NAME", SqlDbType.VarChar, 500).Value = obj.Subject.Name;
                    
                    cmd.Parameters.Add("@ENVOY_CERT_ID", SqlDbType.UniqueIdentifier).Value = obj.EnvoyCertId;
                    cmd.Parameters.Add("@PRINCIPAL_ID", SqlDbType.UniqueIdentifier).Value = obj.PrincipalId;
                    cmd.Parameters.Add("@SHOW_IN_BRANCHES", SqlDbType.Bit).Value = obj.ShowInBranches;
                    // A missing EmployeeId must be sent as DBNull, because ADO.NET treats a
                    // parameter whose Value is null as not supplied.
                    if (!obj.EmployeeId.HasValue)
                        cmd.Parameters.Add("@EMPLOYEE_ID", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
                    else
                        cmd.Parameters.Add("@EMPLOYEE_ID", SqlDbType.UniqueIdentifier).Value = obj.EmployeeId;

                    cmd.ExecuteNonQuery();
                    // Commit runs only if ExecuteNonQuery succeeds; an exception leaves the
                    // manager without committing.
                    mgr.Commit();
                }
            }
        }

        /// <summary>
        /// Only the subject's names, INN and KPP and the envoy's ShowInBranches flag are saved; the
        /// certificate, principal and employee links are never changed here. A row that is not
        /// found is skipped without an error.
        /// </summary>
        private void UpdateObject(EnvoyEdit obj)
        {
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var subject = context.DbContext.B2NSubject.FirstOrDefault(f => f.Id == obj.SubjectId);
                if (subject != null)
                {
                    subject.FullName = obj.Subject.Name;
                    subject.ShortName = obj.Subject.Name;
                    subject.Inn = obj.Subject.Inn;
                    subject.Kpp = obj.Subject.Kpp;
                }

                var envoy = context.DbContext.B2NEnvoy.FirstOrDefault(f => f.Id == obj.Id);
                if (envoy != null)
                {
                    envoy.ShowInBranches = obj.ShowInBranches;
                }

                context.DbContext.SaveChanges();
            }
        }


        /// <summary>
        /// Returns null when no envoy has this Id. The Include calls load both subjects before the
        /// context is disposed, because they are read after the using block.
        /// </summary>
        public EnvoyEdit Fetch(Guid id)
        {
            EnvoyEdit resultOjb = null;
            B2NEnvoy dto;

            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dto = context.DbContext.B2NEnvoy
                             .Include(e=>e.B2NSubject_SubjectId)
                             .Include(e=>e.B2NSubject_PrincipalId)
                             .FirstOrDefault(f => f.Id == id);
            }

            if (dto != null)
            {
                resultOjb = new EnvoyEdit();
                LoadProperty(resultOjb, EnvoyEdit.IdProperty, dto.Id);
                LoadProperty(resultOjb, EnvoyEdit.PrincipalIdProperty, dto.PrincipalId);
                LoadProperty(resultOjb, EnvoyEdit.EnvoyCertIdProperty, dto.EnvoyCertId);
                LoadProperty(resultOjb, EnvoyEdit.SubjectIdProperty, dto.SubjectId);
                LoadProperty(resultOjb, EnvoyEdit.ShowInBranchesProperty, dto.ShowInBranches);
                LoadProperty(resultOjb, EnvoyEdit.EmployeeIdProperty, dto.EmployeeId);

                // When the subject navigation is missing, the Subject property is left unset.
                if (dto.B2NSubject_SubjectId != null)
                {
                var subject = new Domain.Subject.Edit.SubjectEdit
                {
                    Id = dto.B2NSubject_SubjectId.Id,
                    Inn = dto.B2NSubject_SubjectId.Inn,
                    Kpp = dto.B2NSubject_SubjectId.Kpp,
                    Name = dto.B2NSubject_SubjectId.ShortName,
                    Type = (SubjectType) (int) dto.B2NSubject_SubjectId.Type
                };

                LoadProperty(resultOjb, EnvoyEdit.SubjectProperty, subject);
                }
                // Marked old so that a later save updates the row instead of inserting it again.
                MarkOld(resultOjb);
            }

            return resultOjb;
        }
    }
}
