using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Formula;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.MergeImport
{
	/// <summary>
	/// Провести множественный импорт множества XML-файлов для последующего сохранения
	/// в одном документе.
	/// </summary>
	internal class MergingImporter
	{
		private const string cStdTitle = "Загрузка";


		public System.Collections.Generic.List<string> FileNames;

		/// <summary>
		/// Объединить множество файлов
		/// </summary>
		public bool IsAppendingImport;

		public DocSlot Doc;
		public IImportToEditorHost Host;
		public System.Windows.Forms.IWin32Window Owner;

		/// <summary>
		/// Внести изменения в документ?
		/// </summary>
		public bool Changed;




		public ImportResult ImResult { get; private set; }
		public ImportedUnit ImUnit { get; private set; }

		/// <summary>
		/// Текущий импортируемый файл.
		/// </summary>
		protected ImportedFile fImFile { get; private set; }






		private ImpCellsStorage fMainCells;   // результат операций: либо новый документ, либо существующий
		private MerImpTemplate fMiTemplate;

		private FormulaCalculator fMainCalc;

		/// <summary>
		/// Only form 871 has a merging template; every other form is refused before any file is
		/// chosen.
		/// </summary>
		public static bool CanMergingImport(int aFormNum)
		{
			switch (aFormNum)
			{
				case 871: 
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Предложить выбрать файлы для множественного импорта и произвести известные операции над данными.
		/// </summary>
		public bool AskAndImportToDocumentFromDocEditor(
			System.Guid aDocID
			, IImportToEditorHost aHost = null
			, System.Windows.Forms.IWin32Window aOwner = null
			)
		{
			if (aHost == null)
				aHost = new ImportToEditorHostStub();

			var docSlot = Importer.CheckAndLoadDocumentForImport(aDocID, out string url);
			if (docSlot == null)
			{
				OiDialogs.ErrorMsgBox(url, cStdTitle);
				return false;
			}
			if (!CanMergingImport(docSlot.DocForm.FormNum))
			{
				OiDialogs.InfoMsgBox("Возможность загрузки нескольких файлов в документ данной отчетной формы отсутствует.", cStdTitle);
				return false;
			}

			var opts = MergingOptionsForm.Execute();
			if (opts == null)
				return false;

			FileNames = opts.FileNames;
			IsAppendingImport = opts.IsAppendingImport;

			Doc = docSlot;
			Host = aHost;
			Owner = aOwner;

			var res = ImportToDocumentFromManyXmlFromDocEditor();

			// The log is shown whenever there is a warning or worse, even if the import changed
			// the document; the success message appears only with no warnings and a change.
			if (ImResult != null)
			{
				if (ImResult.MaxErrorLevel() >= ErrorLevel.Warning)
				{
					string html = ImResult.BuildErrorsOnlyLogReportText(ExchangeReportFormat.Html, ErrorLevel.Warning);
					string text = ImResult.BuildErrorsOnlyLogReportText(ExchangeReportFormat.Text, ErrorLevel.Warning);

					LogBrowserForm.Execute(html, text, "Ошибки и замечания массового импорта");
				}
				else if (res)
				{
					OiDialogs.InfoMsgBox("Импорт произведен. Ошибок и замечаний нет.", "Массовый импорт");
				}
			}

			return res;

		}




		protected bool ImportToDocumentFromManyXmlFromDocEditor()
		{
			Changed = false;

			ImResult = new ImportResult();
			ImUnit = ImResult.AddUnit();

			ImUnit.CreateDocWithSubjects(Doc);

			if (!LoadMergingTemplate(Doc))
				return false;

			// if append - загружаем существующие файлы в fMainCells

			if (IsAppendingImport)
			{
				// On an appending import the document's current content is the main store, so even
				// the first file goes through merging.
				fMainCells = ImpCellsStorage.CreateAndLoadExistingDoc(Doc.ID);
				fMainCalc = FormulaCalculator.CreateForDocCalculations(Doc.ID, fMainCells);
			}
			else
			{
				fMainCells = null;
				fMainCalc = null;
			}


			// Runs on the progress manager; Changed is set there and read only after it returns.
			ProgressManager.Execute(x => DoImportToDocumentFromManyXmlFromDocEditor(x), "Загрузка файлов...");

			// The document is saved and reloaded only if at least one file produced cells.
			if (Changed)
			{
				SaveDocument();

				if (Host != null)
					Host.ReloadDocumentNeeded();
			}

			return Changed;
		}

		protected void DoImportToDocumentFromManyXmlFromDocEditor(IProgressBlock aProgress)
		{
			try
			{
				foreach (string fileName in ProgressManager.IterateWithProgress<string>(FileNames, aProgress))
				{
					ImportAndMergeFile(fileName);
				}
			}
			catch (OiFatalErrorException ex)
			{
				if (ImResult != null)
				{
					ImResult.CommonErrors.Add(ErrorLevel.Fatal, ex.Message);
				}
				else
				{
					OiDialogs.ErrorMsgBox(ex.Message, "Ошибка загрузки");
				}
			}
		}



		protected bool LoadMergingTemplate(DocSlot aDoc)
		{
			// файл описания файла работы при множественном импорте

			string url;
			string errmsg = TemplateProvider.GetMergingImportTemplateFileName(aDoc.DocForm.FormNum);
			fMiTemplate = MerImpTemplate.ReadFromXmlFile(errmsg, out url);

			if (fMiTemplate == null)
			{
				ImUnit.CommonErrors.Add(
					ErrorLevel.Error
					, "Ошибка чтения файла описания множественной загрузки: " + url
					, errmsg);
				return false;
			}

			return true;
		}

		protected void ImportAndMergeFile(string aFileName)
		{
			fImFile = ImUnit.AddFile(aFileName, EnImportedFileType.MainFile);

			// The first file that loads becomes the main store itself, so with a replacing import
			// it replaces the document content; every later file is merged into it.
			if (fMainCells == null)
			{
				fMainCells = ImportFileToMemory(aFileName);
				if (fMainCells != null)
				{
					fMainCalc = FormulaCalculator.CreateForDocCalculations(Doc.ID, fMainCells);
					Changed = true;
				}
			}
			else
			{
				var jCells = ImportFileToMemory(aFileName);
				if (jCells != null)
				{
					MergeImportedCells(jCells);
					Changed = true;
				}
			}
		}

		/// <summary>
		/// Загрузить содержимое в отдельное временное хранилище в памяти.
		/// </summary>
		protected ImpCellsStorage ImportFileToMemory(string aFileName)
		{
			ImpCellsStorage storage = null;
			int neededFormNum = Doc.DocForm.FormNum;

			var importer = Importer.CreateKprImporter();
			importer.ImportFileToMemory(fImFile, neededFormNum, Doc.DocForm.FormNum);
			storage = importer.Cells;
			// The storage is taken before the importer is finalized and is returned still usable;
			// it is null when nothing was imported.
			importer.BreakAndFinalize();
			return storage;
		}


		/// <summary>
		/// Произвести слейвинг загруженного хранилища данных с основным документом.
		/// </summary>
		protected void MergeImportedCells(ImpCellsStorage aCells)
		{
			var ctx = new TContext() {
				JCells = aCells,
				JCalc = FormulaCalculator.CreateForDocCalculations(System.Guid.Empty, aCells),
				Level = EnLevel.Root
			};
			ProcessChilds(ref ctx, fMiTemplate.Nodes);
		}

		enum EnLevel
		{
			Root = 0,
			Table,
			Row,
			Cell
		}
		struct TContext
		{
			/// <summary>
			/// Загруженное хранилище данных файла.
			/// </summary>
			public ImpCellsStorage JCells;
			public FormulaCalculator JCalc;

			/// <summary>
			/// Уровень логирования файла (для обнаружения неверного уровня вложенности узла)
			/// </summary>
			public EnLevel Level;
			/// <summary>
			/// Номер листа спецификации (без документов в пакете): (1100, 1200 и т.д.).
			/// </summary>
			public int Sheet;
			public int Row;
			public int MainSheetIndex;
			public int MainRowIndex;

			/// <summary>
			/// Если JCells не совпадает с основным файлом, то -- индекс листа загруженного файла.
			/// </summary>
			public int JSheetIndex;
			/// <summary>
			/// Если JCells не совпадает с основным файлом, то -- индекс строки загруженного файла.
			/// </summary>
			public int JRowIndex;
		}



		/// <summary>
		/// Обработать дочерние узлы соответствующего файла работы.
		/// </summary>
		/// <param name="aCtx"></param>
		/// <param name="aNodes"></param>
		private void ProcessChilds(ref TContext aCtx, List<MerImpNode> aNodes)
		{
			if (aNodes == null)
				return;

			foreach (var nd in aNodes)
			{
				switch (nd.NodeType)
				{
					case EnMiNodeType.Table:
						// A table node is accepted only at root level and a row node only above
						// row level; on a misplaced node the rest of this sibling list is skipped.
						if (aCtx.Level >= EnLevel.Table)
						{
							LogFileMergingError(ErrorLevel.Error, "Неправильная подчинённость узла template.", nd);
							return;
						}
						ProcessTableNode(ref aCtx, nd);
						break;

					case EnMiNodeType.Row:
						if (aCtx.Level >= EnLevel.Row)
						{
							LogFileMergingError(ErrorLevel.Error, "Неправильная подчинённость узла row.", nd);
							return;
						}
						ProcessRowNode(ref aCtx, nd);
						break;

					case EnMiNodeType.Cell:
						// Cell nodes are not checked for level; at root level they use index 0 for
						// every sheet and row.
						ProcessCellNode(ref aCtx, nd);
						break;
				}
			}

		}



		private void ProcessTableNode(ref TContext aCtx, MerImpNode aNode)
		{
			if (aNode.Criteria != null)
			{
				PerformTableCriteriaMerging(ref aCtx, aNode);
			}
			else if (aNode.Key != null)
			{
				switch (aNode.Operation)
				{
					case EnMiOperation.Append:
						// A keyed table Append without criteria copies every sheet of the loaded
						// file as new sheets.
						AppendSheet(aCtx.JCells, true, aNode.Key.Sheet);
						break;
					case EnMiOperation.Del:
						// Del on a table or row removes the cells from the loaded file, so later
						// nodes in the template no longer see them.
						aCtx.JCells.RemoveCells(aNode.Key.Sheet);
						break;
				}
			}
		}

		private void ProcessRowNode(ref TContext aCtx, MerImpNode aNode)
		{
			if (aNode.Criteria != null)
			{
				PerformRowCriteriaMerging(ref aCtx, aNode);
			}
			else if (aNode.Key != null)
			{
				switch (aNode.Operation)
				{
					case EnMiOperation.Append:
						AppendRow(aCtx.JCells, true, aNode.Key.Sheet, aNode.Key.Row, aCtx.MainSheetIndex, aCtx.JSheetIndex);
						break;
					case EnMiOperation.Del:
						aCtx.JCells.RemoveCells(aNode.Key.Sheet, aCtx.JSheetIndex, aNode.Key.Row);
						break;
				}
			}
		}

		private void ProcessCellNode(ref TContext aCtx, MerImpNode aNode)
		{
			if (aNode.Key != null)
			{
				PerformCellOperation(
					aCtx.JCells, aNode.Key.Sheet, aNode.Key.Row, aNode.Key.Column,
					aCtx.MainSheetIndex, aCtx.MainRowIndex, aCtx.JSheetIndex, aCtx.JRowIndex,
					aNode.Operation, aNode.OpArg);
			}
		}

		/// <summary>
		/// Произвести операцию над ячейкой, используя указанные поставщики данных. 
		/// </summary>
		/// 
		/// <param name="aSheetNum">Sheet. Номер листа спецификации (без документов в пакете): (1100, 1200 и т.д.).</param>
		/// <param name="aRowNum">Row. Номер строки таблицы формы (как в КПР, т.е. со смещением вниз) </param>
		/// <param name="aCellNum">Col. Номер столбца таблицы формы.</param>
		/// <param name="aMainSheetIndex">Index. Если штатный индекс листа, то -- 0.</param>
		/// <param name="aMainRowIndex">RIndex. Если штатный индекс строки, то -- 0. </param>
		/// <param name="aJSheetIndex"></param>
		/// <param name="aJRowIndex"></param>
		/// <param name="aOperation"></param>
		/// <param name="aOpArg"></param>
		private void PerformCellOperation(
			IKprCellsStorage aJCells
			, int aSheetNum
			, int aRowNum
			, int aCellNum
			, int aMainSheetIndex
			, int aMainRowIndex
			, int aJSheetIndex
			, int aJRowIndex
			, EnMiOperation aOperation
			, string aOpArg
			)
		{
			// вычисляем ключ результата на основе полученных данных
			CellKey key = null;
			CellKey jKey = null; // в объединяемом файле - ключ, указывающий на нужные ячейки
			string ss = null;    // операнды операций

			jKey = new CellKey(aSheetNum, aJSheetIndex, aRowNum, aJRowIndex, aCellNum);


			// When the main and loaded indexes coincide, one key addresses both stores; otherwise
			// the main key keeps the main sheet and row indexes while jKey reads from the loaded
			// file's position.
			if (aMainSheetIndex == aJSheetIndex && aMainRowIndex == aJRowIndex)
			{
				key = jKey;
			}
			else
			{
				key = new CellKey(aSheetNum, aMainSheetIndex, aRowNum, aMainRowIndex, aCellNum);
			}

			decimal? mValue, jValue;

			switch (aOperation)
			{
				case EnMiOperation.Set:
					// Set fills a main cell only while it is blank, null or a zero literal ("0",
					// "0.0", "0.00"), so the first file that supplies a non-zero value wins and
					// later files never overwrite it.
					ss = fMainCells.GetString(key);
					if (IsEmptyValue(ss))
						fMainCells.SetString(key, aJCells.GetString(jKey));
					break;

				case EnMiOperation.Append: // конкатенация строк с разделителем aOpArg
					// Append always concatenates, even when either side is empty, so an empty main
					// cell plus "x" with separator "; " gives "; x".
					ss = fMainCells.GetString(key) + aOpArg + aJCells.GetString(jKey);
					fMainCells.SetString(key, ss);
					break;

				case EnMiOperation.Sum:
					mValue = fMainCells.GetNuDecimal(key);
					jValue = aJCells.GetNuDecimal(jKey);
					// Sum adds the main value and the loaded value; a non-null result is
					// normalized before it is stored back into the main document.
					mValue = CellMath.Add(mValue, jValue);
					if (mValue != null)
						mValue = Stuff.Normalize(mValue.Value);
					fMainCells.SetValue(key, mValue);
					break;

				case EnMiOperation.Del:
					// Del clears the cell in the main document only; the loaded file is not
					// touched.
					fMainCells.SetString(key, null);
					break;
			}
		}


		/// <summary>
		/// Добавить блок листов к указанному листу.
		/// </summary>
		/// <param name="aJCells">Хранилище с которого берём данные.</param>
		/// <param name="aSheetNum">Обрабатываемый лист (0xPP00)</param>
		/// <param name="aJSheetIndex">Index, с которого начать отображение данных.</param>
		private void AppendSheet(IKprCellsStorage aJCells, bool aWholeSheetBlock, int aSheetNum, int aJSheetIndex = 0)
		{
			// список наших листов (от чего танцуем + чтобы знать куда приживать новый лист)
			int maxIndex = fMainCells.GetSheetsCount(aSheetNum);
			string ss;  // значение ячейки

			if (aWholeSheetBlock)
			{
				foreach (var key in aJCells.CellsWithPrefix_Keys(new CellKey(aSheetNum)))
				{
					ss = aJCells.GetString(key);
					// Only non-empty values are copied; each loaded sheet index is shifted by the
					// current main count, so loaded sheets 0 and 1 become 3 and 4 when the main
					// document already has 3.
					if (Stuff.NotNullOrEmpty(ss))
						fMainCells.SetValue(
							aSheetNum
							, key.Row
							, key.Column
							, ss
							, key.SheetIndex + maxIndex // приращение индекса листа
							, key.RowIndex);
				}
			}
			else
			{
				// Single-sheet form: every cell of the loaded sheet aJSheetIndex lands in one new
				// main sheet at index maxIndex.
				foreach (var key in aJCells.CellsWithPrefix_Keys(new CellKey(aSheetNum, aJSheetIndex)))
				{
					ss = aJCells.GetString(key);
					if (Stuff.NotNullOrEmpty(ss))
						fMainCells.SetValue(
							aSheetNum
							, key.Row
							, key.Column
							, ss
							, maxIndex
							, key.RowIndex);
				}
			}
		}

		/// <summary>
		/// Добавить одну строку к множеству строк табличного документа.
		/// </summary>
		/// <param name="aJCells">Хранилище из которого берём данные.</param>
		/// <param name="aWholeRowBlock">Если true, то и другие строки копируются. </param>
		/// <param name="aSheetNum">sheet</param>
		/// <param name="aRowNum">row from template specification (with extra offset).</param>
		/// <param name="aMainSheetIndex">Если штатный индекс листа, то -- 0.</param>
		/// <param name="aJSheetIndex"></param>
		/// <param name="aJRowIndex"></param>
		private void AppendRow(
			IKprCellsStorage aJCells
			, bool aWholeRowBlock
			, int aSheetNum
			, int aRowNum
			, int aMainSheetIndex
			, int aJSheetIndex
			, int aJRowIndex = 0)
		{
			// список наших строк (от чего танцуем + чтобы знать куда приживать новую строку)
			int maxIndex = fMainCells.GetRowsCount(aSheetNum, aMainSheetIndex, aRowNum);
			string ss;  // значение ячейки

			if (aWholeRowBlock)
			{
				foreach (var key in aJCells.CellsWithPrefix_Keys(new CellKey(aSheetNum, aJSheetIndex, aRowNum)))
				{
					ss = aJCells.GetString(key);
					if (Stuff.NotNullOrEmpty(ss))
						fMainCells.SetValue(
							aSheetNum
							, aRowNum
							, key.Column
							, ss
							, aMainSheetIndex
							, key.RowIndex + maxIndex); // приращение индекса строки
				}
			}
			else
			{
				foreach (var key in aJCells.CellsWithPrefix_Keys(new CellKey(aSheetNum, aJSheetIndex, aRowNum, aJRowIndex)))
				{
					ss = aJCells.GetString(key);
					if (Stuff.NotNullOrEmpty(ss))
						fMainCells.SetValue(
							aSheetNum
							, aRowNum
							, key.Column
							, ss
							, aMainSheetIndex
							, maxIndex);
				}
			}
		}


		#region настоящий слейвинг документов с колонками-критериями в формах

		/// <summary>
		/// Метод PerformTableCriteriaMerging выполняет слейвинг страниц документов с колонками критериями
		/// дочерние ключ-значения таблицы.
		/// </summary>
		private void PerformTableCriteriaMerging(ref TContext aCtx, MerImpNode aNode)
		{
			// The child context is a copy, so index changes made while matching never leak back
			// into the caller's context.
			TContext fromRoot = aCtx;
			fromRoot.Level = EnLevel.Table;
			fromRoot.MainSheetIndex = 0;      // (0) don't matter
			fromRoot.MainRowIndex = 0;        // (0) don't matter
			fromRoot.JSheetIndex = 0;         // (0) don't matter
			fromRoot.JRowIndex = 0;           // (0) don't matter
			RefreshCalcIndexes(ref fromRoot);

			// перебираем подходящие критериям страницы
			if (aNode.Key != null && aNode.Criteria != null)
			{
				int numMax = fMainCells.GetSheetsCount(
					aNode.Key.Sheet);

				// в загруженном хранилище перебираем все ведомости с заданным номером страницы
				foreach (var nSheetLoad in fromRoot.JCells.IterateNonEmptySheets(aNode.Key.Sheet))
				{
					fromRoot.JSheetIndex = nSheetLoad;
					RefreshCalcIndexes(ref fromRoot);

					bool res = false;
					// The criteria formula is evaluated on the loaded sheet; an empty result means
					// the sheet cannot be matched and is appended as a new sheet.
					string lLoad = CalculateString(fromRoot.JCalc, aNode.Criteria, "");
					if (lLoad.NotNullOrEmpty())
					{
						// Linear search over main sheets for the first one with an equal non-empty
						// criteria value; on a match the child nodes are processed against that
						// pair of sheets, and no further main sheets are tried.
						for (int nSheet = 0; nSheet < numMax; nSheet++)
						{
							fromRoot.MainSheetIndex = nSheet;    // работаем на одном листе с основным документом

							fMainCalc.SheetIndex = nSheet;
							string lMain = CalculateString(fMainCalc, aNode.Criteria, "");
							if (lMain.NotNullOrEmpty() && lLoad.Denull() == lMain.Denull())
							{
								ProcessChilds(ref fromRoot, aNode.Childs);
								res = true;
								break;
							}
						}
					}

					if (!res)
					{
						AppendSheet(fromRoot.JCells, false, aNode.Key.Sheet, nSheetLoad);
						// The count is refreshed after an append so that a later loaded sheet with
						// the same criteria value can match the sheet just added instead of being
						// appended again.
						numMax = fMainCells.GetSheetsCount(aNode.Key.Sheet);
					}
				}
			}

			// The caller's context indexes are restored on the calculators, because the loops left
			// them pointing at the last candidate.
			RefreshCalcIndexes(ref aCtx);
		}

		/// <summary>
		/// Метод PerformRowCriteriaMerging выполняет слейвинг строк таблиц с колонками критериями
		/// дочерние ключ-значения строки.
		/// </summary>
		private void PerformRowCriteriaMerging(ref TContext aCtx, MerImpNode aNode)
		{
			TContext fromRoot = aCtx;
			fromRoot.Level = EnLevel.Row;
			fromRoot.MainRowIndex = 0;        // (0) don't matter
			fromRoot.JRowIndex = 0;        // (0) don't matter
			RefreshCalcIndexes(ref fromRoot);

			// перебираем подходящие критериям строки
			if (aNode.Key != null && aNode.Criteria != null)
			{
				// Rows are counted within the main sheet that the enclosing table node selected,
				// so row matching happens inside the matched sheet.
				int numMax = fMainCells.GetRowsCount(
					aNode.Key.Sheet, fromRoot.MainSheetIndex, aNode.Key.Row);

				// в загруженном хранилище перебираем все непустые строки с заданным номером
				string lLoad = "";
				foreach (var nRowLoad in fromRoot.JCells.IterateNonEmptyRows(aNode.Key.Sheet, fromRoot.JSheetIndex, aNode.Key.Row))
				{
					fromRoot.JRowIndex = nRowLoad;
					RefreshCalcIndexes(ref fromRoot);

					bool res = false;
					lLoad = CalculateString(fromRoot.JCalc, aNode.Criteria, "");
					if (lLoad.NotNullOrEmpty())
					{
						for (int nRow = 0; nRow < numMax; nRow++)
						{
							fromRoot.MainRowIndex = nRow;

							fMainCalc.RowIndex = nRow;
							string lMain = CalculateString(fMainCalc, aNode.Criteria, "");
							if (lMain.NotNullOrEmpty() && lLoad.Denull() == lMain.Denull())
							{
								ProcessChilds(ref fromRoot, aNode.Childs);
								res = true;
								break;
							}
						}
					}

					if (!res)
					{
						AppendRow(fromRoot.JCells, false, aNode.Key.Sheet, aNode.Key.Row, fromRoot.MainSheetIndex, fromRoot.JSheetIndex, nRowLoad);
						// Same as for sheets: recount after appending so later rows from this file
						// can match the new row.
						numMax = fMainCells.GetRowsCount(aNode.Key.Sheet, fromRoot.MainSheetIndex, aNode.Key.Row);
					}
				}
			}

			RefreshCalcIndexes(ref aCtx);
		}

		// переназначить индексы вычислителей из контекста
		private void RefreshCalcIndexes(ref TContext aCtx)
		{
			// Each calculator is pointed at its own file's indexes; the criteria loops then
			// move the main calculator to the candidate sheet or row one at a time.
			fMainCalc.SheetIndex = aCtx.MainSheetIndex;
			fMainCalc.RowIndex = aCtx.MainRowIndex;
			aCtx.JCalc.SheetIndex = aCtx.JSheetIndex;
			aCtx.JCalc.RowIndex = aCtx.JRowIndex;
		}

		/// <summary>
		/// Вычислить значение формулы.
		/// </summary>
		/// <param name="aCalc">calc engine instance</param>
		/// <param name="aCompiledFormula">precomputed formula</param>
		/// <param name="aDefault">подставляется при пустом значении формулы</param>
		/// <returns></returns>
		private string CalculateString(FormulaCalculator aCalc, CompiledFormula aCompiledFormula, string aDefault = "")
		{
			if (aCompiledFormula == null)
				return aDefault;

			FormulaValue value;
			try
			{
				value = aCalc.EvaluateFormula(aCompiledFormula);
				// Formula errors are logged against the current file and yield the default, so a
				// bad criterion acts like an empty one and the sheet or row gets appended.
				return value.AsString();
			}
			catch (FormulaErrorException ex)
			{
				fImFile.Errors.Add(ErrorLevel.Error, ex.FullErrorMessage());
				return aDefault;
			}
		}




		#endregion




		private bool SaveDocument()
		{
			if (!fMainCells.SaveToExistingDoc(Doc.ID, Doc.DocForm.FormNum, out string msg))
			{
				// A failed save is reported among the common errors; the caller still returns
				// Changed as true.
				ImResult.CommonErrors.Add(ErrorLevel.Error, "Ошибка сохранения импортированных данных: " + msg.EndWith("."));
				return false;
			}

			return true;

		}

		/// <summary>
		/// Записать и отобразить данные об ошибке.
		/// </summary>
		/// <param name="aLevel">Уровень важности ошибки из перечисления</param>
		/// <param name="aMessage">Текст ошибки, передается из функции</param>
		/// <param name="aNode"></param>
		private void LogFileMergingError(ErrorLevel aLevel, string aMessage, MerImpNode aNode = null)
		{
			if (aNode != null)
			{
				if (aNode.KeyStr.NotNullOrEmpty())
					aMessage = aMessage + " Key='" + aNode.KeyStr + "'.";
				if (aNode.CriteriaStr.NotNullOrEmpty())
					aMessage = aMessage + " Criteria='" + aNode.CriteriaStr + "'.";
			}
			if (fImFile != null)
				fImFile.Errors.Add(aLevel, aMessage);
		}


		private static bool IsEmptyValue(string aValue)
		{
			if (aValue.IsNullOrEmpty())
				return true;

			switch (aValue)
			{
				case "0":
				case "0.0":
				case "0.00":
					return true;
			}

			return false;
		}
	}
}
