/*
 * Keeps a report's in-memory state in step with its server document across its lifecycle.
 * LoadReport fetches the document and registers every cell in the report's key-binding container,
 * then feeds the sheet and row dynamics to the shared B2DynamicContainer. GetWizardStep builds
 * wizard pages from master elements, registering formulas and temporary bindings as it goes.
 * BeforeInstantiate gathers changed cells and the current dynamic structure into _document before
 * it is saved, then ClearAfterEdit accepts the new values as the baseline. ClearReport removes a
 * report id from every static registry and singleton, and ClearReportInstance empties one report
 * so it can be rebuilt.
 */
namespace DrasaVex.Client.Main.Controller.StandardReport
{
    #region Using

    using DrasaVex.Client.Main.Controller.Bindings; using DrasaVex.Client.Main.Controller.Calculate.Formula; using DrasaVex.Client.Main.ViewModel; using DrasaVex.Client.Main.ViewModel.AllProperties; using DrasaVex.Core; using System.Collections.Generic; using DrasaVex.Domain.Document.Edit; using DrasaVex.Domain.Document.Edit.Cell; using DrasaVex.Client.Main.Controller.Calculate.Dynamic; using DrasaVex.Domain.Document.Edit.Dynamic; using System.Linq; using System.Text; using System.Xml.Linq; using System.Windows.Forms; using DrasaVex.Client.Main.Module.Interface; using DrasaVex.Client.Main.Controller.PatternDialog; using Csla; using DrasaVex.Client.Main.ViewModel.Parsing.Others; using DrasaVex.Client.Main.ViewModel.Enums; using DrasaVex.Client.Main.ViewModel.Interfaces; using DrasaVex.Client.Main.Controller.Calculate; using DrasaVex.Client.Main.Controller.Calculate.Context; using DrasaVex.Client.Main.Controller.Calculate.Enums; using DrasaVex.Client.Main.Controller.BigData.Cash; using DrasaVex.Domain.Util; using DrasaVex.Domain.Document.Command; using DrasaVex.Domain.Document.Criteria; using DrasaVex.Domain.Document.Info;
	using System;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.Document.Info.Cell;
	using DrasaVex.Core.Exceptions;

    #endregion

    /// <summary>
    /// Отчет основанный на b2n_doscument
    /// </summary>
    public partial class B2StandardReport : IB2StandardReport
    {
        #region Обязательные функции

        /// <summary>
        /// После открытия с учетом формул
        /// </summary>
        public void ClearDirtyFlag()
        {
            // Accepts the current values as the unchanged baseline. Temporary bindings keep their
            // old values, so wizard cells are not accepted here.
            foreach (var b in Bk.Bindings.Values.Where(b => b.Value != b.OldValue && !b.IsTemp))
            {
                b.OldValue   = b.Value;
                b.IsEditedOld = b.IsEdited;
            }

            // The log list is shared by all open reports, so only entries for this report id are
            // removed.
            B2DynamicContainer.Instance.Logs.RemoveAll(l => l.ReportId == ReportPar.ReportId);
        }

        /// <summary>
        /// Загрузка отчета в память
        /// </summary>
        /// <returns></returns>
        public ReportParams LoadReport()
        {
            // Reloads this report through the static overload, with no key list, no multi-write
            // and no editor id.
            return LoadReport(ReportPar.DocId, ReportPar.ReportId);
        }

