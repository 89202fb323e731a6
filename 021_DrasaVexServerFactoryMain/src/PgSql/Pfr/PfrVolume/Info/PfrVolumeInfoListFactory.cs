/*
 * Reads every B2NPfrVolume row whose DocId equals the criteria's DocumentId from the database
 * chosen by criteria.BaseName. It returns them as a read-only list of PfrVolumeInfo items carrying
 * Id, DocId and Code.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.Pfr.PfrVolume.Info
{
    using System.Collections.Generic;
    using System.Linq;
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using DrasaVex.Domain.Pfr.PfrVolume;
    using DrasaVex.Domain.Pfr.PfrVolume.Info;
    using DrasaVex.Domain.Pfr.PfrVolume.Criteria;
    using DrasaVex.Server.Factory.Main.PgSql;
    using DrasaVex.Server.Factory.Main.PgSql.Util;
    using DrasaVex.Server.Factory.Main.PgSqlServer;

    public class PfrVolumeInfoListFactory : ObjectFactory
        {
            [RunLocal]
            public PfrVolumeInfoList Fetch(PfrVolumeCriteria criteria)
            {
                var result = new PfrVolumeInfoList();
                // The list is unlocked only while it is filled and is locked again before it is
                // returned, so callers always get a read-only list.
                SetIsReadOnly(result, false);
                var connectionString = ServerUtils.GetConnectionString(criteria.BaseName);
                List<DrasaVex.Server.Factory.Main.PgSqlServer.B2NPfrVolume> dtoList;
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager(connectionString))
                {
                    // ToList runs the query while the context is still open. The entities are
                    // copied into info objects only after the context is released.
                    dtoList = (from n in ctx.DbContext.B2NPfrVolume where n.DocId == criteria.DocumentId select n).ToList();
                }

                // When no rows match, the result is an empty list that is still read-only.
                foreach (var dto in dtoList) 
                {
                    var info = new PfrVolumeInfo();
                    LoadProperty(info, PfrVolumeInfo.IdProperty, dto.Id);
                    LoadProperty(info, PfrVolumeInfo.DocIdProperty, dto.DocId);
                    LoadProperty(info, PfrVolumeInfo.CodeProperty, dto.Code);
                    result.Add(info);
                }
                
                SetIsReadOnly(result, true);
                return result;
            }
        }
}
