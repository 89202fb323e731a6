/*
 * Checks one row of the report and returns its warning messages, or an empty list if nothing
 * fires. The row is loaded into the shared _listOneRow field. Columns are then read into a
 * dictionary keyed by the indexes in ListConformity_34_1078. The rules run only when the report
 * period ends on 31 December: a zero rate must leave columns 7 and 8 empty, column 5 must fall on
 * 31.12, and column 8 must match the payment deadline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public partial class B2BDVerifyRow
    {
        public List<string> Verify_Ino_34_2026(int rowId, int rowNum)
        {
            List<string> listLog = new List<string>();
            // A row with no cells, or with only blank cells, skips every check.
            _listOneRow = GetRow(rowId);
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
                return listLog;

            string rowName = GetRowName(rowNum);

            Dictionary<int, string> dict = new Dictionary<int, string>();
            foreach (var key in B2BaseFunctions.ListConformity_34_1078)
            {
                // Null column values become "", so the tests below never see null. Keys 5 to 8
                // must be in the conformity list, or the lookups below throw KeyNotFoundException.
                dict[key.Key] = GetColValue(key.Value) ?? "";
            }

            DateTime stavka_050, datePayment, dateTax;
            if (_rp.PeriodEnd.ToString("dd.MM") == "31.12")  // Если Период Конец = «31.12»
            {
                // This uses IsZeroValue, the same zero test as the deadline check below, so any
                // written form of a zero rate gets these warnings; a blank rate gets none.
                if (!string.IsNullOrWhiteSpace(dict[6]) && Main.Controller.Bindings.B2KeyBindingContainer.IsZeroValue(dict[6]))  // Если Ставка налога 050 = 0, то
                {
                    if (!string.IsNullOrWhiteSpace(dict[7])) // если графа 060 «Сумма налога (в рублях)» заполнена, то
                        listLog.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_34_1078[7], "<152> - Если Ставка налога стр.050 = 0, то стр.060 \"Cумма налога (в рублях)\" не заполняется", rowNum, 0, 0, ErrorLevelEnum.Warning));
                    if (!string.IsNullOrWhiteSpace(dict[8])) // если графа 070 «Срок уплаты налога в бюджет» заполнена, то
                        listLog.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_34_1078[8], "<153> - Если Ставка налога стр.050 = 0, то стр.060 \"Срок уплаты налога в бюджет\" не заполняется", rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
                // Text in column 5 that is not a date is skipped silently. For example, 30.12.2025
                // parses and warns.
                if (DateTime.TryParse(dict[5], out stavka_050))
                {
                    if (stavka_050.ToString("dd.MM") != "31.12")
                        listLog.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_34_1078[5], "<154> - По стр.040 указывается последний день календарного года, в котором совершена сделка.", rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
                // The deadline check needs a rate that is not zero and a column 8 that parses as a
                // date.
                if (!Main.Controller.Bindings.B2KeyBindingContainer.IsZeroValue(dict[6]) && DateTime.TryParse(dict[8], out datePayment))
                {
                    // Example: for a period ending 31.12.2025, dateTax is whatever GetNextWorkDay
                    // returns for 28.03.2026.
                    dateTax = Domain.WorkDays.WorkDays.GetNextWorkDay(new DateTime(_rp.PeriodEnd.Year + 1, 3, 28));
                    DateTime workDay = datePayment;
                    // Any date from 27 to 30 March of the following year counts as meeting the
                    // deadline.
                    if (datePayment == new DateTime(_rp.PeriodEnd.Year + 1, 3, 27) || datePayment == new DateTime(_rp.PeriodEnd.Year + 1, 3, 28) || datePayment == new DateTime(_rp.PeriodEnd.Year + 1, 3, 29) || datePayment == new DateTime(_rp.PeriodEnd.Year + 1, 3, 30))
                    {
                        workDay = dateTax;
                    }
                    // Any other date warns unless it equals dateTax exactly. For example,
                    // 31.03.2026 warns unless GetNextWorkDay returned that day.
                    if (workDay != dateTax)
                    {
                        listLog.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_34_1078[8], "<155> - По стр.070 указывается дата предельного срока уплаты налога – 28 марта, года следующего за налоговым периодом.", rowNum, 0, 0, ErrorLevelEnum.Warning));
                    }
                }
            }
            return listLog;
        }
    }
}
