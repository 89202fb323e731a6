/*
 * Builds a read-only list of warrant summaries for one subject, origin subject, employee and
 * ContoraType. Each summary also carries display strings for the principal, agent and witness. The
 * list is unlocked with SetIsReadOnly, filled, and locked again before it is returned. Each
 * warrant row leads to up to four further queries, one each for principal, agent, witness and
 * origin subject, all on the same open context. The LegalSubject and PersonSubject helpers turn
 * subject rows into short text.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Info;
using DrasaVex.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Info
{
    public class WarrantInfoListFactory : ObjectFactory
    {
        #region Методы фабрики объекта
        /// <summary>
        /// Возвращает список доверенностей
        /// </summary>
        [RunLocal]
        public WarrantInfoList Fetch(WarrantInfoListCriteria criteria)
        {
            WarrantInfoList warrantList = new WarrantInfoList();
            SetIsReadOnly(warrantList, false);

            // Filled inside the using block, because the related lookups below need the context
            // still open.
            List<B2NWarrant> warrants = null;
            
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Active warrants sort first. Within each group, the latest end date comes first,
                // and a missing end date counts as DateTime.MaxValue so open-ended warrants lead.
                // For example, ends null, 2030 and 2025 sort as null, 2030, 2025.
                warrants = context.DbContext.B2NWarrant
                                  .Where(w => w.SubjectId == criteria.SubjectId && w.OriginSubjectId == criteria.OriginSubjectId && (!w.EmployeeId.HasValue || w.EmployeeId == criteria.EmployeeId) && w.ContoraType == (byte)criteria.ContoraType)
                                  .OrderByDescending(o => o.IsActive)
                                  .ThenByDescending(o => o.DateEnd ?? DateTime.MaxValue)
                                  .ToList();
                foreach (B2NWarrant warrant in warrants)
                {
                    WarrantInfo info = new WarrantInfo();
                    // Dates become dd.MM.yyyy text. A missing date stays an empty string.
                    string sBeginDate = string.Empty;
                    if (warrant.DateBegin != null) sBeginDate = warrant.DateBegin.Value.ToString("dd.MM.yyyy");
                    string sEndDate = string.Empty;
                    if (warrant.DateEnd != null) sEndDate = warrant.DateEnd.Value.ToString("dd.MM.yyyy");

                    LoadProperty(info, WarrantInfo.IdProperty, warrant.Id);
                    LoadProperty(info, WarrantInfo.IsActiveProperty, warrant.IsActive);
                    // Active warrants get a prefix in front of their caption, so they stand out in
                    // the display name.
                    LoadProperty(info, WarrantInfo.TitNameProperty, (warrant.IsActive ? "Активна: " : string.Empty) + warrant.Caption);
                    // Trim removes the joining space when the series is empty, for example "" + "
                    // " + "12" gives "12".
                    LoadProperty(info, WarrantInfo.NumberProperty, (warrant.WrntSeries + " " + warrant.WrntNumber).Trim());
                    LoadProperty(info, WarrantInfo.BeginDateProperty, sBeginDate);
                    LoadProperty(info, WarrantInfo.EndDateProperty, sEndDate);

                    // These two principal types read PrincipalLegalId and format the row as a
                    // legal entity. The next two read PrincipalPrivateId and format it as a
                    // person. For any other type the principal is left unset.
                    if (warrant.PrincipalType == (byte)WarrantSubjectType.RepresentedPerson || warrant.PrincipalType == (byte)WarrantSubjectType.PrincipalLowPerson)
                    {
                        var sLPrincipal = context.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == warrant.PrincipalLegalId);
                        LoadProperty(info, WarrantInfo.PrincipalProperty, LegalSubject(sLPrincipal));
                    } else if (warrant.PrincipalType == (byte)WarrantSubjectType.PrincipalLowLegal || warrant.PrincipalType == (byte)WarrantSubjectType.PrincipalAuthorizedLegal)
                    {
                        var sPrincipal = context.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == warrant.PrincipalPrivateId);
                        LoadProperty(info, WarrantInfo.PrincipalProperty, PersonSubject(sPrincipal));
                    }

                    // AgentType 0 or 2 uses the person subject row. Any value other than 0, 1 or 2
                    // leaves the agent unset.
                    if (warrant.AgentType == 0 || warrant.AgentType == 2)
                    {
                        var sPerson = context.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == warrant.NAgentSubjectId);
                        LoadProperty(info, WarrantInfo.AgentProperty, PersonSubject(sPerson));
                    } else if (warrant.AgentType == 1) // При значении 1 берем данные представителя из юр-лица
                    {
                        var sLegal = context.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == warrant.LAgentSubjectId);
                        LoadProperty(info, WarrantInfo.AgentProperty, LegalSubject(sLegal));
                    }

                    // Only these two witness types fill the witness. Other values leave it empty.
                    if (warrant.WitnessType == (byte)WarrantSubjectType.RepresentedPerson)
                    {
                        var sLWitness = context.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == warrant.LWitnessSubjectId);
                        LoadProperty(info, WarrantInfo.WitnessProperty, LegalSubject(sLWitness));
                    }
                    else if (warrant.WitnessType == (byte)WarrantSubjectType.PrincipalLowLegal)
                    {
                        var sPWitness = context.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == warrant.NWitnessSubjectId);
                        LoadProperty(info, WarrantInfo.WitnessProperty, PersonSubject(sPWitness));
                    }

                    // The subject type is loaded only when the origin id is present and its
                    // subject row exists.
                    if (warrant.OriginSubjectId != null)
                    {
                        var sType = context.DbContext.B2NSubject.FirstOrDefault(j => j.Id == warrant.OriginSubjectId.Value);
                        if (sType != null)
                            LoadProperty(info, WarrantInfo.OriginalSubjectTypeProperty, (int)sType.Type);
                    }

                    LoadProperty(info, WarrantInfo.WarrantGuidProperty, warrant.WarrantGuid);    
                    
                    warrantList.Add(info);
                }
            }
            // Locks the list again so callers cannot change it.
            SetIsReadOnly(warrantList, true);
            return warrantList;
        }
        #endregion

        #region Вспомогательные функции
        /// <summary>
        /// Возвращает краткое представление юр-лица
        /// </summary>
        string LegalSubject(B2NWrntSubject subj)
        {
            // A missing subject row shows as "???" instead of failing.
            if (subj == null) return "???";

            // Gives "[Inn/Kpp] FullName", for example "[111/222] Name".
            return "[" + subj.Inn + "/" + subj.Kpp + "] " + subj.FullName;
        }

        /// <summary>
        /// Возвращает краткое представление физ-лица
        /// </summary>
        string PersonSubject(B2NWrntSubject subj)
        {
            if (subj == null) return "???";
            // The bracketed Inn is left out when it is empty. Name and patronymic shrink to
            // trimmed initials, for example Surname "Aaa", Name " Bbb", Patronymic "Ccc" gives
            // "Aaa B. C.", and an empty patronymic leaves "Aaa B. ".
            return (string.IsNullOrEmpty(subj.Inn) ? string.Empty : "[" + subj.Inn + "] ") 
                    + subj.Surname + " " 
                        + (!string.IsNullOrEmpty(subj.Name) ? subj.Name.Trim().Substring(0, 1) + ". " : string.Empty) 
                            + (!string.IsNullOrEmpty(subj.Patronymic) ? subj.Patronymic.Trim().Substring(0, 1) + "." : string.Empty);
        }

        #endregion
    }
}
