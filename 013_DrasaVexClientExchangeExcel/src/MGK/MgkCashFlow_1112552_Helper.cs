using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using RENBERIO.SysLib;
using Path = System.IO.Path;
using System.IO;

namespace DrasaVex.Client.Exchange.Excel.MGK
{
    /// <summary>
    /// Helper для шаблонов "1112552" (https://www.cbr.ru/analytics/bank_sector/Sved-svod/)
    /// </summary>
    public class MgkCashFlow_1112552_Helper : xlSheetDescriptor
    {
        /// <summary>
        /// представление значений констант макросов, в документации есть таблица
        /// </summary>
        protected internal const string c1039Common = "Общие сведения";
        /// <summary>
        /// Each c1039 caption pairs by position with the cMgk sheet name and cTag value of the same
        /// group; the three lists and the arrays built from them must stay in the same order.
        /// </summary>
        protected internal const string c1039Reseds = "Сведения о резидентах";
        protected internal const string c1039NonReseds = "Сведения о нерезидентах";
        protected internal const string c1039P11 = "Раздел 1.Подраздел 1.1";
        protected internal const string c1039P12 = "Раздел 1.Подраздел 1.2.";
        protected internal const string c1039P13 = "Раздел 1.Подраздел 1.3.";

        /// <summary>
        /// Tab captions for the two sections of part 2, in the same position as cMgkP21 and
        /// cMgkP22.
        /// </summary>
        protected internal const string c1039P21 = "Раздел 2.Подраздел 2.1";
        protected internal const string c1039P22 = "Раздел 2.Подраздел 2.2";

        /// <summary>
        /// Sheet names exactly as they appear in the workbook; renaming one here without renaming
        /// the sheet breaks lookup of that sheet.
        /// </summary>
        protected internal const string cMgkCommon = "Общие";
        protected internal const string cMgkRes = "Резиденты";
        protected internal const string cMgkNonRes = "Нерезиденты";
        protected internal const string cMgkP11 = "Р1.1";
        protected internal const string cMgkP12 = "Р1.2";
        protected internal const string cMgkP13 = "Р1.3";
        protected internal const string cMgkP21 = "Р2.1";
        protected internal const string cMgkP22 = "Р2.2";

        /// <summary>
        /// Tags run 1 to 8 in the same order as the sheet names, and match the tag strings passed
        /// to each sheetDescriptor in the static constructor.
        /// </summary>
        protected internal const int cTagCommon = 1;
        protected internal const int cTagRes = 2;
        protected internal const int cTagNonRes = 3;
        protected internal const int cTagP11 = 4;
        protected internal const int cTagP12 = 5;
        protected internal const int cTagP13 = 6;
        protected internal const int cTagP21 = 7;
        protected internal const int cTagP22 = 8;

        /// <summary>
        /// Filled once by the static constructor and shared by every instance; index i of
        /// shDescriptors, tabNames and xlSheetNames describes the same sheet.
        /// </summary>
        public static sheetDescriptor[] shDescriptors;
        public static string[] tabNames;
        public static string[] xlSheetNames;

        /// <summary>
        /// The general-data sheet is laid out as a form, so each field has a fixed cell address
        /// (column and row) instead of a bare column letter.
        /// </summary>
        protected internal static ColRefDBType[] getCommon()
        {
            var columns = new[]
            {
                crt("B4", "600001000002"), // Номер МГК
                crt("B6", "600000500002"), // Период, за который составлен документ
                crt("B7", "600000900002"), // Признак актуальности
                crt("B8", "600000600002"), // Код ТОСБ Учреждения Банка России
                crt("B9", "600001400002"), // Порядковый номер периода за год
                crt("B10", "600001200002"), // Отчетный год
                crt("B11", "600001300002"), // Дата составления отчета: ДАТА (Дата по состоянию на)
                crt("B12", "600092100002"), // Состоит на у/у в НО: КПП 
                crt("B13", "600060000002"), // Налоговый агент
            };
            return (columns);
        }

        /// <summary>
        /// Column letters only: each row of the residents sheet from its first data row holds one
        /// record.
        /// </summary>
        protected internal static ColRefDBType[] getResidents()
        {
            var columns = new[]
            {
                crt("A", "050000400001"), // Номер сформированной суммы
                crt("B", "050000400002"), // Сумма приходов
            };
            return (columns);
        }

