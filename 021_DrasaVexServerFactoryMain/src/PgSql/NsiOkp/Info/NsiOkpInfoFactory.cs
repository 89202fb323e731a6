/*
 * Reads every OKP row from the PostgreSQL context ordered by Code, copies each row into a plain
 * Okp object, and stores the whole list in one NsiOkpInfo property, which is locked read-only
 * before it is returned.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiOkp.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkp.Info
{
    public class NsiOkpInfoFactory : ObjectFactory
    {
        public NsiOkpInfo Fetch() 
        {
            NsiOkpInfo info = new NsiOkpInfo();
            SetIsReadOnly(info, false);

            List<B2NNsiOkp> okpDtoList;
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // ToList runs the query inside the using block, so all rows are in memory before
                // the context manager is disposed.
                okpDtoList = dbContextManager.DbContext.B2NNsiOkp.OrderBy(o => o.Code).ToList();
            }

            List<Okp> okpList = new List<Okp>();
            Okp objOkp;
            foreach (B2NNsiOkp objOkpDto in okpDtoList)
            {
                objOkp = new Okp();
                objOkp.Key = objOkpDto.Code;
                objOkp.Code = objOkpDto.Code;
                objOkp.ParentCode = objOkpDto.Parentcode;
                objOkp.CodeName = objOkpDto.Okpname;
                // Convert.ToInt16 throws if the stored value does not fit into a short, and that
                // fails the whole fetch.
                objOkp.ControlNumber = Convert.ToInt16(objOkpDto.Contolnumber);
                objOkp.IsDown = Convert.ToInt16(objOkpDto.Isdown);
                okpList.Add(objOkp);
            }

            LoadProperty(info, NsiOkpInfo.OkpProperty, okpList);

            SetIsReadOnly(info, true);
            return info;
        }
    }

}
