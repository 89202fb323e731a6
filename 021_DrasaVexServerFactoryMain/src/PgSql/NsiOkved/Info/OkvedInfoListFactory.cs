/*
 * Builds read-only OkvedInfoList collections from the OKVED table in two ways: one overload loads
 * every row ordered by Code with all six fields, and the other loads only rows whose Code equals
 * the argument, with just Id, Code and Name. Both unlock the list, query inside a context-manager
 * scope, map rows with LoadProperty, and lock the list again before returning it.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiOkved.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkved.Info
{
    public class OkvedInfoListFactory : ObjectFactory
    {
        public OkvedInfoList Fetch() {
            OkvedInfoList objOkvedInfoList = new OkvedInfoList();
            // Items can only be added while the list is writable, so it is switched back to
            // read-only only after the loop.
            SetIsReadOnly(objOkvedInfoList, false);

            List<B2NNsiOkved> okvedDtoList;
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The query is materialized with ToList before the using block ends, so the
                // mapping below needs no open context.
                okvedDtoList = dbContextManager
                    .DbContext
                    .B2NNsiOkved
                    .OrderBy(o=>o.Code)
                    .ToList();
            }

            OkvedInfo objOkvedInfo ;
            foreach (B2NNsiOkved okvedDto in okvedDtoList)
            {
                objOkvedInfo = new OkvedInfo();
                LoadProperty(objOkvedInfo, OkvedInfo.IdProperty, okvedDto.Id);
                LoadProperty(objOkvedInfo, OkvedInfo.CodeProperty, okvedDto.Code);
                LoadProperty(objOkvedInfo, OkvedInfo.NameProperty, okvedDto.Name);
                LoadProperty(objOkvedInfo, OkvedInfo.DescriptionProperty, okvedDto.Description);
                LoadProperty(objOkvedInfo, OkvedInfo.DivCodeProperty, okvedDto.DivCode);
                LoadProperty(objOkvedInfo, OkvedInfo.SubDivCodeProperty, okvedDto.SubdivCode);
                objOkvedInfoList.Add(objOkvedInfo);
            }

            SetIsReadOnly(objOkvedInfoList, true);
            return objOkvedInfoList;
        }

        public OkvedInfoList Fetch(string code)
        {
            OkvedInfoList objOkvedInfoList = new OkvedInfoList();
            SetIsReadOnly(objOkvedInfoList, false);

            List<B2NNsiOkved> okvedDtoList;
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // This is an exact match, so a code with no rows gives an empty read-only list
                // rather than null, and every row sharing the code is returned.
                okvedDtoList = dbContextManager.DbContext.B2NNsiOkved.Where(o => o.Code == code).ToList();
            }

            OkvedInfo objOkvedInfo;
            foreach(B2NNsiOkved okvedDto in okvedDtoList)
            {
                objOkvedInfo = new OkvedInfo();
                // Only three properties are loaded here, so Description, DivCode and SubDivCode
                // keep their defaults.
                LoadProperty(objOkvedInfo, OkvedInfo.IdProperty, okvedDto.Id);
                LoadProperty(objOkvedInfo, OkvedInfo.CodeProperty, okvedDto.Code);
                LoadProperty(objOkvedInfo, OkvedInfo.NameProperty, okvedDto.Name);
                objOkvedInfoList.Add(objOkvedInfo);
            }

            SetIsReadOnly(objOkvedInfoList, true);
            return objOkvedInfoList;
        }
    }
}
