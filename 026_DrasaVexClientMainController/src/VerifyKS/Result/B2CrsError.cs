/*
 * Serializable record of one CRS rule violation that B2VerifyCrsProcess builds from a sheet and an
 * error array returned by the rules. It also carries the sheet caption and the client number,
 * curator and category. DisplayName attributes give the grid headers, and Propertys and ErrorLevel
 * carry none.
 */
using System;
using DrasaVex.Client.Main.Controller.VerifyKS.Process;
using System.ComponentModel;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Result
{
    [Serializable]
    public class B2CrsError
    {
        /// <summary>
        /// Лист
        /// </summary>
        [DisplayName(@"Лист")]
        public int OrderSheet { get; set; }

        /// <summary>
        /// Лист
        /// </summary>
        [DisplayName(@"Лист")]
        public int Sheet { get; set; }

        /// <summary>
        /// Идентификатор листа
        /// </summary>
        [DisplayName(@"Идентификатор листа")]
        public int SheetId { get; set; }

        [DisplayName(@"Заголовок")]
        public string Caption { get; set; }

        [DisplayName(@"Код ошибки")]
        public string ErrorCode { get; set; }


        /// <summary>
        /// Код и описание ошибки 
        /// </summary>
        [DisplayName(@"Ошибки")]
        public string Error { get; set; }

        [DisplayName(@"Номер клиента")]
        public string ClientNo { get; set; }
        
        [DisplayName(@"Куратор клиента")]
        public string ClientCurator { get; set; }
       
        [DisplayName(@"Категория клиента")]
        public string ClientCategory { get; set; }
        /// <summary>
        /// Признак поля
        /// </summary>
        public string Propertys { get; set; }
        /// <summary>
        /// Filled by the constructor from a string, not passed in as an enum.
        /// </summary>
        public ErrorLevelEnum ErrorLevel { get; set; }
        /// <summary>
        /// ordersheet is the order number within the run (1 for a single-sheet check), and sheetId
        /// is the database id the cells were read by.
        /// </summary>
        public B2CrsError(int ordersheet, int sheet, string codeerror, string error, int sheetId, string propertys, string caption, string no, string cur, string cat, string errorLevel = "4")
        {
            Sheet = sheet;
            Error = error;
            ErrorCode = codeerror;
            OrderSheet = ordersheet;
            SheetId = sheetId;
            Propertys = propertys;
            Caption = caption;
            ClientNo = no;
            ClientCurator = cur;
            ClientCategory = cat;
            // A numeric string such as the default is parsed as the underlying enum value even if
            // no member has it; a string that does not parse leaves level at the enum's default
            // value.
            Enum.TryParse(errorLevel, out ErrorLevelEnum level);
            ErrorLevel = level;
        }
    }
}
