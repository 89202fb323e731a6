/*
 * Loads every row of the table into an OkeiInfoList, copying the same four fields as the
 * single-record factory. The list is unlocked while items are added and locked again before it is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkei.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkei.Info
{
    public class OkeiInfoListFactory : ObjectFactory
    {
        [RunLocal()]
        public OkeiInfoList Fetch()
        {
            var result = new OkeiInfoList();
            SetIsReadOnly(result, false);

            IList<B2NNsiOkei> okei;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // No ordering is applied, so items appear in whatever order the database returns
                // them, which can differ between calls.
                okei = ctx.DbContext.B2NNsiOkei.ToList<B2NNsiOkei>();
            }

            foreach (var o in okei)
            {
                var _okei = new OkeiInfo();

                LoadProperty<int>(_okei, OkeiInfo.IdProperty, o.Id);
                LoadProperty<String>(_okei, OkeiInfo.NameProperty, o.Name);
                LoadProperty<string>(_okei, OkeiInfo.CodeProperty, o.Code);
                LoadProperty(_okei, OkeiInfo.CategoryProperty, o.Category);

                result.Add(_okei);
            }

            SetIsReadOnly(result, true);

            return result;
        }
    }
}
