/*
 * Loads every row of the B2NIfatcaCitizenship table into a new IFatcaCitizenshipInfoList. Fetch
 * unlocks the list, reads the table through the shared B2PgDbContext manager, converts each row
 * with createFromB2N, and locks the list again before returning it.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ICRS.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
// ReSharper disable InconsistentNaming 

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IFatcaCitizenshipInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Получает список гражданств.
        /// </summary>
        [RunLocal]
        public IFatcaCitizenshipInfoList Fetch()
        {
            var result = new IFatcaCitizenshipInfoList();

            // Add is refused while the list is read-only, so the list is unlocked before loading.
            SetIsReadOnly(result, false);

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The whole table is read with no filter or ordering, and an empty table gives an
                // empty list.
                foreach (var item in ctx.DbContext.B2NIfatcaCitizenship)
                    result.Add(createFromB2N(item));
            }

            SetIsReadOnly(result, true);

            return result;
        }

        private IFatcaCitizenshipInfo createFromB2N(B2NIfatcaCitizenship src)
        {
            var item = new IFatcaCitizenshipInfo();
            LoadProperty(item, IFatcaCitizenshipInfo.IdProperty, src.Id);
            LoadProperty(item, IFatcaCitizenshipInfo.SubjectIdProperty, src.SubjectId);
            LoadProperty(item, IFatcaCitizenshipInfo.CountryCodeProperty, src.CountryCode);
            return item;
        }
    }
}
