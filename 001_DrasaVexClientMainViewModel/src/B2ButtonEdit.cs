/*
 * Holds the state of one button-edit input control: a text Value with its previous value, display
 * and grid-position settings, dictionary lookup settings, and the Parameter and Check strings used
 * around a modal dialog. The constructor fixes Type to ButtonEdit and sets default colors and a
 * regular caption style. Properties and DictProperties create empty objects on first read, so
 * callers never see them null. Copy and Clone both start from a member-wise copy: Copy gives the
 * copy a fresh GUID Id, while Clone keeps the Id but gives the copy its own Properties and
 * DictProperties objects.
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
    public class B2ButtonEdit : IB2Control, IB2Value
    {
        public B2ButtonEdit()
        {
            // Type has a private setter, so this constructor is the only place it is assigned;
            // Copy and Clone carry it over unchanged.
            Type = ControlTypeEnum.ButtonEdit;
            IsVisible = true;
            BColor = B2Color.Ordinar;
            CaptionFontStyle = new[] { FontStyle.Regular };
            CaptionBColor = B2Color.Ordinar;
        }

        private B2Properties _properties;
        public string Id { get; set; }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        /// <summary>
        /// Пересчитать значение в этом контроле
        /// </summary>
        public bool IsCalculate { get; set; }

        public string Caption { get; set; }

        public FontStyle[] CaptionFontStyle { get; set; }

        public Color CaptionBColor { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// Ширина поля ввода контрола. 
        /// </summary>
        public Int32 EditorWidth { get; set; }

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
            // The member-wise copy shares Controls, CaptionFontStyle and the current Properties
            // and DictProperties objects with the source, and only Id is replaced, so edits made
            // through those references show on both controls.
            var nControl = (IB2Control)MemberwiseClone();
            nControl.Id = Guid.NewGuid().ToString();
            return nControl;
        }

        public string DialogClassName { get; set; }

        public string Value { get; set; }

        public string OldValue { get; set; }

        public int ValueId { get; set; }

        public string Key { get; set; }

        public string CellPatternKey { get; set; }

        public string KeyTemplate { get; set; }

        public string CellType { get; set; }

        public Color BColor { get; set; }

        public B2Properties Properties
        {
            // On the first read of a control whose Properties was never set, or was set to null,
            // this stores a new B2Properties, so reads never return null.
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

        /// <summary>
        /// Строка параметров, которая будет передана в модальное окно при его вызове
        /// </summary>
        public String Parameter { get; set; }

        /// <summary>
        /// Строка для проверки корректности данных, после закрытия модального окна 
        /// </summary>
        public String Check { get; set; }

        public bool CheckBool { get; set; }

        public override string ToString()
        {
            // Returns Value unchanged, so a control with no value yields null.
            return Value;
        }

        /// <summary>
        /// Создает клон текущего контрола
        /// </summary>
        /// <returns></returns>
        public B2ButtonEdit Clone()
        {
            var control = (B2ButtonEdit)MemberwiseClone();
            // Both reads go through the lazy getters, so a source that had none of these objects
            // gets empty ones created on itself before they are cloned; DictProperties.Clone is
            // itself a member-wise copy of strings, bools and a nullable short.
            control.Properties = Properties.Clone();
            control.DictProperties = DictProperties.Clone();

            return control;
        }
    }
}
