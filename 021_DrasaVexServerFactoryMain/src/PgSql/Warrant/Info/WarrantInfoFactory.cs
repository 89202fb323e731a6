/*
 * Fills a read-only WarrantInfo with a warrant's id, caption, guid, number and type from the
 * B2NWarrant table. One overload takes the first warrant that matches a set of criteria, and the
 * other looks a warrant up by id. Both return an object with default values when nothing matches.
 */
using Csla;
using System;
using System.Linq;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Certificate;
using DrasaVex.Domain.Warrant.Info;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Info
{
    public class WarrantInfoFactory : ObjectFactory
    {

        /// <summary>
        /// Получение доверенности по представителю
        /// </summary>
        /// <param name="criteria">критерии доверенности</param>
        /// <returns>инстанс доверенности</returns>
        [RunLocal]
        public WarrantInfo Fetch(WarrantInfoCriteria criteria)
        {
            var obj = new WarrantInfo();
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // OriginSubjectId must equal RepresentId, and the subject id and active flag must
                // match exactly. A warrant with no EmployeeId matches any criteria employee, and a
                // DocFormReceiver of 0 turns off the ContoraType filter. For example, criteria
                // with DocFormReceiver 0 and EmployeeId X match a warrant whose EmployeeId is null
                // or X, with any ContoraType. No ordering is applied, so when several warrants
                // match, whichever one the database returns first is used.
                var doverennost = dbCtx.DbContext.B2NWarrant.FirstOrDefault(f => f.OriginSubjectId == criteria.RepresentId &&
                        f.Subjectid == criteria.SubjectId && f.IsActive == criteria.IsActive && (!f.EmployeeId.HasValue ||
                                 f.EmployeeId == criteria.EmployeeId) && (f.ContoraType == criteria.DocFormReceiver ||
                                 criteria.DocFormReceiver == 0));

                if (doverennost != null)
                {
                    LoadProperty(obj, WarrantInfo.IdProperty, doverennost.Id);
                    LoadProperty(obj, WarrantInfo.TitNameProperty, doverennost.Caption);
                    LoadProperty(obj, WarrantInfo.WarrantGuidProperty, doverennost.WarrantGuid);
                    LoadProperty(obj, WarrantInfo.NumberProperty, doverennost.WrntNumber);
                    // The explicit cast converts the stored WarrantType to the Int32 that the info
                    // property holds.
                    LoadProperty(obj, WarrantInfo.WarrantTypeProperty, (Int32)doverennost.WarrantType);
                }
            }
            // When no warrant matches, a new WarrantInfo with default values is returned instead
            // of null, so callers must check its contents.
            return obj;
        }

        /// <summary>
        /// Получение доверенности по идентификатору
        /// </summary>
        /// <param name="warantId">идентификатор доверенности</param>
        /// <returns>инстанс доверенности</returns>
        [RunLocal]
        public WarrantInfo Fetch(Guid warantId)
        {
            var obj = new WarrantInfo();
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The lookup uses only the primary id and ignores the active flag, employee and
                // ContoraType filters of the criteria overload.
                var warant = dbCtx.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == warantId);
                if (warant != null)
                {
                    LoadProperty(obj, WarrantInfo.IdProperty, warant.Id);
                    LoadProperty(obj, WarrantInfo.TitNameProperty, warant.Caption);
                    LoadProperty(obj, WarrantInfo.WarrantGuidProperty, warant.WarrantGuid);
                    LoadProperty(obj, WarrantInfo.NumberProperty, warant.WrntNumber);
                    LoadProperty(obj, WarrantInfo.WarrantTypeProperty, (Int32)warant.WarrantType);
                }
            }
            return obj;
        }
    }
}
