/*
 * Builds a second big-data report part in the same way. The generic part from
 * AllModel.CreateAllModel gets eight band columns added to its first BigDataGrid control. These
 * cover invoice number and date, buyer INN and KPP, currency code, and amounts without tax, of tax
 * and with tax. Three columns point at BDFieldDict entries named for Nds_11_752 (invoice number,
 * invoice date and currency code), and the other five have entries of their own. Column N carries
 * ColumnCode 1199 + N, running from 1200 for Col1 to 1207 for Col8.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System;
using System.Linq;
using AllProperties = DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    public class Nds_12_562
    {
        /// <summary>
        /// The arguments only reach AllModel.CreateAllModel. The eight columns added below do not
        /// depend on them.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            B2ReportBigPart tmp = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            // As in Nds_11_752, a part without a BigDataGrid control leaves tmpGrid null, and the
            // first Add throws. A control of that type that is not a B2BigGrid makes the cast
            // throw.
            B2BigGrid tmpGrid = (B2BigGrid)tmp.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // The caption here is 020 while the reused dictionary entry is Nds_11_752_030, so a
            // caption code and the entry it maps to need not match.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "020",
                CaptionBand = "Номер счета-фактуры",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 1200,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_11_752_030,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // This date column is left aligned, whereas Nds_11_752 centres its date columns.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "030",
                CaptionBand = "Дата счета-фактуры",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 1201,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_11_752_040,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // Caption 040 is used twice, for the buyer INN here and the KPP in Col4. The two
            // differ by FieldName, by ColumnCode (1202 and 1203) and by the _KPP suffix on
            // FieldDictName.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "040",
                CaptionBand = "ИНН покупателя",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 1202,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_12_562_040,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "040",
                CaptionBand = "КПП покупателя",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 1203,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_12_562_040_KPP,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "050",
                CaptionBand = "Код валюты по ОКВ",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 1204,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_11_752_140,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // Only this column sets RowCount 4; the others here use 1. Like all three money
            // columns in this part, it is left aligned rather than right aligned as in Nds_11_752.
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "060",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав без налога, всего",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 1205,
                RowCount = 4,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_12_562_060,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // This is the tax amount, placed between the value without tax (060) and the value
            // with tax (080).
            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "070",
                CaptionBand = "Сумма налога, предъявляемая покупателю",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 1206,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_12_562_070,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            tmpGrid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "080",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав с налогом, всего",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 1207,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Nds_12_562_080,
                Properties = new AllProperties.B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Spin,
                }
            });

            // Returns the part CreateAllModel made, now with the eight buyer-invoice columns on
            // its grid.
            return tmp;
        }
    }
}
