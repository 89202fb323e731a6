/*
 * Builds one shared set of DevExpress grid cell editors, each preset with an input mask, a context
 * icon or a left-side glyph button, so that grid columns can point at the same configured instance
 * instead of building their own. The constructor runs all setup at once, so every public field is
 * set as soon as the object exists. The fields stay public and writable, so a property changed on
 * one editor changes it for every column that uses it.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DrasaVex.Client.Main.Controller.Properties;

namespace DrasaVex.Client.Main.Controller.BigData.Utils
{
    /// <summary>
    /// Редакторы полей
    /// </summary>
    public class B2CellEditors
    {
        public RepositoryItemTextEdit DefaulTextEditor;
        public RepositoryItemTextEdit DictTextEditor;
        public RepositoryItemTextEdit EnvelTextEditor;
        public RepositoryItemDateEdit DateTimeEditor;
        public RepositoryItemButtonEdit ButtonEditor;
        public RepositoryItemTextEdit NumericEditor;
        public RepositoryItemTextEdit AmountEditor;
        public RepositoryItemTextEdit DoubleAmountEditor;
        public RepositoryItemTextEdit QuatroAmountEditor;
        public RepositoryItemButtonEdit MemoEditor;
        public RepositoryItemMemoEdit MemoEditorWithHint;

        private void InitCellEditors()
        {
            DefaulTextEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            DictTextEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            // Read-only, so a cell with this editor shows its value but cannot be typed into.
            DictTextEditor.ContextImage = Resources.next_32x32; DictTextEditor.ReadOnly = true;
            EnvelTextEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            EnvelTextEditor.ContextImage = Resources.Envelope;

            // NullDate set to null together with an empty NullText makes an empty cell show blank
            // instead of a default date.
            DateTimeEditor = new RepositoryItemDateEdit { NullDate = null, NullText = string.Empty, AllowMouseWheel = false, ShowToday = false };
            DateTimeEditor.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            // The first predefined button becomes a calendar glyph on the left, and the dropdown
            // also opens on a double click in the cell.
            DateTimeEditor.Buttons[0].Kind = ButtonPredefines.Glyph;
            DateTimeEditor.Buttons[0].Image = Resources.calendar;
            DateTimeEditor.Buttons[0].IsLeft = true;
            DateTimeEditor.ContextImageAlignment = ContextImageAlignment.Default;
            DateTimeEditor.ShowDropDown = ShowDropDown.DoubleClick;

            //Кнопка выбора из справочника
            ButtonEditor = new RepositoryItemButtonEdit { NullText = string.Empty, AllowMouseWheel = false };
            ButtonEditor.Buttons[0].Kind = ButtonPredefines.Glyph;
            ButtonEditor.Buttons[0].Image = Resources.next_32x32;
            ButtonEditor.Buttons[0].IsLeft = true;

            //Редактор для ввода числа
            NumericEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            // A single '0' requires at least one digit and the '#' signs allow up to 27 more;
            // there is no fractional part, so only whole numbers can be typed.
            NumericEditor.Mask.MaskType = MaskType.Numeric;
            NumericEditor.Mask.EditMask = "###########################0";
            // With this off, the mask applies only while editing, and the cell's display text when
            // not editing comes from the column's own format.
            NumericEditor.Mask.UseMaskAsDisplayFormat = false;

            //Редактор для ввода денбжной суммы
            AmountEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            AmountEditor.Mask.MaskType = MaskType.Numeric;
            // Exactly two decimal places, so a typed 1234.5 is edited as 1234.50.
            AmountEditor.Mask.EditMask = "###########################0.00";
            AmountEditor.Mask.UseMaskAsDisplayFormat = false;

            //Редактор для ввода 4-х желятичных чисел 
            DoubleAmountEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            DoubleAmountEditor.Mask.MaskType = MaskType.Numeric;
            // Four decimal places, with two fewer integer digits than the amount mask.
            DoubleAmountEditor.Mask.EditMask = "#########################0.0000";
            DoubleAmountEditor.Mask.UseMaskAsDisplayFormat = false;

            //Редактор для ввода 8-ми желятичных чисел 
            QuatroAmountEditor = new RepositoryItemTextEdit { AllowMouseWheel = false };
            QuatroAmountEditor.Mask.MaskType = MaskType.Numeric;
            // Eight decimal places, and the integer part is cut to 22 digits.
            QuatroAmountEditor.Mask.EditMask = "#####################0.00000000";
            QuatroAmountEditor.Mask.UseMaskAsDisplayFormat = false;

            MemoEditor = new RepositoryItemButtonEdit() { AllowMouseWheel = false };
            MemoEditor.ContextImage = Resources.TextBox_16x16.ToBitmap();
            MemoEditor.ContextImageAlignment = ContextImageAlignment.Near;

            // A memo editor, unlike MemoEditor above, which is a button editor with a context
            // image.
            MemoEditorWithHint = new RepositoryItemMemoEdit() { AllowMouseWheel = false };
            MemoEditorWithHint.ContextImage = Resources.CellHelp_16x16;
            MemoEditorWithHint.ContextImageAlignment = ContextImageAlignment.Near;
        }

        public B2CellEditors()
        {
            InitCellEditors();
        }

    }
}
