/*
 * Deletes an employee and the records tied to it, all through one shared EF6 context, so every
 * removal is saved in a single SaveChanges. Envoys and warrants of the employee go first, then the
 * employee row. The private person, its subject, home address and identity card are removed last,
 * and only when no other employee or taxpayer still uses that person.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.Employee.Command;

using Csla.Data.EF6;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Warrant.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Employee.Command
{
    public class DeleteEmployeeCommandFactory : ObjectFactory
    {
        public DeleteEmployeeCommand Execute(DeleteEmployeeCommand cmd)
        {
            using (var managerDispose = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var emp = managerDispose.DbContext.B2NEmployee.FirstOrDefault(f => f.Id == cmd.Id);
                var pp = managerDispose.DbContext.B2NPrivatePerson.FirstOrDefault(f => f.Id == emp.PrivatePersonId);
                var subj = managerDispose.DbContext.B2NSubject.FirstOrDefault(f => f.Id == pp.SubjectId);
                var addr = managerDispose.DbContext.B2NAddress.FirstOrDefault(f => f.Id == pp.HomeAdressId);
                var cert = managerDispose.DbContext.B2NCertificate.FirstOrDefault(f => f.Id == pp.IdentityCardId);

                // The envoys matched are those where the person's subject acts for the employer,
                // either for this employee or for no employee at all.
                var dbenv = managerDispose.DbContext.B2NEnvoy.Where(w => w.SubjectId == pp.SubjectId && w.PrincipalId == emp.EmployerId && (w.EmployeeId == null|| w.EmployeeId.Value == emp.Id)).ToList();
                foreach (var envoy in dbenv)
                    managerDispose.DbContext.B2NEnvoy.Remove(envoy);
                // ToList reads all of the employee's warrant rows before any delete call runs.
                foreach (var warr in managerDispose.DbContext.B2NWarrant.Where(w => w.EmployeeId == emp.Id).ToList())
                    DeleteWarrantCommand.Execute(warr.Id);

                managerDispose.DbContext.B2NEmployee.Remove(emp);

                // These queries go to the database, where the employee row still exists until
                // SaveChanges, so the current employee is excluded by id. Any other employee of
                // the same person, or a taxpayer on its subject, keeps the person.
                var anyEmployee = managerDispose.DbContext.B2NEmployee.Any(e => e.PrivatePersonId == pp.Id && e.Id != emp.Id)
                                    || managerDispose.DbContext.B2NTaxPayer.Any(e => e.SubjectId == pp.SubjectId);
                var anyWrntAddress = managerDispose.DbContext.B2NWrntSubject.Any(e => e.Addressid == pp.HomeAdressId);
                var anyWrntCert = managerDispose.DbContext.B2NWrntSubject.Any(e => e.Passportid == pp.IdentityCardId);
                if (!anyEmployee)
                {
                    managerDispose.DbContext.B2NPrivatePerson.Remove(pp);

                    // The address and the certificate are kept while a B2NWrntSubject row still
                    // points at them.
                    if (!anyWrntAddress) managerDispose.DbContext.B2NAddress.Remove(addr);
                    if (!anyWrntCert) managerDispose.DbContext.B2NCertificate.Remove(cert);

                    managerDispose.DbContext.B2NSubject.Remove(subj);
                }

                // Only the outermost manager saves; a caller that opened the same named context
                // earlier owns the save.
                if (managerDispose.RefCount == 1)
                    managerDispose.DbContext.SaveChanges();
            }

            return cmd;
        }
    }
}
