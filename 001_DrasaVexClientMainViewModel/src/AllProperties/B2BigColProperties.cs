using System;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.ViewModel.AllProperties
{
    /// <summary>
    /// Serializable because it holds display settings for a column that are stored together with
    /// the control model.
    /// </summary>
    [Serializable]
    public class B2BigColProperties
    {
        /// <summary>
        /// Тип
        /// </summary>
        public CellTypeEnum Type { get; set; }

        /// <summary>
        /// Цвет шрифта
        /// </summary>
        public Color FColor { get; set; }

        /// <summary>
        /// Фон
        /// </summary>
        public Color BColor { get; set; }

        /// <summary>
        /// Только для чтения?
        /// </summary>
        public Boolean IsReadOnly { get; set; }

        /// <summary>
        /// Регулярная маска ввода
        /// </summary>
        public String RegExMask { get; set; }

        /// <summary>
        /// Маска форматирования
        /// </summary>
        public String EditMask { get; set; }

        /// <summary>
        /// Тип редактора
        /// </summary>
        public CellEditorTypeEnum EditorTypeEnum { get; set; }

        /// <summary>
        /// Выравнивание
        /// </summary>
        public CellAlignmentEnum Alignment { get; set; }

        /// <summary>
        /// Подсказка для ячейки
        /// </summary>
        public string Hint { get; set; }

        /// <summary>
        /// The defaults give a plain left-aligned string cell, black text on the ordinary
        /// background, with no special editor. Code that creates columns relies on these values
        /// when it sets nothing else.
        /// </summary>
        public B2BigColProperties()
        {
            EditorTypeEnum = CellEditorTypeEnum.None;
            Type = CellTypeEnum.String;
            FColor = Color.Black;
            BColor = B2Color.Ordinar;
            Alignment = CellAlignmentEnum.Left;
        }
    }
}
