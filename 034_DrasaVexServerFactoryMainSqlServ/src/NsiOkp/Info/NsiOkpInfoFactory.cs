/*
 * Reads every OKP row sorted by code and turns each row into an Okp child. The whole list is
 * loaded onto a new NsiOkpInfo, which is writable only for that load and is made read-only again
 * before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkp.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkp.Info
{
    public class NsiOkpInfoFactory : Csla.Server.ObjectFactory
    {
        public NsiOkpInfo Fetch()
        {
            var result = new NsiOkpInfo();
            SetIsReadOnly(result, false);
            List<B2NNsiOkp> dtoOkpList;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dtoOkpList = ctx.DbContext.B2NNsiOkp.OrderBy(o => o.Code).ToList();
            }
            List<Okp> okp = new List<Okp>();
            foreach (B2NNsiOkp okpd in dtoOkpList)
            {
                var child = new Okp();
                child.Key = okpd.Code;
                child.Code = okpd.Code;
                child.ParentCode = okpd.ParentCode;
                child.CodeName = okpd.OkpName;
                // Convert.ToInt16 throws if a value falls outside the Int16 range, and that aborts
                // the whole fetch.
                child.ControlNumber = Convert.ToInt16(okpd.ContolNumber);
                child.IsDown = Convert.ToInt16(okpd.IsDown);
                okp.Add(child);
            }
            LoadProperty(result, NsiOkpInfo.OkpProperty, okp);
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
