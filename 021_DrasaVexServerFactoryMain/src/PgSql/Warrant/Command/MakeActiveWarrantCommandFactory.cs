using System;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Command
{
    /// <summary>
    /// Makes the warrant the active one of its group (same subject, principal, operator type and employee, warrants
    /// without an employee belonging to every employee's group, as DeleteWarrantCommandFactory groups them).
    /// </summary>
    public class MakeActiveWarrantCommandFactory : ObjectFactory
    {
        public MakeActiveWarrantCommand Execute(MakeActiveWarrantCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                var warrant = ctx.DbContext.B2NWarrant.FirstOrDefault(w => w.Id == cmd.WarrantId);
                if (warrant == null)
                    throw new InvalidOperationException("Доверенность не найдена.");
                short cType = (short)cmd.ContoraType;
                var group = ctx.DbContext.B2NWarrant.Where(w => w.Subjectid == warrant.Subjectid
                    && w.OriginSubjectId == warrant.OriginSubjectId && w.ContoraType == cType
                    && (!w.EmployeeId.HasValue || !warrant.EmployeeId.HasValue || w.EmployeeId == warrant.EmployeeId));
                foreach (var w in group.ToList())
                    w.IsActive = w.Id == warrant.Id;
                warrant.IsActive = true;
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
