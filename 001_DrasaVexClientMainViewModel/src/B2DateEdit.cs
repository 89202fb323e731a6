/*
 * Holds the state of one date input control: its text Value and previous value, display and
 * grid-position settings, and lazily created Properties and DictProperties. The constructor fixes
 * Type to DateEdit and sets visibility, background color and a regular caption style. Copy makes a
 * member-wise copy with a new GUID Id that shares all reference members with the source. Clone
 * keeps the Id but gives the copy its own Properties and DictProperties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Core.Utils;

namespace DrasaVex.Client.Main.ViewModel
{
    [Serializable]
    public class B2DateEdit : IB2Control, IB2Value
    {
        public B2DateEdit()
        {
            // Type has a private setter, so this constructor is its only assignment and every copy
            // inherits it.
            Type = ControlTypeEnum.DateEdit;
            IsVisible = true;
            BColor = B2Color.Ordinar;
            CaptionFontStyle = new[] { FontStyle.Regular };
        }

        private B2Properties _properties;
        public string Id { get; set; }

        public bool IsVisible { get; set; }

        /// <summary>
        /// Удалена ли страница
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Была ли страница добавлена в документе при незаполненой форме(full=0)
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Пересчитать значение в этом контроле
        /// </summary>
        public bool IsCalculate { get; set; }

        public string Caption { get; set; }

        public FontStyle[] CaptionFontStyle { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; private set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public IB2Control Parent { get; set; }

        /// <summary>
        /// Копирует контрол
        /// </summary>
        /// <returns></returns>
        public IB2Control Copy()
        {
            // Controls, CaptionFontStyle, Properties and DictProperties are the same objects in
            // the source and the copy; only Id differs.
            var nControl = (IB2Control)MemberwiseClone();
            nControl.Id = Guid.NewGuid().ToString();
            return nControl;
        }

        public string DialogClassName { get; set; }

        public string Value { get; set; }

        public string OldValue { get; set; }

        public int ValueId { get; set; }

        public string Key { get; set; }

        public string KeyTemplate { get; set; }

        public string CellType { get; set; }

        public Color BColor { get; set; }

        public B2Properties Properties
        {
            // Creates and keeps an empty B2Properties on first read, so callers and Clone never
            // get null.
            get { return _properties ?? (_properties = new B2Properties()); }
            set { _properties = value; }
        }

        private B2DictProperties _dictProperties;
        public B2DictProperties DictProperties
        {
            get { return _dictProperties ?? (_dictProperties = new B2DictProperties()); }
            set { _dictProperties = value; }
        }

        public bool IsValidate { get; set; }

        public bool OnlyOne { get; set; }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public int ColumnSpan { get; set; }

        public string KeyPattern { get; set; }

        public bool IsAutoSizeTextAlign { get; set; }

        public override string ToString()
        {
            // Value is returned unchanged, or null when no value was set.
            return Value;
        }

        /// <summary>
        /// Создает клон текущего контрола
        /// </summary>
        /// <returns></returns>
        public B2DateEdit Clone()
        {
            var control = (B2DateEdit)MemberwiseClone();
            // Both reads go through the lazy getters, so a source without these objects gets empty
            // ones created on itself before copying; Controls and CaptionFontStyle stay shared
            // with the source.
            control.Properties = Properties.Clone();
            control.DictProperties = DictProperties.Clone();

            return control;
        }
    }
}
