/*
 * Imports the first sheet of an Excel workbook into a tax document, reading each row as raw text
 * and grouping consecutive rows into per-person blocks by the person columns. One of the two Ask
 * entry points must run first, because it sets fForm, and the other methods branch on that field.
 * For the Q4 form each block becomes a RootRec subdocument saved under the main volume; for both
 * forms every block also feeds running section 1 totals (by KBK and date) and section 2 totals (by
 * rate and KBK). After the last block, those totals are written to the KPR cells and saved. Errors
 * are collected into the ImportResult, FinalizeImport always runs, and a document reload is
 * requested once preparation has succeeded.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Linq;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using DevExpress.Utils;

	using EA = DrasaVex.Enums;


	using DrasaVex.CoreLib;
	using DrasaVex.Client.Main.Common.Dicts;
	using DrasaVex.Client.Main.Export;
	using DrasaVex.Client.Main.Export.Cells;
	using DrasaVex.Client.Main.Export.Import;
	using DrasaVex.Client.UserInterface;
	using DrasaVex.Client.Main.Common.ExcelStuff;
	using DrasaVex.Client.Main.Common.Records;
	using DrasaVex.Client.Main.Common.Records.Core;
	using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
	using DrasaVex.Client.Main.Pfr.SDCore;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.CertificateType.Info;
	using DrasaVex.Domain.Events;


	/// <summary>
	/// Загрузка НДФЛ 2022 из Excel-файла
	/// </summary>

	internal class ExcelImport_Ndfl_2022 : ExcelImport_Ndfl_Base, IExcelImport_Ndfl
	{
		/// <summary>
		/// Selects the import path. It stays None until AskAndImportFileToDocument_Q4 or _Q13 sets
		/// it; Q4 also creates person subdocuments and uses PFR volumes, while Q13 only fills KPR
		/// cells.
		/// </summary>
		internal enum EnDocForm
		{
			None = 0,
			Q13 = 1,
			Q4 = 4
		}

		/// <summary>
		/// One spreadsheet row as raw strings, one field per column in the order ReadRawLineTo
		/// reads them. The P_ fields identify the person and drive block grouping, the M_ fields
		/// feed per-month incomes, the U_ fields feed section 1, and the S_ fields feed section 2
		/// totals.
		/// </summary>
		internal class TRawLine
		{
			/// <summary>
			/// Row number taken from the XelRow the fields were read from.
			/// </summary>
			public int LineNum;

			public string Emp_Imns;
			public string Emp_Kpp;
			public string Emp_Oktmo;
			public string P_Inn;
			public string P_Surname;
			public string P_Name;
			public string P_Patronymic;
			public string P_Status;
			public string P_BirthDate;
			public string P_CitizenCode;
			public string P_PassportCode;
			public string P_SerNum;
			public string P_SheetNum;
			public string M_Rate;
			public string M_Kbk;
			public string M_Month;
			public string M_IncomeDate;
			public string M_IncomeCode;
			public string M_IncomeSum;
			public string M_DeductCode;
			public string M_DeductSum;
			public string Y_DeductCode;
			public string Y_DeductSum;
			public string U_TransferredTerm;
			public string U_CalcTax;
			public string U_TakenTax;
			public string U_NonTakenIncome;
			public string U_NonTakenTax;
			public string U_OverTakenTax;
			public string U_RetDate;
			public string U_RetTax;
			public string Y_NotifCode;
			public string Y_NotifNum;
			public string Y_NotifDate;
			public string Y_NotifImns;
			public string S_Rate;
			public string S_Kbk;
			public string S_IncomeSum;
			public string S_Income_Divs;
			public string S_Income_Work;
			public string S_Income_Civ;
			public string S_Income_Spec;
			public string S_Deducts;
			public string S_Base;
			public string S_CalcTax;
			public string S_CalcTax_Divs;
			public string S_CalcTax_Spec;
			public string S_ProfitTaxCredit;
			public string S_TakenTax;
			public string S_TransferredTax;
			public string S_NonTakenTax;
			public string S_OverTakenTax;
			public string S_RetTax;


			#region is Person Empty

			/// <summary>
			/// Returns true only when all nine person columns are null or empty; employer, sheet
			/// number and amount columns are not checked. EnumeratePersonBlocks treats such a row
			/// as a continuation of the current person.
			/// </summary>
			public bool IsPersonEmpty()
			{
				if (Stuff.NotNullOrEmpty(P_Inn)) return false;
				if (Stuff.NotNullOrEmpty(P_Surname)) return false;
				if (Stuff.NotNullOrEmpty(P_Name)) return false;
				if (Stuff.NotNullOrEmpty(P_Patronymic)) return false;
				if (Stuff.NotNullOrEmpty(P_Status)) return false;
				if (Stuff.NotNullOrEmpty(P_BirthDate)) return false;
				if (Stuff.NotNullOrEmpty(P_CitizenCode)) return false;
				if (Stuff.NotNullOrEmpty(P_PassportCode)) return false;
				if (Stuff.NotNullOrEmpty(P_SerNum)) return false;
				return true;
			}

			#endregion

			#region is Person Equal To

			/// <summary>
			/// Compares the same nine person columns with ordinal string equality, so a difference
			/// in case or spacing counts as a different person. A null argument gives false.
			/// </summary>
			public bool IsPersonEqualTo(TRawLine aRec)
			{
				if (aRec == null) return false;
				if (P_Inn != aRec.P_Inn) return false;
				if (P_Surname != aRec.P_Surname) return false;
				if (P_Name != aRec.P_Name) return false;
				if (P_Patronymic != aRec.P_Patronymic) return false;
				if (P_Status != aRec.P_Status) return false;
				if (P_BirthDate != aRec.P_BirthDate) return false;
				if (P_CitizenCode != aRec.P_CitizenCode) return false;
				if (P_PassportCode != aRec.P_PassportCode) return false;
				if (P_SerNum != aRec.P_SerNum) return false;
				return true;

			}

			#endregion


			#region Dump

			/// <summary>
			/// Writes every field except LineNum as a fixed-width column via AppendFieldToLog, then
			/// ends the line. P_SheetNum comes last, matching its column position in ReadRawLineTo.
			/// </summary>
			internal void Dump(StringBuilder aLog)
			{
				AppendFieldToLog(aLog, Emp_Imns);
				AppendFieldToLog(aLog, Emp_Kpp);
				AppendFieldToLog(aLog, Emp_Oktmo);
				AppendFieldToLog(aLog, P_Inn);
				AppendFieldToLog(aLog, P_Surname);
				AppendFieldToLog(aLog, P_Name);
				AppendFieldToLog(aLog, P_Patronymic);
				AppendFieldToLog(aLog, P_Status);
				AppendFieldToLog(aLog, P_BirthDate);
				AppendFieldToLog(aLog, P_CitizenCode);
				AppendFieldToLog(aLog, P_PassportCode);
				AppendFieldToLog(aLog, P_SerNum);
				AppendFieldToLog(aLog, M_Rate);
				AppendFieldToLog(aLog, M_Kbk);
				AppendFieldToLog(aLog, M_Month);
				AppendFieldToLog(aLog, M_IncomeDate);
				AppendFieldToLog(aLog, M_IncomeCode);
				AppendFieldToLog(aLog, M_IncomeSum);
				AppendFieldToLog(aLog, M_DeductCode);
				AppendFieldToLog(aLog, M_DeductSum);
				AppendFieldToLog(aLog, Y_DeductCode);
				AppendFieldToLog(aLog, Y_DeductSum);
				AppendFieldToLog(aLog, U_TransferredTerm);
				AppendFieldToLog(aLog, U_CalcTax);
				AppendFieldToLog(aLog, U_TakenTax);
				AppendFieldToLog(aLog, U_NonTakenIncome);
				AppendFieldToLog(aLog, U_NonTakenTax);
				AppendFieldToLog(aLog, U_OverTakenTax);
				AppendFieldToLog(aLog, U_RetDate);
				AppendFieldToLog(aLog, U_RetTax);
				AppendFieldToLog(aLog, Y_NotifCode);
				AppendFieldToLog(aLog, Y_NotifNum);
				AppendFieldToLog(aLog, Y_NotifDate);
				AppendFieldToLog(aLog, Y_NotifImns);
				AppendFieldToLog(aLog, S_Rate);
				AppendFieldToLog(aLog, S_Kbk);
				AppendFieldToLog(aLog, S_IncomeSum);
				AppendFieldToLog(aLog, S_Income_Divs);
				AppendFieldToLog(aLog, S_Income_Work);
				AppendFieldToLog(aLog, S_Income_Civ);
				AppendFieldToLog(aLog, S_Income_Spec);
				AppendFieldToLog(aLog, S_Deducts);
				AppendFieldToLog(aLog, S_Base);
				AppendFieldToLog(aLog, S_CalcTax);
				AppendFieldToLog(aLog, S_CalcTax_Divs);
				AppendFieldToLog(aLog, S_CalcTax_Spec);
				AppendFieldToLog(aLog, S_ProfitTaxCredit);
				AppendFieldToLog(aLog, S_TakenTax);
				AppendFieldToLog(aLog, S_TransferredTax);
				AppendFieldToLog(aLog, S_NonTakenTax);
				AppendFieldToLog(aLog, S_OverTakenTax);
				AppendFieldToLog(aLog, S_RetTax);
				AppendFieldToLog(aLog, P_SheetNum);
				aLog.AppendLine();
			}

			#endregion
		}


		/// <summary>
		/// The consecutive rows that EnumeratePersonBlocks assigned to one person; First holds the
		/// row whose person columns PersonBlockToRecord copies into the record.
		/// </summary>
		internal class TRawPersonBlock
		{
			public readonly List<TRawLine> Lines = new List<TRawLine>();
			public TRawLine First;

			#region Clear

			/// <summary>
			/// Resets the block so the single reused instance can collect the next person when
			/// EnumeratePersonBlocks runs with aUseOneInstance.
			/// </summary>
			public void Clear()
			{
				Lines.Clear();
				First = null;
			}
			#endregion

			#region Add

			/// <summary>
			/// First is assigned only while it is null, so later rows never replace the block's
			/// identifying row.
			/// </summary>
			public void Add(TRawLine aItem)
			{
				Lines.Add(aItem);
				if (First == null) First = aItem;
			}

			#endregion

			#region Dump

			/// <summary>
			/// Dumps every row of the block, then a "----" separator line.
			/// </summary>
			internal void Dump(StringBuilder aLog)
			{
				foreach (var x in Lines) x.Dump(aLog);
				aLog.AppendLine("----");
			}

			#endregion
		}


		/// <summary>
		/// Section 1 data for one KBK: taken and returned tax sums, merged by date across all
		/// persons in the file.
		/// </summary>
		internal class TS1Page
		{
			public string Kbk;

			/// <summary>
			/// Both dictionaries are keyed by aDate.Denull(), so every row without a date collapses
			/// into the one entry for whatever Denull returns for null.
			/// </summary>
			public readonly Dictionary<DateTime, TS1Item> TakenTaxes = new Dictionary<DateTime, TS1Item>();
			public readonly Dictionary<DateTime, TS1Item> RetTaxes = new Dictionary<DateTime, TS1Item>();

			public void AddTakenTax(DateTime? aDate, decimal aSum)
			{
				AddToTaxList(TakenTaxes, aDate, aSum);
			}

			public void AddRetTax(DateTime? aDate, decimal aSum)
			{
				AddToTaxList(RetTaxes, aDate, aSum);
			}

			/// <summary>
			/// Merges by date. The first sum for a key creates a TS1Item that keeps the original
			/// nullable date; later sums for the same key are added. Example: 1000 and then 500 on
			/// the same date give one item of 1500.
			/// </summary>
			private void AddToTaxList(Dictionary<DateTime, TS1Item> aDict, DateTime? aDate, decimal aSum)
			{
				var xItem = aDict.GetValueDef(aDate.Denull());
				if (xItem == null)
				{
					xItem = new TS1Item() {Date = aDate, Sum = aSum};
					aDict.Add(aDate.Denull(), xItem);
				}
				else xItem.Sum += aSum;
			}
		}

		internal class TS1Item
		{
			public DateTime? Date;
			public decimal Sum;
		}


		/// <summary>
		/// Section 2 totals for one rate and KBK pair, summed over the whole file. PersonsCount
		/// counts blocks with at least one row on this page, and SpecsCount counts blocks with a
		/// positive special income on it.
		/// </summary>
		internal class TS2Page
		{
			public decimal Rate;
			public string Kbk;

			public decimal IncomeSum;
			public decimal Income_Divs;
			public decimal Income_Work;
			public decimal Income_Civ;
			public decimal Income_Specs;

			public int PersonsCount;
			public int SpecsCount;

			public decimal DeductsSum;
			public decimal CalcTax;
			public decimal CalcTax_Divs;
			public decimal CalcTax_Specs;
			public decimal AdvancedTax;
			public decimal ProfitTaxCredit;
			public decimal TakenTax;
			public decimal NonTakenTax;
			public decimal OverTakenTax;
			public decimal RetTax;
		}


		/// <summary>
		/// Subdocument type used both for each RootRec and for SaveImportedSubdoc.
		/// </summary>
		protected const PfrSubDocType cSubDocType = PfrSubDocType.Ndfl6Data2022;
		/// <summary>
		/// Number of columns requested per row from XelImportingRows; ReadRawLineTo uses indices 0
		/// through 52.
		/// </summary>
		protected const int cMaxColsCount = 60;


		/// <summary>
		/// Set by the Ask methods before the import starts; ImportFileToDocument, HasPfrVolumes and
		/// PerformImport branch on it.
		/// </summary>
		protected EnDocForm fForm = EnDocForm.None;

		/// <summary>
		/// Holds the open workbook only inside the using block in PerformImport and is set to null
		/// after it.
		/// </summary>
		protected XelDoc fXDoc;
		protected XelSheet fXSheet;
		/// <summary>
		/// Position of the first data row, counted by FindFirstRowWithData over the enumerated
		/// rows; EnumeratePersonBlocks counts rows the same way, so the two agree.
		/// </summary>
		protected int fFirstDataLineNum;
		/// <summary>
		/// fSheetNum is the running counter for generated sheet numbers. Once any block supplies a
		/// positive sheet number, fWasSourceSheetNum becomes true and generation stops for the
		/// remaining blocks.
		/// </summary>
		protected int fSheetNum;
		protected bool fWasSourceSheetNum;

		/// <summary>
		/// Section accumulators keyed by KBK (S1) and by rate plus "_" plus KBK (S2). They are
		/// cleared at the start of PerformImport, filled block by block, and written out after the
		/// last block.
		/// </summary>
		protected readonly Dictionary<string, TS1Page> fS1Pages = new Dictionary<string, TS1Page>();
		protected readonly Dictionary<string, TS2Page> fS2Pages = new Dictionary<string, TS2Page>();


		#region Ask N Import File To Document

		/// <summary>
		/// Sets the form before anything else, then asks for a file; a cancelled or empty choice
		/// returns null. The import runs through ProgressManager.Execute, and the method returns
		/// whatever the lambda assigned.
		/// </summary>
		public ImportResult AskAndImportFileToDocument_Q4(DocSlot aDoc, IWin32Window aOwner)
		{
			fForm = EnDocForm.Q4;

			var xFileName = AskFileForImportToDocument(aDoc, aOwner);
			if (xFileName.IsNullOrEmpty()) return null;
			ImportResult xImResult = null;
			ProgressManager.Execute(p =>
			{
				xImResult = ImportFileToDocument(aDoc, xFileName, p);
			}, "Загрузка Excel-файла в документ");
			return xImResult;
		}


		/// <summary>
		/// Same flow as the Q4 entry point, but no person subdocuments are saved and no PFR volumes
		/// are used.
		/// </summary>
		public ImportResult AskAndImportFileToDocument_Q13(DocSlot aDoc, IWin32Window aOwner)
		{
			fForm = EnDocForm.Q13;

			var xFileName = AskFileForImportToDocument(aDoc, aOwner);
			if (xFileName.IsNullOrEmpty()) return null;
			ImportResult xImResult = null;
			ProgressManager.Execute(p =>
			{
				xImResult = ImportFileToDocument(aDoc, xFileName, p);
			}, "Загрузка Excel-файла в документ");
			return xImResult;
		}

		#endregion

		#region Has PFR Volumes

		/// <summary>
		/// PFR volumes are reported as present only for the Q4 form.
		/// </summary>
		protected override bool HasPfrVolumes()
		{
			if (fForm == EnDocForm.Q4) return true;
			return false;
		}

		#endregion

		#region Import File To Document

		/// <summary>
		/// Stores the document, file name and employer ID in fields used by the base class. For Q4
		/// it obtains the document context and invalidates its cache before the import changes the
		/// document; for Q13 the context is null. It then creates the result with one unit and one
		/// main file record and runs PerformImport.
		/// </summary>
		protected ImportResult ImportFileToDocument(DocSlot aDoc, string aFileName, IProgressBlock aProgress)
		{
			ProgressManager.EnsureProgressPresent(ref aProgress);

			fDoc = aDoc;
			fFileName = aFileName;
			fEmployerID = fDoc.Stream.Sender.TaxpayerID; //Для перепривязки и очистки док-та

			switch (fForm)
			{
				case EnDocForm.Q4:
					fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
					fDocContext.InvalidateCache();
					break;

				case EnDocForm.Q13:
					fDocContext = null;
					break;
			}

			fImResult = new ImportResult();
			fImUnit = fImResult.AddUnit();
			fImFile = fImUnit.AddFile(aFileName, EnImportedFileType.MainFile);
			PerformImport(aProgress);
			return fImResult;
		}

		#endregion

		#region ask File For Import To Document

		/// <summary>
		/// Asks for a file to open with a filter offering .xlsx files or all files; the returned
		/// name may be null or empty when nothing is chosen.
		/// </summary>
		protected string AskFileForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
		{
			const string xzFilter =
				"Файлы Excel (*.xlsx)|*.xlsx|" +
				"Все файлы|*";

			return OiDialogs.AskFileNameForOpening(
				"Укажите загружаемый Excel-файл",
				xzFilter,
				null,
				"ImportFolder",
				aOwner);
		}
		#endregion

		#region Perform Import

		/// <summary>
		/// Runs the whole import in four stages: preparation, opening the file and finding data,
		/// per-block loading, then writing the section totals. Known exception types are turned
		/// into errors or abort flags on the result, FinalizeImport always runs, and a reload event
		/// follows if preparation was reached.
		/// </summary>
		protected virtual void PerformImport(IProgressBlock aProgress)
		{
			var xPrepared = false;
			double xPos = 0;


			// Progress moves to 0.05 after preparation and to 0.10 after the document is cleared
			// or prepared; it is not advanced during the per-block loop.
			aProgress.SetAppearance(true, 1, 3);
			aProgress.StopEnabled = true;
			aProgress.Position = 0;
			aProgress.SubCaption = "Подготовка к загрузке";
			try
			{
				try
				{
					//Подготовка:
					//==========

					if (fForm == EnDocForm.Q4)
					{
						FindRequiredVolumes();
						PopulateDocumentIfNeed();
					}
					EnsureKprCellsCreated();
					aProgress.Position = 0.05;
					// Clearing here keeps totals from an earlier run on the same instance from
					// adding into this one.
					fS1Pages.Clear();
					fS2Pages.Clear();


					//Открытие файла:
					//===============

					using (var xDoc = OpenExcelFile(fFileName))
					{
						// Only the first sheet of the workbook is read.
						fXDoc = xDoc;
						fXSheet = fXDoc.Sheets.FirstOrDefault();
						if (fXSheet == null) throw CriticalError("В Excel-файле не найдено ни одной вкладки. Импорт невозможен.");

						// Only the first 100 enumerated rows are searched; a result of zero or
						// less means no row passed IsDataLine.
						fFirstDataLineNum = FindFirstRowWithData(100);
						if (fFirstDataLineNum <= 0) throw CriticalError(
							"В Excel-файле на первой вкладке среди первых 100 строк не найдено данных для загрузки. " +
							"Импорт невозможен.");

						// From this point the document is about to change, so the reload event
						// after the finally block is published even if loading later fails.
						xPrepared = true;
						fImUnit.NeedReload = true;
						
						if (fImUnit.Doc == null) fImUnit.CreateDocWithSubjects();
						fImUnit.Doc.Doc = fDoc;
						
						// fIsAppendingImport chooses between the base class's appending
						// preparation and a full clear of the document.
						if (fIsAppendingImport)
						{
							aProgress.SubCaption = "Подготовка документа к дозагрузке";
							PrepareDocumentBeforeAppendingImport();
						}
						else
						{
							aProgress.SubCaption = "Очистка и подготовка документа к загрузке";
							ClearDocumentBeforeImport();
						}
						xPos += 0.05;
						aProgress.Position = xPos;


						//Загрузка:
						//=========


						foreach (var x in EnumeratePersonBlocks(true))
						{
							switch (fForm)
							{
								case EnDocForm.Q13:
									break;

								case EnDocForm.Q4:
									var xRec = PersonBlockToRecord(x);
									if (xRec != null) SaveImportedSubdoc(cSubDocType, xRec, fMainVolumeID);
									break;
							}
							PersonBlock_ReadS1(x);
							PersonBlock_ReadS2(x);
						}
						// The totals are written only after every block has been read, so they
						// cover the whole file.
						WriteS1ToKprCells(fKprCells);
						WriteS2ToKprCells(fKprCells);
						SaveKprCells();
						
					}
					fXDoc = null;
					// The unit is marked imported only if it collected no critical errors.
					fImUnit.IsImported = !fImUnit.HasCriticalErrors();
				}
				catch (ExchangeCriticalErrorException x)
				{
					// A critical error message gets the file name appended when a file record
					// exists; otherwise the plain message goes to the unit, or to the result if no
					// unit exists.
					if (fImUnit != null)
					{
						if (fImFile != null && fImFile.FileName.NotNullOrEmpty())
							fImUnit.CommonErrors.Add(EA::ErrorLevel.Critical, x.Message.EndWith(".") + " Файл: " + fImFile.FileName + ".", "");
						else fImUnit.CommonErrors.Add(EA::ErrorLevel.Critical, x.Message, "");
					}
					else fImResult.CommonErrors.Add(EA::ErrorLevel.Critical, x.Message, "");
				}
				catch (ExchangeFatalErrorException x)
				{
					fImResult.CommonErrors.Add(EA::ErrorLevel.Fatal, x.Message, "");
				}
				catch (ExchangeBreakCurrentDocException)
				{
					fImResult.AbortedByUser = true;
				}
				catch (ExchangeBreakAllDocsException)
				{
					fImResult.AbortedByUser = true;
				}
				catch (XmlException x)
				{
					// XML format errors are reported with the parser's line and position;
					// exception types not caught here propagate after FinalizeImport.
					AddError(EA::ErrorLevel.Critical, "Ошибка формата XML, строка " + x.LineNumber + ", позиция " + x.LinePosition + ": " + x.Message);
				}
				catch (IOException x)
				{
					AddError(EA::ErrorLevel.Critical, "Ошибка при чтении файла: " + x.Message.EndWith("."));
				}
			}
			finally
			{
				// Runs whether the import succeeded, was aborted by the user or threw.
				FinalizeImport();
			}
			if (xPrepared)
			{
				// The event is published through ProgressManager.InvokeInMainThread, because the
				// import itself runs under the progress manager.
				if (fDoc != null && !fDoc.ID.IsEmpty()) ProgressManager.InvokeInMainThread(() => { DocumentReloadNeedEvent.PublishMe(fDoc.ID); }); //Оповещаем о необходимости перезагрузить документ
			}
		}

		#endregion

		#region Open Excel File

		protected XelDoc OpenExcelFile(string aFileName)
		{
			return XelDoc.OpenForImport(aFileName, false);
		}

		#endregion

		#region Read Raw Line To

		/// <summary>
		/// Fixed column layout: 0–2 employer, 3–11 person, 12–21 monthly incomes and deductions,
		/// 22–29 section 1 values, 30–33 notification, 34–51 section 2 totals, 52 sheet number.
		/// Date columns 8, 15, 22, 28 and 32 are read with ForceDate. Any new column index must
		/// stay below cMaxColsCount.
		/// </summary>
		protected void ReadRawLineTo(XelRow aRow, TRawLine aRec)
		{
			aRec.LineNum = aRow.LineNum;
			aRec.Emp_Imns = aRow.XValues(0);
			aRec.Emp_Kpp = aRow.XValues(1);
			aRec.Emp_Oktmo = aRow.XValues(2);
			aRec.P_Inn = aRow.XValues(3);
			aRec.P_Surname = aRow.XValues(4);
			aRec.P_Name = aRow.XValues(5);
			aRec.P_Patronymic = aRow.XValues(6);
			aRec.P_Status = aRow.XValues(7);
			aRec.P_BirthDate = aRow.XValues(8, null, EnCellOptions.ForceDate);
			aRec.P_CitizenCode = aRow.XValues(9);
			aRec.P_PassportCode = aRow.XValues(10);
			aRec.P_SerNum = aRow.XValues(11);
			aRec.M_Rate = aRow.XValues(12);
			aRec.M_Kbk = aRow.XValues(13);
			aRec.M_Month = aRow.XValues(14);
			aRec.M_IncomeDate = aRow.XValues(15, null, EnCellOptions.ForceDate);
			aRec.M_IncomeCode = aRow.XValues(16);
			aRec.M_IncomeSum = aRow.XValues(17);
			aRec.M_DeductCode = aRow.XValues(18);
			aRec.M_DeductSum = aRow.XValues(19);
			aRec.Y_DeductCode = aRow.XValues(20);
			aRec.Y_DeductSum = aRow.XValues(21);
			aRec.U_TransferredTerm = aRow.XValues(22, null, EnCellOptions.ForceDate);
			aRec.U_CalcTax = aRow.XValues(23);
			aRec.U_TakenTax = aRow.XValues(24);
			aRec.U_NonTakenIncome = aRow.XValues(25);
			aRec.U_NonTakenTax = aRow.XValues(26);
			aRec.U_OverTakenTax = aRow.XValues(27);
			aRec.U_RetDate = aRow.XValues(28, null, EnCellOptions.ForceDate);
			aRec.U_RetTax = aRow.XValues(29);
			aRec.Y_NotifCode = aRow.XValues(30);
			aRec.Y_NotifNum = aRow.XValues(31);
			aRec.Y_NotifDate = aRow.XValues(32, null, EnCellOptions.ForceDate);
			aRec.Y_NotifImns = aRow.XValues(33);
			aRec.S_Rate = aRow.XValues(34);
			aRec.S_Kbk = aRow.XValues(35);
			aRec.S_IncomeSum = aRow.XValues(36);
			aRec.S_Income_Divs = aRow.XValues(37);
			aRec.S_Income_Work = aRow.XValues(38);
			aRec.S_Income_Civ = aRow.XValues(39);
			aRec.S_Income_Spec = aRow.XValues(40);
			aRec.S_Deducts = aRow.XValues(41);
			aRec.S_Base = aRow.XValues(42);
			aRec.S_CalcTax = aRow.XValues(43);
			aRec.S_CalcTax_Divs = aRow.XValues(44);
			aRec.S_CalcTax_Spec = aRow.XValues(45);
			aRec.S_ProfitTaxCredit = aRow.XValues(46);
			aRec.S_TakenTax = aRow.XValues(47);
			aRec.S_TransferredTax = aRow.XValues(48);
			aRec.S_NonTakenTax = aRow.XValues(49);
			aRec.S_OverTakenTax = aRow.XValues(50);
			aRec.S_RetTax = aRow.XValues(51);
			aRec.P_SheetNum = aRow.XValues(52);
		}

		#endregion

		#region find First Row With Data

		/// <summary>
		/// Counts every row the enumerator yields and reuses one TRawLine for the checks. It
		/// returns the 1-based position of the first data row, or -1 if there is none within
		/// aMaxLineNum rows. Example: three header rows followed by a row with a 12-digit INN give
		/// 4.
		/// </summary>
		protected int FindFirstRowWithData(int aMaxLineNum)
		{
			int xnLine = 0;
			var xRec = new TRawLine();
			foreach (var x in fXSheet.XelImportingRows(cMaxColsCount, true))
			{
				xnLine++;
				if (xnLine > aMaxLineNum) return -1;
				ReadRawLineTo(x, xRec);
				if (IsDataLine(xRec)) return xnLine;
			}
			return -1;
		}

		/// <summary>
		/// A non-empty INN decides on its own: only 12 digits count as data, even if the birth date
		/// is valid. Without an INN, the birth date must pass IsRusDate. Example: a 10-digit INN
		/// gives false.
		/// </summary>
		protected bool IsDataLine(TRawLine aRec)
		{
			var xINN = aRec.P_Inn;
			if (xINN.NotNullOrEmpty())
			{
				if (xINN.IsDigitalString() && (xINN.XLength() == 12)) return true;
				return false;
			}
			var xBirthDate = aRec.P_BirthDate;
			if (xBirthDate.NotNullOrEmpty())
			{
				if (xBirthDate.IsRusDate()) return true;
				return false;
			}
			return false;
		}
		#endregion

		#region EnumeratePersonBlocks

		/// <summary>
		/// Lazily yields blocks of consecutive rows for one person. Rows before fFirstDataLineNum,
		/// empty rows, and person-less rows before the first person are skipped. A row with empty
		/// person columns joins the current block, and a row with different person columns starts a
		/// new one. Example: person rows A, blank, A, B, A give the blocks [A, blank, A], [B], [A],
		/// so a person who reappears later forms a separate block.
		/// </summary>
		protected IEnumerable<TRawPersonBlock> EnumeratePersonBlocks(bool aUseOneInstance)
		{
			int xnLine = 0;
			TRawPersonBlock xBlock = null;
			TRawLine xLastLine = null;
			TRawLine xLine = null;
			bool xBlockStarted = false;
			bool xNew;
			if (aUseOneInstance) xBlock = new TRawPersonBlock();
			xBlockStarted = false;
			foreach (var x in fXSheet.XelImportingRows(cMaxColsCount, true))
			{
				xnLine += 1;
				// The counter advances for every yielded row, including empty ones, exactly as in
				// FindFirstRowWithData, so the stored position matches.
				if (xnLine < fFirstDataLineNum) continue;
				if (x.IsEmpty()) continue;
				xLine = new TRawLine();
				ReadRawLineTo(x, xLine);
				// A row without person data cannot start a block, so it is dropped until the first
				// person row appears.
				if ((xLastLine == null) && xLine.IsPersonEmpty()) continue;
				xNew = false;
				if (xLastLine == null) xNew = true;
				else if (xLine.IsPersonEmpty()) xNew = false;
				else if (!xLine.IsPersonEqualTo(xLastLine)) xNew = true;
				if (xNew)
				{
					if (xBlockStarted)
					{ //Если это не первый блок, то отдаём предыдущий - текущий считается собранным
						yield return xBlock;
						xBlockStarted = false;
					}
					//Создание или очистка xBlock для следующего блока
					if (!aUseOneInstance) xBlock = new TRawPersonBlock();
					else xBlock.Clear();
					xLastLine = xLine;
				}
				//В любом случае добавляем строку
				xBlock.Add(xLine);
				xBlockStarted = true;
			}
			if (xBlockStarted) yield return xBlock; //Если что-то было собрано в хвосте, отдаём. Это либо не первый блок, либо первый, если он был.
		}

		#endregion


		#region Persons

		/// <summary>
		/// Builds the record from the block's First row while property-change events are suspended,
		/// and resumes them once the sheets are read. Status codes 1 to 8 set ResidentStatus; any
		/// other or unparsable status leaves it unset. Citizenship and document codes are parsed to
		/// int and passed through ToNumCode before the dictionary lookups. A missing or unknown
		/// document type falls back to OtherDocsPassportTypeId.
		/// </summary>
		protected RootRec PersonBlockToRecord(TRawPersonBlock aBlock)
		{
			var xRec = new RootRec();
			xRec.SuspendPropertyChangedEvents();
			xRec.Doc = fDoc;
			xRec.SubDocType = cSubDocType;
			xRec.SubDocID = 0;

			var xLine = aBlock.First;
			if (xLine == null) return null;

			xRec.Inn = xLine.P_Inn;
			xRec.Surname = xLine.P_Surname;
			xRec.Name = xLine.P_Name;
			xRec.Patronymic = xLine.P_Patronymic;
			switch (xLine.P_Status.StableToInt(0))
			{
				case 1:
					xRec.ResidentStatus = PfrResidentStatus.NonResident;
					break;

				case 2:
					xRec.ResidentStatus = PfrResidentStatus.NonResident;
					break;

				case 3:
					xRec.ResidentStatus = PfrResidentStatus.NRSpecialist;
					break;

				case 4:
					xRec.ResidentStatus = PfrResidentStatus.NRAssistant;
					break;

				case 5:
					xRec.ResidentStatus = PfrResidentStatus.NRRefugee;
					break;

				case 6:
					xRec.ResidentStatus = PfrResidentStatus.Patent;
					break;

				case 7:
					xRec.ResidentStatus = PfrResidentStatus.ResSpecialist;
					break;

				case 8:
					xRec.ResidentStatus = PfrResidentStatus.Remote;
					break;
			}

			xRec.BirthDate = xLine.P_BirthDate.StableToDate();
			if (xLine.P_CitizenCode.NotNullOrEmpty())
			{
				var xCitizenship = CountriesDict.RecognizeCountry(xLine.P_CitizenCode.StableToInt(0).ToNumCode(3));
				if (xCitizenship != null) xRec.CitizenshipID = xCitizenship.Id;
			}
			if (xLine.P_PassportCode.NotNullOrEmpty())
			{
				var xPassport = PassportTypesDict.GetByCode(xLine.P_PassportCode.StableToInt(0).ToNumCode(2));
				if (xPassport != null) xRec.PassportCertType = xPassport.Id;
			}
			if (xRec.PassportCertType.IsNullOrEmpty()) xRec.PassportCertType = PassportTypesDict.OtherDocsPassportTypeId;

			string xSeries, xNum;
			var xStr = xLine.P_SerNum;
			// If the value splits into two tokens on a space, the trimmed parts become series and
			// number, e.g. "AB 123456" gives series "AB" and number "123456". Otherwise the whole
			// string is the number and the series is empty.
			if (xStr.SplitTwoTokens(' ', out xSeries, out xNum, true))
			{
				xRec.PassportSeries = xSeries.XTrim();
				xRec.PassportNumber = xNum.XTrim();
			}
			else
			{
				xRec.PassportSeries = "";
				xRec.PassportNumber = xStr;
			}
			// Until some block has a positive source sheet number, numbers are generated as 1, 2,
			// 3 and so on per record. After that the file's value is used as parsed, even for
			// later blocks that leave it empty.
			var xnSheetNum = xLine.P_SheetNum.XelStrToNuInt();
			if (xnSheetNum.Denull() > 0) fWasSourceSheetNum = true;
			if (!fWasSourceSheetNum)
			{
				fSheetNum += 1;
				xnSheetNum = fSheetNum;
			}
			xRec.SheetNum = xnSheetNum;
			xRec.CorrType = PfrCorrType.Source;

			PersonBlockToRecord_ReadSheets(aBlock, xRec);

			xRec.ResumePropertyChangedEvents(true);
			return xRec;
		}

		/// <summary>
		/// Works in three passes. The first pass makes one SheetRec per rate and M_Kbk pair for
		/// rows with a positive rate, including rows with an empty KBK, whose key is the rate
		/// followed by "_". The sheet is created before the month and code checks, so a row with an
		/// invalid month still creates it. The second pass adds the section 2 columns only to
		/// sheets the first pass created. The third pass closes the updates on every sheet.
		/// </summary>
		protected void PersonBlockToRecord_ReadSheets(TRawPersonBlock aBlock, RootRec r)
		{
			var xDict = new Dictionary<string, SheetRec>();
			decimal xRate;

			foreach (var xLine in aBlock.Lines)
			{
				xRate = xLine.M_Rate.XelStrToDecimal(0);
				if (xRate <= 0) continue;
				var xKbk = xLine.M_Kbk; xKbk.IsNullOrEmpty();

				string xKey = xRate.StableToString() + "_" + xKbk;
				var xSheet = xDict.GetValueDef(xKey);
				if (xSheet == null)
				{
					xSheet = new SheetRec();
					xSheet.SuspendPropertyChangedEvents();
					xSheet.AutoCalcTax = false;
					xSheet.TakenTaxSameAsCalc = false;
					xSheet.TransferredSameAsTaken = false;

					xSheet.Rate = xRate;
					xSheet.Kbk = xKbk;
					xSheet.StructuredIncomes.BeginUpdate();
					r.Sheets.Add(xSheet);
					xDict.Add(xKey, xSheet);
				}

				int xMonth = xLine.M_Month.XelStrToInt();
				// Income rows need a month from 1 to 12 and a non-zero income code; NonTakenIncome
				// is added only for rows that pass both checks.
				if ((xMonth < 1) || (xMonth > 12)) continue;      //У нас всего 12 месяцев
				int xRawCode = xLine.M_IncomeCode.XelStrToInt();
				if (xRawCode == 0) continue;
				decimal xPayedSum = xLine.M_IncomeSum.XelStrToDecimal(2);

				int xRawDeductCode = xLine.M_DeductCode.XelStrToInt();
				decimal xDeductSum = xLine.M_DeductSum.XelStrToDecimal(2);
				bool xCreateIncomeRecord = true;
				// A deduction merges into an existing income found for the same month and code,
				// and that row's income sum is then ignored. Example: month 3, code 2000, 50000,
				// followed by month 3, code 2000 with deduction 126 of 1400, gives one income of
				// 50000 carrying the deduction.
				if (xRawDeductCode != 0)
				{
					var xIncome = xSheet.StructuredIncomes.FindIncome(xMonth, xRawCode);
					if (xIncome != null)
					{
						xCreateIncomeRecord = false;
						xIncome.AddDeduct(xRawDeductCode, xDeductSum);
					}
				}
				if (xCreateIncomeRecord) //Т.е. если сам вычет есть, но заменил собой ещё не созданную запись, или если вычета нет
				{
					var xIncome = xSheet.StructuredIncomes.AddIncome(xMonth);
					xIncome.ID = xRawCode;
					xIncome.Sum = xPayedSum;
					if (xRawDeductCode != 0) xIncome.AddDeduct(xRawDeductCode, xDeductSum);
				}
				decimal xNonTakenIncome = xLine.U_NonTakenIncome.XelStrToDecimal(2);
				xSheet.NonTakenIncome = xSheet.NonTakenIncome + xNonTakenIncome;
			}

			foreach (var xLine in aBlock.Lines)
			{
				// Rows with no matching sheet from the first pass are skipped, so section 2 values
				// on a rate and KBK pair that has no monthly rows are dropped from the record,
				// though PersonBlock_ReadS2 still counts them.
				xRate = xLine.S_Rate.XelStrToDecimal(0);
				if (xRate <= 0) continue;
				var xKbk = xLine.S_Kbk;
				if (xKbk.IsNullOrEmpty()) continue;

				string xKey = xRate.StableToString() + "_" + xKbk;
				var xSheet = xDict.GetValueDef(xKey);
				if (xSheet != null)
				{
					xSheet.TaxingIncome += xLine.S_Base.XelStrToDecimal(2);
					xSheet.CalculTax = xSheet.CalculTax + xLine.S_CalcTax.XelStrToDecimal(0);
					xSheet.ProfitTaxCredit = xSheet.ProfitTaxCredit + xLine.S_ProfitTaxCredit.XelStrToDecimal(0);
					xSheet.TakenTax = xSheet.TakenTax + xLine.S_TakenTax.XelStrToDecimal(0);
					xSheet.TransferredTax = xSheet.TransferredTax + xLine.S_TransferredTax.XelStrToDecimal(0);
					xSheet.OvertakenTax = xSheet.OvertakenTax + xLine.S_OverTakenTax.XelStrToDecimal(0);
					xSheet.NonTakenTax = xSheet.NonTakenTax + xLine.S_NonTakenTax.XelStrToDecimal(0);
				}
			}

			// Closes the incomes update, commits caches and resumes events for every sheet,
			// including sheets left without incomes.
			foreach (var xSheet in r.Sheets)
			{
				xSheet.StructuredIncomes.EndUpdate();
				xSheet.CommitCaches();
				xSheet.ResumePropertyChangedEvents(true);
			}
		}

		#endregion

		#region S1

		/// <summary>
		/// Groups by M_Kbk, not S_Kbk, across all persons. Rows with no transfer term, no return
		/// date and zero sums are skipped. A taken entry is added when a term date or a non-zero
		/// taken sum is present, and a returned entry likewise. Example: two persons with the same
		/// KBK and term date who each had 1000 taken give one item of 2000.
		/// </summary>
		protected void PersonBlock_ReadS1(TRawPersonBlock aBlock)
		{
			foreach (var xLine in aBlock.Lines)
			{
				var xKbk = xLine.M_Kbk;
				if (xKbk.IsNullOrEmpty()) continue;
				var xTermDate = xLine.U_TransferredTerm.XelStrToDate();
				var xRetDate = xLine.U_RetDate.XelStrToDate();
				var xSumTaken = xLine.U_TakenTax.XelStrToDecimal();
				var xSumRet = xLine.U_RetTax.XelStrToDecimal();

				if (!xTermDate.HasValue &&
					!xRetDate.HasValue &&
					(xSumTaken == 0) &&
					(xSumRet == 0)) continue;

				var xKey = xKbk.Denull();
				var xPage = fS1Pages.GetValueDef(xKey);
				if (xPage == null)
				{
					xPage = new TS1Page();
					xPage.Kbk = xKbk;
					fS1Pages.Add(xKey, xPage);
				}

				if (xTermDate.HasValue || (xSumTaken != 0)) xPage.AddTakenTax(xTermDate, xSumTaken);
				if (xRetDate.HasValue || (xSumRet != 0)) xPage.AddRetTax(xRetDate, xSumRet);
			}
		}

		#endregion

		#region S2

		/// <summary>
		/// Adds section 2 columns into fS2Pages under the same rate and "_" and KBK key that
		/// PersonBlockToRecord_ReadSheets uses. Both sets are local to the block, so a person with
		/// three rows on one page raises PersonsCount by one. SpecsCount also rises at most once
		/// per page, and only if some row has a positive special income.
		/// </summary>
		protected void PersonBlock_ReadS2(TRawPersonBlock aBlock)
		{
			var xPersonsInKbks = new HashSet<string>();
			var xSpecsInKbks = new HashSet<string>();

			foreach (var xLine in aBlock.Lines)
			{
				var xRate = xLine.S_Rate.XelStrToDecimal(0);
				if (xRate <= 0) continue;
				var xKbk = xLine.S_Kbk;
				if (xKbk.IsNullOrEmpty()) continue;

				var xKey = xRate.StableToString() + "_" + xKbk;
				var xPage = fS2Pages.GetValueDef(xKey);
				if (xPage == null)
				{
					xPage = new TS2Page();
					xPage.Rate = xRate;
					xPage.Kbk = xKbk;
					fS2Pages.Add(xKey, xPage);
				}

				xPage.IncomeSum += xLine.S_IncomeSum.XelStrToDecimal(2);
				xPage.Income_Divs += xLine.S_Income_Divs.XelStrToDecimal(2);
				xPage.Income_Work += xLine.S_Income_Work.XelStrToDecimal(2);
				xPage.Income_Civ += xLine.S_Income_Civ.XelStrToDecimal(2);
				xPage.Income_Specs += xLine.S_Income_Spec.XelStrToDecimal(2);
				xPage.DeductsSum += xLine.S_Deducts.XelStrToDecimal(2);
				xPage.CalcTax += xLine.S_CalcTax.XelStrToDecimal(0);
				xPage.CalcTax_Divs += xLine.S_CalcTax_Divs.XelStrToDecimal(0);
				xPage.CalcTax_Specs += xLine.S_CalcTax_Spec.XelStrToDecimal(0);
				xPage.ProfitTaxCredit += xLine.S_ProfitTaxCredit.XelStrToDecimal(0);
				xPage.TakenTax += xLine.S_TakenTax.XelStrToDecimal(0);
				xPage.NonTakenTax += xLine.S_NonTakenTax.XelStrToDecimal(0);
				xPage.OverTakenTax += xLine.S_OverTakenTax.XelStrToDecimal(0);
				xPage.RetTax += xLine.S_RetTax.XelStrToDecimal(0);

				if (xPersonsInKbks.Add(xKey)) xPage.PersonsCount++;
				if (xLine.S_Income_Spec.XelStrToDecimal(2) > 0)
					if (xSpecsInKbks.Add(xKey)) xPage.SpecsCount++;
			}
		}

		#endregion



		#region Write S1 To Kpr Cells

		/// <summary>
		/// Pages are ordered by KBK and each page's items by date. xn1 is the page index and xn2
		/// the row index within that page, both starting at 0 and passed to SetValue alongside each
		/// cell key.
		/// </summary>
		protected void WriteS1ToKprCells(IKprCellsStorage aCells)
		{
			var xS1Pages = fS1Pages.Values.OrderBy(x => x.Kbk.Denull()).ToList();
			int xn1 = -1;
			foreach (var xPage in xS1Pages)
			{
				xn1 += 1;
				aCells.SetValue("01nn00200004", xPage.Kbk, xn1);

				var xTakenTaxes = xPage.TakenTaxes.Values.OrderBy(x => x.Date.Denull()).ToList();
				int xn2 = -1;
				foreach (var xTakenTax in xTakenTaxes)
				{
					xn2 += 1;
					aCells.SetValue("01nn006xxx02", xTakenTax.Date, xn1, xn2);
					aCells.SetValue("01nn006xxx04", xTakenTax.Sum, xn1, xn2);
				}


				var xRetTaxes = xPage.RetTaxes.Values.OrderBy(x => x.Date.Denull()).ToList();
				xn2 = -1;
				foreach (var xRetTax in xRetTaxes)
				{
					xn2 += 1;
					aCells.SetValue("01nn011xxx02", xRetTax.Date, xn1, xn2);
					aCells.SetValue("01nn011xxx04", xRetTax.Sum, xn1, xn2);
				}
			}
		}

		#endregion

		#region Write S2 To Kpr Cells

		/// <summary>
		/// Pages are ordered by rate, then by KBK; each one is written at index xn1 with a second
		/// index of 0.
		/// </summary>
		protected void WriteS2ToKprCells(IKprCellsStorage aCells)
		{
			var xS2Pages = fS2Pages.Values.OrderBy(x => x.Rate).ThenBy(x => x.Kbk.Denull()).ToList();
			int xn1 = -1;
			foreach (var xPage in xS2Pages)
			{
				xn1 += 1;
				aCells.SetValue("02nn00100003", xPage.Rate, xn1, 0);
				aCells.SetValue("02nn00200003", xPage.Kbk, xn1, 0);
				aCells.SetValue("02nn00500003", xPage.IncomeSum, xn1, 0);
				aCells.SetValue("02nn00700003", xPage.Income_Divs, xn1, 0);
				aCells.SetValue("02nn00800003", xPage.Income_Work, xn1, 0);
				aCells.SetValue("02nn00900003", xPage.Income_Civ, xn1, 0);
				aCells.SetValue("02nn02400003", xPage.Income_Specs, xn1, 0);
				aCells.SetValue("02nn01000003", xPage.PersonsCount, xn1, 0);
				aCells.SetValue("02nn02000003", xPage.SpecsCount, xn1, 0);
				aCells.SetValue("02nn01100003", xPage.DeductsSum, xn1, 0);
				aCells.SetValue("02nn01200003", xPage.CalcTax, xn1, 0);
				aCells.SetValue("02nn01300003", xPage.CalcTax_Divs, xn1, 0);
				aCells.SetValue("02nn02200003", xPage.CalcTax_Specs, xn1, 0);
				aCells.SetValue("02nn01400003", xPage.AdvancedTax, xn1, 0);
				aCells.SetValue("02nn02300003", xPage.ProfitTaxCredit, xn1, 0);
				aCells.SetValue("02nn01500003", xPage.TakenTax, xn1, 0);
				aCells.SetValue("02nn01600003", xPage.NonTakenTax, xn1, 0);
				aCells.SetValue("02nn01700003", xPage.OverTakenTax, xn1, 0);
				aCells.SetValue("02nn01800003", xPage.RetTax, xn1, 0);
			}
		}

		#endregion

		#region Append Field To Log

		/// <summary>
		/// Makes every field exactly 10 characters, then appends a separator. Empty values become
		/// 10 spaces, short values are padded on the right, long ones are cut: "Ivanov" gives
		/// "Ivanov    |" and "12345678901234" gives "1234567890|".
		/// </summary>
		private static void AppendFieldToLog(StringBuilder aLog, string aValue)
		{
			if (aValue.IsNullOrEmpty()) aValue = new string(' ', 10);
			else aValue = aValue.Left(10).PadRight(10);
			aLog.Append(aValue).Append('|');
		}

		#endregion
	}
}
