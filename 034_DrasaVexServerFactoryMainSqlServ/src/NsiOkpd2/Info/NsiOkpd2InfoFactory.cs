/*
 * Loads every OKPD2 row sorted by code into a list of Okpd2 children and stores it on a new
 * NsiOkpd2Info. The read-only flag is opened only around that load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkpd2.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkpd2.Info
{
    public class NsiOkpd2InfoFactory : Csla.Server.ObjectFactory
    {
        public NsiOkpd2Info Fetch()
        {
            NsiOkpd2Info result = new NsiOkpd2Info();
            SetIsReadOnly(result, false);
            List<B2NNsiOkpd2> dtoList;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dtoList = ctx.DbContext.B2NNsiOkpd2.OrderBy(o => o.Code).ToList();
            }
            List<Okpd2> data = new List<Okpd2>();
            foreach (B2NNsiOkpd2 dto in dtoList)
            {
                var child = new Okpd2();
                child.Key = dto.Code;
                child.Code = dto.Code;
                child.ParentCode = dto.ParentCode;
                // The display name comes from the OkpName column, and unlike the OKP factory no
                // control number is copied.
                child.CodeName = dto.OkpName;
                child.IsDown = Convert.ToInt16(dto.IsDown);
                data.Add(child);
            }
            LoadProperty(result, NsiOkpd2Info.Okpd2Property, data);
            // Closing the flag again leaves the returned object read-only for callers.
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
