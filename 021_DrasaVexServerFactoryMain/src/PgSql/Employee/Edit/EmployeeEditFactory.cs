/*
 * Loads, creates and saves EmployeeEdit objects through CSLA object factories against the
 * PostgreSQL EF6 context. Update picks Delete, InsertObject or UpdateObject from the object's
 * state and then resets its new/old flags. Inserting may first save the attached private person,
 * and it adds an envoy row that links the person's subject to the employer. Each write opens the
 * named context through DbContextManager and saves only when it is the outermost user, so it can
 * join a caller's unit of work. Saving a chief executive clears that flag on the employer's other
 * employees.
 */
using System;
using Csla;
using Csla.Server;

using DrasaVex.Domain.Employee.Edit;

using Csla.Data.EF6;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.PrivatePerson.Edit;
using System.Text;

namespace DrasaVex.Server.Factory.Main.PgSql.Employee.Edit
{
    public partial class EmployeeEditFactory : ObjectFactory
    {
        // DataPortal.Create without criteria: a new employee with a new private person, address and identity card.
        [RunLocal]
        public EmployeeEdit Create()
        {
            // Each of the four new objects gets its own Guid here, so a new employee arrives with
            // its person, address and identity card already linked.
            var e = new EmployeeEdit();
            LoadProperty(e, EmployeeEdit.IdProperty, Guid.NewGuid());
            var pp = DataPortal.Create<PrivatePersonEdit>();
            pp.Id = Guid.NewGuid();
            var address = DataPortal.Create<DrasaVex.Domain.Address.Edit.AddressEdit>();
            address.Id = Guid.NewGuid();
            pp.Address = address;
            var idCard = DataPortal.Create<DrasaVex.Domain.Certificate.Edit.CertificateEdit>();
            idCard.Id = Guid.NewGuid();
            pp.IdentityCard = idCard;
            LoadProperty(e, EmployeeEdit.PrivatePersonProperty, pp);
            return e;
        }

