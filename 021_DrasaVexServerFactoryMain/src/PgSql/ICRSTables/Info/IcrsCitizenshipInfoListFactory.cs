/*
 * Builds a read-only IcrsCitizenshipInfoList holding one IcrsCitizenshipInfo per row of the
 * B2NIcrsCitizenship table. Fetch opens the named context, passes each row through createFromB2N,
 * and keeps the list writable only while it fills it.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ICRS.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
// ReSharper disable InconsistentNaming

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IcrsCitizenshipInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Получает список гражданств.
        /// </summary>
        [RunLocal]
        public IcrsCitizenshipInfoList Fetch()
        {
            var result = new IcrsCitizenshipInfoList();

            SetIsReadOnly(result, false);

            // Disposing the manager at the end of the block releases the context even when the
            // query throws; the exception then leaves Fetch and no list is returned.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                foreach (var item in ctx.DbContext.B2NIcrsCitizenship)
                    result.Add(createFromB2N(item));
            }

            SetIsReadOnly(result, true);

            return result;
        }

        private IcrsCitizenshipInfo createFromB2N(B2NIcrsCitizenship src)
        {
            var item = new IcrsCitizenshipInfo();
            // LoadProperty sets the field directly and bypasses business rules and authorization,
            // so each column value is copied unchecked.
            LoadProperty(item, IcrsCitizenshipInfo.IdProperty, src.Id);
            LoadProperty(item, IcrsCitizenshipInfo.LegalPersonIdProperty, src.LegalPersonId);
            LoadProperty(item, IcrsCitizenshipInfo.PrivatePersonIdProperty, src.PrivatePersonId);
            LoadProperty(item, IcrsCitizenshipInfo.CountryCodeProperty, src.CountryCode);
            LoadProperty(item, IcrsCitizenshipInfo.TinCodeProperty, src.TinCode);
            LoadProperty(item, IcrsCitizenshipInfo.ReasonNoTinProperty, src.ReasonNoTin);
            LoadProperty(item, IcrsCitizenshipInfo.ReasonNoTinDescProperty, src.ReasonNoTinDesc);
            LoadProperty(item, IcrsCitizenshipInfo.IdtypeProperty, src.Idtype);
            return item;
        }
    }
}
