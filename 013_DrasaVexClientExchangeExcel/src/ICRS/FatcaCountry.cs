/*
 * Shows the subject's tax residence countries as a labelled grid. The constructor passes newB2Row
 * to createRows as the per-record converter and pairs the rows with the headers from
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
    public class FatcaCountry : XLReportPart
    {
        public FatcaCountry(string caption) : base(caption)
        {
            appendControl(createLabel("Страны налогового резидентства субъекта"));
            appendControl(createGrid(createRows<IFatcaCountryInfo, IFatcaCountryInfoList>(newB2Row), columnsCreate()));
        }

        /// <summary>
        /// Emits three string cells in the same order as the headers in columnsCreate: record id,
        /// subject id and country code. Keep both lists in step when adding columns.
        /// </summary>
        protected B2Row newB2Row(IFatcaCountryInfo nfo)
        {
            var rtype = new B2Row
            {
                Columns = new List<B2Cell>
                {
                    createCell(nfo.Id.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String),
                    createCell(nfo.SubjectId.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String),
                    createCell(nfo.CountryCode, "S", CellAlignmentEnum.Left, CellTypeEnum.String)
                }
            };

            return rtype;
        }

        private List<B2GridColumn> columnsCreate()
        {
            var rtype = new List<B2GridColumn> {
                new B2GridColumn{Width = 100,Caption="Идентификатор"}
                , new B2GridColumn{Width = 100,Caption="Ссылка на субъекта"}
                , new B2GridColumn{Width = 100,Caption="Код страны"}
            };

            return rtype;
        }
    }
}