        /// <summary>
        /// Контролы в масштер страница
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public B2WizardStep GetWizardStep(XElement tag)
        {
            // partId is shared by every label and cell created on this page. The step itself gets
            // its own separate ReportPartId and Id.
            var partId = Guid.NewGuid().ToString();
            var step = new B2WizardStep { ReportPartId = Guid.NewGuid().ToString(), ReportId = ReportPar.ReportId, Id = Guid.NewGuid().ToString(), Caption = "" };

            // Если это мастер, то будем формировать другой содержимое страницы
            if (tag.Name == "master")
            {
                // The master's layout (title, note, child controls) is read from B2W by key. Its
                // kind ("table" or "param") is read from the B2N master that has the same key and
                // tag "master".
                var masterB2W = B2W.Element("masters").Elements("master").FirstOrDefault(m => m.Attribute("key").Value == tag.Attribute("key").Value);
                var masterB2 = B2N.Element("masters").Elements("master").FirstOrDefault(m => m.Attribute("tag").Value == "master" && m.Attribute("key").Value == tag.Attribute("key").Value);
                if (masterB2W.Attribute("title") != null)
                {
                    step.Caption = masterB2W.Attribute("title").Value;
                }

                if (masterB2W.Attribute("note") != null)
                {
                    step.Note = masterB2W.Attribute("note").Value;
                }
                // "table" makes a single grid control. "param" walks the B2W master's children in
                // document order, so controls appear in that order. Any other type leaves Controls
                // as the initializer set it.
                if (masterB2.Attribute("type").Value == "table")
                {
                    step.Controls = new List<IB2Control> { GetGrid(masterB2W, masterB2.Element("grid"), null, partId) };
                }
                else if (masterB2.Attribute("type").Value == "param")
                {
                    step.Controls = new List<IB2Control>();
                    foreach (var child in masterB2W.Elements())
                    {
                        if (child.Name == "note")
                        {
                            // A '^' in stored text becomes a line break, as in the cell captions
                            // below.
                            step.Controls.Add(new B2Label { Caption = child.Attribute("text").Value.Replace("^", "\n"), ReportId = ReportPar.ReportId, ReportPartId = partId, Id = Guid.NewGuid().ToString(), Alignment = CellAlignmentEnum.Left });
                        }
                        else if (child.Name == "cell")
                        {
                            // Новый контрол
                            var cell = new B2ButtonEdit
                            {
                                Caption           = child.Attribute("b2n_caption") == null ? child.Attribute("caption").Value.Replace("^", "\n") : child.Attribute("b2n_caption").Value.Replace("^", "\n"),
                                ReportId          = ReportPar.ReportId,
                                ReportPartId      = partId,
                                Id                = Guid.NewGuid().ToString(),
                                Key               = CellKey.ConvertCellNumber(child.Attribute("key").Value),
                                // Вычисляемый
                                CellType          = child.Attribute("value_type") == null ? null : child.Attribute("value_type").Value,
                                IsCalculate       = child.Attribute("express") != null && (child.Attribute("scheme") == null || (child.Attribute("scheme") != null && (ReportPar.IsTestMode || Bc.Scheme(child.Attribute("scheme").Value, CellKey.ConvertCellNumber(child.Attribute("key").Value), null)))),
                                // Доп.свойства
                                Properties        = new B2Properties(),
                                DictProperties    = new B2DictProperties(),
                                Value             = child.Value,
                                OldValue          = child.Value,
                                IsReadOnly        =  ReportPar.Readonly
                            };

                            // The template is derived after the initializer because it needs the
                            // cell key; an empty key gives a null template. Value and OldValue
                            // both start from the element text, so the new control begins
                            // unchanged. IsCalculate above is true only when an express attribute
                            // exists and either there is no scheme, the report is in test mode, or
                            // Bc.Scheme accepts this cell key.
                            cell.KeyTemplate = !string.IsNullOrEmpty(cell.Key) ? CellKey.GetTemplate(cell.Key) : null;


                            // Свойства
                            if (child.Attribute("dict_key") != null)
                            {
                                // Dictionary settings come only from dict_* attributes. Preview
                                // and filter stay null when their attributes are absent.
                                cell.DictProperties.DictionaryKey             = child.Attribute("dict_key").Value;
                                cell.DictProperties.DictionaryPreview         = child.Attribute("dict_preview") != null ? child.Attribute("dict_preview").Value : null;
                                cell.DictProperties.DictFilter                = child.Attribute("dict_filter") != null ? child.Attribute("dict_filter").Value : null;
                                // The dictionary is registered under this report id, and
                                // ClearReport removes it again through RemoveDictionary.
                                B2DictionaryContainer.Instance.Register(cell.DictProperties.DictionaryKey, B2W, ReportPar.ReportId, cell.DictProperties.DictionaryPreview);
                                if (child.Attribute("dict_set") != null)
                                {
                                    cell.DictProperties.DictionarySet = child.Attribute("dict_set").Value;
                                }
                                if (child.Attribute("dict_input") != null)
                                {
                                    // Only the exact text "1" enables typing into a dictionary
                                    // cell. Any other value disables it, and so does a missing
                                    // attribute.
                                    cell.DictProperties.DictionaryInput = child.Attribute("dict_input").Value == "1";
                                }
                                else
                                {
                                    cell.DictProperties.DictionaryInput = false; // Без ввода
                                }
                            }
                            else
                            {
                                // Cells without a dictionary are always free-input.
                                cell.DictProperties.DictionaryInput = true;
                            }

                            if (child.Attribute("format") != null)
                            {
                                // The format mask is copied verbatim and is not checked here.
                                cell.Properties.FormatMask = child.Attribute("format").Value;
                            }

                            if (child.Attribute("express") != null)
                            {
                                // express, validate and scheme each become a separate formula in
                                // the shared B2FormulaList. Each formula is keyed by the cell's
                                // template and report id, and the attribute enum marks its role.
                                var formula = new B2Formula
                                {
                                    KeyTemplate = cell.KeyTemplate,
                                    Attribute = CalculateAttributeEnum.Value,
                                    ReportId = ReportPar.ReportId,
                                    Formula = child.Attribute("express").Value
                                };

                                // Registered at build time, so the formula exists before any
                                // calculation runs over this page.
                                B2FormulaList.Instance.AddFormula(formula);
                            }

                            if (child.Attribute("validate") != null)
                            {
                                var formula = new B2Formula
                                {
                                    KeyTemplate = cell.KeyTemplate,
                                    Attribute = CalculateAttributeEnum.Validate,
                                    ReportId = ReportPar.ReportId,
                                    Formula = child.Attribute("validate").Value
                                };

                                B2FormulaList.Instance.AddFormula(formula);
                                // IsValidate mirrors whether a validation formula was registered
                                // for this cell.
                                cell.IsValidate = true;
                            }
                            else
                            {
                                cell.IsValidate = false;
                            }

                            if (child.Attribute("scheme") != null)
                            {
                                var formula = new B2Formula
                                {
                                    KeyTemplate = cell.KeyTemplate,
                                    Attribute = CalculateAttributeEnum.Scheme,
                                    ReportId = ReportPar.ReportId,
                                    Formula = child.Attribute("scheme").Value
                                };

                                // The scheme formula is stored even when the test-mode shortcut
                                // made IsCalculate true without evaluating it.
                                B2FormulaList.Instance.AddFormula(formula);
                            }

                            if (child.Attribute("back_color") != null)
                            {
                                // The attribute is a decimal Win32 colour value in 0x00BBGGRR
                                // order, so "255" gives pure red. Convert.ToInt32 throws on
                                // non-numeric text.
                                cell.BColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(child.Attribute("back_color").Value));
                            }

                            // Only cells whose template differs from the fixed literal compared
                            // here get a binding. That binding is marked IsTemp, so ClearDirtyFlag
                            // and BeforeInstantiate skip it and wizard values are not saved as
                            // document cells.
                            if (cell.KeyTemplate != "000000000000")
                            {
                                var b = B2KeyBindingContainer.GetContainer(ReportPar.ReportId);
                                // Row and sheet numbers are parsed from the cell key by the
                                // CellKey helpers. Convert.ToInt32 throws if those parts are not
                                // numeric.
                                b.Register(new B2KeyBinding
                                    {
                                        // Ключ ячейки
                                        Key               = cell.Key,
                                        KeyTemplate       = cell.KeyTemplate,
                                        // Тип контрола
                                        Type              = ControlTypeEnum.Other,
                                        // Местоположение ячейки в отчетах основанных на b2n
                                        RowNumber         = Convert.ToInt32(CellKey.GetRow_N(cell.Key)),
                                        SheetNumber       = Convert.ToInt32(CellKey.GetSheet_N(cell.Key)),
                                        // Собственно значения
                                        Value             = cell.Value,
                                        OldValue          = cell.OldValue,
                                        IsTemp            = true
                                }, false, true);
                            }

                            // The control is added only after its formulas and binding exist, so
                            // the page never holds an unregistered cell.
                            step.Controls.Add(cell);
                        }
                    }
                }
            }
            // For a tag other than "master", the step comes back with an empty caption and its
            // controls left as the initializer set them.
            return step;
        }

