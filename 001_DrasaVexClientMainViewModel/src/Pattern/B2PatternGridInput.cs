/*
 * Describes a grid control whose rows are entered against a pattern: its columns, the delimiter
 * between neighboring cells, the row data held as a single string and an optional row limit. The
 * constructor sets Type to PatternGrid and makes the grid visible; Type keeps a public setter
 * here. Two indexers find a column by field name or by column number. B2PatternGridInputColumn
 * holds each column's caption, position, dictionary settings, format, value type and font styles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel.Pattern
{
    [Serializable]
    public class B2PatternGridInput : IB2Control
    {
        public B2PatternGridInput()
        {
            Type = ControlTypeEnum.PatternGrid;
            IsVisible = true;
        }

        public string Id { get; set; }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string Caption { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public IB2Control Parent { get; set; }

        /// <summary>
        /// Колонки таблицы
        /// </summary>
        public List<B2PatternGridInputColumn> Columns { get; set; }

        /// <summary>
        /// Разделитель смежных ячеек
        /// </summary>
        public string Delimiter { get; set; }

        /// <summary>
        /// Строки таблицы
        /// </summary>
        public string PatternData { get; set; }

        /// <summary>
        /// Максимальное кол-во строк в таблице
        /// </summary>
        public Int16? RowLimit { get; set; }

        /// <summary>
        /// Returns the first column whose FieldName equals field, or null when none does; with
        /// duplicate names, later columns are never reached. Columns must be assigned first,
        /// because Enumerable.FirstOrDefault throws ArgumentNullException on a null source.
        /// </summary>
        public B2PatternGridInputColumn this[string field]
        {
            get { return Columns.FirstOrDefault(bc => bc.FieldName == field); }
        }

        public B2PatternGridInputColumn this[int field]
        {
            // The Int16 NumberColumns is widened to int for the comparison, so a field outside the
            // Int16 range never matches and yields null.
            get { return Columns.FirstOrDefault(bc => bc.NumberColumns == field); }
        }
    }

    /// <summary>
    /// Per-column data for B2PatternGridInput with no logic of its own; the indexers search these
    /// by FieldName and NumberColumns.
    /// </summary>
    [Serializable]
    public class B2PatternGridInputColumn
    {
        /// <summary>
        /// Заголовок колонки
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Номер заголовка колонки
        /// </summary>
        public string NumHeader { get; set; }

        public string FieldName { get; set; }
        public int Width { get; set; }

        public Int16 NumberColumns { get; set; }

        public string Cell { get; set; }

        public string Key { get; set; }

        public int SheetNum { get; set; }

        public int RowNum { get; set; }

        public string DictKey { get; set; }

        public string DictSet { get; set; }

        public string DictPreview { get; set; }

        public string FormatMask { get; set; }

        public string ValueType { get; set; }

        public string PatternName { get; set; }

        public Boolean SetDictValue { get; set; }

        /// <summary>
        /// Стили шрифта
        /// </summary>
        public System.Drawing.FontStyle[] Styles { get; set; }

        /// <summary>
        /// Только для чтения
        /// </summary>
        public Boolean IsReadOnly { get; set; }
    }
}
