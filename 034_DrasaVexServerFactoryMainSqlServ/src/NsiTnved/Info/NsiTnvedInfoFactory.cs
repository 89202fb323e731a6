/*
 * Loads the whole TNVED table sorted by id into a list of Tnved children and stores it on a new
 * NsiTnvedInfo, which is writable only during that load.
 */
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiTnved.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiTnved.Info
{
    public class NsiTnvedInfoFactory : Csla.Server.ObjectFactory
    {
        public NsiTnvedInfo Fetch()
        {
            NsiTnvedInfo result = new NsiTnvedInfo();
            SetIsReadOnly(result, false);
            List<B2NNsiTnved> dtoList;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Unlike the other classifier lists, this one is sorted by Id, not by Code.
                dtoList = ctx.DbContext.B2NNsiTnved.OrderBy(o => o.Id).ToList();
            }
            List<Tnved> data = new List<Tnved>();
            foreach (B2NNsiTnved dto in dtoList)
            {
                var child = new Tnved();
                child.Code = dto.Code;
                child.Id = dto.Id;
                child.Name = dto.Name;
                // A missing ParentId becomes 0, so top-level rows report parent 0 instead of null.
                child.ParentId = dto.ParentId.HasValue ? dto.ParentId.Value : 0;
                child.RowType = dto.RowType;
                data.Add(child);
            }
            LoadProperty(result, NsiTnvedInfo.TnvedProperty, data);
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
