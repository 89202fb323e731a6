/*
 * Builds the grid model for one report part. A full report model is created from the part's code,
 * name, hint and parameters, and its first big-data grid control is taken out. That grid gets the
 * optional cell id and the part name as caption, then eleven editable band columns, Col1 to Col11,
 * each bound through FieldDictName to a purchase-transaction field. Columns are appended in a
 * fixed order, and each column's NumberColumns equals the digit in its FieldName.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
	public class Nds_10_d120210_656_752_1054
	{
		/// <summary>
		/// cellId defaults to null and is written to the grid as given, so a caller that omits it
		/// gets a grid whose CellId is null.
		/// </summary>
		public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId = null)
		{
			var report = AllModel.CreateAllModel(partCode, partName, partHint, rp);

			// FirstOrDefault takes the first control whose Type is BigDataGrid. If the report
			// holds none, grid is null and the CellId assignment below throws
			// NullReferenceException. If the matching control is not a B2BigGrid, the explicit
			// cast throws InvalidCastException. So CreateAllModel must yield such a control.
			var grid = (B2BigGrid)report.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            grid.CellId = cellId;
			grid.Caption = partName;

            // Only this first column has RowCount above 1 (4 here); the other ten use 1. Every
            // column shares Width 200, IsUnbound false, Visible true and IsReadOnly false, so all
            // cells are editable.
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "120",
					CaptionBand = "ИНН продавца",
					FieldName = "Col1",
					IsUnbound = false,
					NumberColumns = 1,
					RowCount = 4,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransMgrCampINN,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            // Col2 repeats Col1's Caption "120" but has its own CaptionBand and bound field. From
            // Col3 on, Caption rises by 10 per column: 130 on Col3, 140 on Col4, up to 210 on
            // Col11.
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "120",
					CaptionBand = "КПП продавца",
					FieldName = "Col2",
					IsUnbound = false,
					NumberColumns = 2,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransMgrCampKPP,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "130",
					CaptionBand = "Номер счета-фактуры (корректировочного счета-фактуры), полученного от продавца",
					FieldName = "Col3",
					IsUnbound = false,
					NumberColumns = 3,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransInvcNum,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            // This is the only date column in the grid. It is typed Date, centred, and edited with
            // the DateTime editor, while the string columns are left-aligned with the String
            // editor.
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "140",
					CaptionBand = "Дата счета-фактуры (корректировочного счета-фактуры), полученного от продавца",
					FieldName = "Col4",
					IsUnbound = false,
					NumberColumns = 4,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransInvcDate,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime,
					}
				}
			);
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "150",
					CaptionBand = "Код валюты по ОКВ",
					FieldName = "Col5",
					IsUnbound = false,
					NumberColumns = 5,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransCurrencyCodeKS,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            // Col6 to Col11 are Decimal and right-aligned but keep EditorTypeEnum String, so the
            // cell type and the editor are set separately on each column.
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "160",
					CaptionBand = "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре, всего",
					FieldName = "Col6",
					IsUnbound = false,
					NumberColumns = 6,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransSumWithTaxTotal,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Decimal,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "170",
					CaptionBand = "В том числе сумма налога по счету-фактуре",
					FieldName = "Col7",
					IsUnbound = false,
					NumberColumns = 7,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransTaxAmount,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Decimal,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            // Col8 to Col11 form two decrease/increase pairs: first cost (PurchTransCorrDecrCost,
            // PurchTransCorrIncrCost), then tax (PurchTransCorrDecrTax, PurchTransCorrIncrTax).
            // Any reordering must keep FieldName, NumberColumns and FieldDictName in step.
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "180",
					CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, уменьшение",
					FieldName = "Col8",
					IsUnbound = false,
					NumberColumns = 8,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransCorrDecrCost,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Decimal,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "190",
					CaptionBand = "Разница стоимости с учетом налога по корректировочному счету-фактуре, увеличение",
					FieldName = "Col9",
					IsUnbound = false,
					NumberColumns = 9,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransCorrIncrCost,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Decimal,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "200",
					CaptionBand = "Разница налога по корректировочному счету-фактуре, уменьшение",
					FieldName = "Col10",
					IsUnbound = false,
					NumberColumns = 10,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransCorrDecrTax,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Decimal,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "210",
					CaptionBand = "Разница налога по корректировочному счету-фактуре, увеличение",
					FieldName = "Col11",
					IsUnbound = false,
					NumberColumns = 11,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransCorrIncrTax,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Decimal,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);

			// Only the grid leaves the method; the report built by CreateAllModel is not returned.
			return grid;
		}
	}
}
