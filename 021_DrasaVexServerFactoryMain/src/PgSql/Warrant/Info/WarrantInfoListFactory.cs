/*
 * Loads the warrants that match a subject, origin subject, employee and office-type criteria, and
 * turns them into a list of display rows. For each warrant it formats the dates, title and number.
 * It then looks up the principal, agent and witness subjects and the origin subject type with
 * separate queries on the same context. The list's read-only flag is lifted before the rows are
 * added and set again before the list is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Info
{
    /// <summary>
    /// Фабрика создания экземляра списка информации доверенностей
    /// </summary>
    public class WarrantInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Получние информации по списку доверенности
        /// </summary>
        /// <returns>Возвращает созданный экземпляр списка</returns>
        [RunLocal]
        public WarrantInfoList Fetch(WarrantInfoListCriteria criteria)
        {
            // создаем экземпляр списка с информацией об элементах
            WarrantInfoList retList = new WarrantInfoList();
            // выставляем режим загрузки данных
            SetIsReadOnly(retList, false);

            List<B2NWarrant> warrantList = null;
            // The context comes from a manager looked up by name and is released when the using
            // block ends, so every lookup, including the per-warrant subject queries below, must
            // stay inside this block.
            using (DbContextManager<B2PgDbContext> ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // получаем список доверенностей по исходной доверенности + по субъекту + либо по сотруднику
                warrantList = (ctx.DbContext.B2NWarrant
                    .OrderByDescending(o => o.DateBegin)
                    .Where(w => w.Subjectid == criteria.SubjectId && w.OriginSubjectId == criteria.OriginSubjectId && (!w.EmployeeId.HasValue || w.EmployeeId == criteria.EmployeeId)))
                    .OrderBy(o => o.Caption).ToList();

                // A warrant with no employee matches any employee in the criteria. Active warrants
                // come first, then later end dates; a missing end date sorts as DateTime.MaxValue,
                // so open-ended warrants lead within each activity group.
                warrantList = ctx.DbContext.B2NWarrant.Where(w => w.Subjectid == criteria.SubjectId && w.OriginSubjectId == criteria.OriginSubjectId && (!w.EmployeeId.HasValue || w.EmployeeId == criteria.EmployeeId) && w.ContoraType == (short)criteria.ContoraType)
                    .OrderByDescending(o => o.IsActive).ThenByDescending(o => o.DateEnd ?? DateTime.MaxValue).ToList();

                // Each warrant adds exactly one row, so an empty query result gives an empty list
                // that is still returned read-only.
                foreach (var item in warrantList)
                {
                    WarrantInfo info = new WarrantInfo();

                    // A missing date becomes an empty string rather than null.
                    string dbeg1 = string.Empty;
                    if (item.DateBegin.HasValue)
                    {
                        var dbeg = (DateTime)item.DateBegin;
                        // The format gives a two-digit day and month and a four-digit year; the
                        // dot is a literal character in a custom format, so it does not follow the
                        // culture.
                        dbeg1 = dbeg.ToString("dd.MM.yyyy");
                    }
                    string dend1 = string.Empty;
                    if (item.DateEnd.HasValue)
                    {
                        var dend = (DateTime)item.DateEnd;
                        dend1 = dend.ToString("dd.MM.yyyy");
                    }

                    // заполняем поля
                    LoadProperty(info, WarrantInfo.IdProperty, item.Id);
                    LoadProperty(info, WarrantInfo.IsActiveProperty, item.IsActive);
                    // Only the title marks activity in text; the flag itself is loaded separately
                    // above for code that needs the value.
                    LoadProperty(info, WarrantInfo.TitNameProperty, (item.IsActive ? "Активна: " : string.Empty) + item.Caption);
                    // String concatenation treats null as empty, and Trim drops the joining space
                    // when one part is missing, e.g. series "AB" and no number give "AB".
                    LoadProperty(info, WarrantInfo.NumberProperty, (item.WrntSeries + " " + item.WrntNumber).Trim());
                    LoadProperty(info, WarrantInfo.BeginDateProperty, dbeg1);
                    LoadProperty(info, WarrantInfo.EndDateProperty, dend1);

                    // заполняем первую сторону
                    if (item.PrincipalType == 1 || item.PrincipalType == 3)
                    {
                        // первая сторона доверенности - юр. лицо
                        B2NWrntSubject wrntSubject = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == item.PrincipalLegalId);
                        // FirstOrDefault returns null when no subject has that id, and the helper
                        // then shows "???". A principal type outside 1 to 4 leaves the property
                        // unloaded.
                        LoadProperty(info, WarrantInfo.PrincipalProperty, LegalSubject(wrntSubject));
                    }
                    else
                        if (item.PrincipalType == 2 || item.PrincipalType == 4)
                        {
                            // первая сторона доверенности - физ. лицо
                            B2NWrntSubject wrntSubject = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == item.PrincipalPrivateId);
                            LoadProperty(info, WarrantInfo.PrincipalProperty, PersonSubject(wrntSubject));
                        }

                    // заполняем вторую сторону
                    if (item.AgentType == (int)WrntAgentType.AgentPrivatePerson || item.AgentType == (int)WrntAgentType.AgentEmployee)
                    {
                        // вторая сторона доверенности - физ. лицо (сотрудник)
                        B2NWrntSubject wrntSubject = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == item.NagentSubjectid);
                        // Agent types other than these three leave the agent property unloaded.
                        LoadProperty(info, WarrantInfo.AgentProperty, PersonSubject(wrntSubject));
                    }
                    else
                        if (item.AgentType == (int)WrntAgentType.AgentLegal)
                        {
                            // вторая сторона доверенности - юр. лицо
                            B2NWrntSubject wrntSubject = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == item.LagentSubjectid);
                            LoadProperty(info, WarrantInfo.AgentProperty, LegalSubject(wrntSubject));
                        }

                    // заполняем третью сторону
                    if (item.WitnessType == (int)WrntWitnessType.WitnessLegal)
                    {
                        // третья сторона доверенности - юр. лицо
                        B2NWrntSubject wrntSubject = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == item.LwitnessSubjectid);
                        // A witness type that matches neither case leaves the witness property
                        // unloaded.
                        LoadProperty(info, WarrantInfo.WitnessProperty, LegalSubject(wrntSubject));
                    }
                    else
                        if (item.WitnessType == (int)WrntWitnessType.WitnessPerson)
                        {
                            // третья сторона доверенности - физ. лицо
                            B2NWrntSubject wrntSubject = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == item.NwitnessSubjectid);
                            LoadProperty(info, WarrantInfo.WitnessProperty, PersonSubject(wrntSubject));
                        }

                    // проверка на случай обработки копий
                    if (item.OriginSubjectId.HasValue)
                    {
                        B2NSubject sub = ctx.DbContext.B2NSubject.FirstOrDefault(j => j.Id == item.OriginSubjectId.Value);
                        // If the origin subject is not found, the type property keeps its default
                        // value.
                        if (null != sub) LoadProperty<int>(info, WarrantInfo.OriginalSubjectTypeProperty, (int)sub.Type);
                    }

                    LoadProperty(info, WarrantInfo.WarrantGuidProperty, item.WarrantGuid);

                    // добавлемя в список
                    retList.Add(info);
                }
            }
            // закрываем режим загрузки данных
            SetIsReadOnly(retList, true);
            // The list returned is read-only again, so callers cannot add or remove rows.
            return retList;
        }

        /// <summary>
        /// Получить результирующую строку по юр. лицу
        /// </summary>
        /// <param name="subj">Переменная (экземпляр сущности) субъекта-участника доверенности</param>
        /// <returns>Представление юр.лица в виде: [ИНН / КПП] ПОЛНОЕ НАИМЕНОВАНИЕ</returns>
        private string LegalSubject(B2NWrntSubject subj)
        {
            // Null parts concatenate as empty, e.g. INN "123", KPP "456", full name "Org" give
            // "[123/456] Org"; a null KPP gives "[123/] Org".
            return null != subj ? "[" + subj.Inn + "/" + subj.Kpp + "] " + subj.Fullname : "???";
        }

        /// <summary>
        /// Получить результирующую строку по физ. лицу
        /// </summary>
        /// <param name="subj">Переменная (экземпляр сущности) субъекта-участника доверенности</param>
        /// <returns>Представление физ. лица в виде: [ИНН] Фамилия. И.О.</returns>
        private string PersonSubject(B2NWrntSubject subj)
        {
            // Only the first character of the trimmed name and patronymic is kept, with case
            // unchanged, e.g. INN "12", surname "Abc", name " def", patronymic "Ghi" give "[12]
            // Abc d. G."; a blank name or patronymic is simply dropped, which can leave a trailing
            // space after the surname or the name initial.
            return null != subj ? (string.IsNullOrEmpty(subj.Inn) ? string.Empty : "[" + subj.Inn + "] ")
                + subj.Surname + " "
                + (!string.IsNullOrWhiteSpace(subj.Name) ? subj.Name.Trim().Substring(0, 1) + ". " : string.Empty)
                + (!string.IsNullOrWhiteSpace(subj.Patronymic) ? subj.Patronymic.Trim().Substring(0, 1) + "." : string.Empty) : "???";
        }
    }
}
