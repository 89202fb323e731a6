/*
 * Exports the rows of one "big data" section of a declaration to an XmlFormer, showing progress
 * that the user can stop. For the foreign part codes, InitExport must run first: it sets the
 * foreign flag and loads the parent, child and second-child row lists for the document. Process
 * and ProcessIteration then filter those lists by the unique number passed as param.
 * ExportToXmlFormer builds the report parameters and a B2BDExportRow writer, picks a template from
 * the report version and calls Process. Process opens an NDS section node with its summary
 * attributes when needed, loops over the row ids and closes the node; each row is loaded by
 * ProcessIteration and written by ExportOneRow, and CloseExport drops the loaded lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.ExportList;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
    public class B2BDExportProcess : IB2ExportBigData
    {
        /// <summary>
        /// Batch size passed to the writer's RefreshData together with each row id of a non-foreign
        /// export.
        /// </summary>
        private int rowCount = 3000;
        /// <summary>
        /// Width of the Id window of parent rows loaded per refresh in a foreign export. The window
        /// is inclusive at both ends, so ii = 1 covers Ids 1 to 3001.
        /// </summary>
        private int rowCount_Ino = 3000;

        /// <summary>
        /// Section code of the current export, set by InitExport for foreign codes and again by
        /// ExportToXmlFormer. It drives the node, caption and writer method choices.
        /// </summary>
        private string _partCode;
        private ReportParams _rp;
        private LinearStruct _listRow;
        /// <summary>
        /// Row writer created by ExportToXmlFormer from the report parameters, part code and XML
        /// former; every row and batch goes through it.
        /// </summary>
        private B2BDExportRow _verRow;
        /// <summary>
        /// Running row number, incremented before each row so the first row gets 1. No method here
        /// resets it.
        /// </summary>
        private int _numRow;
        private XmlFormer _x;
        private IProgressBlock _progress;
        /// <summary>
        /// Parent rows loaded by InitExport. Process takes row ids from them and ProcessIteration
        /// takes Id windows from them, both filtered by unique number.
        /// </summary>
        private OiDataList<B2ExportRow> _listParent;
        /// <summary>
        /// Child rows, matched to a window of parents by OrderNo.
        /// </summary>
        private OiDataList<B2ExportRow> _listChild;
        /// <summary>
        /// Second-child rows, passed whole for a unique number under tag 34 in INO_2026.
        /// </summary>
        private OiDataList<B2ExportRow> _listChild2;
        /// <summary>
        /// Set to true only by InitExport for part codes 3, 4, 32 and 42, and no method here sets
        /// it back. It selects the foreign path in Process and ProcessIteration.
        /// </summary>
        private bool _isInoBigdata;
        /// <summary>
        /// Unique number stored by ExportToXmlFormer. ProcessIteration filters by this field, not
        /// by Process's param argument, so the two must carry the same value.
        /// </summary>
        private string _param;
        /// <summary>
        /// Recreated by Process and cleared after the last INO_2026 row.
        /// </summary>
        private List<string> _rowsIdss;

        /// <summary>
        /// For part codes 3, 4, 32 or 42, builds report parameters and fills the three row lists
        /// through GetExportListCommand. Other codes do nothing, so docId may be null there; on the
        /// foreign path docId.Value needs a value.
        /// </summary>
        public void InitExport(Guid? docId = null, string partCode = null)
        {
            if (partCode == "3" || partCode == "4" || partCode == "32" || partCode == "42")
            {
                _isInoBigdata = true;
            }

            if (_isInoBigdata)
            {
                _rp = new ReportParams(docId.ToString());
                _partCode = partCode;
                _listParent = new OiDataList<B2ExportRow>();
                _listChild = new OiDataList<B2ExportRow>();
                _listChild2 = new OiDataList<B2ExportRow>();

                // The lists are filled by the command, which gets the flag true only for code 4,
                // plus the database name and table number from the report parameters built above.
                GetExportListCommand.Execute(docId.Value, _listParent, _listChild, _listChild2, partCode == "4", _partCode, _rp.DbName, _rp.TableNo);
            }
        }

        /// <summary>
        /// After this, a foreign Process or ProcessIteration needs InitExport again, because both
        /// read these lists.
        /// </summary>
        public void CloseExport()
        {
            _listChild = null;
            _listChild2 = null;
            _listParent = null;
        }

        /// <summary>
        /// Entry point for one section. It resets the progress block and returns at once if stop
        /// was pressed; otherwise it builds fresh report parameters and a writer for docId and
        /// partCode and runs Process. The progress reference is cleared on both exits.
        /// </summary>
        public void ExportToXmlFormer(Guid docId, XmlFormer xForm, string partCode, IProgressBlock progressBlock, string param = null)
        {
            _progress = progressBlock;
            _param = param;

            _progress.SetAppearance(true, 1, 1);
            _progress.Caption = "Экспорт разделов \"больших данных\"";
            _progress.StopEnabled = true;
            // Checking before any work lets a pending stop cancel the export before anything is
            // written to the XML.
            if (_progress.IsStopPressed(true))
            {
                _progress = null;
                return;
            }

            _listRow = new LinearStruct();
            _rp = new ReportParams(docId.ToString());
            _verRow = new B2BDExportRow(_rp, partCode, xForm,this);
            _partCode = partCode;
            _x = xForm;

            // The template comes from the report parameters, so it follows the document's format
            // version. Param is the unique number for foreign exports.
            Process(GetVersionFormat.GetVersionBdFormat(_rp), param);

            _progress = null;
        }
        /// <summary>
        /// Writes all rows of the current section: it collects the row ids, sets the caption, opens
        /// the NDS section node where the template and part code call for one, exports each row and
        /// closes the node. It relies on ExportToXmlFormer having set the progress block, writer
        /// and report parameters.
        /// </summary>
        public void Process(Templates temp, string param)
        {
            if (_progress.IsStopPressed(true)) { return; } // индикатор прогресса и кнопка "Стоп"

            List<string> iterationList = null;
            
            if (_isInoBigdata) // если это Иностранцы большие данные
            {
                // Foreign row ids come from the list loaded by InitExport: only rows whose
                // UniqueNo equals param, turned into strings.
                iterationList = _listParent.Where(ws => ws.UniqueNo == param).Select(s => Convert.ToString(s.RowId)).ToList();
            }
            else
            {
                // Other sections ask the server for the row ids of the document and current part
                // code.
                iterationList = GetIterationList(param);
            }

            _rowsIdss = new List<string>();
            // Caption examples: part code 2 gives "Приложение 2". Foreign 3 or 3.2 gives "Разделы
            // 3.2-3.3", 4.2 gives "Разделы 3.2", and any other foreign code, such as 32, gives
            // "Разделы 3.2-4.2". A non-foreign 9 gives "Раздел 9".
            _progress.SubCaption = _partCode == "2" // если экспорт приложения 2 титульного листа
                ? "Приложение 2"
                : (_isInoBigdata
                    ? (_partCode == "3" || _partCode == "3.2"
                        ? "Разделы 3.2-3.3"
                        : ( _partCode == "4.2"
                            ? "Разделы 3.2"
                            : "Разделы 3.2-4.2"))
                    : "Раздел " + _partCode);

            _progress.Position = 0;

            // Holds the section's correction flag. It stays empty for a primary return, which is
            // not "1", so the section is written.
            string dd = "";
            // Set whenever a node is opened below, so that the same node is closed after the row
            // loop.
            bool delBtn = false;

            // Only NDS templates open a section node here. Profit and foreign templates write
            // their rows straight into the current node.
            switch (temp)
            {
                case Templates.NDS_2015:
                case Templates.NDS_2017:
                case Templates.NDS_2019:
                case Templates.NDS_2025:
                case Templates.NDS_2026:
                case Templates.NDS_2021:
                    switch (_partCode)
                    {
                        case "8":
                            // Only corrections read the flag, and a blank value becomes "0", so
                            // only a stored "1" skips the section.
                            if (_rp.CorrectionNumber > 0)
                                {
                                    dd = DocKeyCommand.Execute(_rp.DocId, "0900001000030000000000000000");
                                    if (string.IsNullOrWhiteSpace(dd))
                                        dd = "0";
                                }
                                // When the section is skipped, no node is opened and delBtn stays
                                // false. The row loop below then writes no rows.
                                if (dd != "1")
                                {
                                    _x.OpenNode("КнигаПокуп");
                                    double a20_38;
                                    var s = DocKeyCommand.Execute(_rp.DocId, "0900010000040000000000000000");
                                    // The total is written only if it parses in the client
                                    // culture, formatted with two decimals. Unlike 8.1, a blank
                                    // value leaves the attribute out.
                                    if (double.TryParse(s, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out a20_38))
                                        _x.AddAttribute("СумНДСВсКПк", a20_38.ToString("0.00", B2Culture.ClientCulture));

                                    delBtn = true; // ставим флаг того что требуется закрытие узла
                                }
                            break;
                        case "8.1":
                            if (_rp.CorrectionNumber > 0)
                            {
                                dd = DocKeyCommand.Execute(_rp.DocId, "0900002000030000000000000000");
                                if (string.IsNullOrWhiteSpace(dd))
                                    dd = "0";
                            }
                            if (dd != "1")
                            {
                                _x.OpenNode("КнигаПокупДЛ");
                                double a20_38;
                                var s = DocKeyCommand.Execute(_rp.DocId, "0900012000040000000000000000");
                                // Blank totals become "0.00", so both attributes are written as
                                // zero instead of being left out.
                                if (string.IsNullOrWhiteSpace(s)) s = "0.00";
                                if (double.TryParse(s, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out a20_38))
                                    _x.AddAttribute("СумНДСИтКПк", a20_38.ToString("0.00", B2Culture.ClientCulture));
                                s = DocKeyCommand.Execute(_rp.DocId, "0900013000040000000000000000");

                                if (string.IsNullOrWhiteSpace(s)) s = "0.00";
                                if (double.TryParse(s, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out a20_38))
                                    _x.AddAttribute("СумНДСИтП1Р8", a20_38.ToString("0.00", B2Culture.ClientCulture));

                                delBtn = true; // ставим флаг того что требуется закрытие узла
                            }
                            break;
                        case "9":
                            if (_rp.CorrectionNumber > 0)
                            {
                                dd = DocKeyCommand.Execute(_rp.DocId, "0900003000030000000000000000");
                                if (string.IsNullOrWhiteSpace(dd))
                                    dd = "0";
                            }
                            if (dd != "1")
                            {
                                _x.OpenNode("КнигаПрод");
                                // Maps document keys to attribute names, and the template picks
                                // the set. NDS_2015 and NDS_2017 give 6 pairs, NDS_2019 and
                                // NDS_2021 add the two pairs named 20 (8 pairs), and NDS_2025 and
                                // NDS_2026 add four pairs for 7 and 5 (12 pairs). NDS_2026 shifts
                                // the names up, so the key named …20 elsewhere becomes …22 and the
                                // …18 key becomes …20.
                                var d = new Dictionary<string, string>();
                                if (temp == Templates.NDS_2019 || temp == Templates.NDS_2021 || temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                    d.Add("0900036000040000000000000000", temp == Templates.NDS_2026 ?  "СтПродБезНДС22" : "СтПродБезНДС20");
                                d.Add("0900015000040000000000000000", temp == Templates.NDS_2026 ? "СтПродБезНДС20" : "СтПродБезНДС18");
                                d.Add("0900016000040000000000000000", "СтПродБезНДС10");
                                if (temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                {
                                    d.Add("0900042000040000000000000000", "СтПродБезНДС7");
                                    d.Add("0900043000040000000000000000", "СтПродБезНДС5");
                                }
                                d.Add("0900017000040000000000000000", "СтПродБезНДС0");
                                if (temp == Templates.NDS_2019 || temp == Templates.NDS_2021 || temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                    d.Add("0900037000040000000000000000", temp == Templates.NDS_2026 ? "СумНДСВсКПр22" : "СумНДСВсКПр20");
                                d.Add("0900018000040000000000000000", temp == Templates.NDS_2026 ? "СумНДСВсКПр20" : "СумНДСВсКПр18");
                                d.Add("0900019000040000000000000000", "СумНДСВсКПр10");
                                if (temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                {
                                    d.Add("0900044000040000000000000000", "СумНДСВсКПр7");
                                    d.Add("0900045000040000000000000000", "СумНДСВсКПр5");
                                }
                                d.Add("0900020000040000000000000000", "СтПродОсвВсКПр");
                                double a20_38 = 0.0;
                                var s = "";
                                // A value is written only when it is present and parses. Missing
                                // or unparsable values leave the attribute out rather than writing
                                // zero.
                                foreach (var k in d.ToList())
                                {
                                    s = DocKeyCommand.Execute(_rp.DocId, k.Key);
                                    if (!string.IsNullOrWhiteSpace(s) && double.TryParse(s, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out a20_38))
                                        _x.AddAttribute(k.Value, a20_38.ToString("0.00", B2Culture.ClientCulture));
                                }
                                delBtn = true; // ставим флаг того что требуется закрытие узла
                            }
                            break;
                        case "9.1":
                            if (_rp.CorrectionNumber > 0)
                            {
                                dd = DocKeyCommand.Execute(_rp.DocId, "0900004000030000000000000000");
                                if (string.IsNullOrWhiteSpace(dd))
                                    dd = "0";
                            }
                            if (dd != "1")
                            {
                                _x.OpenNode("КнигаПродДЛ");
                                // Same scheme over four groups of attributes: 12 pairs for
                                // NDS_2015 and NDS_2017, 16 for NDS_2019 and NDS_2021, and 24 for
                                // NDS_2025 and NDS_2026, with the same NDS_2026 renaming.
                                var d = new Dictionary<string, string>();
                                if (temp == Templates.NDS_2019 || temp == Templates.NDS_2021 || temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                    d.Add("0900038000040000000000000000", temp == Templates.NDS_2026 ? "ИтСтПродКПр22" : "ИтСтПродКПр20");
                                d.Add("0900022000040000000000000000", temp == Templates.NDS_2026 ? "ИтСтПродКПр20" : "ИтСтПродКПр18");
                                d.Add("0900023000040000000000000000", "ИтСтПродКПр10");
                                if (temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                {
                                    d.Add("0900046000040000000000000000", "ИтСтПродКПр7");
                                    d.Add("0900047000040000000000000000", "ИтСтПродКПр5");
                                }
                                d.Add("0900024000040000000000000000", "ИтСтПродКПр0");
                                if (temp == Templates.NDS_2019 || temp == Templates.NDS_2021 || temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                    d.Add("0900039000040000000000000000", temp == Templates.NDS_2026 ? "СумНДСИтКПр22" : "СумНДСИтКПр20");
                                d.Add("0900025000040000000000000000", temp == Templates.NDS_2026 ? "СумНДСИтКПр20" : "СумНДСИтКПр18");
                                d.Add("0900026000040000000000000000", "СумНДСИтКПр10");
                                if (temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                {
                                    d.Add("0900048000040000000000000000", "СумНДСИтКПр7");
                                    d.Add("0900049000040000000000000000", "СумНДСИтКПр5");
                                }
                                d.Add("0900027000040000000000000000", "ИтСтПродОсвКПр");
                                if (temp == Templates.NDS_2019 || temp == Templates.NDS_2021 || temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                    d.Add("0900040000040000000000000000", temp == Templates.NDS_2026 ? "СтПродВсП1Р9_22" : "СтПродВсП1Р9_20");
                                d.Add("0900028000040000000000000000", temp == Templates.NDS_2026 ? "СтПродВсП1Р9_20" : "СтПродВсП1Р9_18");
                                d.Add("0900029000040000000000000000", "СтПродВсП1Р9_10");
                                if (temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                {
                                    d.Add("0900050000040000000000000000", "СтПродВсП1Р9_7");
                                    d.Add("0900051000040000000000000000", "СтПродВсП1Р9_5");
                                }
                                d.Add("0900030000040000000000000000", "СтПродВсП1Р9_0");
                                if (temp == Templates.NDS_2019 || temp == Templates.NDS_2021 || temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                    d.Add("0900041000040000000000000000", temp == Templates.NDS_2026 ? "СумНДСВсП1Р9_22" : "СумНДСВсП1Р9_20");
                                d.Add("0900031000040000000000000000", temp == Templates.NDS_2026 ? "СумНДСВсП1Р9_20" : "СумНДСВсП1Р9_18");
                                d.Add("0900032000040000000000000000", "СумНДСВсП1Р9_10");
                                if (temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                {
                                    d.Add("0900052000040000000000000000", "СумНДСВсП1Р9_7");
                                    d.Add("0900053000040000000000000000", "СумНДСВсП1Р9_5");
                                }
                                d.Add("0900033000040000000000000000", "СтПродОсвП1Р9Вс");
                                double a20_38 = 0.0;
                                var s = "";
                                foreach (var k in d.ToList())
                                {
                                    s = DocKeyCommand.Execute(_rp.DocId, k.Key);
                                    if (!string.IsNullOrWhiteSpace(s) && double.TryParse(s, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out a20_38))
                                        _x.AddAttribute(k.Value, a20_38.ToString("0.00", B2Culture.ClientCulture));
                                }
                                delBtn = true; // ставим флаг того что требуется закрытие узла
                            }
                            break;
                        case "10":
                            // Sections 10 and 11 have no correction check and no summary
                            // attributes, so the node is always opened.
                            _x.OpenNode("ЖУчВыстСчФ");
                            delBtn = true; // ставим флаг того что требуется закрытие узла
                            break;
                        case "11":
                            _x.OpenNode("ЖУчПолучСчФ");
                            delBtn = true; // ставим флаг того что требуется закрытие узла
                            break;
                    }
                    break;
            }

            if (dd == "1") iterationList.Clear();

            // ii is both the progress counter and, for foreign exports, the start of the Id window
            // that ProcessIteration loads. It starts at the smallest parent Id for the unique
            // number, or at 1 when there is none.
            int ii = 1;
            if (_isInoBigdata)
            {
                var range = _listParent
                    .Where(w => w.UniqueNo == param)
                    .Select(s => s.Id);

                if (range.Any()) ii = range.Min();
            }

            // Row ids are compared as strings to mark the final row, which section 10 of the newer
            // NDS templates and INO_2026 sections 3.2/32 use. An empty list gives null, so no row
            // matches.
            var lastItemId = iterationList.LastOrDefault();

            int idx = 0;
            foreach (string id in iterationList)
            {
                ProcessIteration(Convert.ToInt32(id), temp, ii, id == lastItemId);
                // Percentage done, truncated: with 3000 rows, ii = 29 gives 0 and ii = 30 gives 1.
                // The position and the stop button are touched only when the percentage changes.
                var proc = (int) Math.Truncate((decimal) ii/iterationList.Count*100);
                if (proc != idx)
                {
                    idx = proc;
                    _progress.Position = ii/(double) iterationList.Count;
                    // Stopping breaks out of the loop but still goes on to close the node and set
                    // the position to 1.
                    if (_progress.IsStopPressed(true)) break;
                }
                ii++;
            }

            // Closing only when delBtn is set keeps the XML balanced whether the section was
            // written or skipped.
            if (delBtn) _x.CloseNode();

            _progress.Position = 1;
        }

        /// <summary>
        /// Fetches the document's row ids through the CSLA data portal, using partCode when one is
        /// given and the current part code otherwise, plus the database name and table number. It
        /// returns them as strings in the order received. _rp.DocId must parse as a Guid, or the
        /// Guid constructor throws.
        /// </summary>
        public List<string> GetIterationList(string param, string partCode=null)
        {
            return
                Csla.DataPortal.Fetch<ListRowIdInfo>(
                    new ListRowIdInfoCriteria(new Guid(_rp.DocId), partCode ?? _partCode, _rp.DbName, false,
                        _rp.TableNo)).RowIds.Select(s => Convert.ToString(s)).ToList();
        }

        /// <summary>
        /// Loads data for one row into the writer and then exports it. Non-foreign sections refresh
        /// with the row id and the batch size. Foreign sections refresh only when the writer
        /// reports no data for the row: they load a window of parent rows and the matching children
        /// under section tags.
        /// </summary>
        public void ProcessIteration(int iterationNum, Templates temp, int ii, bool isLastRow=false)
        {
            if (!_isInoBigdata)
            {
                _verRow.RefreshData(iterationNum, rowCount);
            }
            else
            {
                if (!_verRow.isExistData(iterationNum))
                {
                    if (temp == Templates.INO_2021)
                    {
                        var range = new OiDataList<B2ExportRow>();
                        // Loads the parent rows with the current unique number and an Id from ii
                        // to ii + 3000 inclusive, tagged "3". For example, ii = 5 loads Ids 5 to
                        // 3005.
                        range.AddRange(_listParent.Where(w => w.Id >= ii && w.Id <= ii + rowCount_Ino && w.UniqueNo == _param).ToList());
                        _verRow.RefreshData(range, "3");

                        var range1 = new OiDataList<B2ExportRow>();
                        // A child is kept only if its OrderNo matches a parent in the window, so
                        // each batch carries just the children of its own parents.
                        foreach (var one in _listChild.Where(w => w.UniqueNo == _param))
                        {
                            if (range.Any(p => p.OrderNo == one.OrderNo))
                            {
                                range1.Add(one);
                            }
                        }
                        _verRow.RefreshData(range1, "4");
                    }
                    else if (temp == Templates.INO_2024)
                    {
                        var range = new OiDataList<B2ExportRow>();
                        range.AddRange(_listParent.Where(w => w.Id >= ii && w.Id <= ii + rowCount_Ino && w.UniqueNo == _param).ToList());
                        // INO_2024 uses the tags 32 and 33 where INO_2021 uses 3 and 4.
                        _verRow.RefreshData(range, "32");

                        var range1 = new OiDataList<B2ExportRow>();
                        foreach (var one in _listChild.Where(w => w.UniqueNo == _param))
                        {
                            if (range.Any(p => p.OrderNo == one.OrderNo))
                            {
                                range1.Add(one);
                            }
                        }
                        _verRow.RefreshData(range1, "33");
                    }
                    else if (temp == Templates.INO_2026)
                    {
                        var range = new OiDataList<B2ExportRow>();
                        range.AddRange(_listParent.Where(w => w.Id >= ii && w.Id <= ii + rowCount_Ino && w.UniqueNo == _param).ToList());
                        _verRow.RefreshData(range, "32");

                        var range1 = new OiDataList<B2ExportRow>();
                        foreach (var one in _listChild.Where(w => w.UniqueNo == _param))
                        {
                            if (range.Any(p => p.OrderNo == one.OrderNo))
                            {
                                range1.Add(one);
                            }
                        }
                        _verRow.RefreshData(range1, "33");

                        // Second-child rows are not limited to the window: every one with the
                        // unique number is passed under tag 34 on each refresh.
                        var range2 = new OiDataList<B2ExportRow>();
                        foreach (var one in _listChild2.Where(w => w.UniqueNo == _param))
                        {
                            range2.Add(one);
                        }
                        _verRow.RefreshData(range2, "34");
                    }
                }
            }
            // The counter rises even when nothing was loaded, so row numbers follow the loop
            // order.
            _numRow++;
            ExportOneRow(iterationNum, _numRow, temp, isLastRow);
        }

        /// <summary>
        /// Picks the writer method for one row from the template and part code; combinations not
        /// listed write nothing. Profit templates ignore the part code, and foreign templates
        /// accept both dotted and undotted codes, such as 3.2 and 32.
        /// </summary>
        public void ExportOneRow(int rowId, int rowNum, Templates temp, bool isLastRow = false)
        {
            switch (temp)
            {
                case Templates.PROFIT_2015:
                case Templates.PROFIT_2016:
                case Templates.PROFIT_2020:
                    _verRow.ExportProfit2(rowId, rowNum, temp);
                    break;
                case Templates.NDS_2015:
                case Templates.NDS_2017:
                case Templates.NDS_2019:
                case Templates.NDS_2025:
                case Templates.NDS_2026:
                case Templates.NDS_2021:
                    switch (_partCode)
                    {
                        case "8":
                            // The last argument is false here and true under 8.1, so one writer
                            // method serves both sections.
                            _verRow.ExportNds8_81(rowId, rowNum, temp, _partCode == "8.1");
                            break;
                        case "8.1":
                            _verRow.ExportNds8_81(rowId, rowNum, temp, _partCode == "8.1");
                            break;
                        case "9":
                            _verRow.ExportNds9_91(rowId, rowNum, temp, _partCode == "9.1");
                            break;
                        case "9.1":
                            _verRow.ExportNds9_91(rowId, rowNum, temp, _partCode == "9.1");
                            break;
                        case "10":
                            // Only NDS_2021, NDS_2025 and NDS_2026 use the 2021 writer, which also
                            // receives the last-row flag.
                            if (temp == Templates.NDS_2021 || temp == Templates.NDS_2025 || temp == Templates.NDS_2026)
                                _verRow.ExportNds10_2021(rowId, rowNum, temp, isLastRow);
                            else
                                _verRow.ExportNds10(rowId, rowNum, temp);
                            break;
                        case "11":
                            _verRow.ExportNds11(rowId, rowNum, temp);
                            break;
                        // Section 12 rows are written here, although Process opens no node for
                        // this code.
                        case "12":
                            _verRow.ExportNds12(rowId, rowNum, temp);
                            break;
                    }
                    break;
                case Templates.INO_2021:
                    switch (_partCode)
                    {
                        case "3":
                        case "4":
                            _verRow.ExportIno3_4(rowId);
                            break;
                    }
                    break;
                case Templates.INO_2024:
                    switch (_partCode)
                    {
                        case "3.2":
                        case "32":
                            _verRow.ExportIno32_33(rowId);
                            break;
                        case "4.2":
                        case "42":
                            _verRow.ExportIno42(rowId);
                            break;
                    }
                    break;
                case Templates.INO_2026:
                    switch (_partCode)
                    {
                        case "3.2":
                        case "32":
                            _verRow.ExportIno32_33_1078(rowId);
                            // On the last row, ExportIno34_1078 runs once with the unique number
                            // and the id list is emptied.
                            if (isLastRow)
                            {
                                _verRow.ExportIno34_1078(_param);
                                _rowsIdss.Clear();
                            }
                            break;
                        case "4.2":
                        case "42":
                            _verRow.ExportIno42_1078(rowId);
                            break;
                    }
                    break;
            }
        }
    }
}
