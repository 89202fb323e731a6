/*
 * Builds one part of an Excel report that lists addresses: a heading label followed by a grid. The
 * constructor asks createRows to turn each IcrsAddressInfo into a row through newB2Row, and
 * columnsCreate supplies the grid's headers. The eight cells in newB2Row and the eight columns in
 * columnsCreate are matched by position, so adding, removing or reordering a field means changing
 * both lists the same way.
 */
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
    /// Список адресов
    /// </summary>
    public class IcrsAddresses : XLReportPart
    {
        public IcrsAddresses(string caption)
            : base(caption)
        {
            // The label is appended before the grid, so the heading comes first in this part's
            // controls.
            appendControl(createLabel("Список адресов"));
            // newB2Row is passed as the row builder for each IcrsAddressInfo, with
            // IcrsAddressInfoList as the list type. The columns are built once here, when the part
            // is constructed.
            appendControl(createGrid(createRows<IcrsAddressInfo, IcrsAddressInfoList>(newB2Row), columnsCreate()));
        }

        /// <summary>
        /// nfo must not be null, because its members are read directly. Ids are turned into text
        /// with ToString and every cell is typed as a string, so all eight values go out as text; a
        /// numeric id 42 becomes the string "42", right-aligned.
        /// </summary>
        protected B2Row newB2Row(IcrsAddressInfo nfo)
        {
            return new B2Row()
            {
                Columns = new List<B2Cell>()
                {
                    createCell(nfo.Id.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"A",
                    createCell(nfo.LegalPersonId.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"B",
                    createCell(nfo.PrivatePersonId.ToString(), "S", CellAlignmentEnum.Right, CellTypeEnum.String), //"C",
                    createCell(nfo.AddressType, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"D",
                    createCell(nfo.AddressCountry, "S", CellAlignmentEnum.Center, CellTypeEnum.String), //"E",
                    createCell(nfo.AddressFix, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"F",
                    createCell(nfo.AddressFixFree, "S", CellAlignmentEnum.Left, CellTypeEnum.String), //"G",
                    createCell(nfo.AddressFree, "S", CellAlignmentEnum.Left, CellTypeEnum.String) //"H"
                }
            };
        }

        //Id – идентификатор, Целое
        //LegalPersonId – ссылка на организацию	 Целое
        //PrivatePersonId – ссылка на физическое лицо	Целое
        //AddressType - вид адреса (OECD301-OECD305)	Строка
        //AddressCountry - код страны адреса	Строка
        //AddressFix - адрес в фиксированном формате(Улица,Номер дома,Номер квартиры/офиса,Этаж,Район/регион,А/я,ПочтовыйИндекс,Город,Республика/Край)	Строка
        //AddressFixFree - дополнение к адресу в фиксированном формате	Строка
        //AddressFree - адрес в произвольном формате	Строка

        private List<DataGrid.B2GridColumn> columnsCreate()
        {
            // The column alignments repeat the cell alignments in newB2Row. Widths are 50 for ids,
            // type and country code, and 200 to 400 for the three address texts.
            List<DataGrid.B2GridColumn> columns = new List<DataGrid.B2GridColumn>()
            {
                createColumn(50, "Идентификатор", CellAlignmentEnum.Right, CellTypeEnum.String),
                createColumn(50, "Ссылка на организацию", CellAlignmentEnum.Right, CellTypeEnum.String),
                createColumn(50, "Ссылка на физическое лицо", CellAlignmentEnum.Right, CellTypeEnum.String),
                createColumn(50, "Вид адреса (OECD301-OECD305)", CellAlignmentEnum.Center, CellTypeEnum.String),
                createColumn(50, "Код страны адреса", CellAlignmentEnum.Center, CellTypeEnum.String),
                createColumn(300, "Адрес в фиксированном формате (Улица, Номер дома, Номер квартиры/офиса, Этаж, Район/регион, А/я, ПочтовыйИндекс, Город, Республика/Край)", CellAlignmentEnum.Left, CellTypeEnum.String),
                createColumn(200, "Дополнение к адресу в фиксированном формате", CellAlignmentEnum.Left, CellTypeEnum.String),
                createColumn(400, "Адрес в произвольном формате", CellAlignmentEnum.Left, CellTypeEnum.String)                                                                                                              
            };
            
            return columns;
        }
    }
}
