/*
 * Imports the rows of the worksheets "Раздел 3" and "Раздел 4" of an opened Excel workbook by
 * passing them to row-writer callbacks that subclasses override. execImport opens the first file,
 * picks a concrete importer from the numeric form number and runs it. execute then calls
 * execute_2, which, for each sheet that is present, skips rows until one matches the expected
 * column header and hands every following row to that sheet's writer. Subclasses supply the column
 * maps ColRefTypes3 and ColRefTypes4, which are split by bigDataPart into cached parts, and hook
 * in through beforeImport, afterAllRowsWrited and afterImport.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Interface;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056
{
#pragma warning disable 1591
	public abstract class CommonImport1151056 : TemplateImporter
	{
		public CommonImport1151056(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
			:base(xlDoc, Rp)
		{ }

		public CommonImport1151056(SpreadsheetDocument xlDoc)
			:base(xlDoc)
		{ }

		protected const string cRazdel3 = "Раздел 3"; // Справка о доходах физических лиц
		protected const string cRazdel4 = "Раздел 4"; // Справка о доходах иностранных организаций
		protected const string oldSign2023_3 = "121*";// символы перечня из справочника ОКВЭД ОК 029-2014, до 2023 года
		protected const string oldSign2023_4 = "081*";// символы перечня из справочника ОКВЭД ОК 029-2014, до 2023 года

        /// <summary>
        /// Pairs a sheet description with the callback that receives each data row of that sheet.
        /// </summary>
        internal protected struct importDescriptor
        {
            public sheetDescriptor sheetDesc;
            
            public Action<IList<Cell>> rowWriter;
        }

        protected static readonly sheetDescriptor[] descXlBooksImport = new List<sheetDescriptor>
        {
            new sheetDescriptor { Name = cRazdel3, startRowNo = 5 },
            new sheetDescriptor { Name = cRazdel4, startRowNo = 5 },
        }.ToArray();

        private importDescriptor[] _id;
        /// <summary>
        /// Built on first read: Раздел 3 goes with writerRow3 and Раздел 4 with writerRow4, in that
        /// order. Because the delegates bind to virtual methods, subclass overrides are what
        /// actually get called.
        /// </summary>
        protected importDescriptor[] impDescriptors
        { get {
			if (null == _id)
			{ List<importDescriptor> l = new List<importDescriptor>();
				l.Add(new importDescriptor
				{ sheetDesc = descXlBooksImport.First(f => f.Name == cRazdel3) 
					, rowWriter = writerRow3 
				});
				l.Add(new importDescriptor
				{ sheetDesc = descXlBooksImport.First(f => f.Name == cRazdel4)
					, rowWriter = writerRow4
				});
				_id = l.ToArray();
			} return _id;
        } }

		/// <summary>
		/// Counts data rows within the current sheet, starting at 1. It is reset for every sheet
		/// and incremented after each written row.
		/// </summary>
		protected int rowCounter;

        public static bool? execImport(ExcelRepParams Rp)
        {
			// Stays null when the workbook or its stream cannot be opened for reading, or when the
			// import throws. Otherwise it holds the importer's own result.
			bool? result = null;
			FileStream fs;
			SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.fileNames.First(),out fs);
			if (null != xlDoc && null != fs && fs.CanRead)
			{ try	
				{ CommonImport1151056 imp = null;
					int IntFormNum = int.Parse(Rp.docFormNum);
					// Form numbers 989 and 990 map to the 2023 importers, and 1077 and 1078 to the
					// 2025 ones. In each pair the second number selects the "big" variant.
					switch (IntFormNum) {
					case 989:
						imp = new Templates.KND1151056_2023.Import1151056_2023(xlDoc, Rp);
						break;
					case 990:
						imp = new Templates.KND1151056_2023.bigImport1151056_2023(xlDoc, Rp);
						break;
					case 1077:
						imp = new Templates.KND1151056_2025.Import1151056_2025(xlDoc, Rp);
						break;
					case 1078:
						imp = new Templates.KND1151056_2025.bigImport1151056_2025(xlDoc, Rp);
						break;
					default:
						imp = null;
						break;
					}
					result = imp.execWithSplash();
				}
				catch (Exception ex)
				{ ExcelExchange.errorToLogger(ex, "Ощибка загрузки данных  Расчет налогов с выплат иностранным организациям из Excel");
				}
				finally 
				{ fs.Dispose();
					// The stream and the document are released in the finally block, so they are
					// disposed whether the import succeeded or threw.
					xlDoc.Dispose();
				}
			} //(null != xlDoc && null != fs && fs.CanRead
			return result;
        }

		public override bool execute()
		{
			return execute_2();
		}

		protected abstract void clearParts();

		protected virtual void writerRow3(IList<DocumentFormat.OpenXml.Spreadsheet.Cell> cells)
		{ /* Do nothing */
		}

		protected virtual void writerRow4(IList<DocumentFormat.OpenXml.Spreadsheet.Cell> cells)
		{ /* Do nothing */
		}

		protected virtual void afterImport()
		{ /* Do nothing */
		}

		/// <summary>
		/// Returns null because this importer takes its sheet list from descXlBooksImport, reached
		/// through impDescriptors.
		/// </summary>
		protected override sheetDescriptor[] setSheetDescriptors()
		{
			return null;
		}

		/// <summary>
		/// Resets both unique numbers and lets the subclass clear its accumulated parts before any
		/// sheet is read.
		/// </summary>
		protected virtual void beforeImport()
		{

			УникальныйНомер_3 = string.Empty;
			УникальныйНомер_4 = string.Empty;
			clearParts();
		}

		/// <summary>
		/// Advances the progress indicator once for each row handed to a writer.
		/// </summary>
		protected virtual void afterRowWrited()
		{
			ProgressInc();
		}


		protected virtual void afterAllRowsWrited()
		{ /* Do nothing */
		}
		
		/// <summary>
		/// The default is an empty map, so Part41 and Part42 stay empty unless a subclass overrides
		/// this property.
		/// </summary>
		protected virtual ColRefDBType[] ColRefTypes4
		{
			get {
				return new ColRefDBType[0];
			}
		}

		private ColRefDBType[] _p41;
		/// <summary>
		/// Each part is filtered from its column map once and then cached. After the map changes,
		/// RecreateColRefDBType must be called so the next read filters again.
		/// </summary>
		protected ColRefDBType[] Part41
	    {
			get {
				if (null == _p41)
					_p41 = ColRefTypes4.Where(w => "41" == w.bigDataPart).ToArray();
				return _p41;
			}
		}

		private ColRefDBType[] _p42;
		protected ColRefDBType[] Part42
	    {
			get {
				if (null == _p42)
					_p42 = ColRefTypes4.Where(w => "42" == w.bigDataPart).ToArray();
				return _p42;
			}
		}

		protected virtual ColRefDBType[] ColRefTypes3
		{
			get { 
				return new ColRefDBType[0];
			}
		}

		private ColRefDBType[] _p31;
		/// <summary>
		/// Unlike the other parts, this one collects the entries whose bigDataPart is null or
		/// empty.
		/// </summary>
		protected ColRefDBType[] Part31
	    {
			get {
				if (null == _p31)
					_p31 = ColRefTypes3.Where(w => string.IsNullOrEmpty(w.bigDataPart)).ToArray();
				return _p31;
			}
		}
	
		private ColRefDBType[] _p32;
		protected ColRefDBType[] Part32
	    {
			get {
				if (null == _p32)
					_p32 = ColRefTypes3.Where(w => "32" == w.bigDataPart).ToArray();
				return _p32;
			}
		}

		private ColRefDBType[] _p33;
		protected ColRefDBType[] Part33
	    {
			get {
				if (null == _p33)
					_p33 = ColRefTypes3.Where(w => "33" == w.bigDataPart).ToArray();
				return _p33;
			}
		}

		private ColRefDBType[] _p34;
		protected ColRefDBType[] Part34
	    {
			get {
				if (null == _p34)
					_p34 = ColRefTypes3.Where(w => "34" == w.bigDataPart).ToArray();
				return _p34;
			}
		}

		protected virtual void RecreateColRefDBType()
		{
			_p31 = null;
			_p32 = null;
			_p33 = null;
			_p34 = null;
			_p41 = null;
			_p42 = null;
		}
		protected string УникальныйНомер_3 = string.Empty;
		
		/// <summary>
		/// True when the reporting period starts in October, November or December.
		/// </summary>
		protected bool IsLastQuart { get { return xlRp.periodStart.Month >= 10; } }

		// Десятичные числа до 8-ого знака
		protected string dcm8(cellType ct)
		{
			string valueString = cellStringValue(ct.c);
			return ExcelUtils.ExcelDecimal8(valueString);
		}

		protected string ПорядковыйНомерДохода_3_2 = string.Empty;
		protected string УникальныйНомер_4 = string.Empty;

		/// <summary>
		/// Each entry reads "column:expected text". For example, "B:010" requires a cell whose
		/// reference starts with B and whose value is exactly "010".
		/// </summary>
		private static string[] colHeaders3 = new string[] { "A:1", "B:010", "E:030", "F:040", "G:050", "H:060", "J:080", "L:014", "M:016" }; 
		private static string[] colHeaders4 = new string[] { "A:1", "D:020", "E:030", "F:040", "G:010", "H:014", "I:020", "J:030", "K:040", "L:050" }; 

		protected bool execute_2()
		{	
			bool result = false;
			
			beforeImport();	// устанвка порядка выполнения из-за прогресса (1)
			УникальныйНомер_3 = string.Empty;
			УникальныйНомер_4 = string.Empty;
			clearParts();

			// A sheet that is missing from the workbook is skipped silently, and the loop moves on
			// to the next descriptor.
			foreach (var impDesc in impDescriptors)
			{
				Sheet xlSheet = xlSheets.OfType<Sheet>()
					.FirstOrDefault(sh => impDesc.sheetDesc.Name == sh.Name);
				
				if (null == xlSheet)
				{	//Диалоговое сообщение не выводится, в прогресс статусбаре будет показвно сообщение
					continue;
				}

				rowCounter = 1;

				// With startRowNo 5, the row argument passed here is 3 for both sheets.
				var rowsEnum = extractRowsSAX(xlSheet, impDesc.sheetDesc.startRowNo - 1 - 1).GetEnumerator();
				
				// Rows before the header are ignored. Once a header is found, importByEnumerator
				// consumes the rest of the same enumerator, so this loop ends right after it
				// returns.
				while (rowsEnum.MoveNext())
				{
					IList<DocumentFormat.OpenXml.Spreadsheet.Cell> cellsList = rowsEnum.Current.OfType<DocumentFormat.OpenXml.Spreadsheet.Cell>()
						.Where(DrasaVex.Client.Exchange.Excel.Common.TemplateImporter.cellHasValue)
						.ToList();

					if (rowIsColumnHeader(cellsList, impDesc.sheetDesc.Name))
					{	// Если это заголовок, то берем Action более подходящий под него
						Action<IList<DocumentFormat.OpenXml.Spreadsheet.Cell>> rw = findRowWriter(impDesc.sheetDesc.Name, cellsList, impDesc.rowWriter);
						result = importByEnumerator(rowsEnum, rw);
					}
				}
				
				// Called once for every sheet that was found, whether or not any data rows were
				// written.
				afterAllRowsWrited();
			}

			afterImport();
			// Whatever the sheets contain, the method reports success and moves the progress bar
			// to 100.
			result = true;		//заглушка
			if (result) progressAdvance(100);
			return result;
		}

		//Удобно переопределить для загружателя наёмного персонала
		protected virtual System.Action<IList<Cell>> findRowWriter(string name, IList<Cell> columnsRow, Action<IList<Cell>> defWriter)
		{
			return defWriter;
		}
		/// <summary>
		/// Writes every remaining row. It returns true only when at least one row followed the
		/// header.
		/// </summary>
		private bool importByEnumerator(IEnumerator<DocumentFormat.OpenXml.Spreadsheet.Row> Rows, Action<IList<DocumentFormat.OpenXml.Spreadsheet.Cell>> rowWriter)
		{	
			bool result = false;
			
			while (Rows.MoveNext())
			{
				IList<DocumentFormat.OpenXml.Spreadsheet.Cell> cellsList = Rows.Current.OfType<DocumentFormat.OpenXml.Spreadsheet.Cell>()
							.Where(DrasaVex.Client.Exchange.Excel.Common.TemplateImporter.cellHasValue).ToList();

				rowWriter(cellsList);
				afterRowWrited();
				rowCounter++;
				result = true;
			}
			return result;
		}

		private bool rowIsColumnHeader(IList<Cell> row, string name)
		{
			if (name == CommonImport1151056.cRazdel3)
				return thisRowIsColumnHeaderPart3(row);
			else if (name == CommonImport1151056.cRazdel4)
				return thisRowIsColumnHeaderPart4(row);
			else return false;
		}

		private bool thisRowIsColumnHeaderPart3(IList<Cell> row)
		{	
			return thisRowIsColumnHeader(row, colHeaders3);
		}

		private bool thisRowIsColumnHeaderPart4(IList<Cell> row)
		{	
			return thisRowIsColumnHeader(row, colHeaders4);
		}

		/// <summary>
		/// Every entry must be matched by some cell in the row, and the check stops at the first
		/// entry that fails. The column test uses StartsWith, so the prefix "A" also accepts
		/// references such as "AB7".
		/// </summary>
		private bool thisRowIsColumnHeader(IList<Cell> row, string[] colHeaders)
		{ 			
			bool result = true;
			foreach (string s in colHeaders)
			{	string[] c = s.Split(':');
				string R = c[0];
				string V = c[1];

				result = row.Any(cell => ExcelUtils.columnReference(cell).StartsWith(R) && V == cellStringValue(cell));
				if (!result)
				{	break;
				}
			}
			return result;
		}

		// Ссылка может быть повторной и иметь другой порядок вывода раздела из Карточки
		protected ColRefDBType[] execColumnException(string refException, ColRefDBType[] src)
		{
			// Columns before refException keep their reference, and those at or after it move one
			// column right. With refException "E", a colRef of "D" stays "D" while "E" becomes "F"
			// and "G" becomes "H". The result is a new array, and every other field is copied
			// unchanged.
			uint colNoException = ExcelUtils.columnReferenceToNo(refException);
			
			return
				src.Select(s => new ColRefDBType { colRef = ExcelUtils.columnReferenceToNo(s.colRef) < colNoException ? s.colRef : ExcelUtils.colNoToAZ(ExcelUtils.columnReferenceToNo(s.colRef) + 1)
					, cellKey = s.cellKey
					, bigDataPart = s.bigDataPart
					, dataType = s.dataType
					, action = s.action
					, func = s.func
					, colNo = s.colNo
					, subColNo = s.subColNo
					, cols = s.cols
					, IsMutliSelectDict = s.IsMutliSelectDict
				}).ToArray();
		}
	} // abstract public class CommonImport1151056 : TemplateImporter
#pragma warning restore 1591
} // namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056
