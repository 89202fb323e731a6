/*
 * Merges several branch declaration files into one existing document. The user picks the files in
 * an options dialog. Each file is recognized, imported into its own temporary cell storage, and
 * then folded into one shared accumulating storage by a tree of merge rules. After the last file,
 * that storage is saved into the document once. Errors go to a shared import result that moves
 * from the whole run to a unit and then to the current file. A subclass must supply the rules and
 * the choice of exchange template, because both base methods throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge
{
  /// <summary>
  /// Base merger; a subclass overrides BuildRules and GetExchangeTemplateNum, and may override
  /// PerformSpecialAction.
  /// </summary>
  internal class NdsBranchesMerger
  {
		/// <summary>
		/// Caption for the message box shown when the import finishes with no errors.
		/// </summary>
		private const string cStdTitle = "Загрузка разделов 1-7 деклараций подразделений";
		/// <summary>
		/// The only Knd value accepted from recognition; a file with any other value is rejected
		/// with a fatal error.
		/// </summary>
		private const string cNdsKnd = "1151001";

		/// <summary>
		/// Paths copied from the options dialog and processed in list order.
		/// </summary>
		public List<string> FileNames;
  	public bool CheckBeforeImport;
  	public DocSlot Doc;
  	public IImportToEditorHost Host;
  	public IWin32Window Owner;

  	/// <summary>
  	/// Becomes true once any file has been merged; it triggers the save, the document reload, the
  	/// success message and the return value.
  	/// </summary>
  	public bool Changed;
		/// <summary>
		/// When true, it only suppresses the success message.
		/// </summary>
		public bool AbortedByUser;

		/// <summary>
		/// Accumulator for all files; IntImportToDocumentFromFiles recreates it, so separate runs
		/// never mix data.
		/// </summary>
		protected ImpCellsStorage fMainCells;
		/// <summary>
		/// Rule tree built once per run and applied to every file.
		/// </summary>
		protected NdsBMRules fMergingRules;

  	/// <summary>
  	/// Together with fImUnit and fImFile, this forms the error hierarchy; fImFile is reassigned per
  	/// file so that errors attach to the file being processed.
  	/// </summary>
  	protected ImportResult fImResult { get; private set; }
		protected ImportedUnit fImUnit { get; private set; }
		protected ImportedFile fImFile { get; private set; }

		/// <summary>
		/// Returns false if the dialog is cancelled, otherwise Changed; a null host is replaced by
		/// a stub so that later calls on Host need no null check.
		/// </summary>
		internal bool DoAskAndImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
		{
			if (aHost == null)
				aHost = new ImportToEditorHostStub();

			// A null result means the user cancelled, and nothing is touched.
			var data = NdsBranchesMergeOptionsForm.Execute();
			if (data == null)
				return false;

			// Копируем параметры из формы
			FileNames = data.FileNames;
			CheckBeforeImport = data.CheckBeforeImport;

			Doc = aDoc;
			Host = aHost;
			Owner = aOwner;

			// Rules are built before any file is read; with the base implementation this throws
			// before any progress window opens.
			fMergingRules = BuildRules();

			fImResult = new ImportResult();
			fImUnit = fImResult.AddUnit();
			fImUnit.CreateDocWithSubjects(aDoc);
			// The whole import, including the final save, runs inside the progress block that the
			// manager passes in as x.
			ProgressManager.Execute(x => IntImportToDocumentFromFiles(FileNames, x), "Загрузка файлов...");

			// Reloading is requested only after a run that merged data, which by then has been
			// saved.
			if (Changed && Host != null)
				Host.ReloadDocumentNeeded();

			// With errors at Error level or above, the filtered log opens in HTML and text forms;
			// otherwise a success message appears only if something was merged and the run was not
			// aborted, and a run with no changes and no errors shows nothing.
			if (fImResult != null)
			{
				if (fImResult.MaxErrorLevel() >= Enums.ErrorLevel.Error)
				{
					var lErrors_Html = fImResult.BuildErrorsOnlyLogReportText(ExchangeReportFormat.Html, Enums.ErrorLevel.Error);
					var lErrors_Text = fImResult.BuildErrorsOnlyLogReportText(ExchangeReportFormat.Text, Enums.ErrorLevel.Error);
					LogBrowserForm.Execute(lErrors_Html, lErrors_Text, "Ошибки и замечания загрузки разделов 1-7 подразделений");
				}
				else if (Changed && !AbortedByUser)
					OiDialogs.InfoMsgBox("Импорт произведен. Ошибок и замечаний нет.", cStdTitle);
			}

			return Changed;
		}

		/// <summary>
		/// The try block wraps the whole loop, so any caught exception stops the remaining files,
		/// yet data merged from earlier files is still saved when Changed is true.
		/// </summary>
		protected void IntImportToDocumentFromFiles(IReadOnlyList<string> aFileNames, IProgressBlock aProgress)
		{
			aProgress.SetAppearance(true, 1, 2);

      // A fresh storage per run; the files merged below add to it in order.
      fMainCells = new ImpCellsStorage();
			try
			{
        foreach (var lFileIter in ProgressManager.IterateFilesListWithProgress(aFileNames, aProgress, x => x))
        {
          var lFileName = lFileIter.Item;
          var lProgress = lFileIter.Progress;

          lProgress.SubCaption = "Загрузка из файла: " + lFileName;
          // The file entry is created before processing so that recognition and import errors land
          // on this file.
          fImFile = fImUnit.AddFile(lFileName);
          if (ProcessFile(lFileName, lProgress))
            Changed = true;
        }
			}
			catch (ExchangeCriticalErrorException ex)
			{
				// An ExchangeCriticalErrorException is logged at Fatal level on the current file,
				// while an ExchangeFatalErrorException below goes to the common errors at Critical
				// level.
				fImFile.Errors.Add(Enums.ErrorLevel.Fatal, ex.Message, fImFile.FileName);
			}
			catch (ExchangeFatalErrorException ex)
			{
				fImResult.CommonErrors.Add(Enums.ErrorLevel.Critical, ex.Message, fImFile.FileName);
			}
      catch (System.Xml.XmlException ex)
      {
        // The XML line and position are put into the message so the user can locate the fault in
        // the file.
        fImFile.Errors.Add(Enums.ErrorLevel.Fatal, "Ошибка формата XML, строка " + ex.LineNumber + ", позиция " + ex.LinePosition + ": " + ex.Message,
          fImFile.FileName);
      }
      catch (IOException ex)
      {
        fImFile.Errors.Add(Enums.ErrorLevel.Fatal, "Ошибка при чтении файла: " + Stuff.EndWith(ex.Message, "."), fImFile.FileName);
      }

			// Saving happens once, after all files, and only if at least one merge succeeded.
			if (Changed)
			{
				aProgress.SubCaption = @"Сохранение загруженного документа...";
				SaveDocument();
			}
		}

		/// <summary>
		/// Returns true only after a merge; every earlier exit leaves the accumulated cells
		/// untouched for this file.
		/// </summary>
		protected bool ProcessFile(string aFileName, IProgressBlock aProgress)
    {
      var lExTemplateNum = CheckFileForFormatMatchingAndGetExchangeTemplateNum(aFileName);
      if (lExTemplateNum <= 0)
        return false;

			var lCells = ImportFileToMemory(aFileName, lExTemplateNum);
			// Checked before the null test, because the importer can record a critical error on
			// fImFile and still return cells.
			if (fImFile.HasCriticalError())
				return false;
      if (lCells == null)
      {
        fImFile.Errors.Add(Enums.ErrorLevel.Fatal, "Не удалось загрузить файл " + aFileName + ".");
        return false;
      }

			MergeLoadedCellsToMainCells(lCells);

			return true;
    }

    /// <summary>
    /// Returns 0 for a missing file, failed recognition or a wrong Knd, each with a fatal error on
    /// the file; a non-positive template number from GetExchangeTemplateNum also yields 0, but adds
    /// no error here.
    /// </summary>
    protected int CheckFileForFormatMatchingAndGetExchangeTemplateNum(string aFileName)
    {
      if (!File.Exists(aFileName))
      {
        fImFile.Errors.Add(Enums.ErrorLevel.Fatal, "Файл " + aFileName + " не найден.");
        return 0;
      }

      RecognizedData lRData;
      string lErrorMsg;
      if (!ImportCore.RecognizeFile(aFileName, out lRData, out lErrorMsg))
      {
        fImFile.Errors.Add(Enums.ErrorLevel.Fatal, lErrorMsg);
        return 0;
      }

      if (lRData.Knd != cNdsKnd)
      {
        fImFile.Errors.Add(Enums.ErrorLevel.Fatal, "Файл " + aFileName + " не является файлом НДС.");
        return 0;
      }

			var lExchangeTemplateNum = GetExchangeTemplateNum(lRData);
			if (lExchangeTemplateNum <= 0)
			  return 0;

			return lExchangeTemplateNum;
    }

		/// <summary>
		/// A subclass must override this; the NotImplementedException thrown here is not among the
		/// exception types that IntImportToDocumentFromFiles catches.
		/// </summary>
		protected virtual int GetExchangeTemplateNum(RecognizedData aRData)
		{
			throw new NotImplementedException("Не реализована функциональность выбора шаблона загрузки.");
		}

		/// <summary>
		/// A new importer is created per file, and its cells are captured before BreakAndFinalize.
		/// </summary>
		protected ImpCellsStorage ImportFileToMemory(string aFileName, int aExchangeTemplateNum)
		{
			ImpCellsStorage lRes = null;
			var lImporter = Importer.CreateKprImporter();
			// The target document's form number is passed so that the file is imported against
			// that form.
			lImporter.ImportFileToMemory(fImFile, aExchangeTemplateNum, Doc.DocForm.FormNum);
			lRes = lImporter.Cells;

 			lImporter.BreakAndFinalize(); // операции по import-у после этого метода будет недоступно

			return lRes;
		}

		/// <summary>
		/// A subclass supplies the rule tree; it is called once per run from
		/// DoAskAndImportToDocumentFromDocEditor.
		/// </summary>
		protected virtual NdsBMRules BuildRules()
		{
			throw new NotImplementedException("Не определены правила объединения файлов.");
		}

		protected void MergeLoadedCellsToMainCells(ImpCellsStorage aCells)
		{
			// Top-level rules start at index 0 for every sheet and row index, so plain cell rules
			// address the first instance of a sheet and its first row.
			ExecuteMergingRules(aCells, fMergingRules, 0, 0, 0, 0);
		}

		/// <summary>
		/// Applies each rule in order. The index parameters are the source sheet instance, source
		/// row, main sheet instance and main row. Append rules recurse through AppendOneSheet and
		/// AppendOneRow with nested rules and new indices, and a rule type matching no branch is
		/// ignored.
		/// </summary>
		protected void ExecuteMergingRules(ImpCellsStorage aCells, NdsBMRules aRules, int aSrcSheetIndex, int aSrcRowIndex, int aMainSheetIndex, int aMainRowIndex)
		{
			foreach (var lRuleIter in aRules)
			{
				var lRuleType = lRuleIter.RuleType;

				// The value is overwritten, so for the same cell the last file processed wins.
				if (lRuleType == EnNbmRuleType.MoveCell)
				{
					var lStr = aCells.GetString(lRuleIter.Key.Sheet, lRuleIter.Key.Row, lRuleIter.Key.Column, aSrcSheetIndex, aSrcRowIndex);
          fMainCells.SetValue(lRuleIter.Key.Sheet, lRuleIter.Key.Row, lRuleIter.Key.Column, lStr, aMainSheetIndex, aMainRowIndex);
				}
				else if (lRuleType == EnNbmRuleType.SumMoney)
				{
				  // The value is added into the main cell across files, for example 100 from the
				  // first file plus 250 from the second gives 350.
				  var lKey = new CellKey(lRuleIter.Key.Sheet, aMainSheetIndex, lRuleIter.Key.Row, aMainRowIndex, lRuleIter.Key.Column);
				  var lNuMon = fMainCells.GetNuMoney(lKey);
				  lNuMon = CellMath.Add(lNuMon, aCells.GetNuMoney(lRuleIter.Key.Sheet, lRuleIter.Key.Row, lRuleIter.Key.Column, aSrcSheetIndex, aSrcRowIndex));
				  fMainCells.SetValue(lKey, lNuMon);
				}
				else if (lRuleType == EnNbmRuleType.SumInteger)
				{
				  var lKey = new CellKey(lRuleIter.Key.Sheet, aMainSheetIndex, lRuleIter.Key.Row, aMainRowIndex, lRuleIter.Key.Column);
				  var lNuInt = fMainCells.GetNuInt(lKey);
				  lNuInt = CellMath.Add(lNuInt, aCells.GetNuInt(lRuleIter.Key.Sheet, lRuleIter.Key.Row, lRuleIter.Key.Column, aSrcSheetIndex, aSrcRowIndex));
          fMainCells.SetValue(lKey, lNuInt);
				}
				else if (lRuleType == EnNbmRuleType.SumDuoValued)
				{
				  // Two cells hold one signed amount, the first cell for a non-negative result and
				  // the second for the magnitude of a negative one. Example: main 100 and 30,
				  // source 20 and 150; then lSrc is 20-150=-130, lRightVal is 100-30-130=-60, so
				  // the first cell is cleared and the second becomes 60.
				  var lSrcNuMon1 = aCells.GetNuMoney(lRuleIter.Key.Sheet, lRuleIter.Key.Row, lRuleIter.Key.Column, aSrcSheetIndex, aSrcRowIndex);
				  var lSrcNuMon2 = aCells.GetNuMoney(lRuleIter.Key2.Sheet, lRuleIter.Key2.Row, lRuleIter.Key2.Column, aSrcSheetIndex, aSrcRowIndex);

				  // When neither source cell has a value, the pair is left unchanged.
				  if (lSrcNuMon1.HasValue || lSrcNuMon2.HasValue)
				  {
				    var lKeyMain1 = new CellKey(lRuleIter.Key.Sheet, aMainSheetIndex, lRuleIter.Key.Row, aMainRowIndex, lRuleIter.Key.Column);
				    var lKeyMain2 = new CellKey(lRuleIter.Key2.Sheet, aMainSheetIndex, lRuleIter.Key2.Row, aMainRowIndex, lRuleIter.Key2.Column);

				    var lMainNuMon1 = fMainCells.GetNuMoney(lKeyMain1);
				    var lMainNuMon2 = fMainCells.GetNuMoney(lKeyMain2);

				    if (lMainNuMon1.HasValue || lMainNuMon2.HasValue)
				    {
				      var lSrc = lSrcNuMon1.Denull() - lSrcNuMon2.Denull();
				      var lRightVal = lMainNuMon1.Denull() - lMainNuMon2.Denull() + lSrc;
				      // A zero result goes to the first cell and clears the second.
				      if (lRightVal >= 0)
				      {
      					fMainCells.SetValue(lKeyMain1, lRightVal);
				        fMainCells.ClearCell(lKeyMain2);
				      }
				      else
				      {
				        fMainCells.ClearCell(lKeyMain1);
      					fMainCells.SetValue(lKeyMain2, -lRightVal);
				      }
				    }
				    else
				    {
      					// With no main values yet, both source values are copied as they are, so
      					// the pair keeps the source's layout.
      					fMainCells.SetValue(lKeyMain1, lSrcNuMon1);
      					fMainCells.SetValue(lKeyMain2, lSrcNuMon2);
				    }
				  }
				}
				else if (lRuleType == EnNbmRuleType.AppendTable)
				{
				  // Each non-empty source instance of the sheet is matched to or appended as a
				  // main instance; the main count is read once and passed by ref, so instances
				  // added in this loop are counted too.
				  var lSheet = lRuleIter.Key.Sheet;
				  var lSrcSheetCount = aCells.GetSheetsCount(lSheet);
				  var lMainSheetCount = fMainCells.GetSheetsCount(lSheet);
				  for (var i = 0; i < lSrcSheetCount; i++)
				  {
				    if (!aCells.IsSheetEmpty(lSheet, i))
				      AppendOneSheet(aCells, lRuleIter, i, ref lMainSheetCount);
				  }
				}
				else if (lRuleType == EnNbmRuleType.AppendRow)
				{
				  // Same as AppendTable, but for repeating rows of one row group inside the given
				  // source and main sheet instances.
				  var lSheet = lRuleIter.Key.Sheet;
				  var lRow = lRuleIter.Key.Row;
				  var lSrcRowCount = aCells.GetRowsCount(lSheet, aSrcSheetIndex, lRow);
				  var lDestRowCount = fMainCells.GetRowsCount(lSheet, aMainSheetIndex, lRow);
				  for (var i = 0; i < lSrcRowCount; i++)
				  {
				    if (!aCells.IsRowEmpty(lSheet, aSrcSheetIndex, lRow, i))
				      AppendOneRow(aCells, lRuleIter, aSrcSheetIndex, i, aMainSheetIndex, ref lDestRowCount);
				  }
				}
			}
		}

	  /// <summary>
	  /// Chooses the main sheet instance for source instance aSrcIndex, then runs the nested rules
	  /// between the two instances at row 0. For an unknown criteria type it returns without
	  /// merging this instance and without changing aDestCount.
	  /// </summary>
	  private void AppendOneSheet(ImpCellsStorage aCells, NdsBMRule aRule, int aSrcIndex, ref int aDestCount)
	  {
	    var lDestIndex = 0;
	    var lType = aRule.CriteriaType;

			if (lType == EnNbmAppendType.AlwaysAppend)
			{
			  // Always appends: with 2 main instances, the source becomes instance 2 and the count
			  // becomes 3.
			  lDestIndex = aDestCount;
			  aDestCount++;
			}
			else if (lType == EnNbmAppendType.EnrichByOneCell)
			{
        // The first main instance whose criteria cell equals the source cell after XTrim and
        // Denull, compared case-insensitively, is reused. For example, a source value of "b"
        // matches a main "B" at index 1, while "C" matches nothing and becomes a new instance.
        var lSrcVal = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcIndex, 0);
        lSrcVal = lSrcVal.XTrim().Denull();
        lDestIndex = -1;
        for (var i = 0; i < aDestCount; i++)
        {
          var lDestVal = fMainCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, i, 0);
			    lDestVal = lDestVal.XTrim().Denull();
          if (string.Equals(lSrcVal, lDestVal, StringComparison.InvariantCultureIgnoreCase))
          {
            lDestIndex = i;
            break;
          }
        }
        if (lDestIndex < 0)
        {
          lDestIndex = aDestCount;
          aDestCount++;

          // The raw source text is read again, so the new instance stores it without the
          // normalization used for matching.
          lSrcVal = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcIndex, 0);
			    fMainCells.SetValue(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, lSrcVal, lDestIndex, 0);
        }
			}
			else if (lType == EnNbmAppendType.EnrichByTwoCells)
			{
        // Same as the one-cell case, but both criteria cells must match the same main instance.
        var lSrcVal1 = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcIndex, 0);
			  lSrcVal1 = lSrcVal1.XTrim().Denull();
        var lSrcVal2 = aCells.GetString(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row, aRule.CriteriaKey2.Column, aSrcIndex, 0);
		    lSrcVal2 = lSrcVal2.XTrim().Denull();
        lDestIndex = -1;
        for (var i = 0; i < aDestCount; i++)
        {
          var lDestVal1 = fMainCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, i, 0);
			    lDestVal1 = lDestVal1.XTrim().Denull();
          if (string.Equals(lSrcVal1, lDestVal1, StringComparison.InvariantCultureIgnoreCase))
          {
            var lDestVal2 = fMainCells.GetString(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row, aRule.CriteriaKey2.Column, i, 0);
			      lDestVal2 = lDestVal2.XTrim().Denull();
            if (string.Equals(lSrcVal2, lDestVal2, StringComparison.InvariantCultureIgnoreCase))
            {
              lDestIndex = i;
              break;
            }
          }
        }
        if (lDestIndex < 0)
        {
          lDestIndex = aDestCount;
          aDestCount++;

          lSrcVal1 = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcIndex, 0);
			    fMainCells.SetValue(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, lSrcVal1, lDestIndex, 0);
          lSrcVal2 = aCells.GetString(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row, aRule.CriteriaKey2.Column, aSrcIndex, 0);
			    fMainCells.SetValue(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row, aRule.CriteriaKey2.Column, lSrcVal2, lDestIndex, 0);
        }
			}
			else
			  return;

			// Nested rules see the source and main sheet instances with row 0.
			ExecuteMergingRules(aCells, aRule.Rules, aSrcIndex, 0, lDestIndex, 0);
	  }

		/// <summary>
		/// Row counterpart of AppendOneSheet: criteria cells are read at the given sheet instances,
		/// and a match is searched among rows 0 to aDestCount-1 of the main sheet instance.
		/// </summary>
		private void AppendOneRow(ImpCellsStorage aCells, NdsBMRule aRule, int aSrcSheetIndex, int aSrcIndex, int aDestSheetIndex, ref int aDestCount)
		{
		  var lDestIndex = 0;
		  var lType = aRule.CriteriaType;

			if (lType == EnNbmAppendType.AlwaysAppend)
			{
			  lDestIndex = aDestCount;
			  aDestCount++;
			}
			else if (lType == EnNbmAppendType.EnrichByOneCell)
			{
        var lSrcVal = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcSheetIndex, aSrcIndex);
        lSrcVal = lSrcVal.XTrim().Denull();
        lDestIndex = -1;
        for (var i = 0; i < aDestCount; i++)
        {
          var lDestVal = fMainCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aDestSheetIndex, i);
			    lDestVal = lDestVal.XTrim().Denull();
          if (string.Equals(lSrcVal, lDestVal, StringComparison.InvariantCultureIgnoreCase))
          {
            lDestIndex = i;
            break;
          }
        }
        if (lDestIndex < 0)
        {
          lDestIndex = aDestCount;
          aDestCount++;

          lSrcVal = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcSheetIndex, aSrcIndex);
			    fMainCells.SetValue(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, lSrcVal, aDestSheetIndex, lDestIndex);
        }
			}
			else if (lType == EnNbmAppendType.EnrichByTwoCells)
			{
        var lSrcVal1 = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcSheetIndex, aSrcIndex);
			  lSrcVal1 = lSrcVal1.XTrim().Denull();
        var lSrcVal2 = aCells.GetString(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row, aRule.CriteriaKey2.Column, aSrcSheetIndex, aSrcIndex);
		    lSrcVal2 = lSrcVal2.XTrim().Denull();
        lDestIndex = -1;
        for (var i = 0; i < aDestCount; i++)
        {
          var lDestVal1 = fMainCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aDestSheetIndex, i);
			    lDestVal1 = lDestVal1.XTrim().Denull();
          if (string.Equals(lSrcVal1, lDestVal1, StringComparison.InvariantCultureIgnoreCase))
          {
            var lDestVal2 = fMainCells.GetString(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row, aRule.CriteriaKey2.Column, aDestSheetIndex, i);
			      lDestVal2 = lDestVal2.XTrim().Denull();
            if (string.Equals(lSrcVal2, lDestVal2, StringComparison.InvariantCultureIgnoreCase))
            {
              lDestIndex = i;
              break;
            }
          }
        }
        if (lDestIndex < 0)
        {
          lDestIndex = aDestCount;
          aDestCount++;

          lSrcVal1 = aCells.GetString(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, aSrcSheetIndex, aSrcIndex);
			    fMainCells.SetValue(aRule.CriteriaKey1.Sheet, aRule.CriteriaKey1.Row, aRule.CriteriaKey1.Column, lSrcVal1, aDestSheetIndex, lDestIndex);
          lSrcVal2 = aCells.GetString(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row, aRule.CriteriaKey2.Column, aSrcSheetIndex, aSrcIndex);
			    fMainCells.SetValue(aRule.CriteriaKey2.Sheet, aRule.CriteriaKey2.Row,aRule.CriteriaKey2.Column,  lSrcVal2, aDestSheetIndex, lDestIndex);
        }
			}
			else
			  return;

			// Nested rules receive both sheet indices and both row indices, so cell rules inside
			// address the matched row.
			ExecuteMergingRules(aCells, aRule.Rules, aSrcSheetIndex, aSrcIndex, aDestSheetIndex, lDestIndex);
		}

	  /// <summary>
	  /// Hook that a subclass can extend. The base version handles one SpecialID by adding the
	  /// source money into the main cell at sheet and row index 0, whatever destination indices are
	  /// passed.
	  /// </summary>
	  protected virtual void PerformSpecialAction(ImpCellsStorage aCells, NdsBMRule aRule, int aSrcSheetIndex, int aSrcRowIndex, int aDestSheetIndex, int aDestRowIndex)
	  {
	    if (aRule.SpecialID == "nds_sum_5_80")
	    {
        var lSrc = aCells.GetNuMoney(aRule.Key.Sheet, aRule.Key.Row, aRule.Key.Column, aSrcSheetIndex, aSrcRowIndex);
		    var lDestKey = new CellKey(aRule.Key.Sheet, 0, aRule.Key.Row, 0, aRule.Key.Column);
        var lDest = fMainCells.GetNuMoney(lDestKey);
	      lDest = CellMath.Add(lDest, lSrc);
	      fMainCells.SetValue(lDestKey, lDest);
	    }
	  }

		/// <summary>
		/// Writes the accumulated cells into the existing document by ID and form number; on
		/// failure it adds a fatal common error, which makes the log window appear, and returns
		/// false.
		/// </summary>
		protected bool SaveDocument()
		{
			string lErrorMsg;
			if (!fMainCells.SaveToExistingDoc(Doc.ID, Doc.DocForm.FormNum, out lErrorMsg))
			{
				fImResult.CommonErrors.Add(Enums.ErrorLevel.Fatal, "Ошибка сохранения импортированных данных: " + lErrorMsg.EndWith("."));
				return false;
			}
			return true;
		}

	}
}
