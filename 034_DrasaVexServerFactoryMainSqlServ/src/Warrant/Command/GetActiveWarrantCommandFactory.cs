/*
 * Looks up the active warrant for a command whose Subject id is either an envoy or an employee.
 * The id is first resolved to a subject id, and then the first active warrant with matching
 * filters is taken. Its id is written back to the command, or null when there is none.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command
{
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using Domain.Warrant.Command;
    using System.Linq;
    using System;

    public class GetActiveWarrantCommandFactory : ObjectFactory
    {
        [RunLocal]
        public GetActiveWarrantCommand Execute(GetActiveWarrantCommand obj)
        {
            // The incoming id is only a starting value; both branches below replace it with the
            // resolved subject id before the warrant query uses it.
            Guid subj = obj.Subject;

            Guid? res = null;

            using (DbContextManager<B2SqlDbContext> dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // With IsEnvoy the id is read as an envoy key and resolved through the envoy's
                // linked subject. Otherwise it is read as an employee key and resolved through
                // that employee's private person.
                if (obj.IsEnvoy)
                {
                    var envoy =
                        dbContextManager.DbContext.B2NEnvoy.FirstOrDefault(f => f.Id == obj.Subject);
                    subj = envoy.B2NSubject_SubjectId.Id;
                }
                else
                {
                    var employee =
                        dbContextManager.DbContext.B2NEmployee.FirstOrDefault(f => f.Id == obj.Subject);
                    subj = employee.B2NPrivatePerson.SubjectId;
                }

                // PrincipalId is an optional filter. With no value, any origin subject matches;
                // with a value X, only warrants whose OriginSubjectId equals X qualify.
                // ContoraType always has to match, compared as a byte.
                var warrant =
                    dbContextManager.DbContext.B2NWarrant.FirstOrDefault(
                        f => f.SubjectId == subj && f.IsActive && (!obj.PrincipalId.HasValue || f.OriginSubjectId == obj.PrincipalId.Value) && f.ContoraType == (byte)obj.ContoraType);
                if (warrant != null)
                {
                    res = warrant.Id;
                }
            }
            obj.WarrantId = res;
            return obj;
        }
    }
}
