namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    #region Using

    using System.Collections.Generic;
    using DrasaVex.Domain.ICRS.Info;
    using DrasaVex.Client.Main.ViewModel.DataGridSource;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using B2Cell = DrasaVex.Client.Main.ViewModel.DataGridSource.B2Cell;
    using DataGrid = DrasaVex.Client.Main.ViewModel.DataGrid;
    using ExcelReport;

    #endregion
    
    /// <summary>
    /// Значимые владельцы счёта
    /// </summary>
    public class FatcaOwner : XLReportPart
    {
        /// <summary>
        /// The caption goes to the base part, and the fixed title below names this table in the
        /// sheet.
        /// </summary>
        public FatcaOwner(string caption)
            : base(caption)
        {
            appendControl(createLabel("Значимые владельцы счёта"));
            // The label is appended first so the title shows above the grid. Each IFatcaOwnerInfo
            // in the list becomes one row through newB2Row.
            appendControl(createGrid(createRows<IFatcaOwnerInfo, IFatcaOwnerInfoList>(newB2Row), columnsCreate()));
        }

        /// <summary>
        /// Each cell must sit at the same position as its column in columnsCreate. Changing the
        /// order here without changing it there moves values under other captions.
        /// </summary>
        protected B2Row newB2Row(IFatcaOwnerInfo nfo)
        {
            return new B2Row()
            {
                Columns = new List<B2Cell>()
                {
                    createCell(nfo.Id.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"A",
                    createCell(nfo.SubjectId.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"B",
                    createCell(nfo.OwnerType, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"C",
                    createCell(nfo.Name, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"D",
                    createCell(nfo.AddressCountry, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"E",
                    createCell(nfo.AddressFix, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"F",
                    createCell(nfo.AddressFixFree, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"G",
                    createCell(nfo.AddressFree, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"H",
                    createCell(nfo.Citizenship, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"I",
                    createCell(nfo.BirtDatePlace, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"J",
                    createCell(nfo.ItinSsnEin, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"K",
                    createCell(nfo.TaxCountryCode, "S", CellAlignmentEnum.Center, CellTypeEnum.String) //"L"
                }
            };
        }

        //Далее все – по Excel.
        //О	Id	Идентификатор	Числовое
        //О	SubjectId	Ссылка на субъекта	Числовое
        //О	OwnerType	Тип значимого владельца счета (individual / organisation)	Строка
        //О	Name	Наименование организации или имя значимого владельца	Строка
        //Д	AddressCountry	Код страны адреса	Строка
        //Д	AddressFix	Адрес в фиксированном формате (Улица, Номер дома, Номер квартиры/офиса, Этаж, Район/Регион, А/я, Почтовый индекс, Город, Край/Республика)	Строка
        //Д	AddressFixFree	Дополнение к адресу в фиксированном формате	Строка
        //Д	AddressFree	Адрес в произвольном формате	Строка
        //Д	Citizenship	Гражданство	Строка
        //Д	BirtDatePlace	Дата и место рождения (дата рождения, город, район города, двухбуквенный код страны из справочника, прежнее название страны)	Строка
        //Д	ItinSsnEin	Идентификационный код	Строка
        //Д	TaxCountryCode	Код страны налогового резидентства	Строка

        private List<DataGrid.B2GridColumn> columnsCreate()
        {
            // Holds 12 captions that match the 12 cells of newB2Row one for one. Several captions
            // end with a trailing space, and that space goes into the header text unchanged.
            List<DataGrid.B2GridColumn> columns = new List<DataGrid.B2GridColumn>()
            {
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Идентификатор" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Ссылка на субъекта " },
                new DataGrid.B2GridColumn() { Width = 75, Caption = "Тип значимого владельца счета (individual / organisation)" },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Наименование организации или имя значимого владельца" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Код страны адреса " },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Адрес в фиксированном формате (Улица, Номер дома, Номер квартиры/офиса, Этаж, Район/Регион, А/я, Почтовый индекс, Город, Край/Республика)" },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Дополнение к адресу в фиксированном формате" },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Адрес в произвольном формате" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Гражданство " },
                new DataGrid.B2GridColumn() { Width = 250, Caption = "Дата и место рождения (дата рождения, город, район города, двухбуквенный код страны из справочника, прежнее название страны)" },
                new DataGrid.B2GridColumn() { Width = 100, Caption = "Идентификационный код" },
                new DataGrid.B2GridColumn() { Width = 50, Caption = "Код страны налогового резидентства" }
            };                    
            
            // Column widths are fixed values and are not measured from the data.
            return columns;
        }
    }
}
