/*
 * Builds the layout model for one report part whose body is a single big-data grid of invoice
 * records. CreateModel first has AllModel.CreateAllModel build the part and its default controls.
 * It then finds the grid among those controls and appends twenty-four band columns to it, one per
 * record field: a record number, operation codes, invoice and correction numbers and dates, buyer
 * and seller identifiers, the seller's invoice, a currency code, totals, corrective differences
 * and traceability data. The part comes back with its columns in the order they were added, which
 * is also the order of their FieldName and NumberColumns values.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    using DrasaVex.Client.Main.ViewModel.AllProperties;
    using DrasaVex.Client.Main.ViewModel.BigData;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds no state. The class only groups the static factory for this part, so callers use
    /// CreateModel without creating an instance.
    /// </summary>
    public class Nds_10_1084
    {
        /// <summary>
        /// Passes the code, name, hint and report parameters unchanged to the shared model builder
        /// and returns the part that builder produced, once its grid has been filled with column
        /// definitions. Each call creates a new part and new column objects, so two calls never
        /// share columns.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, DrasaVex.Client.Main.Controller.StandardReport.ReportParams rp)
        {
            // The six trailing arguments are null, so CreateAllModel gets none of its optional
            // inputs. The rest of this method depends on the part it returns containing a big-data
            // grid control.
            B2ReportBigPart part = AllModel.CreateAllModel(partCode, partName, partHint, rp, null, null, null, null, null, null);

            // Picks the first control whose Type is BigDataGrid and casts it to B2BigGrid. If the
            // part has no such control, FirstOrDefault yields null and the first BandColumns
            // access below throws NullReferenceException. If the matching control is not a
            // B2BigGrid, the cast throws InvalidCastException. Only the first match gets these
            // columns.
            var grid = (B2BigGrid)part.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);


            // Column 1 holds the record's sequence number. At width 100 it is the narrowest
            // column, and it is right-aligned even though its type is String. Like column 13 it
            // has RowCount 4, while every other column uses 1. Its ColumnCode of 1024 lies outside
            // the run of 1002 to 1023 used by columns 3 to 23, so codes can't be derived from
            // column positions and must be kept exactly as written.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "005",
                CaptionBand = "Порядковый номер записи",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 1024,
                RowCount = 4,
                Visible = true,
                Width = 100,
                FieldDictName = BDFieldDict.RecNumber,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Right,


                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Column 2 holds operation codes. It points to the VidOper dictionary and dialog and
            // allows multiple selection. It sets ColumnCodeCount 1000 and a one-item SubColumnCode
            // list holding 1001 instead of a single ColumnCode, the same shape column 24 uses for
            // its four sub-codes. It is one of only two read-only columns, and both of them carry
            // a DialogKey.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "020",
                CaptionBand = "Код вида операции",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
				ColumnCodeCount = 1000,
                SubColumnCode = new System.Collections.Generic.List<int>() { 1001 },
                RowCount = 1,
                Visible = true,
                Width = 200,
				DictKey = "VidOper",
				DialogKey = "VidOper",
                FieldDictName = BDFieldDict.VidOper,
				IsMutliSelectDict = true,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = true,

                    Alignment = CellAlignmentEnum.Left,

                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Columns 3 to 10 come in number and date pairs: the invoice, its correction, the
            // corrective invoice and that invoice's correction. Each number column is an editable,
            // left-aligned string. ColumnCode rises by one per column, from 1002 here to 1009 at
            // column 10, so in this stretch the code is 999 plus the column number.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "030",
                CaptionBand = "Номер счета-фактуры",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 1002,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SchetFakturNo,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Left,

                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Date of the invoice from column 3. Like every date column in this grid, it pairs
            // CellTypeEnum.Date with CellEditorTypeEnum.DateTime and is centred.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "040",
                CaptionBand = "Дата счета-фактуры",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 1003,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.SchetFakturDt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Center,


                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // Number of the correction to the invoice in columns 3 and 4; its code is 1004 (999 +
            // 5).
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "050",
                CaptionBand = "Номер исправления счета-фактуры",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 1004,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.ISchetFakturNo,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Left,

                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Date of that correction, with the same date settings as column 4.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {

                Caption = "060",
                CaptionBand = "Дата исправления счета-фактуры",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 1005,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.ISchetFakturDt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Center,


                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // Number of the corrective invoice, an editable left-aligned string with code 1006.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "070",
                CaptionBand = "Номер корректировочного счета-фактуры",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 1006,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.KSchetFakturNo,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Left,

                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Date of the corrective invoice from column 7.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {

                Caption = "080",
                CaptionBand = "Дата корректировочного счета-фактуры",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 1007,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.KSchetFakturDt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Center,


                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // Number of the correction to the corrective invoice, with code 1008.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "090",
                CaptionBand = "Номер исправления корректировочного счета-фактуры",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 1008,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.IKSchetFakturNo,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Left,

                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Date of that correction. This closes the run of number and date pairs at code 1009.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "100",
                CaptionBand = "Дата исправления корректировочного счета-фактуры",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 1009,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.IKSchetFakturDt,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.Date,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Center,


                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // Columns 11 and 12 hold the buyer's INN and KPP and share the caption "110", so a
            // caption does not identify a single column. FieldName, NumberColumns and ColumnCode
            // (1010 and 1011) stay distinct, and any lookup has to use one of those.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "110",
                CaptionBand = "ИНН покупателя",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 1010,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BuyerInn,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Left,

                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Buyer's KPP. It repeats caption "110" from column 11 but keeps its own field name
            // Col12 and code 1011.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "110",
                CaptionBand = "КПП покупателя",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 1011,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BuyerKpp,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,

                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Left,

                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

			// Columns 13 and 14 hold the seller's INN and KPP and share caption "120". ColumnCode
			// jumps from 1011 to 1013 here, so no column in this grid uses 1012. From here to
			// column 23 the code equals 1000 plus the column number: column 15, for example, gets
			// 1015. Column 13 also has RowCount 4, like column 1.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "120",
				CaptionBand = "ИНН продавца",
				FieldName = "Col13",
				IsUnbound = true,
				NumberColumns = 13,
				ColumnCode = 1013,
				RowCount = 4,
				Visible = true,
				Width = 200,
				FieldDictName = BDFieldDict.SellerInn,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,

					IsReadOnly = false,

					Alignment = CellAlignmentEnum.Left,

					EditorTypeEnum = CellEditorTypeEnum.String,
				}
			});

			// Seller's KPP, under the same caption "120" as column 13, with code 1014 (1000 + 14).
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "120",
				CaptionBand = "КПП продавца",
				FieldName = "Col14",
				IsUnbound = true,
				NumberColumns = 14,
				ColumnCode = 1014,
				RowCount = 1,
				Visible = true,
				Width = 200,
				FieldDictName = BDFieldDict.SellerKpp,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,

					IsReadOnly = false,

					Alignment = CellAlignmentEnum.Left,

					EditorTypeEnum = CellEditorTypeEnum.String,
				}
			});

			// Number of the invoice or corrective invoice received from the seller. It is a
			// free-text editable string, unlike the dictionary-driven operation-code column.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "130",
				CaptionBand = "Номер счета-фактуры (корректировочного счета-фактуры), полученного от продавца",
				FieldName = "Col15",
				IsUnbound = true,
				NumberColumns = 15,
				ColumnCode = 1015,
				RowCount = 1,
				Visible = true,
				Width = 200,
				FieldDictName = BDFieldDict.SellerSchetFakturNo,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,

					IsReadOnly = false,

					Alignment = CellAlignmentEnum.Left,

					EditorTypeEnum = CellEditorTypeEnum.String,
				}
			});

			// Date of the seller's invoice from column 15, with the grid's usual date settings.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "140",
				CaptionBand = "Дата счета-фактуры (корректировочного счета-фактуры), полученного от продавца",
				FieldName = "Col16",
				IsUnbound = true,
				NumberColumns = 16,
				ColumnCode = 1016,
				RowCount = 1,
				Visible = true,
				Width = 200,
				FieldDictName = BDFieldDict.SellerSchetFakturDt,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Date,

					IsReadOnly = false,

					Alignment = CellAlignmentEnum.Center,


					EditorTypeEnum = CellEditorTypeEnum.DateTime,
				}
			});

			// Currency code column. It is a plain editable string with no DictKey or DialogKey, so
			// unlike column 2 no dictionary is attached to it.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "150",
				CaptionBand = "Код валюты по ОКВ",
				FieldName = "Col17",
				IsUnbound = true,
				NumberColumns = 17,
				ColumnCode = 1017,
				RowCount = 1,
				Visible = true,
				Width = 200,
				FieldDictName = BDFieldDict.KodValuty,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,

					IsReadOnly = false,

					Alignment = CellAlignmentEnum.Left,

					EditorTypeEnum = CellEditorTypeEnum.String,
				}
			});

            // Columns 18 to 23 hold amounts. Each one uses the MoneyWithFraction cell type with
            // right alignment, combined with a String editor rather than a numeric one. This
            // column holds the invoice's total value of goods, work, services and property rights.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "160",
                CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 1018,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.STotal,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Tax amount included in the total of column 18. It has the same money settings and
            // code 1019.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "170",
                CaptionBand = "В том числе сумма налога по счету-фактуре",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 1019,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.VsTotal,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

			// Columns 20 and 21 split the corrective-invoice difference in value including tax
			// into two separate fields, KCSumma1 for a decrease and KCSumma2 for an increase,
			// rather than storing one signed amount.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "180",
				CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение",
				FieldName = "Col20",
				IsUnbound = true,
				NumberColumns = 20,
				ColumnCode = 1020,
				RowCount = 1,
				Visible = true,
				Width = 200,
				FieldDictName = BDFieldDict.KCSumma1,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.MoneyWithFraction,
					IsReadOnly = false,

					Alignment = CellAlignmentEnum.Right,
					EditorTypeEnum = CellEditorTypeEnum.String,
				}
			});

			// Increase side of the value difference that column 20 records as a decrease; its code
			// is 1021.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "190",
				CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение",
				FieldName = "Col21",
				IsUnbound = true,
				NumberColumns = 21,
				ColumnCode = 1021,
				RowCount = 1,
				Visible = true,
				Width = 200,
				FieldDictName = BDFieldDict.KCSumma2,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.MoneyWithFraction,
					IsReadOnly = false,

					Alignment = CellAlignmentEnum.Right,
					EditorTypeEnum = CellEditorTypeEnum.String,
				}
			});

            // Columns 22 and 23 split the corrective-invoice tax difference the same way, with
            // KCNalog1 holding the decrease and KCNalog2 the increase.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "200",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 1022,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.KCNalog1,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });

            // Tax-difference increase. Its code of 1023 is the last in the run that starts at
            // column 13, where the code equals 1000 plus the column number.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
                Caption = "210",
                CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение",
                FieldName = "Col23",
                NumberColumns = 23,
                ColumnCode = 1023,
                IsUnbound = true,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.KCNalog2,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,

                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                }
            });


			// Column 24 packs the traceability fields under one header whose caption spans 220 to
			// 250. That range covers four field numbers, and the column declares four sub-codes,
			// 1027 to 1030, under ColumnCodeCount 1026, so no column uses code 1025. It is
			// read-only and, unlike column 2, uses the Dialog editor type, opening the dialog
			// registered under the key "Trace".
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "220-250",
				CaptionBand = "Информация по прослеживаемости товаров",
				FieldName = "Col24",
				IsUnbound = true,
				NumberColumns = 24,
				ColumnCodeCount = 1026,
				SubColumnCode = new List<int>() { 1027, 1028, 1029, 1030 },
				RowCount = 1,
				Visible = true,
				Width = 200,
				DialogKey = "Trace",
				FieldDictName = BDFieldDict.Tracing2B,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,

					IsReadOnly = true,

					Alignment = CellAlignmentEnum.Left,

					EditorTypeEnum = CellEditorTypeEnum.Dialog,
				}
			});

            // Returns the part created at the start. The grid is one of its controls, so the
            // columns added above travel with the part and the grid is not returned separately.
            return part;
        }
    }
}
