/*
 * Builds the rows of branch report streams that are shown for confirmation before streams are
 * posted. It turns the criteria's key templates into concrete keys and reads the ordered sheets of
 * one report part of the head document. It then gathers each sheet's key-value cells into a
 * private page record. Each page is matched against the state agency office table and existing
 * report streams, which decides an action and the values to display. Some pages are only counted
 * in SameKppErrCount, and rows with a blank KPP or a repeated KPP/receiver pair are left out of
 * Result.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.ReportStreamInBranch.Command;
using DrasaVex.Domain.ReportStreamInBranch.Edit;
using DrasaVex.Domain.ReportStreamInBranch.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamInBranch.Command
{
    /// <summary>
    /// Execute fills Result and SameKppErrCount on the command it is passed and returns that same
    /// instance.
    /// </summary>
    public class ValidateBeforePostStreamsCommandFactory : ObjectFactory
    {
        public ValidateBeforePostStreamsCommand Execute(ValidateBeforePostStreamsCommand cmd)
        {
            ReportStreamInBranchEditList temp = new ReportStreamInBranchEditList();
            // Replacing the placeholder characters with '0' turns each template into the literal
            // key that is compared with ReportPartKey or KeyTemplate; for example "R#?" becomes
            // "R00". Only the report part template also replaces '?'.
            string reportPartKeyTmpl = cmd.Criteria.ReportPartKeyTmpl.Replace('#', '0').Replace('?', '0');
            string branchKppKeyTmpl = cmd.Criteria.BranchKppKeyTmpl.Replace('#', '0');
            string branchNameKeyTmpl = cmd.Criteria.BranchNameKeyTmpl.Replace('#', '0');
            string oktmoKeyTmpl = cmd.Criteria.OktmoKeyTmpl.Replace('#', '0');
            string receiverCodeKeyTmpl = cmd.Criteria.ReceiverCodeKeyTmpl.Replace('#', '0');
            // The trailing '?' and '#' are trimmed in any mix, which leaves a prefix that matches
            // the cells of every page; for example "R12#?" gives "R12".
            string reportPartKeyMask = cmd.Criteria.ReportPartKeyTmpl.TrimEnd('?', '#');
            string calcFlagTmpl = cmd.Criteria.CalcFlag.Replace('#', '0');

            List<HeadAppendix5Page> pages = new List<HeadAppendix5Page>();

            //находим ТП головной организации
            var headTp = Csla.DataPortal.Fetch<TaxPayerInfo>(cmd.Criteria.HeadTaxPayerId);

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                //загружаем приложение 5 для формы, в которой вызвали механизм разбора потоков
                var headDoc = ctx.DbContext.B2NVNavReportSlot.First(s => s.DocId == cmd.Criteria.HeadDocId);

                // Sheet numbers come back in OrderNum order, each padded to eight digits, so
                // SheetNum 5 becomes "00000005". The first ToList makes ToString and PadLeft run
                // in memory instead of inside the entity query.
                var pageInfos =
                    ctx.DbContext.B2NDynamicSheet.Where(
                            s => s.DocId == cmd.Criteria.HeadDocId && s.ReportPartKey == reportPartKeyTmpl)
                        .OrderBy(s => s.OrderNum)
                        .ToList()
                        .Select(s => s.SheetNum.ToString().PadLeft(8, '0')).ToList();
                // With no sheets, pages stays empty, and Result ends up as an empty list.
                if (pageInfos.Any())
                {
                    // Each page issues its own query for the head document's cells that start with
                    // the mask and carry the padded page number at offset 12 of KeyCell. Kpp,
                    // ReceiverCode and CalcFlag take the first cell whose KeyTemplate equals the
                    // matching concrete key, or null if there is none.
                    pages.AddRange(pageInfos.Select(info => new
                    {
                        tmp = ctx.DbContext.B2NDocKeyValue
                            .Where(
                                kv =>
                                    kv.DocId == cmd.Criteria.HeadDocId &&
                                    kv.KeyCell.StartsWith(reportPartKeyMask) &&
                                    kv.KeyCell.Substring(12, 8) == info)
                            .ToList(),
                        info = info
                    }).Select(a => new HeadAppendix5Page()
                    {
                        Kpp = a.tmp.FirstOrDefault(t => t.KeyTemplate == branchKppKeyTmpl),
                        PageNum = a.info,
                        ReceiverCode = a.tmp.FirstOrDefault(t => t.KeyTemplate == receiverCodeKeyTmpl),
                        CalcFlag = a.tmp.FirstOrDefault(t => t.KeyTemplate == calcFlagTmpl),
                        Cells = a.tmp
                    }));
                }

                // The count is reset here because it is only incremented in the loop below.
                cmd.SameKppErrCount = 0;

                //создаем элементы коллекции для вывода на форму подтверждения
                foreach (HeadAppendix5Page item in pages)
                {
                    // A page with a non-empty KPP is counted and skipped under one of two tests.
                    // For the scanning-in method, the test is whether its CalcFlag cell is "1".
                    // For any other method, the test is whether its KPP equals the head taxpayer's
                    // KPP. A page without a KPP is never counted here.
                    if (item.Kpp != null && !string.IsNullOrEmpty(item.Kpp.Value) &&
                        (cmd.Criteria.MainOrgMethod == ScatterMainOrgMethod.ScaningInSpravkaObObyazannostiNalogoplatelshika
                            ? item.CalcFlag != null && item.CalcFlag.Value == "1"
                            : item.Kpp.Value == headTp.Kpp))
                    {
                        cmd.SameKppErrCount++;
                        continue;
                    }

                    // Values are set through LoadProperty, so the new row receives them without
                    // running business rules.
                    var line = new ReportStreamInBranchEdit();

                    // A missing cell becomes string.Empty instead of null, so later checks for
                    // empty values need no null tests.
                    LoadProperty(line, ReportStreamInBranchEdit.NewBranchKppProperty,
                        item.Kpp == null ? string.Empty : item.Kpp.Value);

                    var branchName = item.Cells.FirstOrDefault(c => c.KeyTemplate == branchNameKeyTmpl);
                    LoadProperty(line, ReportStreamInBranchEdit.NewBranchNameProperty,
                        branchName == null ? string.Empty : branchName.Value);

                    var oktmo = item.Cells.FirstOrDefault(c => c.KeyTemplate == oktmoKeyTmpl);
                    LoadProperty(line, ReportStreamInBranchEdit.NewOktmoProperty,
                        oktmo == null ? string.Empty : oktmo.Value);

                    LoadProperty(line, ReportStreamInBranchEdit.NewReceiverCodeProperty,
                        item.ReceiverCode == null ? string.Empty : item.ReceiverCode.Value);

                    // EffectiveReceiverCode is read after NewReceiverCode has been loaded. When it
                    // is empty, the row is left unchecked for the user to choose.
                    if (string.IsNullOrEmpty(line.EffectiveReceiverCode))
                    {
                        LoadProperty(line, ReportStreamInBranchEdit.CheckedProperty, false);
                        LoadProperty(line, ReportStreamInBranchEdit.ActionProperty,
                            ScatterStreamAction.ResetForSelection);
                    }
                    else
                    {
                        // The lookup uses an exact code match. Without a matching office, the row
                        // is disabled and unchecked.
                        var rso = ctx.DbContext.B2NStateAgencyOffice.FirstOrDefault(
                            sao => sao.Code == line.EffectiveReceiverCode);
                        //если не найден РСО в текущем справочнике - потоки создавать нельзя!
                        if (rso == null)
                        {
                            LoadProperty(line, ReportStreamInBranchEdit.CheckedProperty, false);
                            LoadProperty(line, ReportStreamInBranchEdit.ActionProperty, ScatterStreamAction.Disable);
                        }
                        else
                        {
                            //ищем потоки для данного кпп
                            if (item.Kpp != null && !string.IsNullOrEmpty(item.Kpp.Value))
                            {
                                // The query searches for a stream with type code 0 whose
                                // taxpayer's subject has a branch link to the head document's
                                // taxpayer subject, and whose KPP and receiver code match the row.
                                // The Include calls load the navigation properties that the Edit
                                // branch reads, and only the first match is used.
                                var stream = ctx.DbContext.B2NReportStream.Include(rs => rs.B2NReportStreamType).Include(
                                    rs => rs.Receiver)
                                    .Include(rs => rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                                    .FirstOrDefault(
                                        rs =>
                                            rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any(c => c.ParentId == headDoc.TpSubjectId) &&
                                            rs.B2NReportStreamType.Code == 0 &&
                                            rs.Kpp == item.Kpp.Value &&
                                            rs.Receiver.Code == line.EffectiveReceiverCode);
                                // With no existing stream, the row is checked for creation, and
                                // its stream name, OKTMO and id are cleared to empty values.
                                if (stream == null)
                                {
                                    LoadProperty(line, ReportStreamInBranchEdit.CheckedProperty, true);
                                    LoadProperty(line, ReportStreamInBranchEdit.ActionProperty,
                                        ScatterStreamAction.Create);
                                    LoadProperty(line, ReportStreamInBranchEdit.ReportStreamNameProperty, string.Empty);
                                    LoadProperty(line, ReportStreamInBranchEdit.OktmoStreamProperty, string.Empty);
                                    LoadProperty(line, ReportStreamInBranchEdit.ReportStreamIdProperty, Guid.Empty);

                                    // A page without a branch name gets a name built from the head
                                    // taxpayer's short name, " - " and the KPP; for example "Org"
                                    // and "123456789" give "Org - 123456789".
                                    if (string.IsNullOrEmpty(line.NewBranchName))
                                    {
                                        //Автоматическое именование филиала
                                        LoadProperty(line,
                                            ReportStreamInBranchEdit.SurrogateNameProperty,
                                            headTp.TaxPayerShortName + " - " + item.Kpp.Value);
                                    }
                                }
                                else
                                {
                                    // An existing stream makes the row an unchecked edit. The row
                                    // copies the stream's name, OKTMO and id, and also its
                                    // taxpayer's short name, id, type and KPP.
                                    LoadProperty(line, ReportStreamInBranchEdit.CheckedProperty, false);

                                    LoadProperty(line, ReportStreamInBranchEdit.ActionProperty,
                                        ScatterStreamAction.Edit);
                                    LoadProperty(line, ReportStreamInBranchEdit.ReportStreamNameProperty,
                                        stream.Name);
                                    LoadProperty(line, ReportStreamInBranchEdit.OktmoStreamProperty, stream.Oktmo);
                                    LoadProperty(line, ReportStreamInBranchEdit.ReportStreamIdProperty,
                                        stream.Id);

                                    LoadProperty(line,
                                        ReportStreamInBranchEdit.ShortBranchNameStreamProperty,
                                        stream.B2NTaxPayer.B2NSubject.ShortName);
                                    LoadProperty(line,
                                        ReportStreamInBranchEdit.TaxPayerIdStreamProperty, stream.B2NTaxPayer.Id);
                                    LoadProperty(line,
                                        ReportStreamInBranchEdit.TaxPayerTypeStreamProperty,
                                        (TaxPayerTypeEnum?)stream.B2NTaxPayer.TaxPayerType.Value);
                                    LoadProperty(line,
                                        ReportStreamInBranchEdit.BranchKppProperty,
                                        stream.B2NTaxPayer.B2NSubject.Kpp);
                                }
                            }
                            else
                            {
                                //не задан кпп - ошибка
                                LoadProperty(line, ReportStreamInBranchEdit.CheckedProperty, false);
                                // This branch is reached when an office was found but the page has
                                // no KPP. Such a row is never added to Result, because of the KPP
                                // check below.
                                LoadProperty(line, ReportStreamInBranchEdit.ActionProperty,
                                    ScatterStreamAction.Green);
                            }
                        }
                    }
                    // The receiver code display gets " (?)" whenever NewReceiverCode is empty; for
                    // example "1234" becomes "1234 (?)". Only Create shows EffectiveBranchName,
                    // while every other action shows NewBranchName.
                    switch (line.Action)
                    {
                        case ScatterStreamAction.Create:
                            line.DisplayReceiverCode = line.EffectiveReceiverCode +
                                                       (string.IsNullOrEmpty(line.NewReceiverCode) ? " (?)" : string.Empty);
                            line.DisplayBranchName = line.EffectiveBranchName;
                            break;
                        case ScatterStreamAction.Edit:
                            line.DisplayReceiverCode = line.EffectiveReceiverCode +
                                                       (string.IsNullOrEmpty(line.NewReceiverCode) ? " (?)" : string.Empty);
                            line.DisplayBranchName = line.NewBranchName;
                            break;
                        case ScatterStreamAction.ResetForSelection:
                        case ScatterStreamAction.Disable:
                        case ScatterStreamAction.Green:
                            line.DisplayReceiverCode = line.EffectiveReceiverCode +
                                                       (string.IsNullOrEmpty(line.NewReceiverCode) ? " (?)" : string.Empty);
                            line.DisplayBranchName = line.NewBranchName;
                            break;
                        // Any other action leaves both display values unset.
                        default:
                            break;
                    }

                    // MarkOld clears the row's new and dirty state, and MarkAsChild marks it as a
                    // child of the list.
                    MarkOld(line);
                    MarkAsChild(line);
                    //На случай, если в регистрах отчетности есть дубликаты по паре ТП/Регион,
                    //возьмем в список только одну запись с таким сочетанием ТП/Регион.
                    if (!string.IsNullOrWhiteSpace(line.NewBranchKpp))
                    {
                        // The first row with a given KPP/receiver pair is kept, and later rows
                        // with the same pair are dropped by scanning the rows already added. Rows
                        // with a blank NewBranchKpp never reach this check and are not added.
                        if (temp.Any(r => r.NewBranchKpp == line.NewBranchKpp
                                          && r.NewReceiverCode == line.NewReceiverCode))
                        {
                            continue;
                        }
                        temp.Add(line);
                    }
                }
            }

            // Result holds only the rows that passed the skip, blank-KPP and duplicate checks, so
            // it may be empty.
            cmd.Result = temp;
            return cmd;
        }

        /// <summary>
        /// Holds one sheet of the report part: its padded page number, the cells found for KPP,
        /// receiver code and calc flag, and all of its cells.
        /// </summary>
        private class HeadAppendix5Page
        {
            public string PageNum { get; set; }

            public B2NDocKeyValue Kpp { get; set; }

            public B2NDocKeyValue ReceiverCode { get; set; }

            public B2NDocKeyValue CalcFlag { get; set; }

            /// <summary>
            /// Every cell loaded for the page is kept here so that the branch name and OKTMO can be
            /// found by KeyTemplate later.
            /// </summary>
            public List<B2NDocKeyValue> Cells { get; set; }
        }
    }
}
