/*
 * Copies an Excel template from the Templates/PropertyTax folder beside the running assembly to a
 * given path, opens that copy in a hidden Excel instance through COM interop, and fills it from a
 * report's key binding container. ExportReport writes the mapper version and the period index to
 * the first sheet. It then walks the mapper's parts in order, and each part writes fixed cells and
 * then appends dynamic rows as one block. Dispose closes the workbook, quits Excel and releases
 * the COM objects, children before parents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.Util;
using Microsoft.Office.Interop.Excel;
using DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ExportBranchProp.Excel
{
	internal class XlExporter : IDisposable
	{
		private string _path;
		private string _xlTemplate;
		private XlReportMapperV1 _mapper;
		private Guid _periodId;
		private Application _xlApp;
		private Workbooks _xlWorkBooks;
		private Workbook _xlWorkBook;
		private Sheets _xlWorkSheets;
		private bool _disposed;

		public XlExporter(string path, string xlTemplate, XlReportMapperV1 mapper, Guid periodId)
		{
			_path = path;
			_mapper = mapper;
			_xlTemplate = xlTemplate;
			_periodId = periodId;

			// The copy must come before Open, because the workbook opened is the copy at path, and
			// any existing file there is overwritten.
			CopyTemplate();

			// With alerts off, Excel shows no dialogs during the unattended run.
			_xlApp = new Application { DisplayAlerts = false };
			_xlWorkBooks = _xlApp.Workbooks;
			_xlWorkBook = _xlWorkBooks.Open(path);
			_xlApp.Visible = false;
			_xlWorkSheets = _xlWorkBook.Sheets;
		}

		private void CopyTemplate()
		{
			var templatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates",
				"PropertyTax");
			File.Copy(Path.Combine(templatePath, _xlTemplate), _path, true);
		}

		~XlExporter()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs from both Dispose and the finalizer. The _disposed flag makes repeat calls no-ops.
		/// Release goes from the sheets collection up to the application so no COM reference is
		/// left holding Excel.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

			ReleaseComObject(_xlWorkSheets);

			if (_xlWorkBook != null)
			{
				_xlWorkBook.Close();
			}

			ReleaseComObject(_xlWorkBook);
			ReleaseComObject(_xlWorkBooks);

			if (_xlApp != null)
			{
				_xlApp.Quit();
			}

			ReleaseComObject(_xlApp);

			_disposed = true;
		}

		/// <summary>
		/// Any exception from the release, for example on a null object, is swallowed so that
		/// disposal continues with the remaining objects.
		/// </summary>
		private void ReleaseComObject(object obj)
		{
			try
			{
				Marshal.ReleaseComObject(obj);
				obj = null;
			}
			catch (Exception)
			{
				obj = null;
			}
		}

		public void ExportReport(string kpp, string receiverCode, Guid reportId)
		{
			var bc = B2KeyBindingContainer.GetContainer(reportId.ToString(), -1);

			Worksheet xlSheet = null;
			Range xlRange = null;

			xlSheet = (Worksheet)_xlWorkSheets[1];
			xlRange = xlSheet.UsedRange;

			//Записываем версию и период
			xlSheet.Cells[1, 2] = _mapper.Version;
			var reportPeriodInfo = ReportPeriodInfo.GetById(_periodId);
			xlSheet.Cells[2, 2] = reportPeriodInfo.PeriodIndex.ToString();

			Marshal.FinalReleaseComObject(xlRange);
			xlRange = null;
			Marshal.FinalReleaseComObject(xlSheet);
			xlSheet = null;


			// Sheet numbers are 1-based. The loop stops at the first part whose sheet is beyond
			// the workbook's sheet count, so all parts after it are skipped as well.
			foreach (var part in _mapper.Parts)
			{
				if (part.SheetNumber > _xlWorkSheets.Count)
				{
					break;
				}

				ExportPart(part, kpp, receiverCode, reportId, bc);
			}

			_xlWorkBook.Save();
		}

		private void ExportPart(XlReportPartMapper part, string kpp, string code, Guid reportId, B2KeyBindingContainer bc)
		{
			Worksheet xlSheet = (Worksheet)_xlWorkSheets[part.SheetNumber];

			try
			{
				if (part.StaticKeyMap.Any())
				{
					foreach (var staticP in part.StaticKeyMap)
					{
						string cellValue = bc.GetValue(CellKey.ConvertCellNumber(staticP.Key));

						xlSheet.Cells[staticP.Row, staticP.Column] = cellValue;
					}
				}

				if (part.DynamicKeyMap.Any())
				{
					var dynamicList = new List<List<string>>();

					B2Dynamic dynamic = null;

					// In Static mode dynamic stays null, so the part returns after writing its
					// fixed cells. Sheet-dynamic parts match Type 1 by KeySheet, and row-dynamic
					// parts match Type 2 by KeyRow.
					switch (part.PartDynamicMode)
					{
						case XlCellMapper.DynamicMode.Static:
							break;
						case XlCellMapper.DynamicMode.SheetDynamic:
							dynamic = B2DynamicContainer.Instance.Elements.FirstOrDefault(s =>
								s.Type == 1 && s.KeySheet == part.DynKeyTemplate && s.ReportId == reportId.ToString());
							break;
						case XlCellMapper.DynamicMode.RowDynamic:
							dynamic = B2DynamicContainer.Instance.Elements.FirstOrDefault(s =>
								s.Type == 2 && s.KeyRow == part.DynKeyTemplate && s.ReportId == reportId.ToString());
							break;
					}

					if (dynamic == null)
					{
						return;
					}

					foreach (var dynValue in dynamic.DynamicList)
					{
						// Every output row starts with kpp and code, followed by one value per
						// dynamic key.
						var line = new List<string> { kpp, code };
						var isAdd = true;

						foreach (var dynRecord in part.DynamicKeyMap)
						{
							var cellKey = String.Empty;
							switch (dynRecord.DynMode)
							{
								case XlCellMapper.DynamicMode.Static:
									cellKey = CellKey.ConvertCellNumber(dynRecord.Key);
									break;
								case XlCellMapper.DynamicMode.SheetDynamic:
									cellKey = CellKey.SimpleConvertCellNumber(dynRecord.Key, dynValue.Value);
									break;
								case XlCellMapper.DynamicMode.RowDynamic:
									cellKey = CellKey.SimpleConvertCellNumber(dynRecord.Key, -1, dynValue.Value);
									break;
							}

							var cellValue = bc.GetValue(cellKey);

							// isAdd stays true only while every value so far is empty, so a row
							// whose mapped values are all empty is dropped. For example, "", null,
							// "5" makes it false at the third value, and the row is kept.
							if (isAdd)
							{
								isAdd = String.IsNullOrEmpty(cellValue);
							}
							line.Add(cellValue);
						}

						if (!isAdd)
						{
							dynamicList.Add(line);
						}
					}

					var sizeRow = dynamicList.Count;

					if (dynamicList.Any())
					{
						// The width is taken from the first row, which is safe because every row
						// has 2 + DynamicKeyMap.Count entries.
						var dynArr = new string[sizeRow, dynamicList.First().Count];
						for (var i = 0; i < sizeRow; i++)
						{
							for (var j = 0; j < dynamicList[i].Count; j++)
							{
								dynArr[i, j] = dynamicList[i][j];
							}
						}

						// The block is written in one assignment starting at column 1 of RowCount.
						// For example, RowCount 10 with 3 rows of 6 values fills A10:F12.
						Range rng = (Range)xlSheet.Cells[part.RowCount, 1];
						rng = rng.Resize[sizeRow, dynamicList.First().Count];

						try
						{
							rng.Value = dynArr;
						}
						finally
						{
							Marshal.FinalReleaseComObject(rng);
							rng = null;
						}
						// This advances the part's RowCount on the mapper object, so a later
						// export with the same mapper writes below these rows.
						part.RowCount += sizeRow;
					}
				}
			}
			finally
			{
				Marshal.FinalReleaseComObject(xlSheet);
				xlSheet = null;
			}
		}
	}
}