        protected internal static ColRefDBType[] getNonResidents()
        {
            var columns = new[]
            {
                crt("A", "060000400001"), // Номер сформированной суммы
                crt("B", "060000400002"), // Сумма приходов
                crt("C", "060000400003"), // Сумма расходов
            };
            return (columns);
        }

        /// <summary>
        /// The "d" flag marks date columns and "n" numeric columns; unflagged columns pass through
        /// as plain values.
        /// </summary>
        protected internal static ColRefDBType[] getP11()
        {
            var columns = new ColRefDBType[]
            {
                crt("A", "700000200002", "", "d"), // Дата сведений об операции
                crt("B", "700000700002", "", "d"), // Дата совершения операции
                crt("C", "700001500002"), // Тип документа
                crt("D", "700002200002"), // Код страны резиденства клиента – юридического лица
                crt("E", "700002300002"), // ИНН клиента - юридического лица
                crt("F", "700002400002"), // Наименование клиента - юридического лица
                crt("G", "700002500002"), // Код страны резиденства клиента - физического лица
                crt("H", "700002600002"), // ИНН клиента - физического лица
                crt("I", "700002700002"), // Фамилия клиента – физического лица
                crt("J", "700002800002"), // Имя клиента – физического лица
                crt("K", "700002900002"), // Отчество клиента – физического лица
                crt("L", "700003000002"), // Тип клиента – физического лица
                crt("M", "700003100002"), // Код статуса плательщика страховых взносов - физического лица
                crt("N", "700000400002"), // Дата зачисления денежных средств
                crt("O", "700000500002"), // Номер расчетного (лицевого, текущего) счета плательщика
                crt("P", "700001000002"), // Код страны плательщика
                crt("Q", "700000600002"), // Плательщик - резидент
                crt("R", "700000800002"), // Плательщик - ИНН юрлица
                crt("S", "700000900002"), // Плательщик - ИНН физического лица, являющегося резидентом РФ
                crt("T", "700001300002", "", "d"), // Начало периода трудовой деятельности в связи с которой получены денежные средства на территории иностранного государства
                crt("U", "700001400002", "", "d"), // Окончание периода трудовой деятельности, в связи с которой получены денежные средства на территории иностранного государства
                crt("V", "700001600002", "", "d"), // Дата совершения операции в иностранной валюте в валюте РФ
                crt("W", "700001700002"), // Сумма совершения операции в иностранной валюте в валюте РФ
            };
            return (columns);
        }

        /// <summary>
        /// Columns G and L are each mapped twice, so one cell carries both a securities field and a
        /// precious-metals field; removing a duplicate drops one of those fields from the exchange.
        /// </summary>
        protected internal static ColRefDBType[] getP_1_2()
        {
            var columns = new ColRefDBType[]
            {
                crt("A", "010002600002"), // Тип операции
                crt("B", "010000100002"), // Тип документа
                crt("C", "010000300002", "", "n"), // Сумма по операции
                crt("D", "010000500002", "", "n"), // сумма денег в валюте операции
                crt("E", "010000600002", "", "n"), // сумма денег
                crt("F", "010000400002", "", "n"), // валюта операции
                crt("G", "010000900001"), // Вид бездокументарных ценных бумаг
                crt("H", "010000900002", "", "n"), // Количество бездокументарных ценных бумаг
                crt("G", "010001600001"), 
                crt("I", "010001600002"), // Вид ценных бумаг
                crt("J", "010001600003", "", "n"), // Количество ценных бумаг
                crt("K", "010001600004", "", "n"), // Цена одной бездокументарной ценной бумаги
                crt("L", "010001200001"), 
                crt("M", "010001200002", "", "n"), // Количество драгоценных металлов
                crt("L", "010001900001"), 
                crt("N", "010001900002"), // Вид драгоценных металлов
                crt("O", "010001900003", "", "n"), // Количество драгоценных камней
            };
            return (columns);
        }

        protected internal static ColRefDBType[] getP_1_3()
        {
            var columns = new ColRefDBType[]
            {
                crt("A", "020002200002"), // Тип операции
                crt("B", "020000100002"), // Тип документа
                crt("C", "020000300002", "", "n"), // Сумма по операции
                crt("D", "020000500002", "", "n"), // сумма денег в валюте операции
                crt("E", "020000600002", "", "n"), // сумма денег
                crt("F", "020000400002", "", "n"), // валюта операции
                crt("G", "020001000002"), // код вида выплаты
                crt("H", "020001100002"), // дата взноса
                crt("I", "020001200002"), // цель взноса
                crt("J", "020001300002"), // сумма взноса на накопительную часть трудовой пенсии
                crt("K", "020001400002"), // сумма взноса на финансирование дополнительных страховых взносов на накопительную часть
                crt("L", "020001500002"), // сумма взноса на обязательное пенсионное страхование
            };
            return (columns);
        }

