/*
 * Builds a grid model for one report part. It takes the first big-data grid from a report model
 * created from the part's code, name, hint and parameters, then sets its cell id and caption. It
 * adds one editable string column, Col1, bound to PurchTransTransDeclarationAdmRegnum with
 * RowCount 3.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
	public class Nds_8_d150
	{
		public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId = null)
		{
			var report = AllModel.CreateAllModel(partCode, partName, partHint, rp);

			// A report with no BigDataGrid control leaves grid null, so the CellId assignment
			// throws. A matching control of another class makes the cast throw.
			var grid = (B2BigGrid)report.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            grid.CellId = cellId;
			grid.Caption = partName;

            grid.BandColumns.Add(
				new B2BigGridBandColumn() {
					Caption = "150",
					CaptionBand = "Регистрационный номер таможенной декларации",
					FieldName = "Col1",
					IsUnbound = false,
					NumberColumns = 1,
					RowCount = 3,
					Visible = true,
					Width = 200,
					FieldDictName = BDFieldDict.PurchTransTransDeclarationAdmRegnum,
					Properties = new B2BigColProperties
					{
					    Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String,
					}
				}
			);

			return grid;
		}
	}
}
