/*
 * Serializable record of one error found in a person's data block, holding the level, code, place
 * and message together with the person's name, SNILS and INN. Computed members turn the level into
 * a display label, a grid icon and a text color. Another computed member joins the name and
 * identifiers into one string for CSV output.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Result
{
    [Serializable]
    public class B2PfrError
    {
        /// <summary>
        /// Порядковый номер записи
        /// </summary>
        public
             int Index;

        /// <summary>
        /// Идентификатор блока персоналии
        /// </summary>
        public long SubDocID { get; set; }

        /// <summary>
        /// Серьёзность ошибки
        /// </summary>
        public ErrorLevel Level { get; set; }

        public string OfficialCode { get; set; }

        public string Place { get; set; }

        public string Message { get; set; }

        public string PersonSurname { get; set; }

        public string PersonName { get; set; }

        public string PersonPatronymic { get; set; }

        public string PersonSnils { get; set; }

        public string PersonInn { get; set; }

        /// <summary>
        /// Название типа ошибки 
        /// </summary>
        public string ErrorType
        {
            get
            {
                // None, and any value not listed, map to null, so such rows show no label;
                // WithServer and Critical get bracketed labels.
                switch (Level)
                {
                    case ErrorLevel.None:
                        {
                            return null;
                        }
                    case ErrorLevel.Warning:
                        {
                            return "Предупреждение";
                        }
                    case ErrorLevel.Error:
                        {
                            return "Ошибка";
                        }
                    case ErrorLevel.WithServer:
                        {
                            return "[Ошибка]";
                        }
                    case ErrorLevel.Critical:
                        {
                            return "[Критическая ошибка]";
                        }
                    default:
                        {
                            return null;
                        }
                }
            }
        }

        /// <summary>
        /// ФИО плюс СНИЛС и ИНН
        /// Сделано для отображения в Csv
        /// </summary>
        public string Fio
        {
            get
            {
                // Stuff.Fio first formats the three name parts into one value, and Stuff.Combine
                // then joins it with SNILS and INN using ", ".
                return Stuff.Combine(
                    Stuff.Fio(PersonSurname, PersonName, PersonPatronymic),
                    ", ",
                    PersonSnils,
                    PersonInn);
            }
        }

        /// <summary>
        /// Получить образ значка напротив строки ошибки
        /// </summary>
        /// <returns></returns>
        public
             System.Drawing.Image GetErrorTypeImage()
        {
            // Maps Level onto the UI error-level scale through B2Images.ToUiErrorLevel and then
            // looks up the list icon for that UI level.
            return B2Images.GetErrorLevelInListsImage(B2Images.ToUiErrorLevel(Level, false));
        }

        /// <summary>
        /// Получить цвет текста строки ошибки
        /// Предназначен только для шапки грида.
        /// </summary>
        public
             System.Drawing.Color GetErrorTypeColor()
        {
            // Uses the same level mapping as GetErrorTypeImage, so the icon and the text color
            // agree for any given Level.
            return B2Colors.GetErrorTextColorInList(B2Images.ToUiErrorLevel(Level, false));
        }

        /// <summary>
        /// Ошибка - критическая или выше
        /// </summary>
        /// <returns></returns>
        public
            bool IsCriticalOrWorse()
        {
            // Only WithServer and Critical return true; None, Warning, Error and any other value
            // fall to the default and return false.
            switch (Level)
            {
                case ErrorLevel.WithServer:
                case ErrorLevel.Critical:
                    return true;
                default:
                    return false;
            }

        }
    }

}
