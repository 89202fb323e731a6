/*
 * Loads the warrant named by cmd.WarrantId and throws if it does not exist. It then sets IsActive
 * to true on that warrant and to false on every other warrant with the same subject and origin,
 * the command's ContoraType and a compatible employee. All of it is saved in one SaveChanges.
 */
using System;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command
{
    /// <summary> Makes the warrant the active one among those of the same subject, origin, kind (and employee). </summary>
    public class MakeActiveWarrantCommandFactory : ObjectFactory
    {
        public MakeActiveWarrantCommand Execute(MakeActiveWarrantCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var warrant = ctx.DbContext.B2NWarrant.FirstOrDefault(w => w.Id == cmd.WarrantId);
                if (warrant == null) throw new InvalidOperationException("Доверенность не найдена.");
                byte kind = (byte)cmd.ContoraType;
                // The employee test passes when either warrant has no employee; the kind is taken
                // from the command, not from the warrant itself.
                foreach (var w in ctx.DbContext.B2NWarrant.Where(w => w.SubjectId == warrant.SubjectId && w.OriginSubjectId == warrant.OriginSubjectId
                    && w.ContoraType == kind && (!w.EmployeeId.HasValue || !warrant.EmployeeId.HasValue || w.EmployeeId == warrant.EmployeeId)).ToList())
                    w.IsActive = w.Id == warrant.Id;
                // Covers the case where the warrant's own ContoraType differs from the command's,
                // so the loop did not reach it.
                warrant.IsActive = true;
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
