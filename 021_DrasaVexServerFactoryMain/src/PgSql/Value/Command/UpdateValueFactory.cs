/*
 * Upserts a key-value pair in B2NValues. The row whose DataKey matches the command's Key gets its
 * DataValue replaced; if there is none, a new row is added. The same command object is returned.
 */
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Value.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Value.Command 
{
	/// <summary>UpdateValue command factory.</summary>
	internal class UpdateValueFactory : ObjectFactory 
	{
        #region Factory Methods

        public UpdateValue Execute(UpdateValue cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dto = ctx.DbContext.B2NValues.FirstOrDefault(o => o.DataKey == cmd.Key);
                if (dto == null)
                {
                    ctx.DbContext.B2NValues.Add(new B2NValues() { DataKey = cmd.Key, DataValue = cmd.Value });
                }
                else
                    dto.DataValue = cmd.Value;
                // Unlike SubjectEditFactory, this save ignores RefCount, so it also writes any
                // pending changes from an enclosing shared context.
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }

		#endregion
	}
}
