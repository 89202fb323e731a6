/*
 * Builds and refreshes rows of a dynamic grid group. Build(B2DynamicRowGroup) creates a fresh row
 * from the group's reference row, rewriting each keyed cell's key to a new row number and deriving
 * its read-only, calculated and color state from formulas. Build(B2Row, ...) clones an existing
 * row, optionally renumbers keys, fills values according to mode and registers them in the
 * report's key binding container. ReBuild re-evaluates only Enabled formulas on an existing row in
 * place. All three look formulas up in B2FormulaList by report id and cell KeyTemplate and
 * evaluate them through the report's Bc object.
 */
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.StandartReport;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Domain.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DrasaVex.Client.Main.Controller.Helpers
{
    public static class B2GridRowBuilder
    {
        /// <summary>
        /// The new row number comes from drg.GetNextRowIndex(). It is reused both as RowNumber and
        /// as the row segment of every rewritten cell key.
        /// </summary>
        public static B2Row Build(B2DynamicRowGroup drg)
        {
            var newRowNumber = drg.GetNextRowIndex();
            var r = new B2Row
            {
                Id = Guid.NewGuid().ToString(),
                DynamicRowGroup = drg,
                StartCellMergeIndex = drg.ReferenceRow.StartCellMergeIndex,
                EndCellMergeIndex = drg.ReferenceRow.EndCellMergeIndex,
                Columns = new List<B2Cell>(),
                IsVisible = true,
                RowTemplate = drg.RowTemplate,
                RowNumber = Convert.ToInt32(newRowNumber),
                Height = drg.Height,
                PatternRow = drg.PatternRow
            };
            var keyBindingContainer = B2KeyBindingContainer.GetContainer(drg.ReportId);// Контейнер данных
            string prefix = "";
            // The last column with a non-blank key wins, so prefix ends up holding the key of the
            // rightmost keyed cell.
            foreach (var item in drg.ReferenceRow.Columns)
            {
                if (!string.IsNullOrWhiteSpace(item.Key))
                {
                    prefix = item.Key;
                }
            }
            // With no keyed cell at all, the row is returned with an empty Columns list and no
            // SheetNumber set, and no cells are cloned.
            if (string.IsNullOrWhiteSpace(prefix))
                return r;
            // Reads KeyLengthDynamicShet characters starting at offset 12 and strips leading
            // zeros. For example, a segment of 003 gives 3, while 000 trims to empty and is mapped
            // to 0 on the next line, because Convert.ToInt32 would throw on an empty string.
            string s = prefix.Substring(12, CellKey.KeyLengthDynamicShet).TrimStart('0');
            r.SheetNumber = Convert.ToInt32(string.IsNullOrEmpty(s) ? "0" : s); // По идее все ячейки строки должны попадать на один лист. 
            foreach (var item in drg.ReferenceRow.Columns)
            {
                // Cells with a blank key are still cloned and added to the row, but they skip key
                // rewriting, formula evaluation and value loading.
                var cellNew = item.CloneWithoutProperty();
                if (!string.IsNullOrWhiteSpace(cellNew.Key))
                {
                    StringBuilder sb = new StringBuilder();
                    // Keeps the first KeyLengthOld + KeyLengthDynamicShet characters, which is the
                    // sheet part inherited from the reference cell. It then appends the new row
                    // number left-padded with zeros; if KeyLengthDynamicRow were 3, row 7 would
                    // become 007.
                    sb.Append(cellNew.Key.Substring(0, CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet)).Append(newRowNumber.ToString().PadLeft(CellKey.KeyLengthDynamicRow, '0')); // Берем лист из прототипа, вставляем номер новой строки
                    cellNew.Key = sb.ToString();
                    if ((!string.IsNullOrEmpty(newRowNumber.ToString())) &&
                           (!string.IsNullOrEmpty(cellNew.Key)))
                    {
                        cellNew.Key = cellNew.Key.Substring(0, (CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet)) + newRowNumber.ToString().PadLeft(CellKey.KeyLengthDynamicRow, '0');
                    }
                    // Вычисление ячейки
                    var valueFormula = B2FormulaList.Instance.GetFormula(drg.ReportId, cellNew.KeyTemplate, CalculateAttributeEnum.Value);
                    // IsCalculate is true only when a Value formula exists. A Scheme formula, if
                    // present, then decides through Bc.Scheme against the new key; without one the
                    // cell is calculated.
                    if (!string.IsNullOrWhiteSpace(valueFormula))
                    {
                        // Необходимо ли производить вычисление ячейки
                        var schemeFormula = B2FormulaList.Instance.GetFormula(drg.ReportId, cellNew.KeyTemplate, CalculateAttributeEnum.Scheme);

                        if (!string.IsNullOrWhiteSpace(schemeFormula))
                        {
                            cellNew.IsCalculate = B2StandardReport.GetItem(drg.ReportId).Bc.Scheme(schemeFormula, cellNew.Key);
                        }
                        else
                        {
                            cellNew.IsCalculate = true;
                        }
                    }
                    else
                    {
                        cellNew.IsCalculate = false;
                    }
                    // A read-only parent forces the cell read-only regardless of any Enabled
                    // formula. Otherwise an Enabled formula, when present, sets IsReadOnly to the
                    // negation of Bc.GetEnabledEdit, and without one the cloned IsReadOnly stays.
                    if (item.IsReadOnlyParent)
                    {
                        cellNew.IsReadOnly = true;
                        cellNew.BColor = B2Color.Readonly;
                    }
                    else
                    {
                        // Ячейка доступна для редактирования
                        var readOnlyFormula = B2FormulaList.Instance.GetFormula(drg.ReportId, cellNew.KeyTemplate, CalculateAttributeEnum.Enabled);
                        if (!string.IsNullOrWhiteSpace(readOnlyFormula))
                        {
                            cellNew.IsReadOnly = !B2StandardReport.GetItem(drg.ReportId).Bc.GetEnabledEdit(readOnlyFormula, cellNew.Key);
                        }
                    }

                    // The color is recomputed from cell type and the read-only and calculated
                    // flags, with the current BColor passed in. It therefore runs after both flags
                    // are settled.
                    cellNew.BColor = B2StandardReport.SetColor(cellNew.CellType, cellNew.IsReadOnly, cellNew.IsCalculate, cellNew.BColor);
                    // Values are looked up by KeyTemplate, not by the new Key. OldValue is set
                    // equal to Value, so the fresh cell starts without a pending change.
                    cellNew.Value = keyBindingContainer.GetOrnamentalValue(cellNew.KeyTemplate); // Если есть в контейнере что-то берем, иначе пустая строка.
                    cellNew.OldValue = cellNew.Value;
                }

                r.Columns.Add(cellNew);
            }
            return r;
        }


        /// <summary>
        /// Clones row into a new B2Row. A non-blank numRow must parse as an integer and becomes
        /// both RowNumber and the row segment of each keyed cell; a blank numRow gives RowNumber 0
        /// and leaves keys as cloned. mode selects the value source: 1 uses the template, 2 uses
        /// the container with a template fallback, and 3 uses TestData; any other mode leaves Value
        /// as the clone produced it.
        /// </summary>
        public static B2Row Build(B2Row row, int turnMode, string numRow = null, int mode = 0)
        {
            // Логика передачи значений из контейнера в ячейку будет в следующем цикле
            int r = CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet;
            var calculate = B2StandardReport.GetItem(row.DynamicRowGroup.ReportId).Bc; // Необходим контейнер вычислялки
            // Контейнер реализует механизм ключей для получения и передачи значений
            var keyBindingContainer = B2KeyBindingContainer.GetContainer(row.DynamicRowGroup.ReportId);// Контейнер данных
            // A height set on the group takes precedence over the source row's own height.
            var r_clone = new B2Row
            {
                Id = Guid.NewGuid().ToString(),
                DynamicRowGroup = row.DynamicRowGroup,
                StartCellMergeIndex = row.StartCellMergeIndex,
                EndCellMergeIndex = row.EndCellMergeIndex,
                Columns = new List<B2Cell>(),
                RowTemplate = row.RowTemplate,
                SheetNumber = row.SheetNumber,
                RowNumber = string.IsNullOrWhiteSpace(numRow) ? 0 : Convert.ToInt32(numRow),
                IsVisible = row.IsVisible,
                Height = row.DynamicRowGroup.Height.HasValue ? row.DynamicRowGroup.Height : row.Height,
                PatternRow = row.PatternRow
            };
            foreach (var item in row.Columns)
            {
                var cellNew = item.CloneWithoutProperty();
                if (!string.IsNullOrEmpty(numRow) && !string.IsNullOrEmpty(cellNew.Key))
                {
                    cellNew.Key = cellNew.Key.Substring(0, r) + numRow.PadLeft(CellKey.KeyLengthDynamicRow, '0');
                }
                if (item.IsReadOnlyParent)
                {
                    cellNew.IsReadOnly = true;
                    cellNew.BColor = B2Color.Readonly;
                }
                else
                {
                    // Ячейка доступна для редактирования
                    var readOnlyFormula = B2FormulaList.Instance.GetFormula(row.DynamicRowGroup.ReportId, cellNew.KeyTemplate, CalculateAttributeEnum.Enabled);
                    // SetColor runs here only when an Enabled formula exists. It runs before
                    // IsCalculate is set below, so it receives the IsCalculate value carried by
                    // the clone.
                    if (!string.IsNullOrWhiteSpace(readOnlyFormula))
                    {
                        cellNew.IsReadOnly = !calculate.GetEnabledEdit(readOnlyFormula, cellNew.Key);
                        cellNew.BColor = B2StandardReport.SetColor(cellNew.CellType, cellNew.IsReadOnly, cellNew.IsCalculate, cellNew.BColor);

                    }
                }
                var valueFormula = B2FormulaList.Instance.GetFormula(row.DynamicRowGroup.ReportId, cellNew.KeyTemplate, CalculateAttributeEnum.Value);
                if (!string.IsNullOrWhiteSpace(valueFormula))
                {
                    var schemeFormula = B2FormulaList.Instance.GetFormula(row.DynamicRowGroup.ReportId, cellNew.KeyTemplate, CalculateAttributeEnum.Scheme);
                    if (!string.IsNullOrWhiteSpace(schemeFormula))
                    {
                        cellNew.IsCalculate = calculate.Scheme(schemeFormula, cellNew.Key);
                    }
                    else
                    {
                        cellNew.IsCalculate = true;
                    }
                }
                else
                {
                    cellNew.IsCalculate = false;
                }
                // A Color formula is evaluated last and overrides BColor only when it returns a
                // non-null color. It therefore wins over the read-only and SetColor colors set
                // above.
                var colorFormula = B2FormulaList.Instance.GetFormula(row.DynamicRowGroup.ReportId, cellNew.KeyTemplate, CalculateAttributeEnum.Color);
                if (!string.IsNullOrWhiteSpace(colorFormula))
                {
                    var color = calculate.Color(colorFormula, cellNew.Key);
                    if (color != null)
                        cellNew.BColor = (System.Drawing.Color)color;
                }
                // Only cells that are editable, bound, calculated or under a read-only parent
                // receive values and get registered. Other read-only cells keep the cloned value
                // and stay out of the container.
                if ((!cellNew.IsReadOnly || cellNew.IsBind || cellNew.IsCalculate || cellNew.IsReadOnlyParent))
                {
                    switch (mode)
                    {
                        case 1:
                            // Blank template values are normalised to null. OldValue equals Value,
                            // so the cell does not count as changed.
                            cellNew.Value = string.IsNullOrWhiteSpace(item.Properties.TemplateValue) ? null : item.Properties.TemplateValue; // Берем значение из шаблона
                            cellNew.OldValue = cellNew.Value;
                            break;
                        case 2:
                            // Looks up by the concrete Key, so a value already registered for this
                            // sheet and row takes precedence over the template value.
                            cellNew.Value = keyBindingContainer.GetValue(cellNew.Key); // Если есть в контейнере что-то берем, иначе пустая строка.
                            if (string.IsNullOrWhiteSpace(cellNew.Value))
                            {
                                cellNew.Value = item.Properties.TemplateValue; // Берем значение из шаблона                 
                            }
                            cellNew.OldValue = cellNew.Value;
                            break;
                        case 3:
                            cellNew.Value = TestData.GenerateValue(row.DynamicRowGroup.ReportId, cellNew);
                            // OldValue is emptied, so any non-empty generated value differs from
                            // the stored OldValue.
                            cellNew.OldValue = "";
                            break;
                    }

                    // Every mode except 1, including the default 0, registers the cell. Its row
                    // and sheet numbers are parsed back from the key by CellKey, so those parts
                    // must be numeric or Convert.ToInt32 throws.
                    if (mode != 1)
                    {
                        keyBindingContainer.Register(new B2KeyBinding() { Key = cellNew.Key, KeyTemplate = cellNew.KeyTemplate, Type = ControlTypeEnum.Value, RowNumber = Convert.ToInt32(CellKey.GetRow_N(cellNew.Key)), SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(cellNew.Key)), Value = cellNew.Value, OldValue = cellNew.OldValue }, false, true); // Регистрируем связь со значением в контейнере
                    }
                }
                r_clone.Columns.Add(cellNew);
            }
            return r_clone;
        }
        /// <summary>
        /// Updates the given row in place and returns the same instance. Only cells with an Enabled
        /// formula get a new IsReadOnly and a recomputed BColor. IsReadOnlyParent is not consulted
        /// here, and cells without a formula are left untouched.
        /// </summary>
        public static B2Row ReBuild(B2Row row)
        {
            foreach (var item in row.Columns)
            {
                var readOnlyFormula = B2FormulaList.Instance.GetFormula(row.DynamicRowGroup.ReportId, item.KeyTemplate, CalculateAttributeEnum.Enabled);
                if (!string.IsNullOrWhiteSpace(readOnlyFormula))
                {
                    item.IsReadOnly = !B2StandardReport.GetItem(row.DynamicRowGroup.ReportId).Bc.GetEnabledEdit(readOnlyFormula, item.Key);
                    item.BColor = B2StandardReport.SetColor(item.CellType, item.IsReadOnly, item.IsCalculate, item.BColor);
                }
            }
            return row;
        }
    }
}
