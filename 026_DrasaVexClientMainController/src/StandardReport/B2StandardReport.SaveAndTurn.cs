/*
 * Builds dynamic report parts, whose sheets can repeat, from XML templates, and saves the report's
 * edited cells and dynamic sheet structure back to the document. GetDynamicPart calls TuneTemplate
 * to find the matching template in B2W. It then builds one part holding a single group, with one
 * sheet entry per sheet index known to B2DynamicContainer. SaveReport brackets its work with
 * TurnBeforeProcess, which forces turn mode 0, and TurnAfterProcess, which restores the mode
 * returned earlier. Between them it recalculates, collects changed bindings from Bk and dynamic
 * rows or logs, saves _document and resets change tracking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.StandartReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.DocumentLock.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.CoreLib.Data;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.EventLog;
using Csla;

namespace DrasaVex.Client.Main.Controller.StandardReport
{
    public partial class B2StandardReport:IB2StandardReport
    {
        /// <summary>
        /// Returns a part that wraps one B2ReportPartGroup, whose controls are one B2ReportPartInfo
        /// per sheet index. The `template` argument supplies caption, visibility, read-only and
        /// copy settings. `t` supplies link_key and turn. With isTurn set, no new sheets are
        /// registered in B2DynamicContainer.
        /// </summary>
        private DrasaVex.Client.Main.ViewModel.B2ReportPart GetDynamicPart(XElement template, B2Report report, XElement t, bool isTurn = false)
        {
            // The same generated id serves as both Id and ReportPartId of the part, and the group
            // points back to it through ReportPartId.
            string g = Guid.NewGuid().ToString();
            // Caption drops the "(00)" and "(0)" markers from the name attribute. IsVisible is
            // true in test mode, when there is no visible attribute, when Bc.Visible accepts it,
            // or when VisibleAll is set. enable="0" makes the part read-only.
            B2ReportPart retPart = new B2ReportPart
            {
                Caption = template.Attribute("name").Value.Replace("(00)", "").Replace("(0)", ""),
                Tooltip = template.Element("title") != null ? template.Element("title").Value : null,
                Controls = new List<IB2Control>(),
                Type = ControlTypeEnum.ReportPart,
                IsReportPartGroup = true,
                ReportId = report.Id,
                ReportPartId = g,
                Id = g,
                IsVisible = ReportPar.IsTestMode || template.Attribute("visible") == null || Bc.Visible(template.Attribute("visible").Value) || ReportPar.VisibleAll,
                SheetNumber = 0,
                KeyTemplate = t.Attribute("link_key").Value,
                FormatMask = template.Attribute("format") != null ? template.Attribute("format").Value : null,
                IsReadOnly = report.IsReadOnly || (template.Attribute("enable") != null ? template.Attribute("enable").Value == "0" : false),
                PreviosCopy = template.Attribute("previous_copy") != null ? template.Attribute("previous_copy").Value : null,
                CalcAfterAdd = template.Attribute("calc_after_add") != null ? template.Attribute("calc_after_add").Value : null
            };
            // A non-empty previous_copy attribute registers this part's link_key with Copy,
            // together with that value.
            if (!String.IsNullOrWhiteSpace(retPart.PreviosCopy))
            {
                Copy.AddPreviosCopyItem(retPart.KeyTemplate, retPart.PreviosCopy);
            }
            string keyCaption = template.Attribute("menu_name") != null 
                ? template.Attribute("menu_name").Value 
                : null;
            // The group inherits read-only from the part and also honours its own enable
            // attribute. menu_name becomes KeyCaption, which later names each sheet.
            var gr = new B2ReportPartGroup()
            {
                Caption = template.Attribute("name").Value.Replace("(00)", "").Replace("(0)", ""),
                Id = Guid.NewGuid().ToString(),
                Tooltip = template.Attribute("name").Value,
                Controls = new List<IB2Control>(),
                Type = ControlTypeEnum.ReportPartGroup,
                ReportId = report.Id,
                ReportPartId = retPart.Id,
                IsReadOnly = retPart.IsReadOnly || (template.Attribute("enable") != null ? template.Attribute("enable").Value == "0" : false),
                RelationPart = template.Attribute("relation_table") != null ? template.Attribute("relation_table").Value : null,
                Parent = retPart,
                KeyCaption = keyCaption,
                CalcAfterAdd = retPart.CalcAfterAdd,
                NoAdding = template.Attribute("no_adding") != null ? template.Attribute("no_adding").Value : null
            };
            bool isTestedOld = ReportPar.IsTested;
            ReportPar.IsTested = false;
            int b2NTurn = GetTurnModeFromB2NTemplate(t);
            // From here on, `template` refers to the template chosen by TuneTemplate for the turn
            // mode, so max_occurs is read from that template and not from the argument.
            template = TuneTemplate(b2NTurn, t, out XElement b2Turn);
            // Without a max_occurs attribute the limit stays 0 and the message stays empty.
            int maxOccurs = 0;
            string messageMaxOccurs = "";
            if (template.Attribute("max_occurs") != null)
            {
                maxOccurs = Bc.MaxOccurs(template.Attribute("max_occurs").Value, out messageMaxOccurs);
            }
            string reportdId = ReportPar.ReportId;
            string keyTemplate = retPart.KeyTemplate;
            gr.DynamicReportPartGroup = new B2ReportPartGroupInfo
            {
                MaxOccurs = maxOccurs,
                MessageMaxOccurs = messageMaxOccurs,
                ReportId = reportdId,
                KeyTemplate = keyTemplate
            };
            ReportPar.IsTested = isTestedOld;
            // Chooses the sheet indexes. A new, untested report gets the single index 0. A tested
            // report gets 0 to numberSheet-1. Otherwise the indexes are those stored for this
            // report and link_key.
            List<int> listElem = new List<int>();
            if (ReportPar.IsNew && !ReportPar.IsTested)
            {
                listElem.Add(0);
            }
            else if (ReportPar.IsTested)
            {
                for (int i=0;i< DrasaVex.Client.Main.Controller.StandartReport.TestData.numberSheet;i++)
                {
                    listElem.Add(i);
                }
            }
            else
            {
                var elements = B2DynamicContainer.Instance.GetListElement(ReportPar.ReportId, retPart.KeyTemplate);

                foreach (int elementIndex in elements)
                {
                    listElem.Add(elementIndex);
                }
            }
            // Guarantees at least one sheet, so the group is never empty.
            if (listElem.Count == 0)
            {
                listElem.Add(0);
            }

            // Appends the sheet count, so with three sheets the caption becomes "Name {3}".
            retPart.Caption = retPart.Caption + " {" + listElem.Count + "}";

            foreach (int j in listElem)
            {
                string captionTemp = null;
                // When menu_name is set, its cell key is converted for sheet j, and the cell's
                // current value in Bk becomes that sheet's caption.
                if (!String.IsNullOrEmpty(keyCaption))
                {
                    var key = CellKey.ConvertCellNumber(keyCaption, numsheet: j);
                    var value = Bk.GetValue(key);

                    if (!String.IsNullOrEmpty(value))
                    {
                        captionTemp = value;
                    }
                }

                // Falls back to a 1-based number, so sheet index 0 becomes "Лист №1".
                if (String.IsNullOrWhiteSpace(captionTemp))
                {
                    captionTemp = "Лист №" + (j + 1);
                }
                var reportPartInfo = new B2ReportPartInfo(gr, captionTemp, retPart.ReportId, gr.Id, j, retPart.KeyTemplate);
                gr.Controls.Add(reportPartInfo);
                // Only while building a new or tested report, and not during a turn, is each sheet
                // registered in the container with -1. In that case the group's next-key counter
                // is advanced once per sheet.
                if (!isTurn)
                {
                    if (ReportPar.IsNew || ReportPar.IsTested)
                    {
                        B2DynamicContainer.Instance.AddSheet(ReportPar.ReportId, retPart.KeyTemplate, -1);
                        gr.DynamicReportPartGroup.GetNextReportPartKey();
                    }
                }
            }

            // For an existing document, the next sheet key continues after the highest stored
            // element number, so ElemMaxNum 4 gives 5. If no element "0" exists, one sheet is
            // added and numbering starts at 1.
            if (!ReportPar.IsNew && !ReportPar.IsTested)
            {
                var b2Dynamic = B2DynamicContainer.Instance.GetElement(ReportPar.ReportId, retPart.KeyTemplate, null, "0");
                if (b2Dynamic != null)
                {
                    gr.DynamicReportPartGroup.SetNextReportPartKey(b2Dynamic.ElemMaxNum + 1);
                }
                else
                {
                    B2DynamicContainer.Instance.AddSheet(ReportPar.ReportId, retPart.KeyTemplate, -1);
                    gr.DynamicReportPartGroup.SetNextReportPartKey(1);
                }
            }
            // Int32.MinValue marks a part without a turn attribute, and RebuildTurnableParts skips
            // such parts.
            retPart.Turn = t.Attribute("turn") != null ? Convert.ToInt32(t.Attribute("turn").Value) : Int32.MinValue;
            retPart.Controls.AddRange(new IB2Control[] { gr });
            if (gr.LayoutOrder != null)
            {
                retPart.LayoutOrder = gr.LayoutOrder;
            }


            return retPart;
        }

        /// <summary>
        /// With a turn mode, returns the first B2W template whose turn equals b2NTurn and whose
        /// link_key or key equals b2N's link_key. The out parameter gets the first template with
        /// the same key but a different turn value. With Int32.MinValue, only a key match is used
        /// and the out value stays null. Both results are null when nothing matches.
        /// </summary>
        private XElement TuneTemplate(int b2NTurn, XElement b2N, out XElement b2wTurnTemplate)
        {
            XElement template = null;
            b2wTurnTemplate = null;
            if (b2NTurn != Int32.MinValue)
            {
                template = B2W.Element("templates")
                    .Elements("template")
                    .FirstOrDefault(a =>
                        a.Attribute("turn") != null
                        && a.Attribute("turn").Value == b2NTurn.ToString()
                        && ((a.Attribute("link_key") != null && a.Attribute("link_key").Value == b2N.Attribute("link_key").Value)
                        || (a.Attribute("key") != null && a.Attribute("key").Value == b2N.Attribute("link_key").Value)));
                b2wTurnTemplate = B2W.Element("templates")
                    .Elements("template")
                    .FirstOrDefault(a =>
                        a.Attribute("turn") != null
                        && a.Attribute("turn").Value != b2NTurn.ToString()
                        && ((a.Attribute("link_key") != null && a.Attribute("link_key").Value == b2N.Attribute("link_key").Value)
                        || (a.Attribute("key") != null && a.Attribute("key").Value == b2N.Attribute("link_key").Value)));
            }
            else
            {
                template = B2W.Element("templates")
                    .Elements("template")
                    .FirstOrDefault(a => a.Attribute("key") != null && a.Attribute("key").Value == b2N.Attribute("link_key").Value);
            }
            return template;
        }

        /// <summary>
        /// Returns Locked only when another machine or user holds a lock and the user answers No.
        /// Otherwise it saves and returns Success. The flags let callers skip normalisation, the
        /// lock check, the save calculation and the event log.
        /// </summary>
        public ViewModel.Enums.SaveDocumentResult SaveReport(bool isNormalized = true,bool isVerifyVersion = true, bool isCheckLock = true, bool isCalculate = true, bool needLog = true)
        {
            if (isCheckLock)
            {
                var infoList = DataPortal.Fetch<DocumentLockInfoList>(new Guid(ReportPar.DocId));
                // Locks held by this same machine and user name do not prompt.
                if (infoList.Any(ll => ll.ComputerName != Environment.MachineName
                            || ll.ComputerUserName != Environment.UserName))
                {
                    var isContinue = XtraMessageBox.Show(
                        LockDocumentCommand.GetOpenMessageDoc(infoList.ToList()),
                        "Предупреждение", 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Question);

                    if (isContinue == DialogResult.No)
                    {
                        return ViewModel.Enums.SaveDocumentResult.Locked;
                    }
                }
            }
            var _docDynamic = B2DynamicContainer.Instance; 
            
                // Normalisation through the report binding runs only when there is something to
                // save: the report is dirty or dynamic logs are pending.
                if (isNormalized && (this.IsDirty || _docDynamic.Logs.Any()))
                {
                    var bnd= DrasaVex.Client.Main.Controller.Bindings.B2BindingContainer.Instance.GetReportBinding(ReportPar.ReportId) as DrasaVex.Client.Main.Controller.Bindings.B2ReportBinding;
                    bnd?.Normalized();
                }
                
            //Данные ячеек
            var cells = new OiDataList<CellEdit>();
            var dyn = new OiDataList<DynamicEdit>();
            var log = new OiDataList<DynamicLogEdit>();
            var lista = new OiDataList<DrasaVex.Domain.Document.Edit.Cell.CellRec>();
            //Проставляем значения на текущеq закладке (В случае если я выбран Hyper Link)
            foreach (var ctrl in B2BindingContainer.Instance.Bindings)
            {

                // PostEditor commits a value still open in a grid editor, so it is included when
                // the bindings are read below.
                if (ctrl.B2ControlType == ControlTypeEnum.DataGrid)
                {
                    var b2GridBinding = ((B2GridBinding) ctrl);
                    b2GridBinding.GridView.PostEditor();
                }
            }

            var calcStatus = _calcStatus;
            var checkStatus = _checkStatus;
            var xsdCheckStatus = _xsdCheckStatus;
            // curTurn keeps the mode to restore after saving. It is Int32.MinValue if turning
            // failed, and TurnAfterProcess then does nothing.
            var curTurn = TurnBeforeProcess(isNeedRebuild: true);

            if (isCalculate)
            {
                // The save calculation may change _isVerify, so the earlier value is put back.
                var oldV = _isVerify;
                var calc = new B2NListCalculate();
                calc.ListCalculate(ReportPar, Bk, Bc, "save_calculate", B2W);
                _isVerify = oldV;
            }

            // Selects bindings whose value or edited flag changed, or that are marked deleted, and
            // leaves out temporary ones.
            foreach (var item in Bk.Bindings.Where(c => (c.Value.OldValue != c.Value.Value
                                                         || c.Value.IsEdited != c.Value.IsEditedOld || c.Value.IsDeleted) && !c.Value.IsTemp))
            {
                // A cell empty both before and after, such as one whose only change is the edited
                // flag, is not sent.
                if (string.IsNullOrEmpty(item.Value.OldValue)
                    && string.IsNullOrEmpty(item.Value.Value))
                {
                    continue;
                }

                var v = new CellRec();
                v.Key = item.Key;
                // Cleared or deleted cells are sent with DBNull's string form. Other cells are
                // sent with their value trimmed.
                if (string.IsNullOrEmpty(item.Value.Value) || item.Value.IsDeleted)
                {
                    v.Value = DBNull.Value.ToString();
                }
                else
                {
                    v.Value = item.Value.Value.Trim();
                }

                v.IsEdited = item.Value.IsEdited ? (short)1 : (short)0;
                lista.Add(v);
            }

            // Full save: every dynamic element of this report is expanded into DynamicEdit rows.
            // For Type 1, each list value becomes SheetNum and its position becomes SheetOrderNum,
            // so values 3 and 5 give (3,0) and (5,1). Type 2 keeps the element's sheet and numbers
            // rows the same way.
            if (ReportPar.IsNew || ReportPar.IsTested || _document.NeedFullSave)
            {
                foreach (var e in _docDynamic.Elements.Where(r => r.ReportId == ReportPar.ReportId))
                {
                    var c = 0;
                    foreach (var item in e.DynamicList)
                    {
                        var v = DataPortal.Create<DynamicEdit>();
                        v.Type = e.Type;
                        v.SheetKey = e.KeySheet;
                        v.SheetNum = e.Type == 1 ? item.Value : Convert.ToInt32(e.NumSheet);
                        v.SheetOrderNum = e.Type == 1 ? c : 0;
                        v.RowNum = 0;
                        v.RowOrderNum = 0;
                        if (e.Type == 2)
                        {
                            v.RowKey = e.KeyRow;
                            v.RowNum = item.Value;
                            v.RowOrderNum = c;
                        }
                        dyn.Add(v);
                        c++;
                    }

                    // NeedFullSave is cleared inside the loop, so it stays set if this report has
                    // no dynamic elements.
                    _document.NeedFullSave = false;
                }
            }
            else
            {
                // Incremental save: only the logged dynamic operations of this report are sent,
                // not the whole structure.
                foreach (var e in _docDynamic.Logs.Where(r => r.ReportId == ReportPar.ReportId))
                {

                    var v = new DynamicLogEdit();
                    v.Oper = e.Oper;
                    v.OrderNum = e.NumOrder;
                    v.RowKey = e.KeyRow;
                    v.RowNum = e.NumRow;
                    v.SheetKey = e.KeySheet;
                    v.SheetNum = e.NumSheet;
                    v.Type = e.Type;
                    log.Add(v);
                }

            }

            // The document's lists are replaced only when at least one of them has entries.
            if (cells.Any() || dyn.Any() || log.Any() || lista.Any())
            {
                _document.Cells = cells;
                _document.ListCell = lista;
                _document.Dynamic = dyn;
                _document.Logs = log;
            }
            if (ReportPar.IncludeBigData)
            {
                _document.PartList = ReportPar.BigParts;
            }
            this.CalcStatus = calcStatus;
            _checkStatus = checkStatus;
            _xsdCheckStatus=xsdCheckStatus;
            _document.IsVerified = _isVerify;
            _document.CalcStatus = _calcStatus;
            _document.CheckStatus = _checkStatus;
            _document.XsdCheckStatus = _xsdCheckStatus;
            
            // Save returns the saved object, which must replace _document.
            _document = _document.Save();
            ReportPar.IsNew = false;


            ReportPar.IsTested = false;
            // After saving, the same change filter, this time without the IsTemp exclusion, resets
            // tracking. Deleted bindings are removed, and the others take their current value as
            // the old one. ToList lets Remove run during the loop.
            foreach (var e in Bk.Bindings
                .Where(c => c.Value.OldValue != c.Value.Value
                || c.Value.IsEdited != c.Value.IsEditedOld || c.Value.IsDeleted)
                .ToList())
            {
                if (e.Value.IsDeleted)
                {
                    Bk.Bindings.Remove(e.Key);
                }
                else
                {
                    e.Value.OldValue = e.Value.Value;
                    e.Value.IsEditedOld = e.Value.IsEdited;
                }
            }

            // The sent logs are dropped, so the next incremental save does not repeat them.
            _docDynamic.Logs.RemoveAll(r => r.ReportId == ReportPar.ReportId);
            // DocVersion is refreshed from the document's server timestamp after the save.
            ReportPar.DocVersion = DrasaVex.Domain.Document.Command.GetDocTimeStamp.Execute(Guid.Parse(ReportPar.DocId));


            TurnAfterProcess(isNeedRebuild: true,oldTurnMode: curTurn);

            // Records an AddNewDoc event for the saved document id, unless needLog is false.
            if (needLog)
                global::Unity.UnityContainerExtensions.Resolve<INewEvent>(CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>()).Create(DrasaVex.Domain.EventLog.EventType.AddNewDoc, _document.Id);

            return ViewModel.Enums.SaveDocumentResult.Success;
        }

        /// <summary>
        /// Turns the data of every part that has a turn value into the current
        /// DocumentDataTurnMode. The part list is copied first with ToList.
        /// </summary>
        private void RebuildTurnableParts()
        {
            foreach (var part in Instance.Parts.ToList())
            {
                if (part.Turn != Int32.MinValue)
                {
                    B2DynamicContainer.Instance.TurnData(ReportId, part.KeyTemplate, DocumentDataTurnMode);
                }
            }
        }

        /// <summary>
        /// Pairs with TurnBeforeProcess. oldTurnMode is that method's return value, and
        /// Int32.MinValue means there is nothing to restore. The parts are rebuilt only if the mode
        /// differs, through the report binding when one exists and directly otherwise. Errors are
        /// logged and shown, not rethrown.
        /// </summary>
        public void TurnAfterProcess(int oldTurnMode, bool isNeedRebuild = true)
        {
            if (oldTurnMode == Int32.MinValue)
            {
                return;
            }
            try
            {
                if (oldTurnMode != DocumentDataTurnMode)
                {
                    DocumentDataTurnMode = oldTurnMode;

                    var bnd = DrasaVex.Client.Main.Controller.Bindings.B2BindingContainer.Instance.Bindings
                        .FirstOrDefault(b =>
                            b.ReportId == ReportPar.ReportId && b.B2ControlType == ControlTypeEnum.Report);
                    if (bnd != null)
                    {
                        (bnd as B2ReportBinding)?.RebuildTurnableParts(this, true, isNeedRebuild: isNeedRebuild);
                    }
                    else
                    {
                        RebuildTurnableParts();
                    }
                }

            }
            catch (Exception exp)
            {
                string message = "Ошибка при повороте документа после обработки";
                _logger.Error(exp, message);
                XtraMessageBox.Show(message + Environment.NewLine + exp.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Switches the document to turn mode 0 and returns the previous mode, for
        /// TurnAfterProcess. When the mode is already 0, nothing is rebuilt and 0 is returned. On
        /// error it logs, shows a message and returns Int32.MinValue.
        /// </summary>
        public int TurnBeforeProcess(bool isNeedRebuild = true)
        {
            try
            {
                var oldTurnMode = DocumentDataTurnMode;
                if (DocumentDataTurnMode != 0)
                {
                    DocumentDataTurnMode = 0;

                    var bnd = DrasaVex.Client.Main.Controller.Bindings.B2BindingContainer.Instance.Bindings
                        .FirstOrDefault(b =>
                            b.ReportId == ReportPar.ReportId && b.B2ControlType == ControlTypeEnum.Report);
                    if (bnd != null)
                    {
                        (bnd as B2ReportBinding)?.RebuildTurnableParts(this, true, isNeedRebuild: isNeedRebuild);
                    }
                    else
                    {
                        RebuildTurnableParts();
                    }
                }
                return oldTurnMode;
            }
            catch (Exception exp)
            {
                string message = "Ошибка при повороте документа перед обработкой";
                _logger.Error(exp, message);
                XtraMessageBox.Show(message + Environment.NewLine + exp.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return Int32.MinValue;
            }
        }

        /// <summary>
        /// Deletes the document identified by ReportPar.DocId through the domain delete command.
        /// </summary>
        public void DeleteReport()
        {
                DrasaVex.Domain.Document.Command.DeleteDocumentCommand.Execute(ReportPar.DocId);
        }

    }
}
