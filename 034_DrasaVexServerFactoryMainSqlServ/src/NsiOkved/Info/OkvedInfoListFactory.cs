/*
 * Builds read-only OkvedInfoList objects from the OKVED table in two ways. The parameterless Fetch
 * returns every row sorted by code with all six fields. Fetch(code) returns only rows whose code
 * matches exactly, unsorted, with just Id, Code and Name. Both turn the list's read-only flag off
 * before adding items and back on just before returning.
 */
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkved.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkved.Info
{
    public class OkvedInfoListFactory : Csla.Server.ObjectFactory
    {
        public OkvedInfoList Fetch()
        {
            var result = new OkvedInfoList();

            // Items can be added to the list only while the read-only flag is off.
            SetIsReadOnly(result, false);
            List<B2NNsiOkved> dtoList;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dtoList = ctx.DbContext.B2NNsiOkved.OrderBy(o => o.Code).ToList();
            }

            foreach (var dto in dtoList)
            {
                var obj = new OkvedInfo();
                LoadProperty(obj, OkvedInfo.IdProperty, dto.Id);
                LoadProperty(obj, OkvedInfo.CodeProperty, dto.Code);
                LoadProperty(obj, OkvedInfo.NameProperty, dto.Name);
                LoadProperty(obj, OkvedInfo.DescriptionProperty, dto.Description);
                LoadProperty(obj, OkvedInfo.DivCodeProperty, dto.DivCode);
                LoadProperty(obj, OkvedInfo.SubDivCodeProperty, dto.SubdivCode);
                result.Add(obj);
            }
            SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// An unknown code gives an empty list, not null, and Description, DivCode and SubDivCode
        /// stay unloaded on these items.
        /// </summary>
        public OkvedInfoList Fetch(string code)
        {
            var result = new OkvedInfoList();

            SetIsReadOnly(result, false);
            List<B2NNsiOkved> dtoList;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dtoList = ctx.DbContext.B2NNsiOkved.Where(o => o.Code == code).ToList();
            }

            foreach (var dto in dtoList)
            {
                var obj = new OkvedInfo();
                LoadProperty(obj, OkvedInfo.IdProperty, dto.Id);
                LoadProperty(obj, OkvedInfo.CodeProperty, dto.Code);
                LoadProperty(obj, OkvedInfo.NameProperty, dto.Name);
                result.Add(obj);
            }
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
