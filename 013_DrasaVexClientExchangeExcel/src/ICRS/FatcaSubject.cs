namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    #region Using

    using System.Collections.Generic;
    using System.Linq;
    using DrasaVex.Domain.ICRS.Info;
    using DrasaVex.Client.Main.ViewModel.DataGridSource;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using B2Cell = DrasaVex.Client.Main.ViewModel.DataGridSource.B2Cell;
    using DataGrid = DrasaVex.Client.Main.ViewModel.DataGrid;
    using ExcelReport;

    #endregion
    
    /// <summary>
    /// Держатели счетов (субъекты)
    /// </summary>
    public class FatcaSubject : XLReportPart
    {
        /// <summary>
        /// The caption is passed to the base part, and the title text below is shown above the
        /// grid.
        /// </summary>
        public FatcaSubject(string caption)
            : base(caption)
        {
            appendControl(createLabel("Держатели счетов (субъекты)"));
            // The label goes first so the title sits above the grid. Each IFatcaSubjectInfo in the
            // list becomes one row through newB2Row.
            appendControl(createGrid(createRows<IFatcaSubjectInfo, IFatcaSubjectInfoList>(newB2Row), columnsCreate()));
        }

        /// <summary>
        /// Numbers, amounts and the closing sign are turned into text with ToString, and dates with
        /// dtToString, so every cell has the Text type. Amounts are right-aligned so their digits
        /// line up.
        /// </summary>
        protected B2Row newB2Row(IFatcaSubjectInfo nfo)
        {
            // Each cell is written in the same position as its column in columnsCreate, so adding,
            // removing or reordering a cell here requires the same change there. Otherwise values
            // end up under the wrong caption.
            return new B2Row()
            {
                Columns = new List<B2Cell>()
                {
                    createCell(nfo.Id.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"A",
                    createCell(nfo.ReceiverType, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"B",
                    createCell(nfo.OrganizationType, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"C",
                    createCell(nfo.NameType, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"D",
                    createCell(nfo.ReceiverName, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"E",
                    createCell(nfo.BirtDatePlace, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"F",
                    createCell(nfoTinCodes(nfo), "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"G",
                    createCell(nfoTinCountries(nfo), "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"H",
                    createCell(nfo.AddressType, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"I",
                    createCell(nfo.AddressCountry, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"J",
                    createCell(nfo.AddressFix, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"K",
                    createCell(nfo.AddressFixFree, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"L",
                    createCell(nfo.AddressFree, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"M",
                    createCell(nfo.ClosedSign.ToString(), "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"N",
                    createCell(nfo.AccountNo, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"O",
                    createCell(nfo.AmountRest.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"P",
                    createCell(nfo.AmountDiv.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"Q",
                    createCell(nfo.AmountInt.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"R",
                    createCell(nfo.AmountTotal.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"S",
                    createCell(nfo.AmountOthers.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"T",
                    createCell(nfo.CurrencyCode, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"U",
                    createCell(dtToString(nfo.OpenDate), "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"V",
                    createCell(dtToString(nfo.CloseDate), "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"W",
                    createCell(nfo.IdentificationReason, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"X",
                    createCell(dtToString(nfo.DateConsent), "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"Y",
                    createCell(nfo.ContractDetails, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"Z",
                    createCell(nfo.ClientNo, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"AA",
                    createCell(nfo.ClientCurator, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"AB",
                    createCell(nfo.ClientCategory, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"AC"
                }
            };

            //Для поля «TinInfos» в Excel нужно добавить две колонки («TinCode» и «TinCountry»), в которых указать соответствующие значения, разделённые точкой с запятой.
        }

        //О	Id	Идентификатор	Числовое
        //О	ReceiverType	Тип держателя счета (получателя выплат) individual/ organisation	Строка
        //Д	OrganizationType	Тип организации держателя счета / получателя выплат (только для организаций)	Строка
        //Д	NameType	Тип имени / тип наименования (строка)	Строка
        //О	ReceiverName	Наименование организации или имя держателя счета или получателя выплат (Имя/Отчество/ Префикс имени/  Фамилия)	Строка
        //Д	BirtDatePlace	Дата и место рождения  (Год-Месяц-День/Город/РайонГорода/КодСтраны в соответствии с ISO 3166-1 alpha-2)	Строка
        //Д	TinCode	Идентификационный номер	Строка
        //Д	TinCountry	Код страны	Строка
        //О	AddressType	Вид адреса	Строка
        //О	AddressCountry	Код страны адреса	Строка
        //О	AddressFix	Адрес в фиксированном формате (Улица, Номер дома, Номер квартиры/офиса, Этаж, Район/Регион, А/я, Почтовый индекс, Город, Край/Республика)	Строка
        //Д	AddressFixFree	Дополнение к адресу в фиксированном формате	Строка
        //Д	AddressFree	Адрес в произвольном формате	Строка
        //О	ClosedSign	Признак закрытия счёта	Числовое
        //О	AccountNo	Номер счёта	Строка
        //О	AmountRest	Баланс по счёту	Десятичное
        //Д	AmountDiv	Платежи/поступления на счёт по дивидендам	Десятичное
        //Д	AmountInt	Платежи/поступления на счёт по процентам	Десятичное
        //Д	AmountTotal	Валовая сумма поступлений/погашений	Десятичное
        //Д	AmountOthers	Прочие платежи/поступления на счёт	Десятичное
        //О	CurrencyCode	Код валюты	Строка
        //Д	OpenDate	Дата открытия счета/договора	Дата
        //Д	CloseDate	Дата закрытия счета/договора	Дата
        //Д	IdentificationReason	Основания идентификации лица в качестве клиента - иностранного налогоплательщика	Числовое
        //Д	DateConsent	Дата получения согласия на передачу информации в иностранный налоговый орган	Дата
        //Д	ContractDetails	Сведения о договоре обслуживания с организацией финансового рынка (номер , дата)	Строка
        //Д	ClientNo	Номер клиента	Строка
        //Д	ClientCurator	Куратор клиента	Строка
        //Д	ClientCategory	Категория клиента	Строка

        private string nfoTinCodes(IFatcaSubjectInfo nfo)
        {
            // One column holds every tax identifier, joined by ";". For example, two entries give
            // "123;456". A null record or null TinInfos gives an empty cell, and an empty list
            // gives the empty string too.
            if (nfo != null && null != nfo.TinInfos)
                return string.Join(";", nfo.TinInfos.Select(s =>  s.TinCode));
            else
                return string.Empty;
        }

        /// <summary>
        /// Builds the column after the codes column with the same ";" join and the same TinInfos
        /// order. So the n-th country belongs to the n-th code, for example "123;456" paired with
        /// "US;DE".
        /// </summary>
        private string nfoTinCountries(IFatcaSubjectInfo nfo)
        {
            if (nfo != null && null != nfo.TinInfos)
                return string.Join(";", nfo.TinInfos.Select(s => s.TinCountry));
            else
                return string.Empty;
        }

        private List<DataGrid.B2GridColumn> columnsCreate()
        {
            // Holds 29 captions, one for each cell built in newB2Row and in the same order.
            // TinInfos takes two columns here, the identification number and then the country
            // code, to match the two joined cells.
            List<DataGrid.B2GridColumn> columns = new List<DataGrid.B2GridColumn>()
            {
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Идентификатор" },
                new DataGrid.B2GridColumn() { Width = 75, Caption = "Тип держателя счета (получателя выплат) individual/ organisation" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Тип организации держателя счета / получателя выплат (только для организаций)" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Тип имени / тип наименования" },
                new DataGrid.B2GridColumn() { Width = 350, Caption = "Наименование организации или имя держателя счета или получателя выплат (Имя/Отчество/ Префикс имени/  Фамилия)" },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Дата и место рождения  (Год-Месяц-День/Город/РайонГорода/КодСтраны в соответствии с ISO 3166-1 alpha-2)" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Идентификационный номер" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Код страны" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Вид адреса" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Код страны адреса " },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Адрес в фиксированном формате (Улица, Номер дома, Номер квартиры/офиса, Этаж, Район/Регион, А/я, Почтовый индекс, Город, Край/Республика)" },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Дополнение к адресу в фиксированном формате" },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Адрес в произвольном формате" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Признак закрытия счёта" },
                new DataGrid.B2GridColumn() { Width = 150, Caption = "Номер счёта" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Баланс по счёту" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Платежи/поступления на счёт по дивидендам" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Платежи/поступления на счёт по процентам" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Валовая сумма поступлений/погашений" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Прочие платежи/поступления на счёт" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Код валюты" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Дата открытия счета/договора" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Дата закрытия счета/договора" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Основания идентификации лица в качестве клиента - иностранного налогоплательщика" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Дата получения согласия на передачу информации в иностранный налоговый орган" },
                new DataGrid.B2GridColumn() { Width = 150, Caption = "Сведения о договоре обслуживания с организацией финансового рынка (номер , дата)" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Номер клиента" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Куратор клиента" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Категория клиента" }
            };
                                 
            // Every width is a fixed value, and none is sized to fit the content.
            return columns;
        }
    }
}
