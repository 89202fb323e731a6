/*
 * Display-only text element in the control tree: a caption with font and background colors, font
 * size and style, border, padding and alignment. The constructor sets Type to Label, centers the
 * text, and turns on visibility and the icon. Unlike the input controls it has no Value or
 * Properties, and Copy is its only duplication method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel
{
    [Serializable]
    public class B2Label : IB2Control
    {
        public B2Label()
        {
            Type = ControlTypeEnum.Label;
            Alignment = CellAlignmentEnum.Center;
            IsVisible = true;
            ShowIcon = true;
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

        public bool IsCalculate { get; set; }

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
            // The copy gets a new GUID Id but shares the Controls list and the Parent reference
            // with the source; its other members are value types or strings.
            var nControl = (IB2Control)MemberwiseClone();
            nControl.Id = Guid.NewGuid().ToString();
            return nControl;
        }

        public Color FColor { get; set; }

        public Color BColor { get; set; }

        public Int32 FontSize { get; set; }

        /// <summary>
        /// A single FontStyle value, not the FontStyle array that the input controls use for their
        /// caption.
        /// </summary>
        public FontStyle FontStyle { get; set; }
        public Boolean ShowBorder { get; set; }

        /// <summary>
        /// Отступ по краям элемента.
        /// Числовое значение в пикселах.
        /// </summary>
        public Int32 Space { get; set; }

        public CellAlignmentEnum Alignment { get; set; }

        public Boolean ShowIcon { get; set; }

        /// <summary>
        /// Подсказка для ячейки
        /// </summary>
        public string Hint { get; set; }
    }
}