        /// <summary>
        /// Перед созданием главного документа (клон) создаем урезанный документ дополнительной информации
        /// </summary>
        public void BeforeInstantiate()
        {
            // Формируем модель для сохранения
            // 1. Обычные изменения в документе
            //    Формула сюда не попадет
            var container = B2DynamicContainer.Instance;
            // Picks real (non-temporary) bindings that changed or were marked deleted. This must
            // run before ClearAfterEdit at the end, which resets OldValue and drops deleted
            // bindings.
            foreach (var binding in Bk.Bindings.Where(c => (c.Value.OldValue != c.Value.Value || c.Value.IsDeleted) && !c.Value.IsTemp))
            {
                // A binding whose old and new values are both empty gives no cell, even if it is
                // marked deleted, because there is nothing to write or erase.
                if (!string.IsNullOrEmpty(binding.Value.OldValue) || !string.IsNullOrEmpty(binding.Value.Value))
                {
                    var cell = new CellEdit { Key = binding.Key };
                    if (string.IsNullOrEmpty(binding.Value.Value) || binding.Value.IsDeleted)
                    {
                        // Cleared or deleted cells are written with the string form of
                        // DBNull.Value, which the save treats as a removed value.
                        cell.Value = DBNull.Value.ToString();
                    }
                    else
                    {
                        // Stored values are trimmed. A value of only spaces is not empty here, so
                        // it becomes an empty string once trimmed.
                        cell.Value = binding.Value.Value.Trim();
                    }
                    // _document collects the edits; it is the reduced document that goes with the
                    // main document's creation.
                    _document.Cells.Add(cell);
                }
            }

            // The full current dynamic structure of this report is written, not just the changes.
            // Other reports' entries in the shared container are skipped.
            foreach (var dynamic in container.Elements.Where(r => r.ReportId == ReportPar.ReportId))
            {
                // The counter restarts for each dynamic element and counts its entries in list
                // order, giving each sheet or row its position.
                var sheetOrderNumber = 0;
                foreach (var row in dynamic.DynamicList)
                {
                    var dynamicItem = new DynamicEdit
                    {
                        Type = dynamic.Type,
                        SheetKey = dynamic.KeySheet,
                        SheetNum = dynamic.Type == 1 ? row.Value : Convert.ToInt32(dynamic.NumSheet),
                        SheetOrderNum = dynamic.Type == 1 ? sheetOrderNumber : 0,
                        RowNum = 0,
                        RowOrderNum = 0,
                    };

                    // Type 2 (dynamic rows) also fills row key, row number and row order. Example:
                    // entries 3 and 5 give RowNum 3 and 5 with RowOrderNum 0 and 1 on the
                    // element's sheet.
                    if (dynamic.Type == 2)
                    {
                        dynamicItem.RowKey      = dynamic.KeyRow;
                        dynamicItem.RowNum      = row.Value;
                        dynamicItem.RowOrderNum = sheetOrderNumber;
                    }
                    _document.Dynamic.Add(dynamicItem);
                    sheetOrderNumber++;
                }
            }

            // Чистим страницу
            ClearAfterEdit(container);
        }
        /// <summary>
        /// Сохранения исправлений в основной документ после создания документа
        /// </summary>
        public void AfterInstantiate()
        {
            // Reads the document's server timestamp into DocVersion after creation. new Guid
            // throws if DocId is not a valid GUID string.
            ReportPar.DocVersion = GetDocTimeStamp.Execute(new Guid(ReportPar.DocId));
        }

