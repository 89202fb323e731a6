/*
 * Shows account data grouped by type as a labelled grid. The constructor passes newB2Row to
 * createRows as the converter for each record and pairs the rows with the five headers from
 * columnsCreate.
 */
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Domain.ICRS.Info;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    public class FatcaGroupTypeAccount : XLReportPart
    {
        public FatcaGroupTypeAccount(string caption) : base(caption)
        {
            appendControl(createLabel("Сгруппированные по типам данные по счетам"));
            appendControl(createGrid(createRows<IFatcaGroupTypeAccountInfo, IFatcaGroupTypeAccountInfoList>(newB2Row), columnsCreate()));
        }

        /// <summary>
        /// Cells follow the header order: group type, account count, payment total, balance total,
        /// currency. Counts and sums go through ToString into string cells, so the grid holds text
        /// rather than numbers. Amounts are right-aligned and the count is left-aligned.
        /// </summary>
        protected B2Row newB2Row(IFatcaGroupTypeAccountInfo nfo)
        {
            var rtype = new B2Row
            {
                Columns = new List<B2Cell>
                {
                    createCell(nfo.GroupType, "S", CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.AccountCount.ToString(), "S", CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.AmountTotal.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String),
                    createCell(nfo.AmountBalance.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String),
                    createCell(nfo.CurrencyCode, "S", CellAlignmentEnum.Left, CellTypeEnum.String)
                }
            };

            return rtype;
        }

        private List<B2GridColumn> columnsCreate()
        {
            var rtype = new List<B2GridColumn> {
                new B2GridColumn{Width = 100,Caption="Тип группировки"}
                , new B2GridColumn{Width = 100,Caption="Количество счетов"}
                , new B2GridColumn{Width = 100,Caption="Агрегированная сумма платежей"}
                , new B2GridColumn{Width = 100,Caption="Агрегированная сумма баланса"}
                , new B2GridColumn{Width = 100,Caption="Код валюты"}
            };

            return rtype;
        }
    }
}
