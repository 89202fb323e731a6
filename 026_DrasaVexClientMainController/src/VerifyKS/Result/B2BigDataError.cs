/*
 * Serializable record of one error, giving its column label, text, section, row, column and level.
 * DisplayName attributes supply the headers under which grid views show each property. The level
 * defaults to Unknown when the constructor is not given one.
 */
using System;
using System.ComponentModel;
using DrasaVex.Client.Main.Controller.VerifyKS.Process;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Result
{
    [Serializable]
    public class B2BigDataError
    {
        [DisplayName(@"Графа")]
        public string Count { get; set; }
        [DisplayName(@"Текст ошибки")]
        public string Error { get; set; }
        [DisplayName(@"Раздел")]
        public decimal Section { get; set; }
        [DisplayName(@"Строка")]
        public int Row { get; set; }
        [DisplayName(@"Колонка")]
        public string Column { get; set; }
        [DisplayName(@"Тип ошибки")]
        public ErrorLevelEnum ErrorLevel { get; set; }

        public B2BigDataError(string count, string error, decimal section, int row, string column, ErrorLevelEnum levelError = ErrorLevelEnum.Unknown)
        {
            Count = count;
            Error = error;
            Section = section;
            Row = row;
            Column = column;
            ErrorLevel = levelError;
        }
    }
}
