/*
 * Builds read-only lists of power types for warrants. One overload returns the whole catalogue,
 * and the other returns the powers attached to one warrant through its power places. Each entry is
 * copied into a WarrantPowerTypeInfo, and both lists are sorted by Code. The list is unlocked with
 * SetIsReadOnly while it is filled and locked again before it is returned.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Info;
using System.Data.Entity;
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Info
{
    public class WarrantPowerTypeInfoListFactory : ObjectFactory
    {
        #region Методы фабрики объекта

        /// <summary>
        /// Возвращает список всех типов полномочий
        /// </summary>
        [RunLocal]
        public WarrantPowerTypeInfoList Fetch()
        {
            WarrantPowerTypeInfoList warrantPowerList = new WarrantPowerTypeInfoList();
            SetIsReadOnly(warrantPowerList, false);
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The query is deferred and runs when the foreach enumerates it, so the loop must
                // stay inside the using block.
                var powerTypeList = context.DbContext.B2NWrntPowerType
                                      .OrderBy(pt => pt.Code);
                foreach (var powerType in powerTypeList)
                {
                    WarrantPowerTypeInfo powerTypeInfo = new WarrantPowerTypeInfo();

                    LoadProperty(powerTypeInfo, WarrantPowerTypeInfo.IdProperty, powerType.Id);
                    LoadProperty(powerTypeInfo, WarrantPowerTypeInfo.CodeProperty, powerType.Code);
                    LoadProperty(powerTypeInfo, WarrantPowerTypeInfo.NameProperty, powerType.Name);

                    warrantPowerList.Add(powerTypeInfo);
                }
            }
            SetIsReadOnly(warrantPowerList, true);
            return warrantPowerList;
        }

        /// <summary>
        /// Возвращает список типов полномочий из заданной доверенности
        /// </summary>
        [RunLocal]
        public WarrantPowerTypeInfoList Fetch(Guid warrantID)
        {
            WarrantPowerTypeInfoList warrantPowerList = new WarrantPowerTypeInfoList();
            SetIsReadOnly(warrantPowerList, false);
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Include loads the place and the type together with each power row, which the
                // filter, the sort and the property copies below all use. The result has one entry
                // per power row, so a type linked through several places of the warrant appears
                // once per place.
                var powerTypeList = context.DbContext.B2NWrntPower
                                      .Include(p => p.B2NWrntPowerPlace)
                                      .Include(p => p.B2NWrntPowerType)
                                      .Where(w => w.B2NWrntPowerPlace.WarrantId.Value == warrantID)
                                      .OrderBy(o => o.B2NWrntPowerType.Code);
                foreach (var powerType in powerTypeList)
                {
                    WarrantPowerTypeInfo powerTypeInfo = new WarrantPowerTypeInfo();

                    // The entry's Id is the power type's Id, not the power row's Id, so entries
                    // from this overload line up with the full catalogue.
                    LoadProperty(powerTypeInfo, WarrantPowerTypeInfo.IdProperty, powerType.B2NWrntPowerType.Id);
                    LoadProperty(powerTypeInfo, WarrantPowerTypeInfo.CodeProperty, powerType.B2NWrntPowerType.Code);
                    LoadProperty(powerTypeInfo, WarrantPowerTypeInfo.NameProperty, powerType.B2NWrntPowerType.Name);

                    warrantPowerList.Add(powerTypeInfo);
                }
            }
            // Locks the list before it is handed back; an unknown warrant id yields an empty
            // locked list.
            SetIsReadOnly(warrantPowerList, true);
            return warrantPowerList;
        }
        #endregion
    }
}
