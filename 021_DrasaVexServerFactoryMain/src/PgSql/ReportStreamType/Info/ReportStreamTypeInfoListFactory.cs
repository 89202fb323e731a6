/*
 * Supplies the list of report stream types in two ways, both returned read-only. Fetch with a
 * boolean reads every type from the database ordered by code and maps each row into an info
 * object. The parameterless Fetch builds a fixed list of nine entries in code, each set through
 * SetObject with an enum value, a full name and a short name, without touching the database. The
 * alias above the class makes ReportStreamType mean the enum rather than the enclosing namespace
 * of the same name.
 */
using System;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamType.Info
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    /// <summary>
    /// Список потоков отчётности
    /// </summary>
    [Serializable]
    public class ReportStreamTypeInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Maps one database row: TypeName fills the Name property and the numeric Code fills
        /// TypeEnum, and the item is not marked as a child.
        /// </summary>
        private ReportStreamTypeInfo toInfo(B2NReportStreamType src)
        {
            var obj = new ReportStreamTypeInfo();
            LoadProperty(obj, ReportStreamTypeInfo.IdProperty, src.Id);
            LoadProperty(obj, ReportStreamTypeInfo.NameProperty, src.TypeName);
            LoadProperty(obj, ReportStreamTypeInfo.TypeEnumProperty, src.Code);
            return obj;
        }

        public ReportStreamTypeInfoList Fetch(bool b)
		{
            var list = new ReportStreamTypeInfoList();
			SetIsReadOnly(list, false);
			
            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var results = context.DbContext.B2NReportStreamType.OrderBy(o => o.Code).ToList();
                foreach (var src in results)
                {
                    list.Add(toInfo(src)); 
                }
            }
			 SetIsReadOnly(list, true);
            return list;
        }

        /// <summary>
        /// The order of the Add calls below sets the order of the returned list; it is not tied to
        /// the database or to a sort by code.
        /// </summary>
        public ReportStreamTypeInfoList Fetch()
        {
            var list = new ReportStreamTypeInfoList();
            SetIsReadOnly(list, false);

            // One variable is reused, but every entry gets its own new instance, so no item is
            // shared between positions.
            var obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.Fns, "Отчетность в ФНС", "ФНС");
            list.Add(obj);

            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.Pfr, "РСВ, НДФЛ и отчетность в СФР", "CФР и НДФЛ");
            list.Add(obj);
            
            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.RosStat, "Отчетность в Росстат", "Росстат");
            list.Add(obj);

            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.Fss, "Страховые взносы в ФСС", "ФСС");
            list.Add(obj);

            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.FsRar, "Отчетность в Росалкогольрегулирование", "Росалкогольрегулирование");
            list.Add(obj);

            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.FinMarket, "Отчетность организаций финансового рынка (ОФР)", "ОФР, ИФНС");
            list.Add(obj);

            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.RosFinMon, "Сообщение в Росфинмониторинг", "Росфинмониторинг");
            list.Add(obj);

            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.B2B, "Документы ЭДО B2B (между контрагентами)", "Документы ЭДО B2B");
            list.Add(obj);
            obj = new ReportStreamTypeInfo();
            obj.SetObject(ReportStreamType.TrustMcd, "Доверенности (МЧД)", "Доверенности");
            list.Add(obj);

            // The list is locked only after all nine entries have been added.
            SetIsReadOnly(list, true);
            return list;

        }

    }

}