        public void ClearAfterEdit(B2DynamicContainer dn)
        {
            // After a save the report is no longer new, and it must be tested again.
            ReportPar.IsNew = false;
            ReportPar.IsTested = false;
            // Удалим удаленные
            foreach (var binding in Bk.Bindings.Where(c => c.Value.OldValue != c.Value.Value || c.Value.IsEdited != c.Value.IsEditedOld || c.Value.IsDeleted).ToList())
            {
                // The matching bindings are copied with ToList above, because removing keys from
                // Bk.Bindings while enumerating it directly would throw. Deleted bindings leave
                // the dictionary, and the rest take their current value and edit flag as the new
                // baseline.
                if (binding.Value.IsDeleted)
                {
                    Bk.Bindings.Remove(binding.Key);
                }
                else
                {
                    binding.Value.OldValue   = binding.Value.Value;
                    binding.Value.IsEditedOld = binding.Value.IsEdited;
                }
            }    
            //Удалим сохраненные логи
            dn.Logs.RemoveAll(r => r.ReportId == ReportPar.ReportId);
        }

        /// <summary>
        /// Returns the first open report with this id, or null when none is loaded.
        /// </summary>
        public static B2StandardReport GetItem(string reportId)
        {
            return ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId);
        }

        /// <summary>
        /// An unknown report id counts as not verified.
        /// </summary>
        public static bool IsVerify(string reportId)
        {
            var report = ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId);
            return report != null && report._isVerify;
        }
        /// <summary>
        /// Does nothing when the report is not loaded.
        /// </summary>
        public static void SetVerify(string reportId, bool val)
        {
            var report = ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId);
            if (report != null) report._isVerify = val;
        }

        /// <summary>
        /// -1 is the "leave unchanged" marker for each status. For example, SetCheckStatus(id,
        /// checkStatus: s) updates only _checkStatus, and CalcStatus and the XSD status keep their
        /// values.
        /// </summary>
        public static void SetCheckStatus(string reportId, DocCheckStatus calcStatus = (DocCheckStatus)(-1), DocCheckStatus checkStatus = (DocCheckStatus)(-1), DocCheckStatus xsdCheckStatus = (DocCheckStatus)(-1))
        {
            var report = ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId);
            if (report != null)
            {
                if (calcStatus != (DocCheckStatus)(-1))
                {
                    report.CalcStatus = calcStatus;
                }
                if (checkStatus != (DocCheckStatus)(-1))
                {
                    report._checkStatus = checkStatus;
                }
                if (xsdCheckStatus != (DocCheckStatus)(-1))
                {
                    report._xsdCheckStatus = xsdCheckStatus;
                }
            }
        }
        /// <summary>
        /// Удаление всего отчета из памяти
        /// </summary>
        /// <param name="reportId"></param>
        public static void ClearReport(string reportId)
        {
            // Очищаем Binding
            B2KeyBindingContainer.RemoveContainer(reportId);
            // The report's key bindings, calculation context and general bindings are removed
            // first. The formula removal below depends on that order.
            B2CalculateContextList.RemoveItem(reportId);
            B2BindingContainer.Instance.RemoveReportBinding(reportId);

            // Очищаем формулы (после Binding: снятие команд листов ещё спрашивает расчет отчета)
            B2Calculate.RemoveItem(reportId);

            // Удаляем отчеты из памяти
            foreach (var report in ListReport.Where(r => r.ReportPar.ReportId == reportId))
            {
                // References are dropped before the reports leave the list.
                report.Dispose();
            }
            // Removal happens after the loop, because changing ListReport while the Where query
            // enumerates it would throw.
            ListReport.RemoveAll(r => r.ReportPar.ReportId == reportId);
            
            // Список вида
            B2DictionaryContainer.Instance.RemoveDictionary(reportId);
            // Очистка паттернов
            B2PatternList.Instance.ClearPatterns(reportId);

            // Очищаем динамику
            B2DynamicContainer.Instance.RemoveBinding(reportId);

            // Очищаем список формул
            B2FormulaList.Instance.ClearFormulaValues(reportId);

            // Очищаем данные из кеша файловой системы
            B2RowsCashContainer.ClearReport(reportId);

            // Очищаем B2CellInfo
            B2CellInfoList.Instance.ClearCells(reportId);
        }

        /// <summary>
        /// Освобождение ссылок отчета
        /// </summary>
        private void Dispose()
        {
            // Releases this instance's XML trees and helper objects. Members read afterwards see
            // null, so the instance is not meant to be reused.
            Copy = null;
            Bc = null;
            Bk = null;
            Instance = null;
            Cc = null;
            B2N = null;
            B2W = null;
        }

        /// <summary>
        /// Очистка параметров отчета для обеспечения построения с ноля
        /// </summary>
        public void ClearReportInstance()
        {
            // Очищается все. Динамическая структура должна быть 1 в 1 восстановлена
            var container = B2DynamicContainer.Instance;
            // Only this report's dynamics and logs are removed, because the container is shared.
            container.Elements = container.Elements.Where(e => e.ReportId != ReportPar.ReportId).ToList();
            // Only this report's dynamics and logs are removed. Formulas stay registered because
            // they are matched by template, not by binding.
            container.Logs.RemoveAll(l => l.ReportId == ReportPar.ReportId);
            
            // Все ячейки пропадут, формулы ищем только по шаблону
            var binding = B2KeyBindingContainer.GetContainer(ReportPar.ReportId);
            // The report's binding container stays registered but now holds an empty dictionary,
            // so cells are rebuilt from scratch on the next build.
            binding.Bindings = new Dictionary<string, B2KeyBinding>();
        }

        #endregion

        #region Служебные функции

        /// <summary>
        /// Статическая общая функция по загрузке данных из PSP файла (информация по отчету,шаблону)
        /// Для главного документа списка и полного списка
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="reportId"></param>
        /// <param name="list"></param>
        /// <param name="multiWrite"></param>
        /// <param name="multiEditor"></param>
        /// <returns></returns>
        public static ReportParams LoadReport(string docId, string reportId = null, List<string> list = null, bool multiWrite = false, Guid? multiEditor = null)
        {
            // With no report id, the document id is used, which is the main-document case.
            if (string.IsNullOrEmpty(reportId))
                reportId = docId; // По главному документу получим список

            // Загрузим данные из сервера
            var documentInfo = DataPortal.Fetch<DocumentInfo>(new DocumentInfoCriteria(new Guid(docId), true, list));
            
            // Если отмена была то выходим
            if (B2LocalContext.WaitFormLocker.IsCanceled) throw new B2CancelByUserException();

            // Создаем ячейки в отчете
            int countCell = documentInfo.Cells.Count;
            // Cells are registered in server order. Value and OldValue start equal, so a freshly
            // loaded report has no changes.
            var cells = documentInfo.Cells;
            // The parameter object is created before the binding container because the container
            // needs its main template. -1 is passed through as given.
            var param = new ReportParams(docId, reportId, multiWrite, multiEditor);

            // The container is created or fetched under reportId, not docId, so several reports of
            // one document keep separate bindings.
            var binding = B2KeyBindingContainer.GetContainer(reportId, -1, param.MainTemplate);
            // A cell counts as edited only when its server flag equals 1.
            for (var i = 0; i < countCell; i++)
            {
                // Работа с ячейками
                binding.Register(new B2KeyBinding
                    {
                        Key         = cells[i].Key,
                        KeyTemplate = CellKey.GetTemplate(cells[i].Key),

                        // Местоположение ячейки в отчетах основанных на b2n
                        RowNumber   = Convert.ToInt32(CellKey.GetRow_N(cells[i].Key)),
                        SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(cells[i].Key)),

                        // Собственно значения
                        Value       = cells[i].Value,
                        OldValue    = cells[i].Value,

                        IsEdited    = cells[i].IsEdited == 1,
                        IsEditedOld = cells[i].IsEdited == 1
                }, false, false);
            }

            // Создаем динамику в отчете
            string oldKeySheet = null;
            {
                // Sheet dynamics are grouped into runs of the same SheetKey, and each run is
                // handed to LoadSheets at once. Example: keys A, A, B with sheets 0, 1, 0 give
                // LoadSheets(A, [0, 1]) and LoadSheets(B, [0]). The same key appearing again after
                // a different key starts a new run.
                var sheetNumList = new List<int>();

                foreach (var dynamic in documentInfo.Dynamics.Where(d => d.Type == 1))
                {
                    //Если отмена была то выходим
                    if (B2LocalContext.WaitFormLocker.IsCanceled) throw new B2CancelByUserException();

                    // Cancellation is checked for each dynamic, so a long load stops at the next
                    // entry after the user cancels.
                    if (string.IsNullOrEmpty(oldKeySheet))
                    {
                        oldKeySheet = dynamic.SheetKey;
                    }
                    else if (oldKeySheet != dynamic.SheetKey)
                    {
                        B2DynamicContainer.Instance.LoadSheets(reportId, oldKeySheet, sheetNumList);
                        oldKeySheet = dynamic.SheetKey;
                        sheetNumList.Clear();
                    }
                    sheetNumList.Add(dynamic.SheetNum);
                }
                // The last run has no following key to trigger it, so it is flushed here. Any()
                // skips the call when there are no sheet dynamics.
                if (sheetNumList.Any())
                {
                    B2DynamicContainer.Instance.LoadSheets(reportId, oldKeySheet, sheetNumList);
                }
            }

            // Создаем динамику строк
            {
                oldKeySheet = null;
                // numSheet starts at -1 and is only passed to LoadRows after the first row sets
                // it.
                var numSheet = -1;
                {
                    string oldNameRow = null;
                    {
                        var sheetNumList = new List<int>();
                        // Row dynamics are grouped into runs sharing sheet key, row key and sheet
                        // number. Despite its name, sheetNumList here collects row numbers.
                        // Example: (S, R, 0, row 2), (S, R, 0, row 4), (S, R, 1, row 0) give
                        // LoadRows(S, "0", R, [2, 4]) and LoadRows(S, "1", R, [0]).
                        foreach (var dynamic in documentInfo.Dynamics.Where(d => d.Type == 2))
                        {
                            //Если отмена была то выходим
                            if (B2LocalContext.WaitFormLocker.IsCanceled) throw new B2CancelByUserException();
                            if (string.IsNullOrEmpty(oldNameRow))
                            {
                                oldKeySheet = dynamic.SheetKey;
                                oldNameRow = dynamic.RowKey;
                                numSheet = dynamic.SheetNum;
                            }
                            else if (oldKeySheet != dynamic.SheetKey || oldNameRow != dynamic.RowKey || numSheet != dynamic.SheetNum)
                            {
                                // The sheet number is passed as a string, as LoadRows expects.
                                B2DynamicContainer.Instance.LoadRows(reportId, oldKeySheet, numSheet.ToString(), oldNameRow, sheetNumList);
                                oldKeySheet = dynamic.SheetKey;
                                oldNameRow  = dynamic.RowKey;
                                numSheet    = dynamic.SheetNum;
                                sheetNumList.Clear();
                            }
                            sheetNumList.Add(dynamic.RowNum);
                        }
                        if (sheetNumList.Any())
                        {
                            // Flushes the final run, as for sheets above.
                            B2DynamicContainer.Instance.LoadRows(reportId, oldKeySheet, numSheet.ToString(), oldNameRow, sheetNumList);
                        }
                    }
                }
            }
            // Bindings and dynamics now exist in the shared containers, and only the parameters
            // are returned.
            return param;
        }

        /// <summary>
        /// Deletes the document on the server only. In-memory state for the report is removed
        /// separately by ClearReport.
        /// </summary>
        public static void DeleteReport(string docId)
        {
            DeleteDocumentCommand.Execute(docId);
        }

        /// <summary>
        /// Создать динамический лист в классической структуре b2n документа
        /// </summary>
        /// <param name="keyTemplate"></param>
        /// <param name="numSheet"></param>
        /// <param name="reportId"></param>
        /// <param name="isCreateDynamicDate"></param>
        /// <returns></returns>
        public static B2ReportPart CreateDynamicSheet(string keyTemplate, int numSheet, string reportId, bool isCreateDynamicDate = true)
        {
            // Маленький трюк чтобы не затормаживать диалоги! Пересчет здесь не нужен, но может произойти
            var rep = ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId);
            // IsTested is switched off while the sheet is built so that no test recalculation
            // slows the dialog down, and it is restored before returning.
            var oldIsTested = rep.ReportPar.IsTested;
            rep.ReportPar.IsTested = false;
            
            // Picks the first main template linked to keyTemplate whose turn attribute is missing
            // or matches the report's current turn mode. First throws if none matches.
            var mainTemplateB2N = rep.B2N.Element("main_templates").Elements("main_template").First(t => t.Attribute("link_key") != null && t.Attribute("link_key").Value == keyTemplate && (t.Attribute("turn") == null || t.Attribute("turn").Value == rep._documentDataTurnMode.ToString()));
            var turnModeOfMainTemplate = GetTurnModeFromB2NTemplate(mainTemplateB2N);
            XElement mainTemplateB2W;
            // TuneTemplate adjusts the B2N template for its turn mode and returns the matching B2W
            // layout through the out parameter. GetPart then needs both.
            var mainTemplateTuned = rep.TuneTemplate(turnModeOfMainTemplate, mainTemplateB2N, out mainTemplateB2W);

            var part = rep.GetPart(mainTemplateTuned, mainTemplateB2N, mainTemplateB2W, true, isCreateDynamicDate, numSheet.ToString());
            // Captions are one-based, so numSheet 0 is shown as sheet 1.
            part.Caption = "Лист №" + (numSheet + 1);

            rep.ReportPar.IsTested = oldIsTested;
            return part;
        }

        #endregion
    }
}
