/*
 * Reads all TN VED rows ordered by Id, copies each row into a plain Tnved object, and stores the
 * list in a single NsiTnvedInfo property. The object is unlocked for the load and locked again
 * before it is returned.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiTnved.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiTnved.Info
{
    public class NsiTnvedInfoFactory : ObjectFactory
    {

        public NsiTnvedInfo Fetch()
        {
            NsiTnvedInfo info = new NsiTnvedInfo();
            SetIsReadOnly(info, false);

            List<B2NNsiTnved> tnvedDtoList;
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The query is materialized inside the using block, so the context can be released
                // before mapping.
                tnvedDtoList = dbContextManager.DbContext.B2NNsiTnved.OrderBy(o => o.Id).ToList();
            }

            List<Tnved> tnvedList = new List<Tnved>();
            Tnved objTnved;
            foreach (B2NNsiTnved tnvedDto in tnvedDtoList)
            {
                objTnved = new Tnved();
                objTnved.Code = tnvedDto.Code;
                objTnved.Id = tnvedDto.Id;
                objTnved.Name = tnvedDto.Name;
                // A null Parentid becomes 0, so top-level rows carry ParentId 0, and a row whose
                // stored Parentid is 0 looks the same.
                objTnved.ParentId = tnvedDto.Parentid.HasValue ? tnvedDto.Parentid.Value : 0;
                objTnved.RowType = tnvedDto.Rowtype;
                tnvedList.Add(objTnved);
            }

            LoadProperty(info, NsiTnvedInfo.TnvedProperty, tnvedList);

            SetIsReadOnly(info, true);
            return info;
        }
    }
}
