/*
 * Builds the controlling-persons section of an Excel report. The constructor appends a heading
 * label and then a grid. The grid's rows come from createRows, which is handed newB2Row to convert
 * each IcrsControlPersonInfo, and its headers come from columnsCreate. The two methods each
 * produce 25 entries in the same order, so a column added, removed or moved in one must be changed
 * in the other. Every cell is written as a string, including identifiers and codes.
 */
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Domain.ICRS.Info;

namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    public class IcrsControlPerson : XLReportPart
    {
        public IcrsControlPerson(string caption)
            : base(caption)
        {
            // The label text is fixed here and is separate from the caption passed to the base
            // constructor.
            appendControl(createLabel("Контролирующие лица"));
            // Same pattern as the citizenship part: the info type and its list type are the type
            // arguments to createRows, and newB2Row is the converter for each row.
            appendControl(createGrid(createRows<IcrsControlPersonInfo, IcrsControlPersonInfoList>(newB2Row), columnsCreate()));
        }

        /// <summary>
        /// Widths follow expected content length. Identifiers and most short codes get 50 and the
        /// ИНН 80. The no-TIN reason, name type, bank-system id and phone get 100, and the Cyrillic
        /// name 150. The reason description, name and the two extra address forms get 300. The
        /// fixed-format address, birth date and place, country-mismatch confirmation and
        /// post-restante address get 500.
        /// </summary>
        private List<B2GridColumn> columnsCreate()
        {
            List<B2GridColumn> result = new List<B2GridColumn> {
                new B2GridColumn { Width = 50, Caption = "Идентификатор" },
                new B2GridColumn { Width = 50, Caption = "Ссылка на организацию " },
                new B2GridColumn { Width = 50, Caption = "Сcылка на физическое лицо"},
                new B2GridColumn{Width = 50, Caption = "Вид контролирующего лица (CRS801-CRS811)"},
                new B2GridColumn{Width = 50,Caption="Код юрисдикции"},
                new B2GridColumn{Width = 50, Caption = "Идентификационный номер"},
                new B2GridColumn{Width = 100, Caption = "Причина непредоставления идентификационного номера (01-05, 10)"},
                new B2GridColumn{Width = 300, Caption = "Описание причины непредоставления номера"},
                new B2GridColumn{Width = 100, Caption = "Тип имени контролирующего лица (OECD202-OECD205, OECD208)"},
                new B2GridColumn{Width = 300, Caption = "Имя контролирующего лица"},
                new B2GridColumn{Width = 50, Caption = "Вид адреса (OECD301-OECD305)"},
                new B2GridColumn{Width = 50, Caption = "Код страны адреса "},
                new B2GridColumn{Width = 500, Caption = "Адрес в фиксированном формате (Улица, Номер дома, Номер квартиры/офиса, Этаж, Район/Регион, А/я, Почтовый индекс, Город, Край/Республика)"},
                new B2GridColumn{Width = 300, Caption = "Дополнение к адресу в фиксированном формате"},
                new B2GridColumn{Width = 300, Caption = "Адрес в произвольном формате"},
                new B2GridColumn{Width = 500, Caption = "Дата и место рождения (дата рождения, город, район города, двухбуквенный код страны из справочника, прежнее название страны)"},
                new B2GridColumn{Width = 50, Caption = "Код причины непредоставления даты и места рождения (20)"},
                new B2GridColumn{Width = 80, Caption = "ИНН"},
                new B2GridColumn{Width = 50, Caption = "Код причины непредоставления ИНН (11,12,13)"},
                new B2GridColumn{Width = 500, Caption = "Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированный с адресом клиента (1)"},
                new B2GridColumn{Width = 100, Caption = "Идентификатор КЛ в АБС"},
                new B2GridColumn{Width = 100, Caption = "Телефон в иногосударстве"},
                new B2GridColumn{Width = 500, Caption = "Адрес до востребования"},
                new B2GridColumn{Width = 150, Caption = "Имя Контролирующего Лица (на кириллице)"},
                new B2GridColumn{Width = 50, Caption = "Тип используемого идентификатора (1, 2, 3)"}
            };              

            return result;
        }
        /// <summary>
        /// Returns one row per record with 25 string cells, in the same order as the captions in
        /// columnsCreate.
        /// </summary>
        protected B2Row newB2Row(IcrsControlPersonInfo nfo)
        {
            // Identifiers are centred. Code-like fields such as CountryCode, TinCode, ReasonNoTin,
            // NamePersonType, AddressType, AddressCountry, ReasonNoBirthDatePlace and Idtype are
            // justified. Everything else, including PersonType, is left-aligned. Besides the three
            // ids, ConfirmDiffCountryCode is the only value passed through ToString; the rest are
            // used as they are. Position is what links a cell to its header: for example, the
            // thirteenth cell, AddressFix, sits under the thirteenth caption, the 500-wide
            // fixed-format address column.
            return new B2Row
            {
                Columns = new List<B2Cell>
                {
                    createCell(nfo.Id.ToString(), B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Center, CellTypeEnum.String),
                    createCell(nfo.LegalPersonId.ToString(), B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Center, CellTypeEnum.String),
                    createCell(nfo.PrivatePersonId.ToString(), B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Center, CellTypeEnum.String),
                    createCell(nfo.PersonType, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.CountryCode, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.TinCode, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.ReasonNoTin, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.ReasonNoTinDesc, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),                    
                    createCell(nfo.NamePersonType, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.NamePerson, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.AddressType, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.AddressCountry, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.AddressFix, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.AddressFixFree, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.AddressFree, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),                    
                    createCell(nfo.BirthDatePlace, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.ReasonNoBirthDatePlace, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.Inn, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.ReasonNoInn, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.ConfirmDiffCountryCode.ToString(), B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.LegalPersonAbsId, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.ForeighPhone, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.AddressPostRestante, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.NamePersonCyr, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.Idtype, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String)                   
                }
            };
        }
    }
}
