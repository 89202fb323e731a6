/*
 * Keeps one registry per report id of cell bindings, keyed by cell key strings. Each binding holds
 * a value, an old value, edited, calculated, temporary and deleted flags, and optionally a link to
 * a button edit or grid cell on screen. The static ListContainer creates containers lazily, and
 * containers for the same form number or path share one SceneryCells instance. SetValue normalises
 * a value by cell type, pushes it to the control, invalidates verification and runs the cell's
 * Recalculate list through RecalculateCell, which writes results back through SetValue. The
 * refresh methods apply visibility, enabled, scheme and color formulas to report parts while
 * IsProcess is held, and the dictionary methods fill linked cells from dictionary rows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NLog;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternGrid;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// Instances come only from the private constructor through AddContainer or GetContainer, so at
    /// most one container is stored per report id in ListContainer.
    /// </summary>
    public class B2KeyBindingContainer : IB2KeyBindingContainer
    {

        /// <summary>
        /// Per-template defaults copied from the first binding found with that template. Register
        /// uses an entry only when its Key, the donor binding's key, is set.
        /// </summary>
        public class B2KeyBindingProp
        {
            /// <summary>
            /// Holds the key of the binding the defaults were taken from. Register adds entries
            /// only with a non-null Key.
            /// </summary>
            public string Key;
            public string CellType { get; set; }
            public string FormatMask { get; set; }
            public string TemplateValue { get; set; }
        }

        /// <summary>
        /// Calculator taken from the report. It stays null when the report is not found at
        /// construction, so SetValue, RefreshModel and RefreshLinkedData try to fetch it again from
        /// _rep.
        /// </summary>
        private B2Calculate _bc;
        /// <summary>
        /// Report looked up by id in the constructor. It may be null, and GetDynamicKey then skips
        /// its turned-part branch.
        /// </summary>
        private B2StandardReport _rep;
        private string _reportId;
        /// <summary>
        /// Assigned only when the constructor receives a form number or a path. Otherwise it keeps
        /// the default 0, and FormPath stays null.
        /// </summary>
        public int FormNum;
        public string FormPath;
        /// <summary>
        /// Depth counter that RecalculateCell raises while it runs. SetValue marks a calculated
        /// cell as edited only while this is 0, so values written by recalculation are not flagged
        /// as user edits.
        /// </summary>
        public short IsRecalc;
        /// <summary>
        /// When true, SetValue clears IsEdited on existing bindings and creates new bindings with
        /// IsEdited false. The constructor sets it to false.
        /// </summary>
        public bool IsNotMark;

        #region Processing container

        /// <summary>
        /// Static and shared by every report. It is a plain Dictionary with no locking, so it must
        /// be used from one thread.
        /// </summary>
        public static Dictionary<string, B2KeyBindingContainer> ListContainer = new Dictionary<string, B2KeyBindingContainer>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the report id is already present.
        /// GetContainer checks for the id before calling this.
        /// </summary>
        public static void AddContainer(string reportId, int formNum = -1, string formPath = null)
        {
            ListContainer.Add(reportId, new B2KeyBindingContainer(reportId, formNum, formPath));
        }

        /// <summary>
        /// Removing an id that is not present does nothing. Any code still holding the removed
        /// container can keep using it.
        /// </summary>
        public static void RemoveContainer(string reportId)
        {
            ListContainer.Remove(reportId);
        }

        /// <summary>
        /// The form number and path matter only on the first call for a report id, because they are
        /// passed to the constructor. Later calls return the stored container and ignore both
        /// arguments.
        /// </summary>
        public static B2KeyBindingContainer GetContainer(string reportId, int formNum = -1, string formPath = null)
        {
            // Counts pairs by scanning the whole dictionary. The result is 0 or 1 because keys are
            // unique.
            int i = ListContainer.Count(c => c.Key == reportId);
            if (i == 0)
            {
                AddContainer(reportId, formNum, formPath);
            }
            return ListContainer[reportId];
        }

        /// <summary>
        /// Удаляет привязки но оставляет св-ва 
        /// </summary>
        public void clearReportBindings() {
            // Both dictionaries are replaced rather than cleared. Code that took a reference to
            // the old Bindings dictionary keeps seeing the old entries. The per-template property
            // cache is emptied as well.
            this.Bindings = new Dictionary<string, B2KeyBinding>();
            _keyBindProps = new Dictionary<string, B2KeyBindingProp>();
        }

        /// <summary>
        /// Все ключи отмечает как измененные 
        /// </summary>
        /// <param name="mark"></param>
        public void allBindingsMarkIsEdited(bool mark = true) {
            // Sets the flag on every entry, including bindings flagged as deleted.
            foreach (KeyValuePair<string, B2KeyBinding> kBinding in Bindings) {
                kBinding.Value.IsEdited = mark;
            }
        }

        /// <summary>
        /// Признак что выполняется обработка отчета
        /// Используется для блокировки кода привязок
        /// </summary>
        public bool IsProcess
        {
            get
            {
                return _isProcess;
            }
            set
            {
                _isProcess = value;
            }
        }
        /// <summary>
        /// Кэшированные значения бланковых ячеек
        /// </summary>
        public SceneryCells StCell { get; private set; }
        
        /// <summary>
        /// Used by RecalculateCell to log exceptions that it swallows.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Cache of template to B2KeyBindingProp, filled by Register the first time a template
        /// finds a donor binding. ClearPart leaves it untouched, and clearReportBindings replaces
        /// it.
        /// </summary>
        private Dictionary<string, B2KeyBindingProp> _keyBindProps = new Dictionary<string, B2KeyBindingProp>();
        
        /// <summary>
        /// Builds a container for one report. The form number wins over the path when both are
        /// given, because Load(formNum) is chosen first.
        /// </summary>
        private B2KeyBindingContainer(string reportId, int formNum = -1, string formPath = null)
        {
            this.Bindings = new Dictionary<string, B2KeyBinding>();
            _reportId = reportId;
            // StCell stays null when neither a form number nor a path is given. GetValue and
            // GetOrnamentalValue check for null and fall back to null in that case.
            if (formNum != -1 || !string.IsNullOrEmpty(formPath))
            {
                // ищем первый контейнер у которого либо такой номер формы либо такой путь, для того чтобы взять существующий объект SceneryCells, а не создавать новый 
                // он тяжелый 
                var exContainers = ListContainer.Where(c => (c.Value.FormNum == formNum && formNum != -1) || (c.Value.FormPath == formPath && !string.IsNullOrWhiteSpace(formPath)));
                // Looks for another container with the same non-default form number or the same
                // non-blank path. Reusing its SceneryCells avoids loading the form again.
                if (exContainers.Count() > 0)
                {
                    // The instance is shared, not copied, so changes made through one container's
                    // StCell are seen by every container that shares it.
                    StCell = exContainers.FirstOrDefault().Value.StCell;
                } else
                {
                    // No matching container was found, so a new cache is created and loaded from
                    // the form number if one was given, otherwise from the path.
                    StCell = new SceneryCells();
                    if (formNum != -1)
                    {
                        StCell.Load(formNum);
                    } else
                    {
                        StCell.Load(formPath);
                    }
                }
                // Stored so that later containers can find this one and share its StCell.
                FormNum = formNum;
                FormPath = formPath;
            }
            IsNotMark = false;
            // If the report is not registered yet, _rep and _bc stay null, and the lazy re-fetches
            // elsewhere fill them in later.
            _rep = B2StandardReport.GetItem(_reportId);
            if (_rep != null) _bc = _rep.Bc;
        }

        /// <summary>
        /// Pending cell keys whose dependent formulas need refreshing. RefreshModelList drains it.
        /// Duplicates are kept and each is refreshed.
        /// </summary>
        private List<string> _needRefreshCell = new List<string>();
        /// <summary>
        /// Pending part codes. RefreshPartList drains it and removes duplicates with Distinct.
        /// </summary>
        private List<string> _needRefreshPart = new List<string>();
        /// <summary>
        /// Only queues the key. Nothing is refreshed until RefreshModelList or IsRefresh runs.
        /// </summary>
        public void AddNeedRefreshCell(string cell)
        {
            _needRefreshCell.Add(cell);
        }
        public void AddNeedRefreshPart(string cell)
        {
            _needRefreshPart.Add(cell);
        }

        /// <summary>
        /// Refresh form dependent on changed cells 
        /// </summary>
        public void RefreshModelList()
        {
            // This list only receives RefreshModel's out value and is discarded, so this method
            // refreshes controls but reports nothing back.
            List<B2Formula> list = new List<B2Formula>();
            if (_needRefreshCell != null && _needRefreshCell.Count > 0)
            {
                // Iterates over a snapshot copy, so keys queued while RefreshModel runs cannot
                // break the enumeration. The Clear below also drops those keys.
                foreach (string cell in _needRefreshCell.ToList())
                {
                    RefreshModel(cell, out list);
                }
                _needRefreshCell.Clear();
            }
        }
        /// <summary>
        /// Refresh form dependent on changed parts of distribution 
        /// </summary>
        public void RefreshPartList()
        {
            if (_needRefreshPart != null && _needRefreshPart.Count > 0)
            {
                // Each distinct part is refreshed once through the report binding's RefreshAll,
                // even if it was queued several times.
                foreach (string part in _needRefreshPart.Distinct())
                {
                    ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId)).RefreshAll(part, false, true);
                }
                _needRefreshPart.Clear();
            }
        }

        #endregion Processing container

        #region Other data binding

        /// <summary>
        /// Binding variable
        /// </summary>
        public Dictionary<string, B2KeyBinding> Bindings { get; set; }

        /// <summary>
        /// Merges an incoming binding into the dictionary. It first fills blank display properties
        /// from a binding with the same template, then decides IsCalculated once, then either
        /// updates a live binding in place or adds the new one. When flag is false, property
        /// inheritance is skipped. SetValue passes !isNotReCalc as the flag.
        /// </summary>
        public void Register(B2KeyBinding b, bool isProcess = false, bool flag = true)
        {
            #region Binding properties
            if (flag)
            {
                B2KeyBindingProp prop;
                // A cached entry for this template avoids scanning all bindings again.
                if (_keyBindProps.TryGetValue(b.KeyTemplate, out prop))
                {
                    // Only a blank property on the incoming binding is filled. Values the caller
                    // supplied win over the cached defaults.
                    if (prop.Key != null)
                    {
                        if (string.IsNullOrWhiteSpace(b.CellType))
                            b.CellType = prop.CellType;
                        if (string.IsNullOrWhiteSpace(b.FormatMask))
                            b.FormatMask = prop.FormatMask;
                        if (string.IsNullOrWhiteSpace(b.TemplateValue))
                            b.TemplateValue = prop.TemplateValue;
                    }
                }
                else
                {
                    // ищем во всех неудаленных ячейках для этого шаблона указанное св-во
                    KeyValuePair<string, B2KeyBinding> ex = Bindings.FirstOrDefault(b2 => b2.Value.KeyTemplate == b.KeyTemplate);
                    // A default KeyValuePair with a null Key means that no binding with the same
                    // template exists yet. In that case nothing is inherited and nothing is
                    // cached.
                    if (ex.Key != null)
                    {
                        if (string.IsNullOrWhiteSpace(b.CellType))
                            b.CellType = ex.Value.CellType;
                        if (string.IsNullOrWhiteSpace(b.FormatMask))
                            b.FormatMask = ex.Value.FormatMask;
                        if (string.IsNullOrWhiteSpace(b.TemplateValue))
                            b.TemplateValue = ex.Value.TemplateValue;

                        // The donor's properties are cached under the template, so later bindings
                        // of the template hit the TryGetValue branch above. No duplicate key is
                        // possible here because that lookup missed.
                        _keyBindProps.Add(b.KeyTemplate, new B2KeyBindingProp { Key = ex.Key, FormatMask = ex.Value.FormatMask, CellType = ex.Value.CellType, TemplateValue = ex.Value.TemplateValue });
                    }
                }
            }
            #endregion Свойства

            #region Вычислять ячейку или нет - Stable

            // IsCalculated is decided only while it has no value. A null result, left when
            // processing is active, lets a later Register decide it.
            if (!b.IsCalculated.HasValue)
            {
                // Formulas are stored per template, so the concrete key is reduced to its template
                // first.
                string tmpl = CellKey.GetTemplate(b.Key);
                // ищем хоть один value 
                string formulaStr = B2FormulaList.Instance.GetFormula(_reportId, tmpl, CalculateAttributeEnum.Value);
                // With no Value formula the cell can never be calculated, so it is marked false.
                if (!string.IsNullOrWhiteSpace(formulaStr))
                {
                    string schemeStr = B2FormulaList.Instance.GetFormula(_reportId, tmpl, CalculateAttributeEnum.Scheme);
                    // A Scheme formula makes calculation conditional. Without one, any cell that
                    // has a Value formula is calculated.
                    if (!string.IsNullOrWhiteSpace(schemeStr))
                    {
                        // While the report is being processed, the scheme is not evaluated, and
                        // IsCalculated stays null.
                        if (!isProcess)
                        {
                            // The report is looked up again here rather than using _bc, and the
                            // scheme is evaluated for this concrete key.
                            b.IsCalculated = B2StandardReport.GetItem(_reportId).Bc.Scheme(schemeStr, b.Key);
                        }
                    }
                    else
                    {
                        b.IsCalculated = true;
                    }
                }
                else
                {
                    b.IsCalculated = false;
                }
            }
            #endregion Вычислять ячейку или нет

            #region Binding (Key, Binding)

            B2KeyBinding old;
            // если привязка найдена в словаре то переобзначаем ее новыми данными
            if (this.Bindings.TryGetValue(b.Key, out old) && !old.IsDeleted)
            {
                // The existing live binding keeps its Value, OldValue and IsEdited. Only the
                // screen link and position fields are replaced, so re-registering a control does
                // not lose data already entered.
                old.Binding = b.Binding;
                old.RowNumber = b.RowNumber;
                old.SheetNumber = b.SheetNumber;
                old.FieldName = b.FieldName;
                old.RowId = b.RowId;
                old.Type = b.Type;
                // When the incoming binding has no template, it is derived from the key.
                old.KeyTemplate = string.IsNullOrWhiteSpace(b.KeyTemplate) ? CellKey.GetTemplate(b.Key) : b.KeyTemplate;
                if (string.IsNullOrWhiteSpace(old.CellType)) old.CellType = b.CellType;
                if (string.IsNullOrWhiteSpace(old.FormatMask)) old.FormatMask = b.FormatMask;
                if (string.IsNullOrWhiteSpace(old.TemplateValue)) old.TemplateValue = b.TemplateValue;
                // An undecided incoming flag keeps the stored one. For example, null with a stored
                // true stays true.
                old.IsCalculated = b.IsCalculated ?? old.IsCalculated;
            }
            else
            {
                // Поля Value, OldValue, IsEdited НЕ ДОЛЖНЫ затенрываться новыми привязками. 
                // Если привязок нет, добавляем привязку в словарь 
                if (old == null) this.Bindings.Add(b.Key, b);
            }
            #endregion Binding (Key, Binding)
        }

        /// <summary>
        /// Возвращает значение ячейки бланка
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetOrnamentalValue(string key)
        {
            // The first 12 characters of the key select the blank-form cell. Keys shorter than 12
            // characters, or a container without StCell, give null.
            string val;
            // The length check comes first, so Substring cannot throw for short keys.
            if (key.Length >= 12 && StCell != null && StCell.TryGetValue(key.Substring(0, 12), out val))
            {
                return val;
            }
            return null;
        }

        /// <summary>
        /// Возвращает значение из стлоловых ячейки бланка или бинаря 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetValue(string key)
        {
            // Lookup order: a live binding first, then the blank-form cache. A deleted binding
            // falls through to the cache. The key must not be null, and it must be at least 12
            // characters when no live binding matches, because only KeyNotFoundException is
            // caught.
            try
            {
                B2KeyBinding binding;

                // A live binding returns its Value even when that value is null. The blank-form
                // value is used only when there is no live binding.
                if (this.Bindings.TryGetValue(key, out binding) && !binding.IsDeleted)
                {
                    return binding.Value;
                }

                string rezStorage;
                // Only the 12-character prefix is used for the cache, so sheet and row parts of
                // the key do not matter here.
                if (StCell != null && StCell.TryGetValue(key.Substring(0, 12), out rezStorage))
                {
                    return rezStorage;
                }
            }
            catch (KeyNotFoundException) { }
            return null;
        }

        /// <summary>
        /// Возвращает значение из накопителя или бинаря по шаблону ключа 
        /// </summary>
        /// <param name="template">Шаблон ключа</param>
        /// <param name="numSheet">Номер листа</param>
        /// <param name="numRow">Номер строки</param>
        /// <param name="sDefValue"></param>
        /// <param name="isNotEmpty"></param>
        /// <returns></returns>
        public string GetValue2(string template, int numSheet = 0, int numRow = 0, string sDefValue = "", bool isNotEmpty = false)
        {
            // The template is turned into a concrete key for the given sheet and row before the
            // lookup.
            string s = GetValue(CellKey.ConvertCellNumber(template, null, numSheet, numRow));
            // Null always falls back to the default. With isNotEmpty, an empty string does too, so
            // "" becomes sDefValue. A whitespace value is kept.
            if (s == null || (isNotEmpty && string.IsNullOrEmpty(s)))
            {
                s = sDefValue;
            }
            return s;
        }

        /// <summary>
        /// Определяет, все ли ячейки по шаблону пустые в накопителе
        /// </summary>
        /// <param name="template"> Шаблон ключа</param>
        /// <param name="numSheet"> Номер листа</param>
        /// <returns></returns>
        public bool IsEmptySheet(string template, int numSheet = 0)
        {
            // Matches bindings by the first two key characters, the part code, and by sheet
            // number. A cell counts as empty when its value equals its template value, with null
            // read as "". Bindings flagged as deleted take part as well.
            return
                !this.Bindings.Any(
                    a =>
                    a.Key.Substring(0, 2) == template.Substring(0, 2) && a.Value.SheetNumber == numSheet &&
                    ((a.Value.Value ?? "") != (a.Value.TemplateValue ?? "")));
        }

        /// <summary>
        /// Определяет, все ячейки по шаблону пустые? 
        /// </summary>
        /// <param name="template">Шаблон</param>
        /// <returns></returns>
        public bool IsEmptyAllSheet(string template)
        {
            // Same test as IsEmptySheet, but across every sheet of the part.
            return
                !this.Bindings.Any(
                    a =>
                    a.Key.Substring(0, 2) == template.Substring(0, 2) &&
                    ((a.Value.Value ?? "") != (a.Value.TemplateValue ?? "")));
        }

        /// <summary>
        /// Определяет, все ли ячейки по шаблону и номерам в строке бланка пустые 
        /// </summary>
        /// <param name="template">шаблон</param>
        /// <param name="numSheet">номер листа</param>
        /// <param name="numRow">номер строки</param>
        /// <returns></returns>
        public bool IsEmptyRow(string template, int numSheet = 0, int numRow = 0)
        {
            // Narrows the match to the first seven key characters, plus the sheet number and row
            // number.
            return
                !this.Bindings.Any(
                    a =>
                    a.Key.Substring(0, 7) == template.Substring(0, 7) && a.Value.SheetNumber == numSheet &&
                    a.Value.RowNumber == numRow &&
                    ((a.Value.Value ?? "") != (a.Value.TemplateValue ?? "")));
        }

        /// <summary>
        /// Определяет, все ли ячейки по шаблону и номерам в строке бланка пустые 
        /// </summary>
        /// <param name="template">шаблон</param>
        /// <param name="numSheet">номер листа</param>
        /// <param name="numRow">номер строки</param>
        /// <returns></returns>
        public bool IsEmptyCell(string template, int numSheet = 0, int numRow = 0)
        {
            // Goes through GetBinding, so a missing or deleted cell counts as empty. Otherwise the
            // cell is empty when its value equals its template value.
            B2KeyBinding res = GetBinding(CellKey.ConvertCellNumber(template, null, numSheet, numRow));
            if (res != null) return (res.Value ?? "") == (res.TemplateValue ?? "");
            else return true;
        }

        /// <summary>
        /// Возвращает порядковые номера 
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <returns></returns>
        public int?[] GetOrderNums(string key)
        {
            // Returns zero-based positions {sheet index, row index} of the key within the report's
            // dynamic sheet and row lists. For a non-dynamic key, a blank key, a key that is not
            // 28 characters long, or a number missing from its list, the position stays 0.
            int?[] rezNums = { 0, 0 };
            // проверяем динамический ли лист или строка
            if (!B2DynamicContainer.Instance.IsDynamic(_reportId, key)) return rezNums;
            if (string.IsNullOrWhiteSpace(key)) return rezNums;
            // Only full 28-character keys carry sheet and row numbers that GetSheet_N and GetRow_N
            // can read.
            if (key.Length != 28) return rezNums;

            // Convert.ToInt32 on a string throws FormatException if the extracted part is not
            // numeric.
            int ns = Convert.ToInt32(CellKey.GetSheet_N(key));
            int nr = Convert.ToInt32(CellKey.GetRow_N(key));
            // The sheet list is keyed by the 12-character template prefix. For example, with list
            // [3, 5, 9] and key sheet 5, FindIndex gives position 1.
            List<int> listSheets = B2DynamicContainer.Instance.GetListElement(_reportId, key.Substring(0, 12));

            if (listSheets != null && listSheets.Contains(ns)) rezNums[0] = listSheets.FindIndex(n => n == ns);

            // The row list is looked up by the key's sheet number, as in GetDynamicKey.
            List<int> listRows = B2DynamicContainer.Instance.GetListElement(_reportId, key.Substring(0, 12), key.Substring(0, 12), ns.ToString());

            // Row lists are per sheet. With rows [10, 20, 30] and key row 30, the position is 2.
            if (listRows != null && listRows.Contains(nr)) rezNums[1] = listRows.FindIndex(n => n == nr);

            return rezNums;
        }

        /// <summary>
        /// Возвращает верный ключ для динамического или обычного шаблона, с порядком или без 
        /// </summary>
        /// <param name="template"> шаблон </param>
        /// <param name="templateCurrent">текущий шаблон</param>
        /// <param name="orderNumSheetRow">порядковый номер сортировка</param>
        /// <param name="numSheet">номер листа</param>
        /// <param name="numRow">номер строки</param>
        /// <returns></returns>
        public string GetDynamicKey(string template, string templateCurrent, int?[] orderNumSheetRow = null, int numSheet = 0, int numRow = 0)
        {
            // Builds the concrete key for a template. The source of the sheet and row numbers
            // depends on whether the part is turned, whether the template is dynamic, and whether
            // ordinal positions were passed.
            string sRezKey = null;

            // int.MinValue stands for "no report". The check below then fails before _rep is
            // dereferenced.
            int turnDoc = int.MinValue;
            if (_rep != null)
            {
                turnDoc = _rep.DocumentDataTurnMode;
            }
            // A turned part is found by its two-character code padded to 12 with '0'. For example,
            // "05" becomes "050000000000" and is checked against turnParts. The caller's sheet and
            // row are then used as given.
            if (turnDoc == 1 && 
                _rep.ReportPar.turnParts.Contains(template.Substring(0, 2).PadRight(12, '0')))
            {
                sRezKey = CellKey.ConvertCellNumber_Calc(template, numSheet, numRow);
            }
            else if (!B2DynamicContainer.Instance.IsDynamic(_reportId, template))
            {
                // A static template already carries its sheet and row numbers, and they are read
                // back from it.
                sRezKey = CellKey.ConvertCellNumber_Calc(template, Convert.ToInt32(CellKey.GetSheet_W(template)), Convert.ToInt32(CellKey.GetRow_W(template)));
            }
            else
            {
                // Without ordinal positions, a dynamic dimension takes the caller's number and a
                // static one takes the template's number.
                if (orderNumSheetRow == null)
                {
                    sRezKey = CellKey.ConvertCellNumber_Calc(template, B2DynamicContainer.Instance.IsDynamicSheet(_reportId, template) ? numSheet : Convert.ToInt32(CellKey.GetSheet_W(template)),
                        B2DynamicContainer.Instance.IsDynamicRow(_reportId, template) ? numRow : Convert.ToInt32(CellKey.GetRow_W(template)));
                }
                else
                {
                    // With ordinal positions, each position is translated into the actual sheet or
                    // row number stored in the dynamic list.
                    List<int> listSheets = B2DynamicContainer.Instance.GetListElement(_reportId, template);
                    if (listSheets.Count != 0)
                    {
                        // When the template has an "NN" sheet placeholder, an in-range
                        // orderNumSheetRow[0] is used, and otherwise numSheet. A null position
                        // fails the comparison and also gives numSheet. Without the placeholder,
                        // the template's own sheet is used.
                        int sh = template.IndexOf("NN", StringComparison.Ordinal) != -1 ? orderNumSheetRow[0] < listSheets.Count ? orderNumSheetRow[0].Value : numSheet : Convert.ToInt32(CellKey.GetSheet_W(template));
                        if (sh != -1)
                        {
                            // An index within range is read from the list. Otherwise
                            // FirstOrDefault returns sh when the list contains that number, else
                            // 0. For example, with list [2, 7], sh 1 gives 7, sh 7 gives 7 and sh
                            // 4 gives 0.
                            numSheet = sh < listSheets.Count ? listSheets[sh] : listSheets.FirstOrDefault(f => f == sh);
                        }
                    }
                    else
                    {
                        // There is no dynamic sheet list, so the template's sheet number is used.
                        numSheet = Convert.ToInt32(CellKey.GetSheet_W(template));
                    }

                    // The row list depends on the sheet, so the sheet number has to be resolved
                    // above first.
                    List<int> listRows = B2DynamicContainer.Instance.GetListElement(_reportId, template, template, numSheet.ToString());
                    if (listRows.Count != 0)
                    {
                        // Same scheme for rows with the "XXX" placeholder, except that an
                        // out-of-range position falls back to the template's row rather than
                        // numRow.
                        int rw = template.IndexOf("XXX", StringComparison.Ordinal) != -1 ? orderNumSheetRow[1] < listRows.Count ? orderNumSheetRow[1].Value : Convert.ToInt32(CellKey.GetRow_W(template)) : Convert.ToInt32(CellKey.GetRow_W(template));
                        if (rw != -1)
                        {
                            // For example, with rows [4, 8, 15], rw 2 gives 15, rw 8 gives 8 and
                            // rw 9 gives 0.
                            numRow = rw < listRows.Count ? listRows[rw] : listRows.FirstOrDefault(f => f == rw);
                        }
                    }
                    else
                    {
                        // There is no dynamic row list, so the template's row number is used.
                        numRow = Convert.ToInt32(CellKey.GetRow_W(template));
                    }
                    sRezKey = CellKey.ConvertCellNumber_Calc(template, numSheet, numRow);
                }
            }
            return sRezKey;
        }

        /// <summary>
        /// Получения привязки
        /// </summary>
        /// <param name="key">ключ</param>
        /// <returns></returns>
        public B2KeyBinding GetBinding(string key)
        {
            // The new instance is overwritten by TryGetValue. The method returns null for both a
            // missing key and a binding flagged as deleted.
            B2KeyBinding rez = new B2KeyBinding();
            if (this.Bindings.TryGetValue(key, out rez) && !rez.IsDeleted) return rez;
            // если привязка не найдена
            return null;
        }

        /// <summary>
        /// Возвращает все пары ключ-значение
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="numSheet">номер листа</param>
        /// <returns></returns>
        public Dictionary<string, string> GetValues(string key, int? numSheet = null)
        {
            // The key is reduced to its template, so any key of the same template returns the same
            // set.
            key = CellKey.GetTemplate(key);
            // Deleted bindings are excluded. A sheet filter applies only when numSheet is given.
            // Values in the result may be null.
            var rez = Bindings.Where(k => k.Value.KeyTemplate == key && !k.Value.IsDeleted && (!numSheet.HasValue || k.Value.SheetNumber == numSheet.Value))
                .ToDictionary(dict => dict.Key, dict => dict.Value.Value);
            return rez;
        }

        /// <summary>
        /// Возвращает все пары ключ-значение
        /// </summary>
        /// <param name="searchKey">ключ</param>
        /// <returns></returns>
        public Dictionary<string, string> GetLikeValues(string searchKey)
        {
            // The template is taken from the key as given, while the placeholder checks use the
            // upper-cased key.
            var template = CellKey.GetTemplate(searchKey);
            var key = searchKey.ToUpper();
            // Characters 2–3 hold the sheet. "NN" there means any sheet (-1). Any other
            // non-numeric text throws FormatException.
            var sheet = key.Substring(2, 2) == "NN" ? -1 : Convert.ToInt32(key.Substring(2, 2));
            // Characters 7–9 hold the row. "XXX" means any row. For example, a key with "NN" and
            // row "005" returns every sheet's row 5.
            var row = key.Substring(7, 3) == "XXX" ? -1 : Convert.ToInt32(key.Substring(7, 3));
            // Unlike GetValues, bindings flagged as deleted are not filtered out here.
            var rez = Bindings.Where(k => k.Value.KeyTemplate == template && (sheet == -1 || k.Value.SheetNumber == sheet) && (row == -1 || k.Value.RowNumber == row))
                .ToDictionary(dict => dict.Key, dict => dict.Value.Value);
            return rez;
        }

        /// <summary>
        /// устанавливаем признак, что ячейка вычислена по предварительной схеме 
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="val">была вычислена по предварительной схеме(true) или нет(false)</param>
        public void MarkIsPrecalculate(string key, bool val)
        {
            // A missing key is ignored. Deleted bindings are updated too, because IsDeleted is not
            // checked.
            B2KeyBinding binding;
            if (this.Bindings.TryGetValue(key, out binding))
                binding.IsPrecalculateValue = val;
        }

        /// <summary>
        /// устанавливаем признак, что в ячейке были изменения 
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="val">есть изменения(true) или нет(false)</param>
        public void MarkIsEdit(string key, bool val)
        {
            B2KeyBinding binding;
            if (this.Bindings.TryGetValue(key, out binding))
                binding.IsEdited = val;
        }

        /// <summary>
        /// Определяет, является ли ячейка вычислимой по схеме 
        /// </summary>
        /// <param name="key">ключ ячейки</param>
        /// <returns></returns>
        public bool IsCalcCell(string key)
        {
            // The control's own flag is read first. A button edit or grid cell reports its
            // IsCalculate. A binding without a control counts as calculated when its template has
            // a Value formula. Any other case gives false.
            B2KeyBinding rez;
            IB2Binding binding = null;
            if (this.Bindings.TryGetValue(key, out rez))
            {
                if (rez.Binding != null)
                {
                    binding = rez.Binding;
                    // B2ButtonEdit flag
                    if (binding.B2ControlType == ControlTypeEnum.ButtonEdit)
                    {
                        return ((B2ButtonEdit)binding.B2Control).IsCalculate;
                    }
                    // B2Grid data flag
                    if (binding.B2ControlType == ControlTypeEnum.DataGrid)
                    {
                        // The grid cell is looked up by the binding's row id and field name, so
                        // both must still exist in the grid's data source.
                        B2Cell cel = ((B2Grid)binding.B2Control).DataSource.Rows[rez.RowId][rez.FieldName];
                        return cel.IsCalculate;
                    }
                } else
                {
                    // если ячейка виртуальная
                    // (в накопителе(StCell) но нет на экране) 
                    return B2FormulaList.Instance.GetFormula(_reportId, rez.KeyTemplate, CalculateAttributeEnum.Value) != null;
                }
            }
            return false;
        }

        /// <summary>
        /// Устанавливает ячейку вычисляемой по схеме 
        /// </summary>
        /// <param name="cell">ключ ячейки</param>
        /// <param name="flag">флаг вычисляемости (по умолчанию всегда вычисляемая по схеме)</param>
        public void SetCalcFlag(string cell, bool flag = true)
        {
            // Only bindings linked to a control are changed. A virtual binding keeps its
            // IsCalculated.
            B2KeyBinding rez;
            if (this.Bindings.TryGetValue(cell, out rez))
                if (rez.Binding != null)
                {
                    IB2Binding binding = rez.Binding;
                    // The binding flag is set before the control-specific update, so it changes
                    // even for control types handled by neither branch.
                    rez.IsCalculated = flag;
                    // B2ButtonEdit flag
                    if (binding.B2ControlType == ControlTypeEnum.ButtonEdit)
                    {
                        ((B2ButtonEdit)binding.B2Control).IsCalculate = flag;
                        return;
                    }
                    // B2Grid data flag
                    if (binding.B2ControlType == ControlTypeEnum.DataGrid)
                    {
                        B2Cell cel = ((B2Grid)binding.B2Control).DataSource.Rows[rez.RowId][rez.FieldName];
                        cel.IsCalculate = flag;
                        // The background color is recomputed from type, read-only state and the
                        // new flag, with the current color passed in.
                        cel.BColor = B2StandardReport.SetColor(cel.CellType, cel.IsReadOnly, flag, cel.BColor);
                    }
                }
        }

        /// <summary>
        /// Устанавливаем значения в ячейку, если ячейка визуализирована на форме - отображаем изменения 
        /// </summary>
        /// <param name="keyTemplate">шаблон ключа</param>
        /// <param name="val">значение</param>
        /// <param name="numSheet">номер листа</param>
        /// <param name="numRow">номер строки</param>
        /// <param name="all">нужно ли обновлять грид</param>
        /// <param name="iscreate">если ячейка не существует, нужно ли создавать</param>
        /// <param name="istemp">временная ли ячейка</param>
        /// <param name="markEdited">отмечать ячейку как отредактированную или нет</param>
        /// <param name="isNotReCalc">без порождения пересчета по схеме</param>
        /// <param name="isReplaceZero">заменять ли '0' на '' для расчетных и числовых ячеек, а так же не даем сохранять плавующую точку</param>
        /// <param name="needRecalc">нужно ли пересчитывать ячейку по схеме</param>
        /// <param name="onlyNoitEdited">Установить значение в ячейку, если она не была отредактирована</param>
        /// <returns></returns>
        public B2KeyBinding SetValue2(string keyTemplate, string val, int numSheet = 0,
                int numRow = 0, bool all = true, bool iscreate = true, bool istemp = false, bool markEdited = true,
                bool isNotReCalc = false, bool isReplaceZero = false, bool needRecalc = true, bool onlyNoitEdited = false, bool isCalculate = false)
        {
            // Resolves the template to a concrete key, then delegates to SetValue. The iscreate
            // default here is true, while SetValue defaults it to false.
            B2KeyBinding binding = null;

            // With onlyNoitEdited, an existing edited cell is returned untouched, with no write
            // and no recalculation. A missing or unedited cell is written as usual.
            if (onlyNoitEdited)
            {
                if (Bindings.TryGetValue(CellKey.ConvertCellNumber(keyTemplate, null, numSheet, numRow), out binding))
                    if (binding.IsEdited)
                        return binding;
                }


            return SetValue(CellKey.ConvertCellNumber(keyTemplate, null, numSheet, numRow), val, all, iscreate, istemp, markEdited,
                isNotReCalc, isReplaceZero, needRecalc, isCalculate);
        }

        /// <summary>
        /// Устанавливаем значения в ячейку, если ячейка визуализирована на форме - отображаем изменения 
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="val">значение</param>
        /// <param name="all">нужно ли обновлять грид</param>
        /// <param name="iscreate">если ячейка не существует, нужно ли создавать</param>
        /// <param name="istemp">временная ли ячейка</param>
        /// <param name="markEdited">отмечать ячейку как отредактированную или нет</param>
        /// <param name="isNotReCalc">без порождения пересчета по схеме</param>
        /// <param name="isReplaceZero">заменять ли '0' на '' для расчетных и числовых ячеек, а так же не даем сохранять плавующую точку</param>
        /// <param name="needRecalc">нужно ли пересчитывать ячейку по схеме</param>
        /// <returns></returns>
        public B2KeyBinding SetValue(string key, string val, bool all = true, bool iscreate = false, bool istemp = false, bool markEdited = true,
                bool isNotReCalc = false, bool isReplaceZero = false, bool needRecalc = true, bool isCalculate = false)
        {
            #region Установка основных значений

            // Writes a value in stages: sentinel check, normalisation by cell type, push to the
            // control, store on the binding and set IsEdited, invalidate verification, then
            // recalculate dependants. A missing key is created only when iscreate is set.
            B2KeyBinding binding = null;
            if (val == "<none>" || (!string.IsNullOrWhiteSpace(val) && val.StartsWith("Nobject_")))
            {
                return null;
            }
            IB2Binding b = null;

            // Lazy fetch, because the report may have registered its calculator after this
            // container was built.
            if (_bc == null && _rep != null) _bc = _rep.Bc;

            // Existing bindings are found here whether or not they are flagged as deleted.
            if (this.Bindings.TryGetValue(key, out binding))
            {
                // Cell type and format mask come from the cell info only while the type is blank.
                // Once set, they are not overwritten by later writes.
                if (string.IsNullOrWhiteSpace(binding.CellType) &&
                    B2CellInfoList.Instance.GetCell(_reportId, CellKey.GetTemplate(key)) != null) // первое присваивание пользователя делает его неизменяемым!
                {
                    var d = B2CellInfoList.Instance.GetCell(_reportId, CellKey.GetTemplate(key));
                    binding.CellType = d.TypeCell;
                    binding.FormatMask = d.FormatMask;
                }
                // isReplaceZero shortens values by type. Most of the number and text rules below
                // apply only while IsProcess is true.
                if (isReplaceZero) // заменяем 0
                {
                    #region Приведение значения к более краткому и корректному формату по типу ячейки 
                    if (binding.CellType == "D")
                    {
                        // A date equal to DateTime.MinValue in "dd.MM.yyyy" form under the client
                        // culture, or the literal "0", becomes "".
                        if ((DateTime.TryParseExact(val, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out DateTime i) && i == DateTime.MinValue) || val == "0")
                            val = "";
                    }
                    // Number types N and M: a zero-like value becomes null, otherwise the value is
                    // reformatted either with the format mask or with the trimmed default pattern.
                    if (binding.CellType == "N" || binding.CellType == "M") // в расчетных и числовых ячейках 0 не сохраняем, а NULL
                    {
                        // IsZeroValue treats "", "0", "0.00" and "." as zero, so each of them is
                        // stored as null.
                        if (IsProcess && IsZeroValue(val))
                        {
                            val = null;
                        } else if (IsProcess && !string.IsNullOrWhiteSpace(binding.FormatMask))
                        {
                            decimal outD = 0;
                            if (decimal.TryParse(val, out outD))
                            {
                                // The parsed decimal is formatted with the mask, and
                                // NumberFormatHelper then trims it against the same mask.
                                val = NumberFormatHelper.TrimZero(outD.ToString((binding.FormatMask ?? "0.#############################")), binding.FormatMask);
                            }
                        } else if (IsProcess)
                        {
                            decimal outD = 0;
                            if (decimal.TryParse(val, out outD))
                            {
                                // The "#.###…" pattern drops trailing zeros and an integer part of
                                // zero. For example, 12.50 becomes "12.5" and 0.5 becomes ".5".
                                val = outD.ToString("#.#############################");
                                // Restores the leading zero lost by the pattern, so ".5" becomes
                                // "0.5".
                                if (val.Length > 0 && val[0] == '.') val = "0" + val;
                            }
                        }
                    }

                    // Text types (S, SP, or no type): a zero-like value becomes null while
                    // processing.
                    if (binding.CellType == "S" || string.IsNullOrEmpty(binding.CellType) || binding.CellType == "SP") // в текстовых ячейках 0 и '' сохраняем NULL
                    {
                        if (IsProcess && IsZeroValue(val))
                        {
                            val = null;
                        }
                    }
                    // Dictionary types C and K: "0" is cleared only when the cell's dictionary
                    // key, the text before the first '(', names a database dictionary.
                    if (binding.CellType == "C" || binding.CellType == "K") // в ячейках со справочником из БД 0 не сохраняем
                    {
                        if (IsProcess && val == "0")
                        {
                            var bdc = B2CellInfoList.Instance.GetCell(_reportId, binding.KeyTemplate);
                            if (bdc != null && !string.IsNullOrWhiteSpace(bdc.DictKey))
                            {
                                if (DbDictionary.IsDictionaryDb(bdc.DictKey.Split('(')[0]))
                                {
                                    val = null;
                                }
                            }
                        }
                    }
                    #endregion
                }

                #region Удаление разделителя разрядов
                // Group separators are stripped for number types on every write, whatever
                // isReplaceZero is. Only the first character of the client culture's group
                // separator is removed.
                if (binding.CellType == "N" || binding.CellType == "M") // в расчетных и числовых ячейках УДАЛЯЕМ  разделитель разрядов
                {
                    if (!string.IsNullOrEmpty(val))
                    {
                        val = val.Replace(B2Culture.ClientCulture.NumberFormat.NumberGroupSeparator[0].ToString(), "");
                        val = NumberFormatHelper.ReplaceNumberSeparators(val);
                    }
                }

                #endregion Удаление разделителя разрядов

                #region Отображение значения в контроле

                // A binding with a control gets the new value shown on screen before the binding
                // itself is updated.
                if (binding.Binding != null)
                {
                    b = binding.Binding;
                    if (b.B2ControlType == ControlTypeEnum.ButtonEdit)
                    {
                        ((ButtonEdit)b.UiControl).EditValue = val;
                        ((B2ButtonEdit)b.B2Control).Value = val;
                    }
                    else if (b.B2ControlType == ControlTypeEnum.DataGrid)
                    {
                        B2Cell cell = ((B2Grid)b.B2Control).DataSource.Rows[binding.RowId][binding.FieldName];

                        // A read-only grid cell with a template value returns early.
                        // Binding.Value, IsEdited, verification status and recalculation are all
                        // left untouched.
                        if (cell.IsReadOnly && !string.IsNullOrWhiteSpace(cell.Properties.TemplateValue))
                            return binding;
                        // With all, the value goes through the grid view so the view updates at
                        // once. Otherwise only the data cell is set.
                        if (all)
                        {
                            var i = ((B2GridBinding)b).GridView.DataController.FindRowByValue("Id", binding.RowId);
                            // DevExpress returns an invalid row handle (int.MinValue) when no row
                            // has this Id. The value then goes straight into the cell model.
                            if (i != int.MinValue)
                            {
                                ((B2GridBinding)b).GridView.SetRowCellValue(i, binding.FieldName, val);
                            } else
                            {
                                cell.Value = val;
                            }
                        } else
                        {
                            cell.Value = val;
                        }
                        // For bound cells, the grid control's default view is refreshed so
                        // dependent display updates.
                        if (cell.IsBind)
                        {
                            IB2Binding gridBinding = B2BindingContainer.Instance.GetBinding(b.B2Control);
                            if (gridBinding != null)
                            {
                                BaseView view = ((GridControl)gridBinding.UiControl).DefaultView;
                                if (view != null) view.RefreshData();
                            }
                        }
                    }
                }

                #endregion Отображение значения в контроле

                // The value is stored on the binding after the control has been updated.
                binding.Value = val;
                // отмечаем, что была изменена вычисляемая ячейка
                if (markEdited && !this.IsNotMark && IsCalcCell(key) && IsRecalc == 0)
                {
                    // IsEdited is true only when markEdited is set, IsNotMark is off, the cell is
                    // calculated and no recalculation is running. Otherwise the flag is cleared,
                    // so a plain write to a non-calculated cell resets it.
                    binding.IsEdited = true;
                }
                else
                {
                    binding.IsEdited = false;
                }
            }
            else if (iscreate)
            {
                // если ячейки нет то создаем
                B2KeyBinding newD = new B2KeyBinding
                {
                    Key = key,
                    KeyTemplate = istemp ? key.Substring(0, 12) : CellKey.GetTemplate(key),
                    RowNumber = Convert.ToInt32(CellKey.GetRow_N(key)),
                    SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(key)),
                    Value = val,
                    OldValue = istemp ? val : "",
                    IsTemp = istemp,
                    IsEdited = !istemp && markEdited != false && !this.IsNotMark && IsCalcCell(key) && IsRecalc == 0,
                    CellType = B2CellInfoList.Instance.GetTypeCell(_reportId, key.Substring(0, 12))
                };
                // создаем новую привязку
                Register(newD, _bc != null ? IsProcess : false, !isNotReCalc);
                // Reads back the entry that Register just added for the new key, so the rest of
                // the method works on it.
                this.Bindings.TryGetValue(key, out binding);
                // The zero rules run after Register, so a cell type inherited from other bindings
                // of the template is already in place.
                if (isReplaceZero)
                {
                    if (this.Bindings.TryGetValue(key, out binding))
                    {
                        if (binding.CellType == "N" || binding.CellType == "M") // в расчетных и числовых ячейках 0 не сохраняем, а NULL
                        {
                            // A zero-like new value becomes null only while processing. Outside
                            // processing, the created cell keeps it.
                            if (IsZeroValue(binding.Value))
                            {
                                if (IsProcess)
                                    binding.Value = null;
                            }
                            else if (IsProcess && !string.IsNullOrWhiteSpace(binding.FormatMask))
                            {
                                decimal outD = 0;
                                if (decimal.TryParse(binding.Value, out outD))
                                {
                                    binding.Value = NumberFormatHelper.TrimZero(outD.ToString((binding.FormatMask ?? "0.#############################")), binding.FormatMask);
                                }
                            }
                        }
                        // For text types, the test here is on the incoming val.
                        if ((binding.CellType == "S" || string.IsNullOrEmpty(binding.CellType))) // в текстовых ячейках 0 и '' сохраняем NULL
                        {
                            if (IsProcess && IsZeroValue(val))
                                binding.Value = null;
                        }
                    }
                }
            }

            // Any change against the saved value invalidates earlier verification and checks for
            // the whole report. On the create path, the binding registered for the key is
            // checked the same way.
            if (binding != null && binding.Value != binding.OldValue)
            {
                // The comparison is ordinal with null distinct from "", so a change from "" to
                // null also resets verification and check status.
                B2StandardReport.SetVerify(_reportId, false);
                B2StandardReport.SetCheckStatus(_reportId, DocCheckStatus.No);
            }
            // a value the calculation wrote marks its cell as calculated
            if (isCalculate && this.Bindings.TryGetValue(key, out B2KeyBinding calculated))
                calculated.IsCalculated = true;

            #endregion Установка основных значений

            #region Пересчет по graphicsSchema

            // A cell's Recalculate attribute lists dependent cells separated by ';'. They are
            // recomputed after every write unless needRecalc is false.
            if (needRecalc)
            {
                // Cell info is looked up by the key's template, so every cell of a template shares
                // one Recalculate list.
                B2CellInfo dc =
                    B2CellInfoList.Instance.GetCell(_reportId, CellKey.GetTemplate(key));
                if (dc != null && !string.IsNullOrWhiteSpace(dc.Recalculate))
                {
                    // isRefresh is false, so dependent values go into the grid cell models rather
                    // than through the grid view.
                    RecalculateCell(key, dc.Recalculate, false);
                }
            }
            #endregion Пересчет по graphicsSchema

            // Returns the stored binding, or null when the key was missing and not created.
            return binding;
        }

        /// <summary>
        /// Сбросить признак измененных ячеек 
        /// </summary>
        /// <param name="all">обновлять все привязки или нет</param>
        public void ClearIsEdited(bool all = false)
        {
            // The Where is evaluated lazily while entries are changed. Only flags are changed, not
            // the dictionary itself, so the enumeration stays valid.
            foreach (KeyValuePair<string, B2KeyBinding> item in Bindings.Where(b => b.Value.IsEdited))
            {
                item.Value.IsEdited = false;
                if (all)
                {
                    item.Value.IsEditedOld = false;
                }
                // A button edit's text color is reset to black when its edited mark is cleared.
                if (item.Value.Type == ControlTypeEnum.ButtonEdit && item.Value.Binding != null)
                {
                    ButtonEdit b = (ButtonEdit)item.Value.Binding.UiControl;
                    b.Properties.Appearance.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Пересчет ячейки по схеме 
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="list">список ячеек забитых через ";"</param>
        public bool RecalculateCell(string key, string list, bool isRefresh = true, List<B2Formula> rezall = null)
        {
            // Evaluates the Value formula of each cell in the ';'-separated list, in the context
            // of the triggering key, and writes each result through SetValue, which may start
            // further recalculation. Exceptions are logged and swallowed, and the method returns
            // whatever it collected so far.
            bool res = false;
            try
            {
                // Raising IsRecalc makes nested SetValue calls leave IsEdited false for calculated
                // values.
                if (!string.IsNullOrWhiteSpace(list))
                    IsRecalc++;
                // перебираем все ячейки и пересчитываем 
                string[] li = list.Split(';');
                foreach (var cell in li)
                {
                    // The list may hold NN/XXX placeholders, and they are removed before the
                    // formula lookup.
                    string formula = B2FormulaList.Instance.GetFormula(_reportId, CellKey.RemoveNNXXX(cell), CalculateAttributeEnum.Value);
                    if (!string.IsNullOrWhiteSpace(formula))
                    {
                        // A fresh calculator is created for each cell, so the checkup context set
                        // below does not leak between cells.
                        var bc = B2Calculate.GetNewItem(_reportId, _rep.ReportPar.DocId);
                        int sheetNum = -1;
                        int rowNum = -1;
                        // A dependent cell takes the triggering key's sheet or row only in its own
                        // dynamic dimensions. Otherwise -1 is passed to ConvertCellNumber.
                        if (B2DynamicContainer.Instance.IsDynamicSheet(_reportId, cell))
                        {
                            sheetNum = Convert.ToInt32(CellKey.GetSheet_N(key));
                        }
                        if (B2DynamicContainer.Instance.IsDynamicRow(_reportId, cell))
                        {
                            rowNum = Convert.ToInt32(CellKey.GetRow_N(key));
                        }
                        // The checkup context follows the triggering key's dynamic dimensions: a
                        // table group for a dynamic sheet and a row group for a dynamic row.
                        if (B2DynamicContainer.Instance.IsDynamicSheet(_reportId, key))
                        {
                            bc.Bp.Checkup = new B2Checkup {GroupTablekey = CellKey.GetTemplateCode(key)};
                        }
                        if (B2DynamicContainer.Instance.IsDynamicRow(_reportId, key))
                        {
                            if (bc.Bp.Checkup == null) bc.Bp.Checkup = new B2Checkup();
                            bc.Bp.Checkup.GroupRowKey = CellKey.GetTableCode(key);
                        }
                        // The last argument is !IsProcess, so the evaluation mode depends on
                        // whether report processing is active.
                        string resul = bc.Express(formula, key, null, false, !IsProcess);
                        // The context is cleared right after evaluation, so the calculator is left
                        // without it.
                        bc.Bp.Checkup = null;
                        // Arguments in order: all = isRefresh, create = true, temp = false,
                        // markEdited = false, isNotReCalc = false, replaceZero = false, needRecalc
                        // = true. So a missing dependant is created and its own Recalculate list
                        // runs in turn.
                        SetValue(CellKey.ConvertCellNumber(cell, null, sheetNum, rowNum), resul, isRefresh, true, false, false, false, false, true); 
                        // Only when the caller passes a list are dependent visibility and scheme
                        // formulas refreshed and collected. The result is true if any were found.
                        if (rezall != null)
                        {
                            List<B2Formula> rezl = new List<B2Formula>();
                            RefreshModel(CellKey.ConvertCellNumber(cell, key, -1, -1), out rezl);
                            rezall.AddRange(rezl);
                            if (rezl.Any()) res = true;
                        }
                    }
                }

                // сделано так для обновления списка имен частей 
                B2ReportBinding rb = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId);
                // The part name list is updated once after all cells, and only when a report
                // binding exists.
                if (rb != null)
                    rb.UpdateListName();
            }
            catch (Exception exc)
            {
                // The error is logged and not rethrown. Values already written stay in place.
                _logger.Error(exc, "Ошибка при пересчете ячеек по атрибуту recalculate");
            }
            finally
            {
                // Decrements IsRecalc in the finally block on every exit.
                IsRecalc--;
            }
            return res;
        }

        #endregion Остальные данные привязки

        #region Refresh form logical

        #region REFRESH

        /// <summary>
        /// Обновляем модель UI на основании привязок
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="rezl">Формулы требующие перевычисления</param>
        public bool RefreshModel(string key, out List<B2Formula> rezl)
        {
            // для ячейки получаем список формул на видимость/доступность и схему, которые на нее влияют 
            if (B2FormulaList.Instance.FindFormula(_reportId, CellKey.GetTemplate(key), new List<CalculateAttributeEnum> { CalculateAttributeEnum.Enabled, CalculateAttributeEnum.Visible, CalculateAttributeEnum.Scheme, CalculateAttributeEnum.EnabledRows, CalculateAttributeEnum.VisibleLabel, CalculateAttributeEnum.VisiblePart, CalculateAttributeEnum.DeleteRow, CalculateAttributeEnum.Color, CalculateAttributeEnum.VisibleCol }, out rezl, true))
            {
                // Lazy fetch of the calculator, as in SetValue.
                if (_bc == null && _rep != null) _bc = _rep.Bc;

                // если обработка отчета еще не началась блокируем
                bool isLockRefr = false;
                // IsProcess is taken only if it was free, and released only by the call that took
                // it. A nested call leaves the outer lock in place.
                if (!IsProcess)
                {
                    IsProcess = true;
                    isLockRefr = true;
                }
                // The part template is the key's two-character part code padded with '0' to 12
                // characters. For example, "03…" becomes "030000000000".
                IncrementalRefreshModel(rezl, key.Substring(0, 2).PadRight(12, '0'), key);
                if (isLockRefr)
                {
                    IsProcess = false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Обновляем привязки по шаблону 
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="grid">грида где менялось значение</param>
        /// <param name="idRow">ID строки</param>
        public void RefreshLinkedData(string key, B2Grid grid = null, Guid idRow = new Guid())
        {
            // Like RefreshModel, but it looks only at Enabled, Visible and Scheme formulas, clears
            // the calculator's parsing state, and then asks the report binding to refresh the
            // affected list.
            bool isLockRefr = false;
            List<B2Formula> rezl = null;
            // The final argument is passed as true, the same value RefreshModel uses, and rezl
            // receives the found formulas.
            if (B2FormulaList.Instance.FindFormula(_reportId, CellKey.GetTemplate(key),
                    new List<CalculateAttributeEnum>
                        {
                            CalculateAttributeEnum.Enabled, 
                            CalculateAttributeEnum.Visible, 
                            CalculateAttributeEnum.Scheme
                        }, out rezl,true))
            {
                if (_bc == null && _rep != null) _bc = _rep.Bc;
                // если обработка отчета еще не началась блокируем
                if (!IsProcess)
                {
                    IsProcess = true;
                    isLockRefr = true;
                }
                // Requires a calculator. The lazy fetch above must have found one, because it is
                // dereferenced here without a check.
                _bc.Bp.ClearParsingClass();
                IncrementalRefreshModel(rezl, key.Substring(0, 2).PadRight(12, '0'), key);
                // Collects the distinct part templates touched by the formulas.
                List<string> listPart = rezl.Select(f => f.KeyTemplate.Substring(0, 2).PadRight(12, '0')).ToList().Distinct().ToList();
                // The key's own part is removed if present and then added again, so it ends up
                // last in the list.
                string form = key.Substring(0, 2) + "0000000000";
                if (listPart.Count(f => f == form) > 0) listPart.Remove(form);
                listPart.Add(form);
                // The report binding must exist here, because RefreshList is called on it without
                // a null check.
                B2ReportBinding br = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId);
                br.RefreshList(rezl);
                if (isLockRefr)
                {
                    IsProcess = false;
                }
            }
        }

        /// <summary>
        /// Обновляем только привязки для отображения по списку
        /// </summary>
        /// <param name="list">список формул</param>
        /// <param name="keyTemplate"></param>
        /// <param name="key"></param>
        public void IncrementalRefreshModel(List<B2Formula> list, string keyTemplate, string key)
        {
            // тут алгоритм такой:
            // 1. для элемента который изменился проверяем есть ли весь лист в форме - если есть просто вычисляем все атрибуты, если его нет в форме и при + поворачивали страницы проверяем или все отобразить на этой странице
            // 2. если нет отображения перебираем все отображения шаблонов и смотрим требуется или нет обновление их грида 
            B2ReportBinding rb = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId);

            // Nothing is refreshed when the report has no binding.
            if (rb == null)
                return;

            // Formula values cached for the report are cleared before any formula is evaluated.
            B2FormulaList.Instance.ClearFormulaValues(_reportId);

            // First pass: each formula is applied to the first report part whose code matches the
            // formula's two-character prefix. A formula with no matching part is skipped.
            foreach (B2Formula upd in list)
            {
                B2Report rep = (B2Report)rb.B2Control;
                IEnumerable<B2ReportPart> parts = rep.Parts.Where(p => p.KeyTemplate.Substring(0, 2) == upd.KeyTemplate.Substring(0, 2));
                if (parts.Count() == 0) continue;
                B2ReportPart part = parts.FirstOrDefault();
                // In a turned part, formulas of the part being changed are skipped, and only other
                // parts are refreshed.
                if (rb.IsPartTurned(keyTemplate) == 1 && upd.KeyTemplate.Substring(0, 2) == keyTemplate.Substring(0, 2)) // при + надо пропускать текущую часть на обработку (для обычных отчетов не нужно)
                        continue;
                // Plain parts are walked directly. Grouped parts are reached through their dynamic
                // part bindings below. VisiblePart, DeleteRow and VisibleCol do nothing in this
                // pass.
                if (!part.IsReportPartGroup)
                {
                    if (upd.Attribute == CalculateAttributeEnum.Visible)
                    {
                        RefreshVisibleRow(part, upd);
                    }
                    else if (upd.Attribute == CalculateAttributeEnum.Enabled || upd.Attribute == CalculateAttributeEnum.Scheme || upd.Attribute == CalculateAttributeEnum.EnabledRows || upd.Attribute == CalculateAttributeEnum.Color)
                    {
                        RefreshCell(part, upd, key);
                    }
                    else if (upd.Attribute == CalculateAttributeEnum.VisibleLabel)
                    {
                        RefreshLabel(part, upd, key);
                    }
                }
                else
                {
                    // Finds the static binding of the part group. Every dynamic part of this
                    // report that belongs to that group then receives the same attribute handling.
                    IB2Binding reportPartBinding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.B2ControlType == ControlTypeEnum.ReportPart && b.ReportPartId == part.Id);
                    foreach (IB2Binding dyncntrl in B2BindingContainer.Instance.Bindings.Where(b => b.B2ControlType == ControlTypeEnum.DynamicReportPart && b.ReportId == _reportId))
                    {
                        if (dyncntrl is B2DynamicReportPartBinding && ((B2ReportPart)((B2DynamicReportPartBinding)dyncntrl).B2Control).ReportPartGroupId == reportPartBinding.B2Control.Id)
                        {
                            if (upd.Attribute == CalculateAttributeEnum.Visible)
                            {
                                RefreshVisibleRow(dyncntrl.B2Control, upd);
                            }
                            else if (upd.Attribute == CalculateAttributeEnum.Enabled || upd.Attribute == CalculateAttributeEnum.Scheme || upd.Attribute == CalculateAttributeEnum.EnabledRows || upd.Attribute == CalculateAttributeEnum.Color)
                            {
                                RefreshCell(dyncntrl.B2Control, upd, key);
                            }
                            else if (upd.Attribute == CalculateAttributeEnum.VisibleLabel)
                            {
                                RefreshLabel(dyncntrl.B2Control, upd, key);
                            }
                        }
                    }
                }
            }

            // Second pass: part visibility is applied after the cell attributes, each part formula
            // evaluated with a fresh calculator.
            foreach (B2Formula re in list)
            {
                if (re.Attribute == CalculateAttributeEnum.VisiblePart)
                {
                    // A new calculator is created for each part formula, and a true result shows
                    // the part while false hides it.
                    B2Calculate bc = B2Calculate.GetNewItem(_reportId, _rep.ReportPar.DocId);
                    bool form = bc.Visible(re.Formula);
                    B2ReportBinding rbic = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId);
                    if (form)
                        rbic.MakeVisiblePart(re.KeyTemplate);
                    else
                        rbic.MakeInvisiblePart(re.KeyTemplate);
                }
            }
        }

        #endregion REFRESH

        /// <summary>
        /// Сделать указанную ячейку основной(в фокусе)
        /// </summary>
        /// <param name="key">ключ</param>
        public void SetKeyFocus(string key)
        {
            // Any failure, such as an unregistered binding or a hidden column, is swallowed, so
            // focusing is best effort.
            try
            {
                IB2Binding binding;
                B2KeyBinding rezK = null;
                if (this.Bindings.TryGetValue(key, out rezK))
                {
                    // First throws when the control binding is not in the global container, and
                    // the catch below absorbs it.
                    binding = B2BindingContainer.Instance.Bindings.First(b => b == rezK.Binding);
                    if (binding != null)
                    {
                        if (binding.B2ControlType == ControlTypeEnum.ButtonEdit)
                        {
                            ((ButtonEdit)binding.UiControl).Focus();
                        }
                        else if (binding.B2ControlType == ControlTypeEnum.DataGrid)
                        {
                            B2GridBinding g = (B2GridBinding)binding;
                            // The grid row is found by matching its Id column to the binding's row
                            // id.
                            g.GridView.FocusedRowHandle = g.GridView.DataController.FindRowByValue("Id", rezK.RowId);
                            // The column is searched among visible columns only, so a hidden field
                            // throws here after the row is already focused.
                            g.GridView.FocusedColumn = g.GridView.VisibleColumns.First(c => c.FieldName == rezK.FieldName);
                            g.GridView.Focus();
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Убирает привязку контрола для графической части формы
        /// </summary>
        /// <param name="reportPartId">ID части формы</param>
        /// <param name="isDeleted">признак того, что часть формы удалена и значения ячеек удалены тоже(для базы)</param>
        public void RemoveBinding(string reportPartId, bool isDeleted = false)
        {
            // Detaches the screen link from every binding whose control belongs to the given
            // report part. With isDeleted, those bindings are also flagged as deleted. The entries
            // stay in the dictionary.
            B2KeyBinding nb;
            foreach (IB2Binding b in B2BindingContainer.Instance.Bindings.Where(b => b.ReportPartId == reportPartId))
            {
                // ToList takes a snapshot of the pairs before their bindings are changed.
                foreach (var id in this.Bindings.ToList().Where(id => id.Value.Binding == b))
                {
                    // GetBinding returns only live bindings, so the entry must not already be
                    // flagged as deleted.
                    nb = GetBinding(id.Value.Key);
                    nb.Binding = null;
                    if (isDeleted)
                        nb.IsDeleted = true;
                }
            }
        }

        /// <summary>
        /// Убирает привязку контрола для грида (дистрибуции)
        /// </summary>
        /// <param name="reportId">ID отчета</param>
        /// <param name="templateCode">Код листа или таблицы</param>
        /// <param name="numSheet">номер листа</param> 
        /// <param name="isDeleted">признак того, что данные удалять из базы</param>
        public void RemoveBinding(string reportId, string templateCode, int numSheet, bool isDeleted = false)
        {
            // Matches bindings by the two-character part code and the sheet number.
            string code = templateCode.Substring(0, 2);
            // Works on the container of the given report id through GetContainer, which creates
            // that container if it does not exist.
            foreach (KeyValuePair<string, B2KeyBinding> id in GetContainer(reportId).Bindings.Where(
                b => b.Value.KeyTemplate.Substring(0, 2) == code && b.Value.SheetNumber == numSheet))
            {
                id.Value.Binding = null;

                if (isDeleted)
                    id.Value.IsDeleted = true;
            }
        }

        /// <summary>
        /// Убирает строку из привязки грида (дистрибуции)
        /// </summary>
        /// <param name="id">ID строки</param>
        public void RemoveBindingRow(string id)
        {
            // Every binding whose RowId matches loses its control link and is flagged as deleted.
            // The entries stay in the dictionary.
            B2KeyBinding binding;
            // The snapshot allows bindings to be changed while the pairs are iterated.
            foreach (KeyValuePair<string, B2KeyBinding> i in Bindings.Where(i => i.Value.RowId == id).ToList())
            {
                binding = GetBinding(i.Value.Key);
                if (binding != null)
                {
                    binding.Binding = null;
                    binding.IsDeleted = true;
                }
            }
        }

        #endregion Refresh form

        #region Временные привязки

        /// <summary>
        /// Очищает временные привязки (для экспорта в бриф)
        /// </summary>
        public void ClearTempBinding()
        {
            // Temporary bindings whose template has no value in the report's calculation context
            // are blanked.
            B2CalculateContextList cxt = B2CalculateContextList.GetItem(_reportId);
            foreach (var b in Bindings.Where(i => i.Value.IsTemp).ToList())
            {
                // Both the value and the old value are set to "", so a cleared temporary cell does
                // not count as dirty.
                if (cxt.GetContextItemValue(b.Value.KeyTemplate) == null)
                {
                    b.Value.Value = "";
                    b.Value.OldValue = "";
                }
            }
        }

        #endregion Временные привязки

        #region Статистика

        /// <summary>
        /// Количество измененных значений ячеек  
        /// </summary>
        /// <returns></returns>
        public int CalcDurtyCell()
        {
            // Deleted bindings always count. For the others, the value is compared with the old
            // value ordinally, and null differs from "".
            return Bindings.Count(c => c.Value.IsDeleted || c.Value.Value != c.Value.OldValue);
        }

        /// <summary>
        /// Количество заполненных ячеек  
        /// </summary>
        /// <returns></returns>
        public int CalcNotEmptyCell()
        {
            // Counts live bindings whose value differs from the template value, with null read as
            // "".
            return Bindings.Count(c => !c.Value.IsDeleted && (c.Value.Value??"") != (c.Value.TemplateValue??""));
        }


        #endregion Статистика

        #region Работа со справочниками

        /// <summary>
        /// Забить значения код или значение (в зависимости от типа ячейки) из справочника в выбранные ячейки 
        /// </summary>
        /// <param name="cell">ячейка</param>
        /// <param name="rezall">список формул для перевычисления</param>
        /// <param name="row">строка справочника</param>
        /// <param name="needRef">делать ли принудительное обновление грида</param>
        public void SetDictionarySetCell(B2Cell cell, out List<B2Formula> rezall, B2DictionaryRow row = null,
                                         bool needRef = false)
        {
            // Writes values from a dictionary row into the cells named in the cell's
            // DictionarySet. When no row is passed, the row is looked up by the cell's value. A
            // missing dictionary key, a blank set or no row leaves everything unchanged.
            rezall = new List<B2Formula>();
            List<B2Formula> rez = new List<B2Formula>();
            // All three dictionary properties must be present, otherwise the method returns with
            // an empty rezall.
            if (cell.DictProperties == null || string.IsNullOrWhiteSpace(cell.DictProperties.DictionaryKey) ||
                string.IsNullOrWhiteSpace(cell.DictProperties.DictionarySet))
                return;
            if (row == null)
                row = B2DictionaryContainer.Instance.GetRow(cell.DictProperties.DictionaryKey, _reportId, cell.Value, cell.CellType);
            if (row == null)
                return;
            B2DictionaryGrid grid = B2DictionaryContainer.Instance.GetDictionary(_reportId, cell.DictProperties.DictionaryKey);
            // Without column names from the grid, column 0 is the code and column 1 the name.
            int indexAtrCode = 0; // по умолчанию атрибут кода - 1-ый
            int indexAtrName = 1; // по умолча-ию атрибут имени - 2-ой

            // Column names configured on the dictionary grid take priority. A name not found gives
            // index -1.
            if (!string.IsNullOrWhiteSpace(grid.AttrCode) && !string.IsNullOrWhiteSpace(grid.AttrName))
            {
                indexAtrCode = row.Columns.FindIndex(c => c.Name == grid.AttrCode);
                indexAtrName = row.Columns.FindIndex(c => c.Name == grid.AttrName);
            }
            else if (row.Columns.Any(c => c.Name == "key"))
            {
                indexAtrCode = row.Columns.FindIndex(c => c.Name == "key");
                indexAtrName = row.Columns.FindIndex(c => c.Name == "name");
                // Falls back from "name" to "value". If neither exists, the name takes whichever
                // of the first two columns the code does not use. For example, code 0 gives name
                // 1, and code 2 gives name 0.
                if (indexAtrName == -1)
                    indexAtrName = row.Columns.FindIndex(c => c.Name == "value");
                if (indexAtrName == -1)
                {
                    indexAtrName = indexAtrCode == 0 ? 1 : 0;
                }
            }

            B2ReportBinding bc = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId);

            int i = 0;
            // A ';'-separated set maps targets to columns by position: the i-th target gets the
            // i-th column. Blank entries still advance i, so "A;;B" gives A column 0 and B column
            // 2.
            if (cell.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) != -1)
            {
                foreach (string s in cell.DictProperties.DictionarySet.Split(';'))
                {
                    if (!string.IsNullOrEmpty(s.Trim()))
                    {
                        // задаем значения в ячейку на форме - с перересчетом
                        string key = CellKey.ConvertCellNumber(s.Trim(), cell.Key, -1);
                        // Writes with create, markEdited and needRecalc enabled. A null column
                        // value is stored as "".
                        SetValue(key, row.Columns[i].Value ?? "", false, true, false, true, false, false, true);
                        
                        if (rez != null && rez.Count > 0)
                        {
                            rezall.AddRange(rez);
                        }
                        // Recalculation is also run here with the target's Recalculate list, with
                        // grid refresh off.
                        B2CellInfo di = B2CellInfoList.Instance.GetCell(_reportId, CellKey.GetTemplate(key));
                        if (di != null && !string.IsNullOrWhiteSpace(di.Recalculate))
                        {
                            RecalculateCell(key, di.Recalculate, false);
                        }
                    }
                    i++;
                }
            }
            else
            {
                // A set starting with "=" names one target computed by its Value formula instead
                // of a dictionary column.
                if (cell.DictProperties.DictionarySet.StartsWith("="))
                {
                    // Drops the leading '=' to get the target template.
                    string s = cell.DictProperties.DictionarySet.Substring(1, cell.DictProperties.DictionarySet.Length - 1);
                    string key = CellKey.ConvertCellNumber(s, cell.Key, -1);
                    string f =
                        B2FormulaList.Instance.GetFormula(_reportId, CellKey.RemoveNNXXX(s),
                                                          CalculateAttributeEnum.Value);
                    // With no formula or no calculator, nothing is written.
                    if (!string.IsNullOrWhiteSpace(f))
                    {
                        // The report and calculator are fetched again before evaluating.
                        _rep = B2StandardReport.GetItem(_reportId);
                        if (_rep != null) _bc = _rep.Bc;
                        if (_bc != null)
                            {
                            string resul = _bc.Express(f, key, null, false, false);
                            SetValue(key, resul, false, true, false, true, false, false, true);
                            bc.RefreshAll(CellKey.GetTemplateCode(key), true, false);
                            return;
                        }
                    }
                }
                else
                {
                    // A plain single target. The key takes its sheet and row from the source
                    // cell's key.
                    string key = CellKey.ConvertCellNumber(cell.DictProperties.DictionarySet.Trim(), cell.Key, -1);

                    // Type K takes the name column, and every other type takes the code column.
                    if (cell.CellType == "K") SetValue(key, row.Columns[indexAtrName].Value ?? "", false, true, false, true, false, false, true);
                    else SetValue(key, row.Columns[indexAtrCode].Value ?? "", false, true, false, true, false, false, true);
                    if (rez != null && rez.Count > 0)
                    {
                        rezall.AddRange(rez);
                    }
                }
            }
        }

        /// <summary>
        /// Пересчитать ячейки (и очистить так же их для атрибута clear)
        /// </summary>
        /// <param name="cellModel">ячейка с дистрибуции</param>
        /// <param name="rezl">список формул для перевычисления</param>
        /// <param name="needRef">обновить ли после этого грид дистрибуции</param>
        public void ClearDictionarySetCell(B2Cell cellModel, out List<B2Formula> rezl, bool needRef = true)
        {
            // Resets the cells named in the DictionarySet. A target with "=" is recomputed by
            // formula, and any other target is restored to its blank-form value. Recalculation and
            // the formulas found for each target are gathered into rezl. Types SA, SF and SL are
            // skipped.
            rezl = new List<B2Formula>();
            List<B2Formula> rez = new List<B2Formula>();
            if (cellModel.DictProperties != null && !string.IsNullOrWhiteSpace(cellModel.DictProperties.DictionarySet) && cellModel.CellType != "SA" && cellModel.CellType != "SF" && cellModel.CellType != "SL")
            {
                // Blank and whitespace entries are skipped.
                foreach (string s in cellModel.DictProperties.DictionarySet.Split(';'))
                {
                    #region Очистка

                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        string ss = s;
                        string key;
                        // A leading '=' marks a formula target. Its key is built from the
                        // remaining template and the source cell's key.
                        if (s[0] == '=')
                        {
                            ss = s.Substring(1, s.Length - 1);
                            key = CellKey.ConvertCellNumber(ss, cellModel.Key, -1);
                            string f =
                                B2FormulaList.Instance.GetFormula(_reportId, CellKey.RemoveNNXXX(ss),
                                                                  CalculateAttributeEnum.Value);
                            if (!string.IsNullOrWhiteSpace(f))
                            {
                                string resul = _bc.Express(f, key, null, false, false);
                                // create and needRecalc are false: a missing target is not
                                // created, and recalculation is done explicitly below.
                                SetValue(key, resul, false, false, false, true, false, false, false);
                            }
                        }
                        else
                        {
                            key = CellKey.ConvertCellNumber(ss, cellModel.Key, -1);
                            // The blank-form value of the template may be null, and the cell is
                            // then set to null.
                            SetValue(key, GetOrnamentalValue(CellKey.RemoveNNXXX(ss)), needRef, false, false, true, false, false,
                                     false);
                        }

                        // Targets with a Recalculate list are recomputed with collection, and the
                        // collected formulas go into rezl.
                        B2CellInfo dc = B2CellInfoList.Instance.GetCell(_reportId, CellKey.GetTemplate(key));
                        if (dc != null && !string.IsNullOrWhiteSpace(dc.Recalculate))
                        {
                            RecalculateCell(key, dc.Recalculate, false, rez);
                            rezl.AddRange(rez);
                        }

                        // The target is unmarked after the writes, so cleared cells do not appear
                        // user-edited.
                        MarkIsEdit(key, false);
                        // RefreshModel replaces rez with a new list, and that list is appended to
                        // rezl.
                        RefreshModel(key, out rez);
                        rezl.AddRange(rez);
                    }

                    #endregion Очистка
                }
            }
        }

        #endregion Работа со справочниками

        #region Работа с полями комбиннированного справочника 

        /// <summary>
        /// Matches values already present in dictionary cells, and in the cells they fill, against
        /// cached dictionary rows, and queues the values their linked cells should hold. part
        /// restricts the work to two-character part codes. Null or empty means every part.
        /// </summary>
        public void FillDictionaryCell(List<string> part = null)
        {
            // тут алгоритм такой:
            // - перебираем все ячейки где есть дикт и он с бд
            // - находим в базе - соотвествия по ID если он есть
            // - забиваем
            var cacheReportCells = new ConcurrentQueue<string[]>() { };

            // Loads database references once for the distinct dictionary keys. ClearBdRef releases
            // them at the end.
            B2DictionaryContainer.Instance.FillBdRef(_reportId,
                B2CellInfoList.Instance.GetDictCells(_reportId).Select(s => s.DictKey).Distinct().ToList());

            // Dictionary cells are processed in parallel, and the body only reads Bindings and
            // queues pairs. SetValue runs only in the sequential loop after this loop finishes.
            Parallel.ForEach(B2CellInfoList.Instance.GetDictCells(_reportId).Where(dc=>part == null || ! part.Any() || part.Contains(dc.KeyCell.Substring(0,2))).ToList(), 
                cell => 
            {
                // получаем словарь кэшированных соответствий
                List<B2DictionaryRow> rows = B2DictionaryContainer.Instance.GetRows(cell.DictKey, _reportId);
                // A dictionary with no cached rows is skipped.
                if (rows != null && rows.Count > 0)
                {

                    // First pass: cells filled from this dictionary already hold values. A row
                    // matching such a value is used to fill the dictionary cell itself.
                    if (!string.IsNullOrWhiteSpace(cell.DictSet))
                    {
                        // DictSet entries are reduced to templates without NN/XXX, to match
                        // bindings by KeyTemplate.
                        IEnumerable<string> dict = cell.DictSet.Split(';').Select(CellKey.RemoveNNXXX);
                        foreach (KeyValuePair<string, B2KeyBinding> id in Bindings.Where(b =>
                                    dict.Contains(b.Value.KeyTemplate) && !string.IsNullOrWhiteSpace(b.Value.Value) && !b.Value.IsDeleted).ToList())
                        {
                            string val = id.Value.Value.Trim();
                            // The first row with any column equal to the trimmed value wins, so a
                            // value can match either a code or a name.
                            B2DictionaryRow r = rows.FirstOrDefault(dr => dr.Columns.Any(c => c.Value.Trim() == val));
                            if (r != null)
                            {
                                // A single-target set fills back only the dictionary cell.
                                if (!cell.DictSet.Contains(";"))
                                {
                                    int ikey = 0;
                                    int iname = 1;
                                    if (r.Columns.Any(c => c.Name == "key"))
                                    {
                                        ikey = r.Columns.FindIndex(c => c.Name == "key");
                                    }
                                    if (r.Columns.Any(c => c.Name == "name"))
                                    {
                                        iname = r.Columns.FindIndex(c => c.Name == "name");
                                    }
                                    else if (r.Columns.Any(c => c.Name == "value"))
                                    {
                                        iname = r.Columns.FindIndex(c => c.Name == "value");
                                    }
                                    // Type C gets the key column and other types get the name
                                    // column. Both indexes default to 0 and 1.
                                    string stringrez = cell.TypeCell == "C" ? r[ikey].Value : r[iname].Value;
                                    // The dictionary cell's key takes its sheet and row from the
                                    // matched binding's key.
                                    string keyrez = CellKey.ConvertCellNumber(cell.KeyCell.Trim(), id.Key, -1);
                                    cacheReportCells.Enqueue(new[] { keyrez, stringrez });
                                }
                                else
                                {
                                    // A multi-target set queues each target the column at its
                                    // position, as in SetDictionarySetCell.
                                    int i = 0;
                                    foreach (string s in cell.DictSet.Split(';'))
                                    {
                                        if (!string.IsNullOrEmpty(s.Trim()))
                                        {
                                            // задаем значения в ячейку на форме - с перересчетом
                                            string key = CellKey.ConvertCellNumber(s.Trim(), id.Key, -1);
                                            cacheReportCells.Enqueue(new[] { key, r.Columns[i].Value});
                                        }
                                        i++;
                                    }
                                }
                            }
                           
                        }
                    }

                    // Second pass: bindings of the dictionary cell itself. A matched row fills its
                    // set targets and rewrites the cell from the row.
                    foreach (KeyValuePair<string, B2KeyBinding> id in Bindings.Where(b =>
                            b.Key.StartsWith(cell.KeyCell) && !b.Value.IsDeleted && !string.IsNullOrWhiteSpace(b.Value.Value)).ToList())
                    {
                        string val = id.Value.Value.Trim();
                        B2DictionaryRow r = rows.FirstOrDefault(dr => dr.Columns.Any(c => c.Value.Trim() == val));
                        if (r == null)
                        {
                            continue;
                        }
                        else
                        {
                           

                            // A single or empty set also rewrites the cell. For type C, the
                            // DictSet target gets the key column and the cell gets the name
                            // column, and other types get the reverse.
                            if (string.IsNullOrWhiteSpace(cell.DictSet) || ! cell.DictSet.Contains(";"))
                            {
                  
                                // ищем данные по ячейкам справочника
                                int indexatributecode = 0; // по умолчанию атрибут кода - 1-ый
                                int indexatributename = 1; // по умолча-ию атрибут имени - 2-ой
                                if (r.Columns.Any(c => c.Name == "key")) 
                                    indexatributecode = r.Columns.FindIndex(c => c.Name == "key");
                                if (r.Columns.Any(c => c.Name == "name"))
                                    indexatributename = r.Columns.FindIndex(c => c.Name == "name");
                                else if (r.Columns.Any(c => c.Name == "value"))
                                    indexatributename = r.Columns.FindIndex(c => c.Name == "value");

                                if (!string.IsNullOrWhiteSpace(cell.DictSet))
                                {
                                    string strrez = cell.TypeCell == "C" ? r[indexatributecode].Value : r[indexatributename].Value;
                                    cacheReportCells.Enqueue(new[] { CellKey.ConvertCellNumber(cell.DictSet, id.Key, -1), strrez });
                                }
                                string resstrr = cell.TypeCell == "C" ? r[indexatributename].Value : r[indexatributecode].Value;
                                cacheReportCells.Enqueue(new[] { CellKey.ConvertCellNumber(cell.KeyCell, id.Key, -1), resstrr });
                            }
                            else if (!string.IsNullOrWhiteSpace(cell.DictSet) && cell.DictSet.Contains(";"))
                            {
                                // With a multi-target set, the i-th target gets the i-th column,
                                // and the cell itself is not rewritten.
                                int i = 0;
                                foreach (string s in cell.DictSet.Split(';'))
                                {
                                    if (!string.IsNullOrEmpty(s.Trim()))
                                    {
                                        // задаем значения в ячейку на форме - с перересчетом
                                        string key = CellKey.ConvertCellNumber(s.Trim(), id.Key, -1);
                                        cacheReportCells.Enqueue(new[] { key, r.Columns[i].Value });
                                    }
                                    i++;
                                }

                            }

                        }
                    }
                   
                }                   
            }    
                );

            // The queue is drained sequentially after all parallel work is done. Queue order
            // across threads is not fixed, so if one key is queued twice the later write wins.
            foreach (string[] a in cacheReportCells)
            {
                    {
                        string val = this.GetValue(a[0]);
                        // Only changed values are written. The write arguments are: no grid
                        // refresh, create, markEdited false, isNotReCalc true (Register skips
                        // property inheritance), and needRecalc true.
                        if ((val??"") != (a[1] ?? "")) this.SetValue(a[0], a[1], false, true, false, false, true, false, true);
                    }
            }
            // Drops the preloaded references, then pattern-linked cells are filled.
            B2DictionaryContainer.Instance.ClearBdRef(_reportId);
            FillDictionaryPatternCell();
        }

        /// <summary>
        /// Fills cells linked to pattern grid columns of types C and K. The dictionary value for
        /// each existing source value goes into the sibling cell named by the pattern data, and
        /// only into empty cells.
        /// </summary>
        public void FillDictionaryPatternCell()
        {
            // тут алгоритм такой:
            // - перебираем все ячейки у которых есть паттерн и соотвествующий ему справочник
            // - заполняем все смежные значения по справочнику
            List<B2PatternGrid> patterns = B2PatternList.Instance.GetPatternsGrid(_reportId);
            if (patterns != null && patterns.Any())
            {
                foreach (B2PatternGrid p in patterns)
                {
                    // ищем все существующие ячейки из справочника - на форме
                    int i = 0;
                    // i tracks each column's position, including skipped columns, so it stays
                    // aligned with the pattern column order.
                    foreach (B2PatternGridColumn column in p.Columns)
                    {
                        if (column.ValueType == "C" ||
                            column.ValueType == "K")
                        {
                            if (!string.IsNullOrWhiteSpace(column.DictSet))
                            {
                                string dKey = CellKey.RemoveNNXXX(column.DictSet);

                                // Type C reads its own position in the pattern data. Type K reads
                                // the position of the column whose key equals the DictSet
                                // template.
                                int j = column.ValueType == "C"
                                    ? i
                                    : p.Columns.Select(s => s.Key).ToList().IndexOf(dKey);
                                IEnumerable<B2CellInfo> cells =
                                    B2CellInfoList.Instance.GetPatternCells(_reportId, p.Header.Key);
                                // Each form cell built from this pattern header is visited,
                                // together with every binding whose key starts with that cell's
                                // key.
                                foreach (B2CellInfo oneCell in cells)
                                {
                                    // ищем все данные на форме для каждого адреса
                                    foreach (
                                        KeyValuePair<string, B2KeyBinding> key in
                                            Bindings.Where(b => b.Key.StartsWith(oneCell.KeyCell)).ToList())
                                    {
                                        if (!string.IsNullOrWhiteSpace(key.Value.Value))
                                        {
                                            // получение значения из справочника 
                                            string rez = B2DictionaryContainer.Instance.GetValues(
                                                column.DictKey, _reportId, key.Value.Value, p.Header.Delimiter);
                                            if (!string.IsNullOrWhiteSpace(rez))
                                            {
                                                // The j-th entry of the ';'-separated pattern data
                                                // is turned into a key on the source binding's sheet
                                                // and row.
                                                string rrkey =
                                                    CellKey.ConvertCellNumber(
                                                        oneCell.PatternData.Split(';')[j], numsheet: key.Value.SheetNumber,
                                                        numrow: key.Value.RowNumber);
                                                string rezz = GetValue(rrkey);
                                                // Only an empty target is written, so values already
                                                // entered are kept.
                                                if (string.IsNullOrWhiteSpace(rezz) && rezz != key.Value.Value)
                                                {
                                                    // Writes with refresh, create, markEdited and
                                                    // recalculation enabled.
                                                    SetValue(rrkey, rez, true, true, false, true, false, false, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        i++;
                    }
                }
            }
        }

        #endregion Работа с полями комбиннированного справочника

        #region Функции не привязанные к основным 

        /// <summary>
        /// Проверяет, является ли дистрибуция пустой (проверяет только столовые и динамические группы таблиц и листов)
        /// </summary>
        /// <returns></returns>
        public bool EmptyDoc()
        {
            // Temporary and deleted bindings are ignored. The document is empty when every
            // remaining value equals its template value, with null read as "".
            return !Bindings.Any(_ => (_.Value.Value??"") != (_.Value.TemplateValue ?? "") && !_.Value.IsTemp && !_.Value.IsDeleted);
        }

        /// <summary>
        /// Проверяет, является строка пустой (проверяет только столовые и динамические группы таблиц и листов)
        /// </summary>
        /// <returns></returns>
        public bool EmptyRow(string rowTemplate, int numRow)
        {
            // Same test, limited to one row number and to templates starting with the first seven
            // characters of rowTemplate.
            return !Bindings.Any(_ => (_.Value.Value ?? "") != (_.Value.TemplateValue ?? "") && !_.Value.IsTemp && !_.Value.IsDeleted && _.Value.RowNumber == numRow && _.Value.KeyTemplate.StartsWith(rowTemplate.Substring(0, 7)));
        }

        /// <summary>
        /// Обновляет зависимые ячейки, части и гриды отчета
        /// </summary>
        public void IsRefresh()
        {
            // Order: pending cells, then pending parts, then the report's grids, and finally the
            // part name list when a report binding exists.
            RefreshModelList();
            RefreshPartList();
            B2BindingContainer.RefreshGrid(_reportId);
            B2ReportBinding rb = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId);
            if (rb != null)
                rb.UpdateListName();
        }

        /// <summary>
        /// Removes bindings outright, not flagged as deleted, for every key starting with the
        /// part's two-character code. The per-template property cache keeps its entries.
        /// </summary>
        void IB2KeyBindingContainer.ClearPart(string partKey)
        {
            string PK = partKey.Substring(0, 2);
            // ToList takes the keys first, because removing entries while enumerating the
            // dictionary would throw.
            Bindings.Select(b => b.Key).Where(w => w.StartsWith(PK)).ToList().ForEach(k => this.Bindings.Remove(k));
        }

        /// <summary>
        /// Проверяет является ли значение '0' или пустым 
        /// </summary>
        /// <param name="val">значение</param>
        public static bool IsZeroValue(string val)
        {
            // Removes every '0' and '.', then checks for blank. "0.00" becomes "" and counts as
            // zero, "10" leaves "1" and does not, and "-0" leaves "-" and does not.
            return string.IsNullOrWhiteSpace(val) ||
                   string.IsNullOrWhiteSpace(val.Replace("0", "").Replace(".", ""));
        }

        #endregion Функции не привязанные к основным

        #region IScriptEngineContext

        /// <summary>
        /// Interface read with no blank-form fallback: a missing, deleted or null value gives "".
        /// </summary>
        string IB2KeyBindingContainer.GetValue(string aKey)
        {
            B2KeyBinding kb;
            if (this.Bindings.TryGetValue(aKey, out kb) && !kb.IsDeleted) return kb.Value ?? "";
            return "";
        }

        /// <summary>
        /// Goes through the public GetValue, so unlike the read above it falls back to blank-form
        /// values.
        /// </summary>
        string IB2KeyBindingContainer.GetValueEx(string aKey)
        {
            string rez = GetValue(aKey);
            if (rez != null)
                return rez;
            return string.Empty;
        }

        /// <summary>
        /// The default is used only for a missing or deleted key. A live binding with a null value
        /// gives "".
        /// </summary>
        string IB2KeyBindingContainer.GetValue(string aKey, string aDefault)
        {
            B2KeyBinding kb;
            if (this.Bindings.TryGetValue(aKey, out kb) && !kb.IsDeleted) return kb.Value ?? "";
            return aDefault;
        }

        /// <summary>
        /// rValue is "" on failure and for a null value, so success is told only by the return
        /// value.
        /// </summary>
        bool IB2KeyBindingContainer.TryGetValue(string aKey, out string rValue)
        {
            B2KeyBinding kb;
            if (this.Bindings.TryGetValue(aKey, out kb) && !kb.IsDeleted)
            {
                rValue = kb.Value ?? "";
                return true;
            }
            rValue = "";
            return false;
        }

        IEnumerable<IB2KeyBinding> IB2KeyBindingContainer.GetAllBindings()
        {
            // Returns the live dictionary values, including bindings flagged as deleted.
            return this.Bindings.Values;
        }

        /// <summary>
        /// Forwards to SetValue with the remaining options at their defaults, so recalculation
        /// runs.
        /// </summary>
        void IB2KeyBindingContainer.SetValue(string key, string val, bool all, bool iscreate, bool istemp,
            bool markEdited)
        {
            SetValue(key, val, all, iscreate, istemp, markEdited);
        }

        IB2KeyBinding IB2KeyBindingContainer.SetValueEx(string key, string val, bool all, bool iscreate, bool istemp, bool markEdited)
        {
            return SetValue(key, val, all, iscreate, istemp, markEdited);
        }

        void IB2KeyBindingContainer.ClearIsEdited(bool aAll)
        {
            ClearIsEdited(aAll);
        }

        #endregion
        
        #region Приватная область 

        /// <summary>
        /// Process 
        /// </summary>
        private bool _isProcess;

        /// <summary>
        /// Walks the control tree. A label whose Id equals the key is hidden when the VisibleLabel
        /// formula evaluates true.
        /// </summary>
        private void RefreshLabel(IB2Control cnt, B2Formula form, string key)
        {
            if (cnt.Type == ControlTypeEnum.Label && cnt.Id == key)
            {
                LabelControl lb = cnt as LabelControl;
                if (form.Attribute == CalculateAttributeEnum.VisibleLabel)
                {
                    lb.Visible = !_bc.Visible(form.Formula, key);
                }
            }
            // Recurses into child controls, so labels nested at any depth are reached.
            if (cnt.Controls != null && cnt.Controls.Count > 0)
            {
                foreach (IB2Control c in cnt.Controls)
                {
                    RefreshLabel(c, form, key);
                }
            }
        }

        /// <summary>
        /// Applies an Enabled, Scheme, EnabledRows or Color formula to a control and its children.
        /// For a dynamic sheet or row, grid cells must share the key's sheet or row number to be
        /// affected.
        /// </summary>
        private void RefreshCell(IB2Control cnt, B2Formula form, string key)
        {
            // переход на другой режим (динамическая группа таблиц и листов), тогда ставим шаблон 
            bool isDynamicS = B2DynamicContainer.Instance.IsDynamicSheet(_reportId, key);
            // Computed once per call and then reused for every cell in the grid below.
            bool isDynamicR = B2DynamicContainer.Instance.IsDynamicRow(_reportId, key);
            string sheetN = CellKey.GetSheet_N(key);
            string rowN = CellKey.GetRow_N(key);

            bool isEnabledEdit = true;
            // An EnabledRows formula is evaluated once, with no cell key, and the result applies
            // to every cell of the matching grid.
            if (form.Attribute == CalculateAttributeEnum.EnabledRows)
            {
                isEnabledEdit = _bc.GetEnabledEdit(form.Formula);
            }

            if (cnt.Type == ControlTypeEnum.ButtonEdit)
            {
                B2ButtonEdit bt = cnt as B2ButtonEdit;
                // Button edits are matched when their key starts with the formula's template.
                if (!string.IsNullOrWhiteSpace(bt.Key) && bt.Key.StartsWith(form.KeyTemplate))
                {
                    if (form.Attribute == CalculateAttributeEnum.Enabled)
                    {
                        bt.IsReadOnly = !_bc.GetEnabledEdit(form.Formula, bt.Key);
                    }
                    else if (form.Attribute == CalculateAttributeEnum.Scheme)
                    {
                        bt.IsCalculate = _bc.Scheme(form.Formula, bt.Key);
                    }
                    else if (form.Attribute == CalculateAttributeEnum.EnabledRows)
                    {
                        bt.IsReadOnly = !isEnabledEdit;
                    }
                }
            }
            else if (cnt.Type == ControlTypeEnum.DataGrid)
            {
                // Grid cells are selected in parallel and changed sequentially after the selection
                // completes.
                B2Grid grid = cnt as B2Grid;
                
                ConcurrentQueue<B2Cell> cells = new ConcurrentQueue<B2Cell>() { };
                // For EnabledRows, every cell of the grid whose IdGrid equals the formula template
                // is taken. Otherwise, cells are matched by key prefix and by the dynamic sheet
                // and row filter.
                Parallel.ForEach(grid.DataSource.Rows, row =>
                {
                    foreach (B2Cell cel in
                         row.Value.Columns.Where(
                             c =>
                             !string.IsNullOrWhiteSpace(c.Key) && form.Attribute != CalculateAttributeEnum.EnabledRows &&
                             c.Key.StartsWith(form.KeyTemplate) && (!isDynamicS || CellKey.GetSheet_N(c.Key) == sheetN) && (!isDynamicR || CellKey.GetRow_N(c.Key) == rowN)
                             || (form.Attribute == CalculateAttributeEnum.EnabledRows && grid.IdGrid == form.KeyTemplate)))
                    {
                        cells.Enqueue(cel);
                    }
                }
                            );

                foreach (B2Cell cell in cells)
                {
                    if (form.Attribute == CalculateAttributeEnum.Enabled)
                    {
                        cell.IsReadOnly = !_bc.GetEnabledEdit(form.Formula, cell.Key);
                        // Color priority: read-only first, then calculated, then ordinary. The
                        // same order is used for Scheme below.
                        if (cell.IsReadOnly) cell.BColor = B2Color.Readonly;
                        else if (cell.IsCalculate) cell.BColor = B2Color.Calculated;
                        else cell.BColor = B2Color.Ordinar;
                    }
                    else if (form.Attribute == CalculateAttributeEnum.Scheme)
                    {
                        cell.IsCalculate = _bc.Scheme(form.Formula, cell.Key);
                        if (cell.IsReadOnly) cell.BColor = B2Color.Readonly;
                        else if (cell.IsCalculate) cell.BColor = B2Color.Calculated;
                        else cell.BColor = B2Color.Ordinar;
                    }
                    else if (form.Attribute == CalculateAttributeEnum.EnabledRows)
                    {
                        // EnabledRows can only add read-only status. A cell already read-only
                        // stays so even when rows are enabled.
                        cell.IsReadOnly = cell.IsReadOnly || !isEnabledEdit;
                    }
                    else if (form.Attribute == CalculateAttributeEnum.Color)
                    {
                        // A null color result leaves the cell's current color in place.
                        Color? c = _bc.Color(form.Formula, cell.Key);
                        if (c != null) cell.BColor = c.Value;
                    }
                }
            }

            if (cnt.Controls != null && cnt.Controls.Count > 0)
            {
                foreach (IB2Control c in cnt.Controls)
                {
                    RefreshCell(c, form, key);
                }
            }
        }

        /// <summary>
        /// Applies a Visible formula to a control and its children: grid rows whose RowTemplate
        /// matches the formula template, and button edits reached in the tree.
        /// </summary>
        private void RefreshVisibleRow(IB2Control cnt, B2Formula form)
        {
            if (cnt.Type == ControlTypeEnum.DataGrid)
            {
                B2Grid grid = cnt as B2Grid;
                foreach (KeyValuePair<string, B2Row> row in grid.DataSource.Rows)
                {
                    // Rows without a template are left as they are.
                    if (row.Value.RowTemplate != null && row.Value.RowTemplate == form.KeyTemplate)
                    {
                        // The formula is evaluated once per matching row with no cell key, so
                        // every matching row gets the same result.
                        row.Value.IsVisible = _bc.Visible(form.Formula);
                    }
                }
            }

            if (cnt.Type == ControlTypeEnum.ButtonEdit)
            {
                // Every button edit reached in the walk takes the formula's visibility result.
                cnt.IsVisible = _bc.Visible(form.Formula);
            }

            // Recursion reaches nested parts and grids at any depth.
            if (cnt.Controls != null && cnt.Controls.Count > 0)
            {
                foreach (IB2Control c in cnt.Controls)
                {
                    RefreshVisibleRow(c, form);
                }
            }
        }

        #endregion Приватная ибласть
    }
}