        protected internal static ColRefDBType[] getP_2_1()
        {
            var columns = new ColRefDBType[]
            {
                crt("A", "030000200002", "", "d"), // Дата сведений об операции
                crt("B", "030000700002", "", "d"), // Дата совершения операции
                crt("C", "030001500002"), // Тип документа
                crt("D", "030000400002"), // Код страны резиденства клиента – юридического лица
                crt("E", "030000500002"), // ИНН клиента - юридического лица
                crt("F", "030001000002"), // Наименование клиента - юридического лица
                crt("G", "030000600002"), // Код страны резиденства клиента - физического лица
                crt("H", "030000800002"), // ИНН клиента - физического лица
                crt("I", "030000900002"), // Фамилия клиента – физического лица
                crt("J", "030001400002", "", "d"), // Окончание периода трудовой деятельности, в связи с которой получены денежные средства на территории иностранного государства
                crt("K", "030001600002", "", "d"), // Дата совершения операции в иностранной валюте в валюте РФ
            };
            return (columns);
        }

        /// <summary>
        /// Codes ending in 0001 hold the kind of the security or metal, and the matching 0002 code
        /// holds its quantity in the next column.
        /// </summary>
        protected internal static ColRefDBType[] getP_2_2()
        {
            var columns = new ColRefDBType[]
            {
                crt("A", "040002000002"), // Тип операции
                crt("B", "040000100002"), // Тип документа
                crt("C", "040000300002", "", "n"), // Сумма по операции
                crt("D", "040000500002", "", "n"), // сумма денег в валюте операции
                crt("E", "040000600002", "", "n"), // сумма денег
                crt("F", "040000400002", "", "n"), // валюта операции
                crt("G", "040000900001"), 
                crt("H", "040000900002", "", "n"), // Количество бездокументарных ценных бумаг
                crt("I", "040001200001"), 
                crt("J", "040001200002", "", "n"), // Количество драгоценных металлов
            };
            return (columns);
        }

        /// <summary>
        /// Holds no per-instance state; all sheet data lives in the static arrays.
        /// </summary>
        public MgkCashFlow_1112552_Helper()
        {
        }

        /// <summary>
        /// The numbers 4, 6 and 7 are first data rows: the common, residents and non-residents
        /// sheets start at row 4, sections 1.x at row 6, sections 2.x at row 7. Only the common
        /// sheet has a last row, 13, matching B13 in getCommon, while 0 leaves the row count open.
        /// </summary>
        static MgkCashFlow_1112552_Helper()
        {
            shDescriptors = new List<sheetDescriptor>
            {
                new sheetDescriptor(cMgkCommon, 'A', 4, 13, 1.ToString()),
                new sheetDescriptor(cMgkRes, 'A', 4, 0, 2.ToString()),
                new sheetDescriptor(cMgkNonRes, 'A', 4, 0, 3.ToString()),
                new sheetDescriptor(cMgkP11, 'A', 6, 0, 4.ToString()),
                new sheetDescriptor(cMgkP12, 'A', 6, 0, 5.ToString()),
                new sheetDescriptor(cMgkP13, 'A', 6, 0, 6.ToString()),
                new sheetDescriptor(cMgkP21, 'A', 7, 0, 7.ToString()),
                new sheetDescriptor(cMgkP22, 'A', 7, 0, 8.ToString())
            }.ToArray();

            // The order must match shDescriptors so the tab caption and the sheet descriptor share
            // an index.
            tabNames = new[]
            {
                c1039Common,
                c1039Reseds,
                c1039NonReseds,
                c1039P11,
                c1039P12,
                c1039P13,
                c1039P21,
                c1039P22,
            };
            // Same order again; a sheet added to one array must be added at the same position in
            // all three.
            xlSheetNames = new[] // листы и их теги в экселе
            { 
                cMgkCommon,
                cMgkRes,
                cMgkNonRes,
                cMgkP11,
                cMgkP12,
                cMgkP13,
                cMgkP21,
                cMgkP22,
            };
        }
    }
}
