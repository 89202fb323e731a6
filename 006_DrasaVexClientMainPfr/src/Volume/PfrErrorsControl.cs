/*
 * Shows a list of PfrError items as formatted text. Each item gets a colored prefix for its level,
 * then an optional place and official code, then the message followed by a blank line. SetErrors
 * clears the box and builds the output piece by piece through AddText. AddText appends each piece
 * at the end of the text in its own color.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Volume
{
    internal class PfrErrorsControl : RichTextBox
    {
        /// <summary>
        /// Отобразить ошибки.
        /// </summary>
        /// <param name="aErrors">Ошибки.</param>
        public void SetErrors(IReadOnlyList<PfrError> aErrors)
        {
            // A null list and an empty list both leave the box empty.
            if (aErrors == null)
            {
                Clear();
                return;
            }
            Clear();
            foreach (PfrError lError in aErrors)
            {
                // A level not listed in this switch gets no prefix, and the rest of the entry is
                // still written.
                switch (lError.Level)
                {
                    case ErrorLevel.Warning:
                        AddText("Предупреждение. ", Color.FromArgb(144, 128, 80));
                        break;
                    case ErrorLevel.Critical:
                        AddText("Ошибка. ", Color.FromArgb(176, 0, 0));
                        break;
                    case ErrorLevel.Info:
                        AddText("Сообщение. ", Color.FromArgb(0, 0, 176));
                        break;
                    case ErrorLevel.Fatal:
                        AddText("Критическая ошибка. ", Color.FromArgb(240, 0, 0));
                        break;
                    case ErrorLevel.CriticalFixed:
                        AddText("[Критическая ошибка] ", Color.FromArgb(240, 0, 0));
                        break;
                }
                if (Stuff.NotNullOrEmpty(lError.Place))
                {
                    AddText(lError.Place + ": ", Color.FromArgb(0, 0, 128));
                }
                if (Stuff.NotNullOrEmpty(lError.OfficialCode))
                {
                    AddText("[" + lError.OfficialCode + "] ");
                }
                // The double line break leaves a blank line between entries.
                AddText(lError.Message + "\r\n\r\n");
            }
        }

        private void AddText(string aText)
        {
            AddText(aText, Color.Empty);
        }

        /// <summary>
        /// Добавить цветной текст к элементу.
        /// </summary>
        private void AddText(string aText, Color aColor)
        {
            if (Stuff.IsNullOrEmpty(aText))
                return;
            // A start far beyond the text length puts the caret at the end, so each piece is
            // appended rather than inserted.
            SelectionStart = 2000000000;
            SelectionLength = 0;
            // The color must be set before the text is assigned so that the inserted text takes
            // this color.
            SelectionColor = aColor;
            SelectedText = aText;
            SelectionStart += SelectionLength;
            SelectionLength = 0;
        }
    }
}
