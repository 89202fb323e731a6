/*
 * Creates, saves and loads EmployeeEdit objects on the server side of the CSLA data portal. Create
 * builds a new employee graph in memory and touches no database. Update picks a path from the
 * object's IsDeleted, IsNew and IsDirty flags: Delete, InsertObject or UpdateObject. The insert
 * and update paths call stored procedures through a SqlConnection/SqlTransaction manager named
 * "B2SqlDbContext". Fetch reads the employee row with Entity Framework through a DbContextManager
 * of the same name, builds display names for the employer and the employee, and loads the private
 * person through a separate data-portal fetch.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Server.Factory.Main.SqlServer;

namespace DrasaVex.Server.Factory.Main.SqlServer.Employee.Edit
{
    public partial class EmployeeEditFactory : ObjectFactory
    {
        // DataPortal.Create without criteria: a new employee with a new private person, address and identity card.
        [RunLocal]
        public EmployeeEdit Create()
        {
            var e = new EmployeeEdit();
            // LoadProperty sets the read-only Id without running rules or raising change events;
            // the child objects below get their ids through their public setters instead.
            LoadProperty(e, EmployeeEdit.IdProperty, Guid.NewGuid());
            var pp = DataPortal.Create<PrivatePersonEdit>();
            pp.Id = Guid.NewGuid();
            var address = DataPortal.Create<DrasaVex.Domain.Address.Edit.AddressEdit>();
            address.Id = Guid.NewGuid();
            pp.Address = address;
            var idCard = DataPortal.Create<DrasaVex.Domain.Certificate.Edit.CertificateEdit>();
            idCard.Id = Guid.NewGuid();
            pp.IdentityCard = idCard;
            // The whole person, address and identity-card graph is attached before returning, so
            // callers always get a non-null PrivatePerson.
            LoadProperty(e, EmployeeEdit.PrivatePersonProperty, pp);
            return e;
        }

        [RunLocalAttribute()]
        public EmployeeEdit Update(EmployeeEdit obj)
        {
            // A deleted object that is also new was never stored, so no call is made and it is
            // returned unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the row is gone, the object is flagged as new again, which matches it
                    // no longer having a database row.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // MarkOld clears the new and dirty flags, so the next save of the same instance
                // takes the update branch instead of inserting again.
                MarkOld(obj);
            }
            else
            if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }
            // An old object that is not dirty skips all branches and is returned without any
            // database call.
            return obj;
        }

        /// <summary>
        /// Sends the stored procedure UpdateEmployee the id, position, private person, contact
        /// fields and both flags; unlike the insert, it sends no employer or date parameters.
        /// </summary>
        private void UpdateObject(EmployeeEdit obj)
        {
            // The manager gives the connection and transaction the command must use; if
            // ExecuteNonQuery throws, Commit is skipped and the using block disposes the manager.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = new SqlCommand("UpdateEmployee", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // SqlClient refuses to run a command on a connection with a pending local
                    // transaction unless the command is enlisted in it.
                    cmd.Transaction = ctx.Transaction;

                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@POSITION_ID", SqlDbType.UniqueIdentifier).Value = obj.PositionId;
                    cmd.Parameters.Add("@PRIVATE_PERSON_ID", SqlDbType.UniqueIdentifier).Value = obj.PrivatePersonId;
                    
                    cmd.Parameters.Add("@PHONE", SqlDbType.VarChar, 100).Value = obj.Phone;

                    // A null parameter value is not sent as SQL NULL by SqlClient, so a missing
                    // email is passed as DBNull.Value.
                    if (obj.Email != null)
                        cmd.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = obj.Email;
                    else
                        cmd.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = DBNull.Value;

                    cmd.Parameters.Add("@FAX", SqlDbType.VarChar, 100).Value = obj.Fax;
                    cmd.Parameters.Add("@IS_CHIEF_EXECUTIVE", SqlDbType.Bit).Value = obj.IsChiefExecutive;

                    cmd.Parameters.Add("@SHOW_IN_BRANCHES", SqlDbType.Bit).Value = obj.ShowInBranches;
                    
                    cmd.ExecuteNonQuery();
                    ctx.Commit();
                }
            }
        }

        /// <summary>
        /// Sends the stored procedure CreateEmployee a new employee row; when the private person
        /// has no id yet, it is saved first so the employee row can reference it.
        /// </summary>
        private void InsertObject(EmployeeEdit obj)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = new SqlCommand("CreateEmployee", ctx.Connection))
                {
                    // CSLA Save returns a new instance, so the result replaces the old
                    // PrivatePerson reference and carries the saved state.
                    if(obj.PrivatePersonId == Guid.Empty)
                        obj.PrivatePerson = obj.PrivatePerson.Save();
                    
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = ctx.Transaction;

                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@POSITION_ID", SqlDbType.UniqueIdentifier).Value = obj.PositionId;
                    // Example: PrivatePersonId is Guid.Empty for an object from Create, so the id
                    // of the person just saved (the Guid assigned in Create) is sent instead.
                    cmd.Parameters.Add("@PRIVATE_PERSON_ID", SqlDbType.UniqueIdentifier).Value = obj.PrivatePersonId == Guid.Empty ? obj.PrivatePerson.Id : obj.PrivatePersonId;
                    cmd.Parameters.Add("@EMPLOYER_ID", SqlDbType.UniqueIdentifier).Value = obj.EmployerSubjectId;
                    cmd.Parameters.Add("@PHONE", SqlDbType.VarChar, 100).Value = obj.Phone;

                    if (obj.Email != null)
                        cmd.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = obj.Email;
                    else
                        cmd.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = DBNull.Value;

                    cmd.Parameters.Add("@FAX", SqlDbType.VarChar, 100).Value = obj.Fax;
                    cmd.Parameters.Add("@IS_CHIEF_EXECUTIVE", SqlDbType.Bit).Value = obj.IsChiefExecutive;

                    cmd.Parameters.Add("@SHOW_IN_BRANCHES", SqlDbType.Bit).Value = obj.ShowInBranches;
                    
                    // The insert sends no position name and no end date, and starts the employment
                    // at today's date with the time set to midnight.
                    cmd.Parameters.Add("@POSITION_NAME", SqlDbType.VarChar, 100).Value = DBNull.Value;
                    cmd.Parameters.Add("@BEGIN_DATE", SqlDbType.DateTime).Value = DateTime.Today;
                    cmd.Parameters.Add("@END_DATE", SqlDbType.DateTime).Value = DBNull.Value;
                    cmd.ExecuteNonQuery();
                    ctx.Commit();
                }
            }
        }

        /// <summary>
        /// Returns null when no employee row has the given id; otherwise returns an old, non-dirty
        /// object.
        /// </summary>
        public EmployeeEdit Fetch(Guid id)
        {
            EmployeeEdit employee = null;
            B2NEmployee dto;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Both subjects are included in the same query because the name building below
                // reads them after the context is disposed.
                dto = ctx.DbContext.B2NEmployee
                    .Include(e => e.B2NPrivatePerson.B2NSubject)
                    .Include(e => e.B2NSubject)
                    .FirstOrDefault(e => e.Id == id);
            }

            if (dto != null)
            {
                employee = new EmployeeEdit();
                LoadProperty(employee, EmployeeEdit.IdProperty, dto.Id);
                LoadProperty(employee, EmployeeEdit.EmployerSubjectIdProperty, dto.EmployerId);
                LoadProperty(employee, EmployeeEdit.FaxProperty, dto.Fax);
                LoadProperty(employee, EmployeeEdit.IsChiefExecutiveProperty, dto.IsChiefExecutive);
                LoadProperty(employee, EmployeeEdit.PhoneProperty, dto.Phone);
                LoadProperty(employee, EmployeeEdit.EmailProperty, dto.Email);
                LoadProperty(employee, EmployeeEdit.PositionIdProperty, dto.PositionId);
                LoadProperty(employee, EmployeeEdit.ShowInBranchesProperty, dto.ShowInBranches);

                // Employer name is "Inn/Kpp Name" with empty parts dropped; example: Inn "123",
                // Kpp "45", FullName "X" gives "123/45 X", and an empty Inn with Kpp "45" gives
                // "/45 X".
                StringBuilder employerNameBuilder = new StringBuilder();
                if (!string.IsNullOrEmpty(dto.B2NSubject.Inn))
                {
                    employerNameBuilder.Append(dto.B2NSubject.Inn);
                }
                if (!string.IsNullOrEmpty(dto.B2NSubject.Kpp))
                {
                    employerNameBuilder.Append("/");
                    employerNameBuilder.Append(dto.B2NSubject.Kpp);
                }
                if (employerNameBuilder.Length > 0)
                {
                    employerNameBuilder.Append(" ");
                }
                // FullName is used unless it is null or whitespace, in which case ShortName is
                // used.
                employerNameBuilder.Append(string.IsNullOrWhiteSpace(dto.B2NSubject.FullName) ? dto.B2NSubject.ShortName : dto.B2NSubject.FullName);
                LoadProperty(employee, EmployeeEdit.EmployerNameProperty, employerNameBuilder.ToString());

                // Employee name is the person's Inn, a space, then FullName; with no Inn it is
                // FullName alone, and there is no ShortName fallback.
                StringBuilder employeeNameBuilder = new StringBuilder();
                if (!string.IsNullOrEmpty(dto.B2NPrivatePerson.B2NSubject.Inn))
                {
                    employeeNameBuilder.Append(dto.B2NPrivatePerson.B2NSubject.Inn);
                }
                if (employeeNameBuilder.Length > 0)
                {
                    employeeNameBuilder.Append(" ");
                }
                employeeNameBuilder.Append(dto.B2NPrivatePerson.B2NSubject.FullName);

                LoadProperty(employee, EmployeeEdit.EmployeeNameProperty, employeeNameBuilder.ToString());
                LoadProperty(employee, EmployeeEdit.PrivatePersonIdProperty, dto.PrivatePersonId);

                // The private person is loaded by a separate data-portal fetch, which runs its own
                // query after this context is closed.
                LoadProperty(employee, EmployeeEdit.PrivatePersonProperty, DataPortal.Fetch<PrivatePersonEdit>(dto.PrivatePersonId));
                // Marking the object old makes a later save go to the update branch of Update.
                MarkOld(employee);
            }

            return employee;
        }
    }
}
