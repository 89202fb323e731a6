/*
 * Loads a single RegionInfo by id or by code. Both Fetch overloads read at most one region record
 * and pass it to LoadFromDto, which returns null when nothing was found. Fetch(code) tries an
 * exact code match first and then falls back to a region whose short name begins the given string.
 */
using Csla.Data.EF6;
using System.Linq;
using DrasaVex.Domain.NsiRegion.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiRegion.Info
{
    public class RegionInfoFactory : Csla.Server.ObjectFactory
    {
        public RegionInfo Fetch(int aID)
        {
            B2NNsiRegion dto = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dto = ctx.DbContext.B2NNsiRegion.FirstOrDefault(a => a.Id == aID);
            }
            return LoadFromDto(dto);
        }

        private RegionInfo LoadFromDto(B2NNsiRegion aDto)
        {
            if (aDto == null) return null;
            var result = new RegionInfo();
            LoadProperty(result, RegionInfo.IdProperty, aDto.Id);
            LoadProperty(result, RegionInfo.CodeProperty, aDto.Code);
            LoadProperty(result, RegionInfo.FullNameProperty, aDto.FullName);
            LoadProperty(result, RegionInfo.ShortNameProperty, aDto.ShortName);
            LoadProperty(result, RegionInfo.AbbrevProperty, aDto.Abbrev);
            LoadProperty(result, RegionInfo.OrderNumProperty, aDto.OrderNum);
            // CodeAndName joins ShortName and Abbrev with a space and does not use the code:
            // ShortName "North" and Abbrev "reg" give "North reg".
            LoadProperty(result, RegionInfo.CodeAndNameProperty, string.Format("{0} {1}", aDto.ShortName, aDto.Abbrev));

            return result;
        }

        public RegionInfo Fetch(string code)
        {
            B2NNsiRegion dto = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dto = ctx.DbContext.B2NNsiRegion.FirstOrDefault(a => a.Code == code);
                if (dto == null)
                {
                    // This runs only when no code matched: code "North-2" finds a region whose
                    // ShortName is "North", and if several regions match, FirstOrDefault returns
                    // just one of them.
                    dto = ctx.DbContext.B2NNsiRegion.FirstOrDefault(a => code.StartsWith(a.ShortName));
                }
            }
            return LoadFromDto(dto);
        }
    }
}
