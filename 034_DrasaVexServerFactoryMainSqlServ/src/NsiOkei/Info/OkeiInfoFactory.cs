/*
 * Looks up one row by Id through the EF6 context and maps its Id, Name, Code and Category into an
 * OkeiInfo through LoadFromDto. A missing row gives null.
 */
using Csla;
using Csla.Server;
using System.Data.SqlClient;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkei.Info;
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkei.Info
{
    public class OkeiInfoFactory : ObjectFactory
    {
        [RunLocal()]
        public OkeiInfo Fetch(int aID)
        {
            B2NNsiOkei entity = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                entity = ctx.DbContext.B2NNsiOkei.FirstOrDefault(a => a.Id == aID);
            }

            return LoadFromDto(entity);
        }

        /// <summary>
        /// Keeping the null check here means any caller passing a lookup result gets null back
        /// instead of an empty OkeiInfo.
        /// </summary>
        private OkeiInfo LoadFromDto(B2NNsiOkei aDto)
        {
            if (aDto == null)
            {
                return null;
            }

            var root = new OkeiInfo();

            LoadProperty<int>(root, OkeiInfo.IdProperty, aDto.Id);
            LoadProperty<String>(root, OkeiInfo.NameProperty, aDto.Name);
            LoadProperty<string>(root, OkeiInfo.CodeProperty, aDto.Code);
            LoadProperty(root, OkeiInfo.CategoryProperty, aDto.Category);

            return root;
        }
    }
}
