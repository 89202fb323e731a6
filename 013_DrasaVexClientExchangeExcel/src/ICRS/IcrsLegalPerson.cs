/*
 * Builds one Excel report part that shows legal-person account records as a labelled grid. The
 * constructor passes the caption to XLReportPart, adds a heading label, then builds the grid from
 * column definitions and rows. The columns come from columnsCreate. The rows come from the base
 * helper createRows, which is given newB2Row to turn each IcrsLegalPersonInfo into a B2Row. The
 * two lists line up only by position, so columnsCreate and newB2Row each hold 40 entries in the
 * same order: identifier, account data, amounts with currency codes, taxpayer and organisation
 * details, section identifiers, addresses and client attributes. No state is kept between calls;
 * every cell value comes from the record passed in.
 */
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Domain.ICRS.Info;
using System.Collections.Generic;
using XL = DrasaVex.Client.Exchange.Excel.ExcelReport.XLReportPart;

namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    /// <summary>
    /// Регистр 1. Сведения о финансовых счетах, их владельцах и лицах, имеющих право распоряжаться финансовыми счетами, по которым выгодоприобретателями являются владельцы счетов, открытых в отчитывающейся финансовой организации, а также непосредственно об организациях - владельцах счетов.
    /// </summary>
    public class IcrsLegalPerson : XL
    {
        /// <summary>
        /// All content is built in the constructor. When it returns, the label and the populated
        /// grid are already attached to the part. The caption only goes to the base constructor and
        /// is not used in the grid.
        /// </summary>
        public IcrsLegalPerson(string caption)
            : base(caption)
        {
            // This appendControl call comes before the grid's, which fixes the label's place ahead
            // of the grid among the part's controls; swapping the two calls swaps that order.
            appendControl(XL.createLabel("Организации / юридические лица")
            );
            // createRows gets the element type IcrsLegalPersonInfo, the list type
            // IcrsLegalPersonInfoList and newB2Row as a method group. This way the generic helper
            // needs no knowledge of this record's fields, and where the records come from is
            // decided inside that helper, not here. Arguments are evaluated left to right, so the
            // rows are produced before columnsCreate builds a fresh column list for this grid.
            appendControl(XL.createGrid(createRows<IcrsLegalPersonInfo, IcrsLegalPersonInfoList>(newB2Row),
                 columnsCreate()));
        }

        /// <summary>
        /// Returns a new list on each call, holding one column per exported field. Where a field
        /// takes fixed codes, the caption lists the allowed values in parentheses, so a user
        /// filling or reading the sheet sees them in the header. Column i is the header for the
        /// i-th cell built by newB2Row, and neither list refers to the other's entries. A column
        /// added, removed or moved here must therefore be changed at the same index in newB2Row, or
        /// every later header sits over the wrong value.
        /// </summary>
        private List<B2GridColumn> columnsCreate()
        {
            // Forty entries with widths from 50 for short codes up to 500 for the free-text
            // exclusion justification. Each amount column is followed by its currency-code column.
            // For example, the ninth column, the currency code for the account balance, pairs with
            // nfo.AmountRestCurr, the ninth cell in newB2Row. A few captions end in a space, which
            // stays part of the header text.
            return new List<B2GridColumn>()
            {
                new B2GridColumn() { Width = 50, Caption = "Идентификатор" },
                new B2GridColumn() { Width = 50, Caption = "Тип счета (СЧЕТ, ДОГОВОР, NANUM)" },
                new B2GridColumn() { Width = 50, Caption = "Тип номера счета (IBAN, OBAN, ISIN, OSIN, OTHER)" },
                new B2GridColumn() { Width = 100, Caption = "Номер счёта" },
                new B2GridColumn() { Width = 60, Caption = "Дата открытия" },
                new B2GridColumn() { Width = 50, Caption = "Категория договора/счёта (1, 2)" },
                new B2GridColumn() { Width = 50, Caption = "Состояние счёта (Open, ClosedAccount, DormantAccount, UndocumentedAccount)" },
                new B2GridColumn() { Width = 150, Caption = "Остаток средств" },
                new B2GridColumn() { Width = 50, Caption = "Код валюты для остатка на счете" },
                new B2GridColumn() { Width = 150, Caption = "Платежи/поступления на счёт по дивидендам" },
                new B2GridColumn() { Width = 50, Caption = "Код валюты для платежей по дивидендам" },
                new B2GridColumn() { Width = 150, Caption = "Платежи/поступления на счёт по процентам" },
                new B2GridColumn() { Width = 50, Caption = "Код валюты для платежей по процентам" },
                new B2GridColumn() { Width = 150, Caption = "Валовая сумма поступлений/погашений" },
                new B2GridColumn() { Width = 50, Caption = "Код валюты валовой суммы поступлений/погашений " },
                new B2GridColumn() { Width = 150, Caption = "Прочие платежи/поступления на счёт " },
                new B2GridColumn() { Width = 50, Caption ="Код валюты по прочим поступлениям " },
                new B2GridColumn() { Width = 50, Caption = "Тип клиента, для которого предоставлен отчёт  (1 - клиента, 2 - выгодоприобретателя)" },
                new B2GridColumn() { Width = 100, Caption = "ИНН" },
                new B2GridColumn() { Width = 50, Caption = "Код причины непредоставления ИНН (10,11,12)" },
                new B2GridColumn() { Width = 100, Caption = "КПП" },
                new B2GridColumn() { Width = 50, Caption = "Тип организации - владельца счёта (CRS101, CRS102, CRS103)" },
                new B2GridColumn() { Width = 50, Caption = "Тип наименования (OECD206, OECD207)" },
                new B2GridColumn() { Width = 200, Caption = "Наименование на латинице" },
                new B2GridColumn() { Width = 200, Caption = "Сокращенное наименование на русском" },
                new B2GridColumn() { Width = 200, Caption = "Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированный с адресом клиента (1)" },
                new B2GridColumn() { Width = 100, Caption = "Идентификатор счёта в АБС" },
                new B2GridColumn() { Width = 100, Caption = "Идентификатор владельца счёта в АБС" },
                new B2GridColumn() { Width = 300, Caption = "Идентификатор раздела" },
                new B2GridColumn() { Width = 300, Caption = "Идентификатор ранее направленного раздела" },
                new B2GridColumn() { Width = 100, Caption = "Признак изменения данных (для уточняющих отчётов: 2 - данные изменены, 3 - счёт удален)" },
                new B2GridColumn() { Width = 100, Caption ="Результаты запроса клиента" },
                new B2GridColumn() { Width = 100, Caption = "Место инкорпорации в иногосударстве" },
                new B2GridColumn() { Width = 300, Caption = "Адрес головного офиса" },
                new B2GridColumn() { Width = 300, Caption = "Адрес главного управляющего" },
                new B2GridColumn() { Width = 500, Caption = "Обоснование исключения" },
                new B2GridColumn() { Width = 50, Caption = "Признак включения (0, 1)" },
                new B2GridColumn() { Width = 100, Caption = "Номер клиента" },
                new B2GridColumn() { Width = 100, Caption = "Куратор клиента" },
                new B2GridColumn() { Width = 100, Caption = "Категория клиента" },
            };
        }

        /// <summary>
        /// Maps one record to a row of 40 cells in the order of columnsCreate. nfo must not be
        /// null, because every cell reads one of its members. Each XL.createCell call receives the
        /// text, a one-letter code, an alignment and a cell type. Every cell here uses
        /// CellTypeEnum.String, so even the amounts reach the grid as text. The code is "N" for the
        /// five amounts and ClientType, and "S" for all other fields. This includes numeric-looking
        /// fields such as Category, ChangeSign and InclusionSign.
        /// </summary>
        protected B2Row newB2Row(IcrsLegalPersonInfo nfo)
        {
            // Members that are not strings are turned into text before they reach createCell.
            // OpenDate goes through the base helper dtToString, so its format is set there. The
            // other non-string members use parameterless ToString(), which for numeric types
            // follows the current culture. A balance of 1234.5 may therefore appear as "1234,5"
            // under a Russian culture. String members such as Inn, Kpp, the identifiers and the
            // addresses are passed unchanged. Alignment is set per cell: amounts and ClientType
            // are left-aligned, while their currency codes and most code fields are right-aligned.
            return new B2Row()
            {
                Columns = new List<B2Cell>()
                {
                    XL.createCell(nfo.Id.ToString(),
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Center,
                         DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AccountType,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AccountNoType,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AccountNo,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(dtToString(nfo.OpenDate),
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.Category.ToString(),
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AccountState,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountRest.ToString(),
                        "N",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountRestCurr,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountDiv.ToString(),
                        "N",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountDivCurr,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountInt.ToString(),
                        "N",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountIntCurr,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountTotal.ToString(),
                        "N",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountTotalCurr,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountOthers.ToString(),
                        "N",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AmountOthersCurr,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.ClientType.ToString(),
                        "N",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.Inn,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.ReasonNoInn,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.Kpp,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.OrganizationType,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Right,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.NameOrgType,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.NameOrgLat,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.NameOrgCyr,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.ConfirmDiffCountryCode.ToString(),
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.AccountAbsId,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.LegalPersonAbsId,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.DocRefId,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.CorrDocRefId,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.ChangeSign.ToString(),
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.QueryResult,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                     XL.createCell(nfo.PlaceIncorporation,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                     XL.createCell(nfo.MainOfficeAddress,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                     XL.createCell(nfo.BossAddress,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.JustForExclusion,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.InclusionSign.ToString(),
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.ClientNo,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.ClientCurator,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                    XL.createCell(nfo.ClientCategory,
                        "S",
                        DrasaVex.Client.Main.ViewModel.Enums.CellAlignmentEnum.Left,
                        DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.String),
                }
            };
        }
    }
}
