/*
 * Supplies report stream types in two ways: one Fetch reads the B2NReportStreamType table ordered
 * by Code, and the other builds a fixed list in code without touching the database. Both return a
 * ReportStreamTypeInfoList that is unlocked while items are added and set to read-only before it
 * is returned.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamType.Info
{
    [Serializable]
    public class ReportStreamTypeInfoListFactory:ObjectFactory
    {
        /// <summary>
        /// Copies Id, TypeName and Code into a new info item; unlike the editable list factory, it
        /// does not mark the item as a child.
        /// </summary>
        private ReportStreamTypeInfo toInfo(B2NReportStreamType src)
        {
            var item = new ReportStreamTypeInfo();
            LoadProperty(item, ReportStreamTypeInfo.IdProperty, src.Id);
            LoadProperty(item, ReportStreamTypeInfo.NameProperty, src.TypeName);
            LoadProperty(item, ReportStreamTypeInfo.TypeEnumProperty, src.Code);
            return item;
        }
        /// <summary>
        /// Adds every row in the table in ascending Code order.
        /// </summary>
        public ReportStreamTypeInfoList Fetch(bool letterForSrep)
        {
            var result = new ReportStreamTypeInfoList();
            SetIsReadOnly(result, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var types = ctx.DbContext.B2NReportStreamType.OrderBy(o => o.Code).ToList();
                foreach (var type in types)
                {
                    result.Add(toInfo(type));
                }
            }
            SetIsReadOnly(result, true);
            return result;
        }
        /// <summary>
        /// Builds nine entries, from Fns through TrustMcd, in the order they are added here. Each
        /// entry gets an enum value and two display strings, and none of this text comes from the
        /// database.
        /// </summary>
        public ReportStreamTypeInfoList Fetch()
        {
            var result = new ReportStreamTypeInfoList();
            SetIsReadOnly(result, false);
            // info2 is pointed at a new instance before each SetObject call, so every entry is a
            // separate object rather than one item added nine times.
            var info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.Fns, "Отчетность в ФНС", "ФНС");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.Pfr, "РСВ, НДФЛ и отчетность в СФР", "CФР и НДФЛ");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.RosStat, "Отчетность в Росстат", "Росстат");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.Fss, "Страховые взносы в ФСС", "ФСС");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.FsRar, "Отчетность в Росалкогольрегулирование", "Росалкогольрегулирование");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.FinMarket, "Отчетность организаций финансового рынка (ОФР)", "ОФР, ИФНС");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.RosFinMon, "Сообщение в Росфинмониторинг", "Росфинмониторинг");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.B2B, "Документы ЭДО B2B (между контрагентами)", "Документы ЭДО B2B");
            result.Add(info2);
            info2 = new ReportStreamTypeInfo();
            info2.SetObject(DrasaVex.Domain.Enums.ReportStreamType.TrustMcd, "Доверенности (МЧД)", "Доверенности");
            result.Add(info2);
            // The list is locked only after all nine entries are in, since a read-only CSLA list
            // refuses Add.
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
