/*
 * Builds the citizenship section of an Excel report. The constructor appends a heading label and
 * then a grid. The grid's rows come from createRows, which is given newB2Row to turn each
 * IcrsCitizenshipInfo into a row, and its headers come from columnsCreate. Both lists hold eight
 * entries in the same order.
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
    public class IcrsCitizenship : XLReportPart
    {
        public IcrsCitizenship(string caption)
            : base(caption)
        {
            appendControl(createLabel("Сведения о гражданстве"));
            // createRows takes the info type and its list type as type arguments, with newB2Row as
            // the converter for each record; the label is appended before this grid.
            appendControl(createGrid(createRows<IcrsCitizenshipInfo, IcrsCitizenshipInfoList>(newB2Row), columnsCreate()));
        }
        protected B2Row newB2Row(IcrsCitizenshipInfo nfo)
        {
            // Every value becomes a string cell. The three identifiers go through ToString and are
            // centred, short codes are justified, and the TIN and the free-text reason are
            // left-aligned. Order must follow columnsCreate: for example, the fifth cell, TinCode,
            // sits under the fifth caption, which is 400 wide.
            return new B2Row
            {
                Columns = new List<B2Cell>
                {
                    createCell(nfo.Id.ToString(), B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Center, CellTypeEnum.String),
                    createCell(nfo.LegalPersonId.ToString(), B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Center, CellTypeEnum.String),
                    createCell(nfo.PrivatePersonId.ToString(), B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Center, CellTypeEnum.String),
                    createCell(nfo.CountryCode, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.TinCode, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.ReasonNoTin, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String),
                    createCell(nfo.ReasonNoTinDesc, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Left, CellTypeEnum.String),
                    createCell(nfo.Idtype, B2Column.COLUMN_TYPE_STRING, CellAlignmentEnum.Justify, CellTypeEnum.String)                                                            
                }
            };
        }

        private List<B2GridColumn> columnsCreate()
        {
            // Most widths are 50. The TIN column gets 400 because its caption spells out the
            // expected number format, and the reason description gets 150.
            List<B2GridColumn> result = new List<B2GridColumn> {
                new B2GridColumn { Width = 50, Caption = "Идентификатор" },
                new B2GridColumn { Width = 50, Caption = "Ссылка на  организацию " },
                new B2GridColumn { Width = 50, Caption = "Ссылка на физическое лицо" },
                new B2GridColumn{Width = 50, Caption = "Код страны юрисдикции резидентства"},
                new B2GridColumn{Width = 400, Caption = "Идентификационный номер организации (Тип номера, номер, двухбуквенный код страны в соответствии с ISO 3166-1 alpha-2; поле в формате тип/номер/КОД страны - для организаций, двухбуквенный код страны в соответствии с ISO 3166-1 alpha-2 и номер; поле в формате КОД страны/номер - для физических лиц)"},
                new B2GridColumn{Width = 50, Caption = "Код причины непредоставления номера TIN"},
                new B2GridColumn{Width = 150, Caption = "Описание причины непредоставления номера TIN"},
                new B2GridColumn{Width = 50, Caption = "Тип используемого идентификатора (1, 2, 3)"}
            }; 
           
            return result;                
        }
    }

}
