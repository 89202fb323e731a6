/*
 * Builds a preview of how a head organisation's report should be split into branch report streams,
 * without writing anything. It reads the head document's sheets for one report part, gathers each
 * sheet's key-value cells, and turns every sheet into a ReportStreamInBranchEdit row. Each row
 * gets an action: create a new stream, replace a found one, or flag missing or bad data. Rows that
 * match the head organisation itself are counted in SameKppErrCount instead of being kept. The
 * rows are returned in cmd.Result, with at most one row per pair of branch KPP and receiver code.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStreamInBranch.Command;
using DrasaVex.Domain.ReportStreamInBranch.Edit;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamInBranch.Command {
    /// <summary>
    /// Server-side CSLA object factory: the data portal calls Execute with a command whose Criteria
    /// carries the head document, head taxpayer, key templates and how the head organisation's own
    /// rows are detected.
    /// </summary>
    public class ValidateBeforePostStreamsCommandFactory : ObjectFactory {
        /// <summary>
        /// Fills cmd.Result and cmd.SameKppErrCount and returns the same command instance.
        /// </summary>
        public ValidateBeforePostStreamsCommand Execute(
            ValidateBeforePostStreamsCommand cmd)
        {
            var result = new ReportStreamInBranchEditList();

            // Key templates mark variable positions with '#' (and, for the report part key, '?');
            // swapping them for '0' gives the template form stored in KeyTemplate and
            // ReportPartKey, so plain equality can be used.
            string reportPartKeyTmpl = cmd.Criteria.ReportPartKeyTmpl.Replace('#', '0').Replace('?', '0');
            string branchKppKeyTmpl = cmd.Criteria.BranchKppKeyTmpl.Replace('#', '0');
            string branchNameKeyTmpl = cmd.Criteria.BranchNameKeyTmpl.Replace('#', '0');
            string oktmoKeyTmpl = cmd.Criteria.OktmoKeyTmpl.Replace('#', '0');
            string receiverCodeKeyTmpl = cmd.Criteria.ReceiverCodeKeyTmpl.Replace('#', '0');
            // Dropping trailing '?' and '#' leaves the fixed prefix of the report part key, which
            // is used to match concrete KeyCell values with StartsWith.
            string reportPartKeyMask = cmd.Criteria.ReportPartKeyTmpl.TrimEnd('?', '#');
            string calcFlagTmpl = cmd.Criteria.CalcFlag.Replace('#', '0');

            // One entry per head-document sheet, holding the cells needed to classify that sheet
            // as a branch row.
            var nodesForDistribution = new List<HeadAppendix5Page>();

            #region Дополнительная информация

            // Информация о головной организации (нужны её КПП и краткое наименование, дальше с сервера не уходим)
            TaxPayerInfo cgt = DataPortal.Fetch<TaxPayerInfo>(cmd.Criteria.HeadTaxPayerId);

            #endregion Дополнительная информация

            #region Получение и проверка данных из базы

            // Every database read below runs inside this one context manager.
            using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // First throws if the head document has no slot row; the slot's TpSubjectId later
                // scopes the stream search to branches of this head subject.
                var headDoc =
                    man.DbContext.B2NVNavReportSlot.First(s => s.DocId == cmd.Criteria.HeadDocId);
                // The sheets of the chosen report part, in OrderNum order; this order decides
                // which row wins when duplicates are removed at the end.
                var templates =
                    man.DbContext.B2NDynamicSheet.Where(
                        s =>
                        s.DocId == cmd.Criteria.HeadDocId && s.ReportPartKey == reportPartKeyTmpl)
                        .OrderBy(s => s.OrderNum)
                        .ToList();
                if (templates.Any())
                {
                    // Runs one query per sheet. A cell belongs to the sheet when its key starts
                    // with the part prefix and characters 13 to 20 hold the sheet number padded
                    // with zeros to 8 digits, e.g. SheetNum 7 gives "00000007". KPP, receiver code
                    // and calculation flag are then picked from those cells by template, and are
                    // null when absent.
                    nodesForDistribution.AddRange(templates.Select(info => new { info, tmp = man.DbContext.B2NDocKeyValue.Where(kv => kv.DocId == cmd.Criteria.HeadDocId && kv.KeyCell.StartsWith(reportPartKeyMask) && kv.KeyCell.Substring(12, 8) == SqlFunctions.Replicate("0", 8 - info.SheetNum.ToString().Length) + info.SheetNum.ToString()).ToList() }).Select(a => new HeadAppendix5Page
                        {
                            Kpp = a.tmp.FirstOrDefault(t => t.KeyTemplate == branchKppKeyTmpl),
                            PageNum = a.info.SheetNum,
                            ReceiverCode = a
                                .tmp.FirstOrDefault(t => t.KeyTemplate == receiverCodeKeyTmpl),
                            CalcFlag = a.tmp.FirstOrDefault(t => t.KeyTemplate == calcFlagTmpl),
                            Cells = a.tmp
                        }));
                }

                // Reset so the count reflects only this call.
                cmd.SameKppErrCount = 0;
                foreach (var page in nodesForDistribution)
                {
                    // Для каждого выбранного КПП получаем подробную информацию о части
                    // А также ищем среди потоков, которые имеют этот КПП и код получателя

                    if (page.Kpp != null && !String.IsNullOrEmpty(page.Kpp.Value))
                    {
                        bool isSameKppRow;

                        // The head organisation's own row is detected either by a calculation flag
                        // of "1" on the sheet (KppCompare) or, for any other method, by the
                        // sheet's KPP being equal to the head taxpayer's KPP.
                        var methodType = cmd.Criteria.MainOrgMethod;
                        switch (methodType)
                        {
                            case ScatterMainOrgMethod.KppCompare:
                                isSameKppRow = page.CalcFlag != null && page.CalcFlag.Value == "1";
                                break;
                            default:
                                isSameKppRow = page.Kpp.Value == cgt.Kpp;
                                break;                                
                        }

                        // Rows of the head organisation itself are counted and skipped, so they
                        // never get a stream action.
                        if (isSameKppRow)
                        {
                            cmd.SameKppErrCount += 1;
                            continue;
                        }
                    }


                    // Sheets with an empty or missing KPP still get a row here, but the final
                    // NewBranchKpp check keeps them out of the result.
                    var obj = new ReportStreamInBranchEdit();
                    // Missing cells load as empty strings rather than null.
                    LoadProperty(obj,
                                 ReportStreamInBranchEdit.
                                     NewBranchKppProperty,
                                 page.Kpp == null
                                     ? string.Empty
                                     : page.Kpp.Value);
                    var name = page.Cells.FirstOrDefault(t => t.KeyTemplate == branchNameKeyTmpl);
                    LoadProperty(obj,
                                 ReportStreamInBranchEdit.
                                     NewBranchNameProperty,
                                 name == null
                                     ? string.Empty
                                     : name.Value);
                    var oktmo = page.Cells.FirstOrDefault(c => c.KeyTemplate == oktmoKeyTmpl);
                    LoadProperty(obj,
                                 ReportStreamInBranchEdit.
                                     NewOktmoProperty,
                                 oktmo == null
                                     ? string.Empty
                                     : oktmo.Value);
                    LoadProperty(obj, ReportStreamInBranchEdit.NewReceiverCodeProperty,
                                 page.ReceiverCode == null
                                     ? string.Empty
                                     : page.ReceiverCode.Value);

                    
                    // With no effective receiver code there is nothing to match streams against,
                    // so the row is left unchecked as UnknownCode.
                    if (String.IsNullOrEmpty(obj.EffectiveReceiverCode))
                    {
                        LoadProperty(obj, ReportStreamInBranchEdit.CheckedProperty, false);
                        LoadProperty(obj,
                                     ReportStreamInBranchEdit.ActionProperty,
                                     ScatterStreamAction.UnknownCode);

                    }
                    else
                    {
                        // Проверка на наличие организации получателя в справочнике
                        var info =
                            man.DbContext.B2NStateAgencyOffice.FirstOrDefault(sao => sao.Code == obj.EffectiveReceiverCode);
                        // A code missing from the B2NStateAgencyOffice directory marks the row
                        // IncorrectCode.
                        if (info == null)
                        {
                            LoadProperty(obj, ReportStreamInBranchEdit.CheckedProperty, false);
                            LoadProperty(obj,
                                         ReportStreamInBranchEdit.ActionProperty,
                                         ScatterStreamAction.IncorrectCode);
                        }
                        else
                        {
                            // использование КПП выбранной строки для поиска потока
                            if (page.Kpp != null && !String.IsNullOrEmpty(page.Kpp.Value))
                            {
                                // поиск отчетов с заданными КПП и кодом получателя
                                var foundStreams =
                                    man.DbContext.B2NReportStream.Include(rs => rs.B2NReportStreamType).
                                        Include(rs => rs.B2NStateAgencyOffice_ReceiverId).
                                        Include(rs => rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId).
                                        FirstOrDefault(
                                            rs =>
                                            (rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any(c => c.ParentId == headDoc.TpSubjectId) && rs.B2NReportStreamType.Code == 0)
                                            && rs.Kpp == page.Kpp.Value
                                            && rs.
                                                B2NStateAgencyOffice_ReceiverId.
                                                Code == obj.EffectiveReceiverCode);

                                // The search takes a stream of type code 0 whose taxpayer subject
                                // is a child branch of the head document's subject, with the same
                                // KPP and receiver code; if several match, only the first is used.
                                if (foundStreams == null)
                                {
                                    // Only Create rows start checked; every other action loads
                                    // Checked as false.
                                    LoadProperty(obj, ReportStreamInBranchEdit.CheckedProperty, true);
                                    LoadProperty(obj,
                                                 ReportStreamInBranchEdit.ActionProperty,
                                                 ScatterStreamAction.Create);
                                    // Stream fields are cleared because there is no existing
                                    // stream to show.
                                    LoadProperty(obj, ReportStreamInBranchEdit.ReportStreamNameProperty, string.Empty);
                                    LoadProperty(obj, ReportStreamInBranchEdit.OktmoStreamProperty, string.Empty);
                                    LoadProperty(obj, ReportStreamInBranchEdit.ReportStreamIdProperty, Guid.Empty);
                                    // When the sheet has no branch name, a name is built from the
                                    // head organisation's short name and the KPP, e.g. "ShortName
                                    // - 123456789".
                                    if (string.IsNullOrEmpty(obj.NewBranchName))
                                        LoadProperty(obj, ReportStreamInBranchEdit.SurrogateNameProperty, string.Format("{0} - {1}", cgt.TaxPayerShortName, page.Kpp.Value));

                                }
                                else
                                {
                                    // The found stream is loaded into the row so the preview shows
                                    // what would be replaced.
                                    LoadProperty(obj, ReportStreamInBranchEdit.CheckedProperty, false);
                                    LoadProperty(obj,
                                                 ReportStreamInBranchEdit.ActionProperty,
                                                 ScatterStreamAction.Replace);
                                    LoadProperty(obj,
                                                 ReportStreamInBranchEdit.ReportStreamNameProperty,
                                                 foundStreams.Name);
                                    LoadProperty(obj, ReportStreamInBranchEdit.OktmoStreamProperty, foundStreams.Oktmo);
                                    LoadProperty(obj, ReportStreamInBranchEdit.ReportStreamIdProperty, foundStreams.Id);
                                    
                                    LoadProperty(obj,
                                                 ReportStreamInBranchEdit.ShortBranchNameStreamProperty,
                                                 foundStreams.
                                                     B2NTaxPayer.
                                                     B2NSubject.
                                                     ShortName);

                                    LoadProperty(obj,
                                                 ReportStreamInBranchEdit.TaxPayerIdStreamProperty,
                                                 foundStreams.B2NTaxPayer.Id);

                                    // Reads TaxPayerType.Value, so the found taxpayer must have a
                                    // type set; the number is cast to TaxPayerTypeEnum.
                                    LoadProperty(obj,
                                                 ReportStreamInBranchEdit.TaxPayerTypeStreamProperty,
                                                 (TaxPayerTypeEnum?) (TaxPayerTypeEnum) (int) foundStreams.B2NTaxPayer.TaxPayerType.Value);

                                    LoadProperty(obj,
                                                 ReportStreamInBranchEdit.BranchKppProperty,
                                                 foundStreams.B2NTaxPayer.B2NSubject.Kpp);
                                }
                            }
                            else
                            {
                                // A receiver code exists but the sheet has no KPP to search
                                // streams with.
                                LoadProperty(obj, ReportStreamInBranchEdit.CheckedProperty, false);
                                LoadProperty(obj,
                                             ReportStreamInBranchEdit.ActionProperty,
                                             ScatterStreamAction.InsufficientData);
                            }
                        }
                    }

                    // Display values: the effective receiver code gets a " (?)" suffix whenever
                    // the sheet's own receiver code cell was empty. Actions not listed here leave
                    // both display values unset.
                    switch (obj.Action)
                    {
                        case ScatterStreamAction.Create:
                            obj.DisplayReceiverCode = obj.EffectiveReceiverCode +
                                                      (String.IsNullOrEmpty(obj.NewReceiverCode)
                                                           ? " (?)"
                                                           : string.Empty);
                            // Only Create rows show EffectiveBranchName; every other action shows
                            // the name taken from the sheet.
                            obj.DisplayBranchName = obj.EffectiveBranchName;
                            break;

                        case ScatterStreamAction.Replace:
                            obj.DisplayReceiverCode = obj.EffectiveReceiverCode +
                                                      (String.IsNullOrEmpty(obj.NewReceiverCode)
                                                           ? " (?)"
                                                           : string.Empty);
                            obj.DisplayBranchName = obj.NewBranchName;
                            break;


                        case ScatterStreamAction.UnknownCode:
                        case ScatterStreamAction.IncorrectCode:
                        case ScatterStreamAction.InsufficientData:
                            obj.DisplayReceiverCode = obj.EffectiveReceiverCode +
                                                      (String.IsNullOrEmpty(obj.NewReceiverCode)
                                                           ? " (?)"
                                                           : string.Empty);
                            obj.DisplayBranchName = obj.NewBranchName;
                            break;
                    }

                    // MarkOld makes the row count as existing and unchanged, and MarkAsChild fits
                    // it to be held in the editable list. The row is then added only if its KPP is
                    // not blank and no earlier row has the same KPP and receiver code, so the
                    // first sheet in OrderNum order wins.
                    MarkOld(obj);
                    MarkAsChild(obj);

                    // ReSharper disable PossibleNullReferenceException
                    if (!String.IsNullOrWhiteSpace(obj.NewBranchKpp)
                        && !result.Any(r => r.NewBranchKpp == obj.NewBranchKpp && r.NewReceiverCode == obj.NewReceiverCode))
                        result.Add(obj);
                }
            }

            #endregion Получение и проверка данных из базы

            // cmd.Result may be an empty list when no sheet matched or every row was skipped or
            // filtered.
            cmd.Result = result;
            return cmd;
        }

        #region Вспомогательные классы

        /// <summary>
        /// Holds the data of one head-document sheet while rows are classified; used only inside
        /// Execute.
        /// </summary>
        private class HeadAppendix5Page
        {
            public int PageNum { get; set; }

            /// <summary>
            /// Kpp, ReceiverCode and CalcFlag are the sheet's cells picked by key template; each is
            /// null when the sheet lacks that cell.
            /// </summary>
            public B2NDocKeyValue Kpp { get; set; }

            public B2NDocKeyValue ReceiverCode { get; set; }

            public B2NDocKeyValue CalcFlag { get; set; }

            /// <summary>
            /// Every cell of the sheet; branch name and OKTMO are looked up here when a row is
            /// built.
            /// </summary>
            public List<B2NDocKeyValue> Cells { get; set; }
        }

        #endregion Вспомогательные классы
    }
}
