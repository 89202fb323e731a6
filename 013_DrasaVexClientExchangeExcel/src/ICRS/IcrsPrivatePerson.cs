/*
 * Builds one report section for private persons: a caption label followed by a grid with one row
 * per IcrsPrivatePersonInfo record. The constructor hands the base class two things: the column
 * set from columnsCreate, and newB2Row as the factory that turns each record into a row. Columns
 * and cells match only by position, so both lists hold 43 entries in the same order. Adding,
 * removing or reordering a field means changing both lists together.
 */
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Domain.ICRS.Info;
using System.Collections.Generic;

namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    /// <summary>
    /// A report part whose content is built entirely in its constructor. After construction it
    /// holds no state of its own beyond what the base class keeps.
    /// </summary>
    public class IcrsPrivatePerson : ExcelReport.XLReportPart
    {
        /// <summary>
        /// The caption goes to the base class. The controls are then appended in a fixed order, the
        /// label first and the grid second.
        /// </summary>
        public IcrsPrivatePerson(string caption)
            : base(caption)
        {
            appendControl(createLabel("Физические лица"));
            // createRows gets newB2Row as a method group, which it uses as the per-record factory.
            // Its type arguments tie the record type to its list type. columnsCreate is called
            // here, once per part.
            appendControl(
                        createGrid(createRows<IcrsPrivatePersonInfo, IcrsPrivatePersonInfoList>(newB2Row),
                                    columnsCreate())

                      );
        }
        /// <summary>
        /// Набор колонок для грида 
        /// </summary>
        private List<B2GridColumn> columnsCreate()
        {
            // Widths are per column. Several captions list the allowed code values in brackets,
            // such as account states or the 1/2 client type. Each entry's index must equal the
            // index of the cell that newB2Row builds for it. For example, entry 8, the balance,
            // sits above cell 8, AmountRest, and entry 9, its currency code, sits above cell 9,
            // AmountRestCurr.
            List<B2GridColumn> cols = new List<B2GridColumn>()
            {
                new B2GridColumn() { Width = 50, Caption = "Идентификатор"},
                new B2GridColumn() { Width = 50, Caption = "Тип счета (счет или его аналог) (СЧЁТ, ДОГОВОР, NANUM)"},
                new B2GridColumn() { Width = 50, Caption = "Тип номера счёта или его аналога (IBAN, OBAN, ISIN, OSIN, OTHER)"},
                new B2GridColumn() { Width = 150, Caption = "Номер счёта"},
                new B2GridColumn() { Width = 80, Caption = "Дата открытия"},
                new B2GridColumn() { Width = 50, Caption = "Категория договора/счёта (1, 2)"},
                new B2GridColumn() { Width = 50, Caption = "Состояние счёта  (Open, ClosedAccount, DormantAccount, UndocumentedAccount)"},
                new B2GridColumn() { Width = 150, Caption = "Остаток средств"},
                new B2GridColumn() { Width = 50, Caption = "Код валюты для остатка"},
                new B2GridColumn() { Width = 150, Caption = "Платежи/поступления на счёт по дивидендам"},
                new B2GridColumn() { Width = 50, Caption = "Код валюты для платежей по дивидендам"},
                new B2GridColumn() { Width = 150, Caption = "Платежи/поступления на счёт по процентам"},
                new B2GridColumn() { Width = 50, Caption = "Код валюты для платежей по процентам"},
                new B2GridColumn() { Width = 150, Caption = "Валовая сумма поступлений/погашений"},
                new B2GridColumn() { Width = 50, Caption = "Код валюты валовой суммы поступлений/погашений "},
                new B2GridColumn() { Width = 150, Caption = "Прочие платежи/поступления на счёт "},
                new B2GridColumn() { Width = 50, Caption = "Код валюты по прочим поступлениям "},
                new B2GridColumn() { Width = 50, Caption = "Тип клиента, для которого предоставлен отчёт (1 - клиента, 2 - выгодоприобретателя)"},
                new B2GridColumn() { Width = 100, Caption = "ИНН"},
                new B2GridColumn() { Width = 50, Caption = "Код причины непредоставления ИНН (11,12,13)"},
                new B2GridColumn() { Width = 50, Caption = "Тип наименования (OECD202, OECD203, OECD204, OECD205, OECD208)"},
                new B2GridColumn() { Width = 200, Caption = "Имя владельца на латинице"},
                new B2GridColumn() { Width = 200, Caption = "Имя владельца на русском"},
                new B2GridColumn() { Width = 500, Caption = "Дата и место рождения (Дата рождения, Город, Район города, Код страны, или Прежнее название страны)  "},
                new B2GridColumn() { Width = 50, Caption = "Код причины непредоставления даты и места рождения (20)"},
                new B2GridColumn() { Width = 50, Caption = "Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированный с адресом клиента (1)"},
                new B2GridColumn() { Width = 300, Caption = "Идентификатор счёта в АБС "},
                new B2GridColumn() { Width = 300, Caption = "Идентификатор владельца счёта в АБС"},
                new B2GridColumn() { Width = 300, Caption = "Идентификатор раздела"},
                new B2GridColumn() { Width = 300, Caption = "Идентификатор ранее направленного раздела"},
                new B2GridColumn() { Width = 50, Caption = "Признак изменения данных (для уточняющих отчётов: 2 - данные изменены, 3 - счёт удален)"},
                new B2GridColumn() { Width = 200, Caption = "Результаты запроса клиента"},
                new B2GridColumn() { Width = 200, Caption = "Описание причины непредоставления информации о владельце договора"},
                new B2GridColumn() { Width = 500, Caption = "Тип идентификатора физлица"},
                new B2GridColumn() { Width = 150, Caption = "Телефон в иногосударстве"},
                new B2GridColumn() { Width = 200, Caption = "Постоянное поручение на перечисление средств"},
                new B2GridColumn() { Width = 200, Caption = "Доверенность"},
                new B2GridColumn() { Width = 300, Caption = "Адрес до востребования"},
                new B2GridColumn() { Width = 300, Caption = "Обоснование исключения"},
                new B2GridColumn() { Width = 50, Caption = "Признак включения (0, 1)"},
                new B2GridColumn() { Width = 100, Caption = "Номер клиента"},
                new B2GridColumn() { Width = 100, Caption = "Куратор клиента"},
                new B2GridColumn() { Width = 100, Caption = "Категория клиента"}
            };
            // A new list is built on every call, so callers may change it without affecting other
            // grids.
            return cols;
        }


        /// <summary>
        /// Builds one row from one record by mapping each field to a single cell. Each cell is
        /// tagged with a type code: the five amounts (balance, dividends, interest, gross total,
        /// others) are tagged N, and every other cell is tagged S, including the Id. Only some
        /// cells pass an explicit alignment: the Id is right-aligned and most code-like fields are
        /// centred. Free-text fields such as the names, the INN and the bank-system identifiers
        /// pass no alignment argument.
        /// </summary>
        protected B2Row newB2Row(IcrsPrivatePersonInfo nfo)
        {
            // Non-string fields, such as the Id, the amounts, Category, ClientType,
            // ConfirmDiffCountryCode, ChangeSign and InclusionSign, are turned to text with
            // ToString. OpenDate alone goes through dtToString. The cell order mirrors
            // columnsCreate entry by entry, so cell 40, InclusionSign, lands under the "Признак
            // включения (0, 1)" column.
            return new B2Row()
            {
                Columns = new List<B2Cell>(){
               createCell(nfo.Id.ToString(), "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Right),
               createCell(nfo.AccountType, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AccountNoType, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AccountNo, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(dtToString(nfo.OpenDate), "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.Category.ToString(), "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AccountState, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AmountRest.ToString(), "N"),
               createCell(nfo.AmountRestCurr, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AmountDiv.ToString(), "N"),
               createCell(nfo.AmountDivCurr, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AmountInt.ToString(), "N"),
               createCell(nfo.AmountIntCurr, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AmountTotal.ToString(), "N"),
               createCell(nfo.AmountTotalCurr, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AmountOthers.ToString(), "N"),
               createCell(nfo.AmountOthersCurr, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.ClientType.ToString(), "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.Inn, "S"),
               createCell(nfo.ReasonNoInn, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.NamePersonType, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.NamePersonLat, "S"),
               createCell(nfo.NamePersonCyr, "S"),
               createCell(nfo.BirthDatePlace, "S"),
               createCell(nfo.ReasonNoBirthDatePlace, "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.ConfirmDiffCountryCode.ToString(), "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.AccountAbsId, "S"),
               createCell(nfo.LegalPersonAbsId, "S"),
               createCell(nfo.DocRefId, "S"),
               createCell(nfo.CorrDocRefId, "S"),
               createCell(nfo.ChangeSign.ToString(), "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.QueryResult, "S"),
               createCell(nfo.ReasonNoContractHolder, "S"),
               createCell(nfo.IdType, "S"),
               createCell(nfo.ForeighPhone, "S"),
               createCell(nfo.StandingOrder, "S"),
               createCell(nfo.Warrant, "S"),
               createCell(nfo.AddressPostRestante, "S"),
               createCell(nfo.JustForExclusion, "S"),
               createCell(nfo.InclusionSign.ToString(), "S", Client.Main.ViewModel.Enums.CellAlignmentEnum.Center),
               createCell(nfo.ClientNo, "S"),
               createCell(nfo.ClientCurator, "S"),
               createCell(nfo.ClientCategory, "S")
               }
            };
        }
    }
}
