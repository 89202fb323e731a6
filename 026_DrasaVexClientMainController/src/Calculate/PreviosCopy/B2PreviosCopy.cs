/*
 * Copies cell values into the current report, either by running per-cell formulas or by taking
 * values from the previous period's document. CopyProcess is the entry point: it gathers the
 * current report's context, key bindings, dynamic container and bindings, then takes the formula
 * path, the custom selective path or the full-copy path, and may also run the checklist steps
 * declared in the main template. For the document paths, LoadPrev finds and loads the earlier
 * document, SynchDynamic resizes the current dynamic sheets and rows to match it, and CreateNewKey
 * remaps each earlier cell key onto the current layout. The earlier report is cleared in
 * CopyProcess's finally block. The Add* methods must fill the rule tables before CopyProcess runs,
 * and LoadPrev depends on the context that CopyProcess sets first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Core;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Controller.Calculate.PreviosCopy
{
    public class B2PreviosCopy
    {
        /// <summary>
        /// Custom copy rules keyed by cell, row, column or template key; only entries whose Value
        /// is 1 are applied, and the first rule added for a key wins.
        /// </summary>
        Dictionary<string, CopyCustomElement> _copyCustom = new Dictionary<string, CopyCustomElement>();

        /// <summary>
        /// Per-cell copy formulas keyed by cell key; the ordered dictionary keeps them in insertion
        /// order, which is the order CopyProcess runs them in.
        /// </summary>
        OrderedDictionary<string, string> _previosCopy = new OrderedDictionary<string, string>();

        /// <summary>
        /// Cache of column matches found by CopyCustomElementEnum_ElCol, keyed by cell template; it
        /// holds one column per template, so a later match on another column for the same template
        /// is not stored and is searched again each time.
        /// </summary>
        Dictionary<string, string> _colCopyCustom = new Dictionary<string, string>();

        /// <summary>
        /// Calculation context of the current report; it is set in CopyProcess and read by LoadPrev
        /// for the period start.
        /// </summary>
        Context.B2CalculateContextList _cl;
        Bindings.B2KeyBindingContainer _kb;
        Dynamic.B2DynamicContainer _dc;
        StandardReport.ReportParams _rep;
        List<Client.Main.Module.Interface.IB2Binding> _bind;

        /// <summary>
        /// State of the earlier document; it is filled only by a successful LoadPrev and stays null
        /// otherwise.
        /// </summary>
        Bindings.B2KeyBindingContainer _prevKb;
        /// <summary>
        /// The same B2DynamicContainer.Instance object as _dc, so the two reports' elements are
        /// told apart only by their report id.
        /// </summary>
        Dynamic.B2DynamicContainer _prevDc;
        StandardReport.ReportParams _prevRep;

        public B2PreviosCopy(StandardReport.ReportParams rep)
        {
            _rep = rep;

            // Calculator for the current report, used only by the formula path in CopyProcess.
            _bc = Calculate.B2Calculate.GetNewItem(rep.ReportId, null, null);
        }

        public Guid? GetPrevDocId()
        {
            // Null until CopyProcess finds an earlier document and stores its id.
            return _docPrev;
        }

        public void AddCopyCustomItem(string item, CopyCustomElement elem)
        {
            // Duplicate keys are ignored rather than replaced, so the first element added for a
            // key is the one kept.
            if (!_copyCustom.ContainsKey(item))
            {
                _copyCustom.Add(item, elem);
            }
        }

        public void AddPreviosCopyItem(string item, string formula)
        {
            if (!_previosCopy.ContainsKey(item))
            {
                _previosCopy.Add(item, formula);
            }
        }

        public void AddColCopyCustomItem(string val, string col)
        {
            if (!_colCopyCustom.ContainsKey(val))
            {
                _colCopyCustom.Add(val, col);
            }
        }

        /// <summary>
        /// Returns the earlier document's report id, or null when there is none; on success it
        /// loads that report and fills _prevRep, _prevKb and _prevDc, which the caller must later
        /// release through UnLoadPrev.
        /// </summary>
        public string LoadPrev()
        {
            string docId = "";
            string repId = "";

            var period = Csla.DataPortal.Fetch<DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo>(new DrasaVex.Domain.ReportPeriod.Criteria.ReportPeriodByID(_rep.PeriodId));
            // Semester, month, quarter and year periods never look for an earlier document.
            if (period.ReportLevelType == Domain.Enums.PeriodType.Semester || period.ReportLevelType == Domain.Enums.PeriodType.Month || period.ReportLevelType == Domain.Enums.PeriodType.Quarter || period.ReportLevelType == Domain.Enums.PeriodType.Year)
            {
                return null;
            }

            // The search text is the fixed marker followed by the current PERIODBEGIN context
            // value; docId and repId are filled through ref, and only repId is used by this
            // method.
            bool result = Domain.Document.Command.SearchDocumentCommand.Execute(_rep.DocId, _rep.ReportStreamId, _rep.PeriodId, _rep.DocFormId, "IFEXISTPREV;" + _cl.GetContextItemValue("PERIODBEGIN"), ref docId, ref repId, _rep.TaxPayerId, null);
            if (result)
            {
                _prevRep = new StandardReport.ReportParams(repId, null);
                // The report must be loaded before its context and key binding container are
                // requested, since both are taken by its report id.
                StandardReport.B2StandardReport.LoadReport(repId, _prevRep.ReportId, null);
                Context.B2CalculateContextList.GetItem(_prevRep.ReportId, _prevRep);
                _prevKb = Bindings.B2KeyBindingContainer.GetContainer(_prevRep.ReportId, -1, _prevRep.MainTemplate);
                // This is the shared singleton, so it is the same object the current report uses.
                _prevDc = Dynamic.B2DynamicContainer.Instance;
                return repId;
            }

            return null;
        }

        public void UnLoadPrev()
        {
            // Needs _prevRep from a successful LoadPrev; CopyProcess calls it only when _prevRep
            // is set.
            StandardReport.B2StandardReport.ClearReport(_prevRep.ReportId);
        }

        /// <summary>
        /// Makes the current report's dynamic sheets and rows as many as the earlier report's,
        /// sheet groups (Type 1) first and then row groups (Type 2), so that later key remapping
        /// finds a place for each copied value. It needs LoadPrev to have succeeded and CopyProcess
        /// to have set _dc and _bind.
        /// </summary>
        public void SynchDynamic()
        {
            var prevListSheet = _prevDc.Elements.Where(e => e.Type == 1 && e.ReportId == _prevRep.ReportId).ToList();
            foreach(var prevDc in prevListSheet)
            {
                // A missing sheet group is created first so that dnew below is not null.
                var dds = _dc.GetElement(_rep.ReportId, prevDc.KeySheet, null, "0");
                if (dds == null)
                {
                    _dc.AddSheet(_rep.ReportId, prevDc.KeySheet, -1);
                }

                // Looks in the bindings snapshot taken in CopyProcess for the bound page group
                // whose template key is this sheet key.
                var newRpgb = _bind.OfType<Bindings.B2ReportPartGroupBinding>().FirstOrDefault((Bindings.B2ReportPartGroupBinding b) => { return ((ViewModel.B2ReportPartGroup)b.B2Control).DynamicReportPartGroup.KeyTemplate == prevDc.KeySheet; });
                var dnew = _dc.GetElement(_rep.ReportId, prevDc.KeySheet, null, "0");

                // The difference is current minus earlier: with 3 current pages and 5 earlier ones
                // it is -2, so two pages are added; with 5 current and 3 earlier it is 2, so two
                // are removed.
                int addElements = dnew.DynamicList.Count - prevDc.DynamicList.Count;

                if (newRpgb != null)
                {
                    if (addElements < 0)
                    {
                        newRpgb.AddPages(Math.Abs(addElements));
                    }
                    else if (addElements > 0)
                    {
                        // The first page passed is the one at index Count minus addElements; with
                        // 5 current and 3 earlier that is index 3, the start of the two trailing
                        // pages.
                        newRpgb.DeletePages(dnew.DynamicList[dnew.DynamicList.Count - addElements], addElements, false, false);
                    }
                }
                else
                {
                    // When no group binding is bound, the container is edited directly. This
                    // branch goes in the same direction as the bound branch above.
                    if (addElements < 0)
                    {
                        for (var i = 0; i < Math.Abs(addElements); i++)
                        {
                            _dc.AddSheet(_rep.ReportId, prevDc.KeySheet, -1);
                        }
                    }
                    else
                    {
                        // Each pass reads the element again and deletes its last entry, so the
                        // list shrinks by one per pass until it matches the earlier count.
                        for (var i = 1; i <= addElements; i++)
                        {
                            var dcur = _dc.GetElement(_rep.ReportId, prevDc.KeySheet, null, "0");
                            Dynamic.B2DynamicContainer.Instance.DeleteSheet(_rep.ReportId, prevDc.KeySheet, dcur.DynamicList[dcur.DynamicList.Count - 1]);
                        }
                    }
                }
            }

            var prevListRow = _prevDc.Elements.Where(e => e.Type == 2 && e.ReportId == _prevRep.ReportId).ToList();

            foreach(var oneGroup in prevListRow)
            {
                // Row groups live inside a sheet, so the sheet group is looked up first in both
                // reports under the sheet-number key "0".
                var sheetOldDc = _prevDc.GetElement(_prevRep.ReportId, oneGroup.KeySheet, null, "0");
                var sheetNewDc = _dc.GetElement(_rep.ReportId, oneGroup.KeySheet, null, "0");

                // When the sheet exists only in the earlier report, it is created in the current
                // one so the row lookups below can succeed.
                if (sheetOldDc != null && sheetNewDc == null)
                {
                    _dc.AddSheet(_rep.ReportId, oneGroup.KeySheet, -1);
                    sheetNewDc = _dc.GetElement(_rep.ReportId, oneGroup.KeySheet, null, "0");
                }

                int numSheet = 0;

                // When both sheets exist, NumSheet is converted as it stands; otherwise a blank
                // NumSheet maps to sheet 0.
                if (sheetOldDc != null && sheetNewDc != null)
                {
                    numSheet = Convert.ToInt32(oneGroup.NumSheet);
                }
                else
                {
                    numSheet = string.IsNullOrWhiteSpace(oneGroup.NumSheet) ? 0 : Convert.ToInt32(oneGroup.NumSheet);
                }

                var prevDc = _prevDc.GetElement(_prevRep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, numSheet.ToString());

                if (prevDc != null)
                {
                    var dc = _dc.GetElement(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, numSheet.ToString());
                    // A row group missing in the current report is added before its size is
                    // compared.
                    if (dc == null)
                    {
                        _dc.AddRow(_rep.ReportId, oneGroup.KeySheet, oneGroup.NumSheet, oneGroup.KeyRow, true, -1);
                        dc = _dc.GetElement(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, numSheet.ToString());
                    }

                    // Same sign rule as for sheets: a negative value adds rows, a positive value
                    // removes them from the end.
                    int addElements = dc.DynamicList.Count - prevDc.DynamicList.Count;

                    if (addElements != 0)
                    {
                        // Dynamic sheets keep their grids under a page group binding, plain sheets
                        // under a report part binding, so the two cases look up the grid
                        // differently.
                        bool isDyn = _dc.IsDynamicSheet(_rep.ReportId, oneGroup.KeySheet);
                        if (isDyn)
                        {
                            Bindings.B2ReportPartGroupBinding bind_g = null;
                            var apbind = Bindings.B2BindingContainer.Instance.Bindings;
                            // Unlike the sheet step, this reads the live binding container, not
                            // the snapshot in _bind.
                            var bindg = apbind.Where((Module.Interface.IB2Binding b) => { return b.ReportId == _rep.ReportId && b.B2ControlType == ViewModel.Enums.ControlTypeEnum.ReportPartGroup && ((ViewModel.B2ReportPartGroup)b.B2Control).DynamicReportPartGroup.KeyTemplate == oneGroup.KeySheet; });
                            if (bindg.Count() > 0)
                            {
                                bind_g = (Bindings.B2ReportPartGroupBinding)bindg.FirstOrDefault();
                            }

                            if (bind_g != null)
                            {
                                // The grid is picked by sheet number and row template inside the
                                // page group.
                                var gr = bind_g.GetGrid(Convert.ToInt32(oneGroup.NumSheet), oneGroup.KeyRow);

                                if (gr != null)
                                {
                                    if (addElements < 0)
                                    {
                                        gr.AddRows(oneGroup.KeyRow, Math.Abs(addElements));
                                    }
                                    else if (addElements > 0)
                                    {
                                        gr.DeleteRows(oneGroup.KeyRow, -1, Math.Abs(addElements), false);
                                    }
                                }
                                else
                                {
                                    // Without a grid binding the rows are changed in the container
                                    // one at a time, each deletion removing the current last row.
                                    for (int i = 0; i < Math.Abs(addElements); i++)
                                    {
                                        if (addElements < 0)
                                        {
                                            _dc.AddRow(_rep.ReportId, oneGroup.KeySheet, oneGroup.NumSheet, oneGroup.KeyRow, true, -1);
                                        }
                                        else if (addElements > 0)
                                        {
                                            var dlist = _dc.GetListElement(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, oneGroup.NumSheet);
                                            _dc.DeleteRow(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, oneGroup.NumSheet, dlist[dlist.Count - 1]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < Math.Abs(addElements); i++)
                                {
                                    if (addElements < 0)
                                    {
                                        _dc.AddRow(_rep.ReportId, oneGroup.KeySheet, oneGroup.NumSheet, oneGroup.KeyRow, true, -1);
                                    }
                                    else if (addElements > 0)
                                    {
                                        var dlist = _dc.GetListElement(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, oneGroup.NumSheet);
                                        _dc.DeleteRow(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, oneGroup.NumSheet, dlist[dlist.Count - 1]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Bindings.B2ReportPartBinding bind_g = null;
                            var apbind = Bindings.B2BindingContainer.Instance.Bindings;
                            // For a plain sheet the report part binding is matched by template
                            // key, and its grid is then found among the grid bindings of that
                            // part.
                            var bindg = apbind.Where((Module.Interface.IB2Binding b) => { return b.ReportId == _rep.ReportId && b.B2ControlType == ViewModel.Enums.ControlTypeEnum.ReportPart && ((ViewModel.B2ReportPart)b.B2Control).KeyTemplate == oneGroup.KeySheet; });
                            if (bindg.Count() > 0)
                            {
                                bind_g = (Bindings.B2ReportPartBinding)bindg.FirstOrDefault();
                            }

                            if (bind_g != null)
                            {
                                Bindings.B2GridBinding gr = null;
                                ViewModel.DataGrid.B2Grid g = null;
                                var apbind1 = Bindings.B2BindingContainer.Instance.Bindings;
                                // The first grid of the report part that holds a row with this row
                                // template is taken.
                                foreach (var b in apbind1.Where((Module.Interface.IB2Binding b) => { return b.B2ControlType == ViewModel.Enums.ControlTypeEnum.DataGrid && b.ReportPartId == bind_g.ReportPartId; }))
                                {
                                    var grrg = ((ViewModel.DataGrid.B2Grid)b.B2Control).DataSource.Rows;
                                    if (grrg.Any((KeyValuePair<string, ViewModel.DataGridSource.B2Row> r) => { return r.Value.RowTemplate == oneGroup.KeyRow; }))
                                    {
                                        g = (ViewModel.DataGrid.B2Grid)b.B2Control;
                                        break;
                                    }
                                }

                                if (g != null)
                                {
                                    gr = (Bindings.B2GridBinding)Bindings.B2BindingContainer.Instance.GetBinding(_rep.ReportId, g);
                                }

                                if (gr != null)
                                {
                                    if (addElements < 0)
                                    {
                                        gr.AddRows(oneGroup.KeyRow, Math.Abs(addElements));
                                    }
                                    else if (addElements > 0)
                                    {
                                        gr.DeleteRows(oneGroup.KeyRow, -1, Math.Abs(addElements), false);
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < Math.Abs(addElements); i++)
                                    {
                                        if (addElements < 0)
                                        {
                                            _dc.AddRow(_rep.ReportId, oneGroup.KeySheet, oneGroup.NumSheet, oneGroup.KeyRow, true, -1);
                                        }
                                        else if (addElements > 0)
                                        {
                                            var dlist = _dc.GetListElement(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, oneGroup.NumSheet);
                                            _dc.DeleteRow(_rep.ReportId, oneGroup.KeySheet, oneGroup.KeyRow, oneGroup.NumSheet, dlist[dlist.Count - 1]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the copy and returns true when formulas changed cells or a checklist step ran, null
        /// when the data_previous step returns false, and otherwise whether values were copied from
        /// an earlier document. While it runs, the key binding container's IsNotMark flag stays
        /// true, and the finally block clears it again and unloads any earlier report, even on an
        /// early return or an exception.
        /// </summary>
        public bool? CopyProcess()
        {
            string docId = "";

            bool isReprasProcess = false;
            bool result = false;
            bool processDataPrev = false;
            bool prevCustomDynamic = false;

            try
            {
                _cl = Context.B2CalculateContextList.GetItem(_rep.ReportId, _rep);

                _kb = Bindings.B2KeyBindingContainer.GetContainer(_rep.ReportId, -1, _rep.MainTemplate);
                _kb.IsNotMark = true;

                _dc = Dynamic.B2DynamicContainer.Instance;

                // Bindings snapshot of the current report, used by SynchDynamic to find page
                // groups.
                _bind = Bindings.B2BindingContainer.Instance.Bindings.Where(r => r.ReportId == _rep.ReportId).ToList();

                // Formula rules take precedence: when any are present, the custom rules are not
                // used.
                if (_previosCopy.Count > 0)
                {
                    var fl = Calculate.Formula.B2FormulaList.Instance;
                    // Formula values are cleared first, so each formula is worked out again.
                    fl.ClearFormulaValues(_rep.ReportId);

                    // The dirty-cell count before and after tells whether any formula changed a
                    // cell; for example 10 before and 14 after sets result to true, while equal
                    // counts leave it false.
                    int cnt = _kb.CalcDurtyCell();

                    foreach (var item in _previosCopy.ToList())
                    {
                        _bc.PreviosCopy(item.Value, Domain.Util.CellKey.ConvertCellNumber(item.Key));
                    }

                    int newcnt = _kb.CalcDurtyCell();

                    result = cnt != newcnt;
                }
                else if (_copyCustom.Any())
                {
                    // Set even when no earlier document is found, so the full-copy fallback below
                    // does not run after a custom rule set.
                    prevCustomDynamic = true;

                    docId = LoadPrev();
                    if (!string.IsNullOrWhiteSpace(docId))
                    {
                        _docPrev = new Guid(docId);
                        processDataPrev = true;
                        SynchDynamic();
                        result = true;
                        // Every current bound cell is first set to the value GetOrnamentalValue
                        // gives for it, so cells that no rule matches end with that value and not
                        // their earlier content.
                        foreach (var item in _kb.Bindings)
                        {
                            _kb.SetValue(item.Key, _kb.GetOrnamentalValue(item.Key), false);
                        }

                        foreach (var item in _prevKb.Bindings)
                        {
                            bool isCopy = false;
                            string valTemplat = Domain.Util.CellKey.GetTemplate(item.Key);

                            // Rules are tried by element type order and the loop stops at the
                            // first match; cell rules compare the first 12 characters of the
                            // template, row rules 8 and template rules 2, so keys must be at least
                            // that long.
                            foreach (var cc in _copyCustom.Where(cc => cc.Value.Value == 1).OrderBy(c => c.Value.TypeElement))
                            {
                                switch (cc.Value.TypeElement)
                                {
                                    case CopyCustomElementEnum.ElCell:
                                        isCopy = valTemplat.Substring(0, 12) == cc.Key.Substring(0, 12);
                                        break;
                                    case CopyCustomElementEnum.ElRow:
                                        isCopy = valTemplat.Substring(0, 8) == cc.Key.Substring(0, 8);
                                        break;
                                    case CopyCustomElementEnum.ElCol:
                                        isCopy = CopyCustomElementEnum_ElCol(valTemplat, cc.Key);
                                        break;
                                    case CopyCustomElementEnum.ElTemplate:
                                        isCopy = valTemplat.Substring(0, 2) == cc.Key.Substring(0, 2);
                                        break;
                                }
                                if (isCopy)
                                {
                                    break;
                                }
                            }

                            if (isCopy)
                            {
                                // The earlier key is remapped to the current sheet and row numbers
                                // before the value is set.
                                _kb.SetValue(CreateNewKey(item.Key), item.Value.Value, false);
                            }
                        }
                    }
                }

                // The main template's checklist element decides which extra steps run.
                var root = System.Xml.Linq.XDocument.Load(_rep.MainTemplate).Root;

                if (root.HasElement("checklist"))
                {
                    if (root.Element("checklist").HasElement("up_from_previous"))
                    {
                        // A document already loaded by the custom path is reused; in the formula
                        // path docId is still empty, so the search runs here.
                        if (string.IsNullOrWhiteSpace(docId))
                        {
                            docId = LoadPrev();
                        }
                        if (!string.IsNullOrWhiteSpace(docId))
                        {
                            _docPrev = new Guid(docId);
                            // SynchDynamic already ran when processDataPrev is true, so it is skipped here.
                            // In the formula branch it has not run, so it runs here.
                            if (!processDataPrev)
                            {
                                SynchDynamic();
                            }
                            var process = new Calculate.DocCalc.B2ProcessCalculate(_rep.ReportId);
                            // The process receives this instance, so it can use this object's
                            // public members such as GetPrevValue.
                            process.Process("up_from_previous", this);
                            isReprasProcess = true;
                        }
                    }
                    if (root.Element("checklist").HasElement("data_previous"))
                    {
                        var process = new Calculate.DocCalc.B2ProcessCalculate(_rep.ReportId);
                        // Its result replaces any earlier up_from_previous result; false makes the
                        // method return null.
                        isReprasProcess = process.Process("data_previous", this);
                        if (!isReprasProcess)
                        {
                            return null;
                        }
                    }
                }

                // Full copy runs only when no formula changed a cell, no custom rules exist and no
                // checklist step ran.
                if (!result && !prevCustomDynamic && !isReprasProcess)
                {
                    if (string.IsNullOrWhiteSpace(docId))
                    {
                        docId = LoadPrev();
                    }
                    if (!string.IsNullOrWhiteSpace(docId))
                    {
                        _docPrev = new Guid(docId);
                        processDataPrev = true;
                        SynchDynamic();
                        // Loops over a snapshot of the keys while values are being set.
                        foreach (var item in _kb.Bindings.Keys.ToList())
                        {
                            _kb.SetValue(item, _kb.GetOrnamentalValue(item), false);
                        }
                        foreach (var item in _prevKb.Bindings)
                        {
                            // Every earlier bound cell is copied, with no rule filter, to its
                            // remapped key.
                            _kb.SetValue(CreateNewKey(item.Key), item.Value.Value, false);
                        }
                    }
                }

                // For example, a custom copy that loaded an earlier document gives true through
                // result, while a full copy gives true through processDataPrev, and finding
                // nothing at all gives false.
                return (result || isReprasProcess) ? true : processDataPrev;
            }
            finally
            {
                _kb.IsNotMark = false;
                if(_prevRep!=null)
                    UnLoadPrev();
            }
        }

        Calculate.B2Calculate _bc = null;
        /// <summary>
        /// Id of the earlier document, set whenever CopyProcess finds one; returned by
        /// GetPrevDocId.
        /// </summary>
        Guid? _docPrev = null;

        /// <summary>
        /// Tells whether a cell template belongs to the given column key, first through the cache
        /// and then by scanning the current report's grids. A grid qualifies only if it has that
        /// column, and only rows whose template starts with the first 8 characters of the cell
        /// template are searched; a cell matching both the template and the column is cached and
        /// answers true.
        /// </summary>
        private bool CopyCustomElementEnum_ElCol(string val, string col)
        {
            string gcol = "";
            // A cache hit needs the same column as the stored one; a template cached for another
            // column falls through to the scan.
            if (_colCopyCustom.TryGetValue(val, out gcol) && gcol == col)
            {
                return true;
            }

            var bindgrid = Bindings.B2BindingContainer.Instance.Bindings.Where(r => r.ReportId == _rep.ReportId && r.B2ControlType == ViewModel.Enums.ControlTypeEnum.DataGrid);

            foreach (var b in bindgrid)
            {
                var grd = b.B2Control as ViewModel.DataGrid.B2Grid;
                if (grd.Columns.Any(c => c.ColKey == col))
                {
                    var sVal = val.Substring(0, 8);

                    foreach (var row in grd.DataSource.Rows.Where(r => r.Value.RowTemplate.StartsWith(sVal)))
                    {
                        var cs = row.Value.Columns;
                        foreach (var cl in cs.Where(c => !string.IsNullOrWhiteSpace(c.Key) && c.KeyTemplate == val))
                        {
                            if (cl.Properties.ColKey == col)
                            {
                                AddColCopyCustomItem(val, col);
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Maps a cell key of the earlier report to the current report's sheet and row numbers by
        /// position in the dynamic lists. The sheet number's index in the earlier sheet list picks
        /// the entry at the same index in the current list: with earlier list 3, 7, 9 and current
        /// list 1, 2, 5, sheet 7 becomes 2. The row number is mapped the same way inside that
        /// sheet, with row holding the mapped sheet number and col the mapped row number. It may
        /// add a row group to the current report, and any exception gives an empty string.
        /// </summary>
        public string CreateNewKey(string prevKey)
        {
            try
            {
                string vsheet = Convert.ToInt32(Domain.Util.CellKey.GetSheet_N(prevKey)).ToString();
                string vrow = Convert.ToInt32(Domain.Util.CellKey.GetRow_N(prevKey)).ToString();

                int row = 0;
                int col = 0;

                // Sheet key: the first 2 characters padded with zeros to 12, for example "01"
                // gives "010000000000".
                string keySheet = prevKey.Substring(0, 2).PadRight(12, '0');
                // Row key: the first 2 characters, "00" and characters 4 to 6, padded to 12; a key
                // starting "0102345" gives "010034500000".
                string keyRow = (prevKey.Substring(0, 2) + "00" + prevKey.Substring(4, 3)).PadRight(12, '0');
                string templKey = Domain.Util.CellKey.GetTemplate(prevKey);

                var _prevDyn = _prevDc.GetElement(_prevRep.ReportId, keySheet, null, "0");
                bool existOldSheet = _prevDyn != null;

                // Whether the earlier row group exists is checked under the first listed sheet
                // number, or "0" when there is no sheet group.
                var _prevRowDyn = _prevDc.GetElement(_prevRep.ReportId, keySheet, keyRow, (existOldSheet) ? _prevDyn.DynamicList[0].ToString() : "0");
                bool existOldRow = _prevRowDyn != null;

                if (existOldSheet)
                {
                    var _rowDyn = _dc.GetElement(_rep.ReportId, keySheet, null, "0");

                    int oldVal = _prevDyn.DynamicList.IndexOf(vsheet);
                    // An unknown sheet number, or an index past the end of the current list, keeps
                    // the number unchanged.
                    if (_rowDyn != null && oldVal >= 0 && oldVal < _rowDyn.DynamicList.Count)
                    {
                        row = _rowDyn.DynamicList[oldVal];
                    }
                    else
                    {
                        row = Convert.ToInt32(vsheet);
                    }
                }
                else
                {
                    row = Convert.ToInt32(vsheet);
                }
                if (existOldRow)
                {
                    // The row group is looked up again under the key's own sheet number, since the
                    // check above used the first sheet.
                    _prevRowDyn = _prevDc.GetElement(_prevRep.ReportId, keySheet, keyRow, vsheet);
                    var dc = _dc.GetElement(_rep.ReportId, keySheet, keyRow, row.ToString());
                    if (dc == null)
                    {
                        // A missing current row group is added under the mapped sheet number, so
                        // the row mapping has a list to index into.
                        dc = _dc.AddRow(_rep.ReportId, keySheet, row.ToString(), keyRow, true, -1);
                    }

                    if (_prevRowDyn != null)
                    {
                        int oldVal = _prevRowDyn.DynamicList.IndexOf(vrow);
                        if (dc != null && oldVal >= 0 && oldVal < dc.DynamicList.Count)
                        {
                            col = dc.DynamicList[oldVal];
                        }
                        else
                        {
                            col = Convert.ToInt32(vrow);
                        }
                    }
                    else
                    {
                        col = Convert.ToInt32(vrow);
                    }
                }
                else
                {
                    col = Convert.ToInt32(vrow);
                }

                // The template is rebuilt into a full key with the mapped sheet and row numbers.
                return Domain.Util.CellKey.ConvertCellNumber(templKey, null, row, col);
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Does the inverse of CreateNewKey: it maps a current key to the earlier report by list
        /// index. Like CreateNewKey, it keeps the numbers when there is no mapping, but it does not
        /// catch exceptions.
        /// </summary>
        public string CreateOldKey(string newKey)
        {
            string vsheet = Convert.ToInt32(Domain.Util.CellKey.GetSheet_N(newKey)).ToString();
            string vrow = Convert.ToInt32(Domain.Util.CellKey.GetRow_N(newKey)).ToString();

            int row = 0;
            int col = 0;

            string keySheet = newKey.Substring(0, 2).PadRight(12, '0');
            string keyRow = (newKey.Substring(0, 2) + "00" + newKey.Substring(4, 3)).PadRight(12, '0');
            string templKey = Domain.Util.CellKey.GetTemplate(newKey);

            // Here the current report is the source and the earlier one the target, so the sheet
            // and row positions are read from _dc and their entries from _prevDc.
            var _rowDyn = _dc.GetElement(_rep.ReportId, keySheet, null, "0");
            bool existSheet = _rowDyn != null;

            // As in CreateNewKey, row group existence is checked under the first listed sheet
            // number, here in the current report.
            var _dyn = _dc.GetElement(_rep.ReportId, keySheet, keyRow, (existSheet) ? _rowDyn.DynamicList[0].ToString() : "0");
            bool existRow = _dyn != null;

            if (existSheet)
            {
                var _prevDyn = _prevDc.GetElement(_prevRep.ReportId, keySheet, null, "0");
                int newSheetVal = _rowDyn.DynamicList.IndexOf(vsheet);
                if (_prevDyn != null && newSheetVal >= 0 && newSheetVal < _prevDyn.DynamicList.Count)
                {
                    row = _prevDyn.DynamicList[newSheetVal];
                }
                else
                {
                    row = Convert.ToInt32(vsheet);
                }
            }
            else
            {
                row = Convert.ToInt32(vsheet);
            }

            if (existRow)
            {
                // The current row group is looked up again under the key's own sheet number, and
                // the earlier one under the mapped sheet number.
                _dyn = _dc.GetElement(_rep.ReportId, keySheet, keyRow, vsheet);
                var _prevRowDyn = _prevDc.GetElement(_prevRep.ReportId, keySheet, keyRow, row.ToString());
                int newRowVal = (_dyn != null) ? _dyn.DynamicList.IndexOf(vrow) : -1;
                if (_prevRowDyn != null && newRowVal >= 0 && newRowVal < _prevRowDyn.DynamicList.Count)
                {
                    col = _prevRowDyn.DynamicList[newRowVal];
                }
                else
                {
                    col = Convert.ToInt32(vrow);
                }
            }
            else
            {
                col = Convert.ToInt32(vrow);
            }

            return Domain.Util.CellKey.ConvertCellNumber(templKey, null, row, col);
        }

        /// <summary>
        /// Reads the earlier report's value for a current cell key, mapped back with CreateOldKey;
        /// returns null when no earlier document has been loaded.
        /// </summary>
        public string GetPrevValue(string key)
        {
            if (_prevKb != null)
            {
                return _prevKb.GetValue(CreateOldKey(key));
            }
            return null;
        }
    }
}
