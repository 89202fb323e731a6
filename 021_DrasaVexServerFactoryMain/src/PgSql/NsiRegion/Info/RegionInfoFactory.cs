/*
 * Looks up one region and turns it into a RegionInfo, either by Id or by Code, with a prefix match
 * on ShortName as the fallback. Both lookups hand the row, or null, to LoadFromDto, so a region
 * that is not found yields null instead of an exception.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiRegion.Info
{
    public class RegionInfoFactory : ObjectFactory
    {
        //Производим выборку данных из БД по id региона
        public RegionInfo Fetch(int aID)
        {
            B2NNsiRegion regionDto = null;

            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                regionDto = dbContextManager.DbContext.B2NNsiRegion.FirstOrDefault(a => a.Id == aID);
            }

            // regionDto is null when no row has this Id, and LoadFromDto passes that null through.
            RegionInfo objInfo = LoadFromDto(regionDto);

            return objInfo;
        }

        //Загрузка данных из dto в Info
        private RegionInfo LoadFromDto(B2NNsiRegion aDto)
        {
            if (aDto == null)
                return null;

            RegionInfo objInfo = new RegionInfo();
            LoadProperty(objInfo, RegionInfo.IdProperty, aDto.Id);
            LoadProperty(objInfo, RegionInfo.CodeProperty, aDto.Code);
            LoadProperty(objInfo, RegionInfo.FullNameProperty, aDto.FullName);
            LoadProperty(objInfo, RegionInfo.ShortNameProperty, aDto.ShortName);
            LoadProperty(objInfo, RegionInfo.AbbrevProperty, aDto.Abbrev);
            LoadProperty(objInfo, RegionInfo.OrderNumProperty, aDto.OrderNum);
            // The display text here is ShortName and Abbrev joined by a space, which differs from
            // the Code-and-FullName text that RegionInfoListFactory builds for its list items.
            LoadProperty(objInfo, RegionInfo.CodeAndNameProperty, $"{aDto.ShortName} { aDto.Abbrev}");
            return objInfo;
        }

        //Производим выборку данных из БД по коду региона
        public RegionInfo Fetch(string code)
        {
            B2NNsiRegion objRegion = null;

            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                objRegion = dbContextManager
                    .DbContext
                    .B2NNsiRegion
                    .FirstOrDefault(a => a.Code == code);

                if (objRegion == null) //это для того случая, когда в параметр метода передается код, конкретного муниципалитета
                {
                    // The fallback picks a region whose ShortName is the start of the given code;
                    // the query has no ordering, so if several regions match, the database decides
                    // which one comes back.
                    objRegion = dbContextManager.DbContext.B2NNsiRegion.
                        FirstOrDefault(a => code.StartsWith(a.ShortName));
                }
            }
            return LoadFromDto(objRegion);
        }
    }
}
