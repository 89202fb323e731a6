/*
 * Reads warrant power types from the PostgreSQL context into a read-only info list, holding either
 * every type or only the types used by one warrant's powers. Both Fetch overloads unlock the list,
 * add one info object per row through GetWarrantPowerTypeFromDB, then lock the list again before
 * returning it.
 */
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Info {
    /// <summary>
    /// Read factory for use with instances of
    /// <see cref="T:DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList" />.
    /// </summary>
    public class WarrantPowerTypeInfoListFactory : Csla.Server.ObjectFactory {
        [Csla.RunLocal]
        public DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList Fetch() {
            var list = new DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList();
            // The list is writable only while rows are added; it is locked again after the context
            // is disposed.
            SetIsReadOnly(list, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
                // Each stored type is added once, sorted by Code.
                foreach (var powerType in ctx.DbContext.B2NWrntPowerType.OrderBy(pt => pt.Code)) {
                    list.Add(GetWarrantPowerTypeFromDB(powerType));
                }
            }
            SetIsReadOnly(list, true);
            return list;
        }

        [Csla.RunLocal]
        public DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList Fetch(System.Guid warrantID) {
            var list = new DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList();
            SetIsReadOnly(list, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
                // Selects the powers whose place belongs to the warrant, so a type used by two of
                // its powers is added twice. Including the type loads it with each power, so
                // reading it needs no extra query per row.
                var powers = ctx.DbContext.B2NWrntPower
                    .Include(p => p.B2NWrntPowerPlace)
                    .Include(p => p.B2NWrntPowerType)
                    .Where(w => w.B2NWrntPowerPlace.WarrantId.Value == warrantID)
                    .OrderBy(o => o.B2NWrntPowerType.Code);
                foreach (var power in powers) {
                    list.Add(GetWarrantPowerTypeFromDB(power.B2NWrntPowerType));
                }
            }
            SetIsReadOnly(list, true);
            return list;
        }

        private DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfo GetWarrantPowerTypeFromDB(
            DrasaVex.Server.Factory.Main.PgSqlServer.B2NWrntPowerType powerType) {
            var wpti = new DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfo();
            // LoadProperty sets the values directly, without the authorization and rule checks a
            // property setter would run.
            LoadProperty(wpti, DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfo.IdProperty, powerType.Id);
            LoadProperty(wpti, DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfo.CodeProperty, powerType.Code);
            LoadProperty(wpti, DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfo.NameProperty, powerType.Name);

            return wpti;
        }
        }
}