        [RunLocal]
        public EmployeeEdit Update(EmployeeEdit obj)
        {
            // A deleted object that was never stored needs no database work and is returned
            // unchanged. A stored one is removed and then marked new, since it no longer has a
            // row.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the factory read and set properties without
                    // authorization and rule checks.
                    using (BypassPropertyChecks(obj))
                    {
                        this.Delete(obj.Id);
                    }
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    this.InsertObject(obj);
                }
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    this.UpdateObject(obj);
                }
                MarkOld(obj);
            }
            return obj;
        }

        /// <summary>
        /// Copies the editable fields onto the existing row, and EmployerId and BeginDate keep
        /// their stored values. If no row has the id, nothing is changed, but the save still runs.
        /// </summary>
        private void UpdateObject(EmployeeEdit obj)
        {
            using (var managerDispose = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var emp = managerDispose.DbContext
                                        .B2NEmployee
                                        .FirstOrDefault(f => f.Id == obj.Id);

                if (emp != null)
                {
                    emp.PositionId = obj.PositionId;
                    emp.PrivatePersonId = obj.PrivatePersonId;
                    emp.Phone = obj.Phone;
                    emp.Email = obj.Email;
                    emp.Fax = obj.Fax;

                    emp.IsChiefExecutive = obj.IsChiefExecutive;
                    emp.ShowInBranches = obj.ShowInBranches;

                    // Makes this employee the employer's only chief executive by clearing the flag
                    // on the others, and those changes are saved together with this row.
                    if (obj.IsChiefExecutive)
                    {
                        foreach (var e in managerDispose.DbContext.B2NEmployee.Where(w => w.EmployerId == emp.EmployerId && w.IsChiefExecutive && w.Id != emp.Id))
                            e.IsChiefExecutive = false;
                    }
                }

                if (managerDispose.RefCount == 1)
                    managerDispose.DbContext.SaveChanges();
            }
        }

        private void InsertObject(EmployeeEdit obj)
        {
            using (var managerDispose = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // An empty id means the person has no row yet, so it is saved first. Save returns
                // a new instance, which replaces the old one so that its id can be copied.
                if (obj.PrivatePersonId == Guid.Empty)
                {
                    obj.PrivatePerson = obj.PrivatePerson.Save();
                    obj.PrivatePersonId = obj.PrivatePerson.Id;
                }
                // BeginDate is the server's current date, not a value taken from the object.
                managerDispose.DbContext.B2NEmployee.Add(new B2NEmployee
                {
                    Id = obj.Id,
                    PositionId = obj.PositionId,
                    PrivatePersonId = obj.PrivatePersonId,
                    EmployerId = obj.EmployerSubjectId,
                    Phone = obj.Phone,
                    Email = obj.Email,
                    Fax = obj.Fax,
                    IsChiefExecutive = obj.IsChiefExecutive,
                    ShowInBranches = obj.ShowInBranches,
                    BeginDate = DateTime.Today,
                });
                //Create Envoy for this subject
                managerDispose.DbContext.B2NEnvoy.Add(new B2NEnvoy
                {
                    Id = Guid.NewGuid(),
                    SubjectId = obj.PrivatePerson.SubjectId,
                    PrincipalId = obj.EmployerSubjectId,
                    EmployeeId = obj.Id,
                });

                if (obj.IsChiefExecutive)
                {
                    // This query reads the database, where the new row does not exist until
                    // SaveChanges, so it finds only other employees; the id check excludes the new
                    // row as well.
                    foreach (var e in managerDispose.DbContext.B2NEmployee.Where(w => w.EmployerId == obj.EmployerSubjectId && w.IsChiefExecutive && w.Id != obj.Id))
                        e.IsChiefExecutive = false;
                }

                if (managerDispose.RefCount == 1)
                    managerDispose.DbContext.SaveChanges();
            }
        }

        public EmployeeEdit Fetch(Guid id)
        {
            EmployeeEdit employeeEdit = null;
            B2NEmployee b2NEmployee;
            // The Include calls load the employer subject and the person's subject in the same
            // query, so both can be read after the context is disposed.
            using (var managerDispose = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                b2NEmployee = managerDispose.DbContext.B2NEmployee
                    .Include(e => e.B2NPrivatePerson.B2NSubject)
                    .Include(e => e.B2NSubject)
                    .FirstOrDefault(e => e.Id == id);
            // When no row matches, the method returns null instead of throwing.
            if (b2NEmployee != null)
            {
                employeeEdit = new EmployeeEdit();
                LoadProperty(employeeEdit, EmployeeEdit.IdProperty, b2NEmployee.Id);
                LoadProperty(employeeEdit, EmployeeEdit.EmployerSubjectIdProperty, b2NEmployee.EmployerId);
                LoadProperty(employeeEdit, EmployeeEdit.FaxProperty, b2NEmployee.Fax);
                LoadProperty(employeeEdit, EmployeeEdit.IsChiefExecutiveProperty, b2NEmployee.IsChiefExecutive);
                LoadProperty(employeeEdit, EmployeeEdit.PhoneProperty, b2NEmployee.Phone);
                LoadProperty(employeeEdit, EmployeeEdit.EmailProperty, b2NEmployee.Email);
                LoadProperty(employeeEdit, EmployeeEdit.PositionIdProperty, b2NEmployee.PositionId);
                LoadProperty(employeeEdit, EmployeeEdit.ShowInBranchesProperty, b2NEmployee.ShowInBranches);

                // Load EmployerName
                var sb = new StringBuilder();
                // The employer name is the Inn, then "/" and the Kpp, then a space and the full
                // name, with the short name used when the full name is blank. For example, Inn
                // "77", Kpp "01" and FullName "Alpha" give "77/01 Alpha"; an empty Inn with Kpp
                // "01" gives "/01 Alpha".
                if (!string.IsNullOrEmpty(b2NEmployee.B2NSubject.Inn))
                    sb.Append(b2NEmployee.B2NSubject.Inn);
                if (!string.IsNullOrEmpty(b2NEmployee.B2NSubject.Kpp))
                {
                    sb.Append("/");
                    sb.Append(b2NEmployee.B2NSubject.Kpp);
                }
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(string.IsNullOrWhiteSpace(b2NEmployee.B2NSubject.FullName) ? b2NEmployee.B2NSubject.ShortName : b2NEmployee.B2NSubject.FullName);

                LoadProperty(employeeEdit, EmployeeEdit.EmployerNameProperty, sb.ToString());
                // Load EmployeeName
                sb.Clear();
                if (!string.IsNullOrEmpty(b2NEmployee.B2NPrivatePerson.B2NSubject.Inn))
                    sb.Append(b2NEmployee.B2NPrivatePerson.B2NSubject.Inn);
                // The employee name is the Inn and a space before the full name, or only the full
                // name when the Inn is empty.
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(b2NEmployee.B2NPrivatePerson.B2NSubject.FullName);

                LoadProperty(employeeEdit, EmployeeEdit.EmployeeNameProperty, sb.ToString());

                LoadProperty(employeeEdit, EmployeeEdit.PrivatePersonIdProperty, b2NEmployee.PrivatePersonId);
                // The private person is loaded by a separate data portal fetch, not from the
                // included navigation property.
                LoadProperty(employeeEdit, EmployeeEdit.PrivatePersonProperty, DataPortal.Fetch<PrivatePersonEdit>(b2NEmployee.PrivatePersonId));

                // MarkOld flags the object as existing and unchanged, so the loads above do not
                // count as edits.
                MarkOld(employeeEdit);
            }
            return employeeEdit;
        }

        /// <summary>Removes the B2NEmployee row (saved now unless an outer context manager saves it).</summary>
        public void Delete(Guid id)
        {
            // Find checks the context's tracked rows before it queries, and an id with no row is
            // ignored without an error.
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var row = ctx.DbContext.B2NEmployee.Find(id);
                if (row != null)
                {
                    ctx.DbContext.B2NEmployee.Remove(row);
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
        }
    }
}
