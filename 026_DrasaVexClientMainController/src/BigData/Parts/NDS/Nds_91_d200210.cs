/*
 * Builds a grid model for one report part. It takes the first big-data grid from a report model
 * created from the part's code, name, hint and parameters. That grid gets the optional cell id and
 * the part name as caption, then two editable columns: Col1 bound to PurchTransConfPayNumber and
 * Col2 bound to PurchTransConfPayDate. Only the grid is returned.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
	public class Nds_91_d200210
	{
		public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId = null)
		{
			var report = AllModel.CreateAllModel(partCode, partName, partHint, rp);

			// If the report holds no BigDataGrid control, grid is null and setting CellId throws
			// NullReferenceException. A matching control that is not a B2BigGrid makes the cast
			// throw InvalidCastException.
			var grid = (B2BigGrid)report.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            grid.CellId = cellId;
			grid.Caption = partName;

            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "200",
					CaptionBand = "Номер документа, подтверждающего оплату налога",
					FieldName = "Col1",
					IsUnbound = false,
					NumberColumns = 1,
					RowCount = 2,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransConfPayNumber,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);
            // The date column is typed Date with the DateTime editor but aligned Left. Its Caption
            // "210" follows Col1's "200", and its RowCount is 1, against 2 on the first column.
            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "210",
					CaptionBand = "Дата документа, подтверждающего оплату налога",
					FieldName = "Col2",
					IsUnbound = false,
					NumberColumns = 2,
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransConfPayDate,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.DateTime,
					}
				}
			);

			return grid;
		}
	}
}
