/*
 * Imports VAT return data from XML files into an open document: one main file read by the Kpr
 * engine, and any number of section files for sections 8 to 12 that a SAX model parses here.
 * DoImportToDocument drives a run. It turns the import mode into two flags, validates and imports
 * the main file while collecting the section file names it references, clears volumes as the mode
 * requires, then streams each section file through the handlers built by GetModel. The handlers
 * share per-file state (file version, form type, sub-row cursors, per-line counters) and write
 * cells through inherited helpers. Journal elements also feed nullable summary accumulators, which
 * ApplySummaryData writes into the document's cells after all section files are parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.BigNds
{
	/// <summary>
	/// Holds one import session. The public entry points set the mode and file names. The N_*
	/// handlers below then fill rows through inherited helpers such as USetString, MSetString,
	/// StartSubLine and SetCurrentVolume, so their state must stay consistent for the whole time a
	/// file is being parsed.
	/// </summary>
	internal class Imp : NdsImportBase
	{
		/// <summary>
		/// Path of the main file, copied from the options in DoImportToDocument; it is only read
		/// when the mode is WholeDocument or Sections17.
		/// </summary>
		public string MainFileName;
		/// <summary>
		/// Section files to parse. In WholeDocument mode this list is replaced by the names the
		/// main file references, so the value coming from the options is not used in that mode.
		/// </summary>
		public List<string> SubFileNames;

		public enum EnCollisionsAction
		{
			None = 0,
			ClearAll = 1,
			ClearAffected = 2,
			Append = 3,
			AskUser = 4
		}

		/// <summary>
		/// Overwritten from the options on every DoImportToDocument call; OnBeforeVolumeStart reads
		/// it while section files are being parsed.
		/// </summary>
		public EnImportMode ImportMode = EnImportMode.WholeDocument;

		/// <summary>
		/// Result of the last run. It is null after a cancelled dialog; otherwise it holds one unit
		/// whose error lists carry every problem found, so a non-null result does not by itself
		/// mean success.
		/// </summary>
		public ImportResult ImResult { get; private set; }
		public ImportedUnit ImUnit { get; private set; }
		/// <summary>
		/// The file entry that handlers report to. It points at the main file during the Kpr
		/// import, then at each section file in turn, and is set to null after each section file,
		/// so SAX handlers that log errors only work inside ImportBigPartFile.
		/// </summary>
		protected ImportedFile ImFile { get; private set; }

		/// <summary>
		/// The numeric values mirror the ВерсФорм attribute without its dot, so "5.07" becomes f507
		/// with the value 507. Among the handlers, only f504 changes which cells are written.
		/// </summary>
		private enum EnFileVersion
		{
			None,
			f504 = 504,
			f505 = 505,
			f506 = 506,
			f507 = 507,
			f508 = 508,
			f509 = 509,
			f510 = 510,
			f511 = 511,
			f512 = 512
		}

		/// <summary>
		/// Both fields are set by the root handlers of each section file and steer every later
		/// handler in that file. Nothing clears them between files, so each file depends on its own
		/// Файл and Документ elements to overwrite them.
		/// </summary>
		private EnFileVersion fFileVersion = EnFileVersion.None;
		private EnFileFormType fFileFormType = EnFileFormType.None;

		/// <summary>
		/// Number of seller blocks seen on the current section 10 line. StartNewMainLine resets it,
		/// so the first block of each line fills the line itself.
		/// </summary>
		private int fAgent10Count;
		/// <summary>
		/// Row number of the latest section 10 line. It is copied onto every extra line created for
		/// that line's further seller blocks.
		/// </summary>
		private string fRow10Num;
		/// <summary>
		/// Customs declaration numbers of the current line, joined with semicolons; only used when
		/// the destination form is f2015.
		/// </summary>
		private string fCustomDeclNum;

		/// <summary>
		/// Sub-row cursors, one per kind of repeating child element. Each cursor is passed to
		/// StartSubLine and to the MSet* calls for its element. StartNewMainLine resets all of
		/// them, so the sub-lines of a new book line start from scratch and do not continue the
		/// previous line.
		/// </summary>
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fCustomDeclsSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fProductTypeCodesSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fOperCodesSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fRetrDatesSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fPayDocsSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fPrepayInvsSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fTraderSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fAgentActivitySubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();
		private readonly BigDocLikeImportBase<EnVolume>.SubRowInfo fTrackingSubRow = new BigDocLikeImportBase<EnVolume>.SubRowInfo();

		/// <summary>
		/// Asks for the options and the files, then imports. Returns null when the user cancels a
		/// dialog or picks a mode this class does not handle. Otherwise it returns the fresh
		/// ImportResult, which can still contain errors.
		/// </summary>
		public ImportResult AskAndImportToDocument(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
		{
			// Cleared first so that a cancelled run does not leave the previous run's result
			// visible through ImResult.
			ImResult = null;

			BigNdsImportOptions options = AskAboutImport(aOwner);
			if (options == null)
			{
				return null;
			}

			DoImportToDocument(aDoc, options, aHost, aOwner);
			return ImResult;
		}

		/// <summary>
		/// Non-interactive entry point. It imports a single main file in WholeDocument mode, so the
		/// section files that file references are loaded as well; only the stub host is notified.
		/// </summary>
		public ImportResult ImportFileToDocument(DocSlot aDoc, string aFileName)
		{
			ImResult = null;

			BigNdsImportOptions options = new BigNdsImportOptions
			{
				ImportMode = EnImportMode.WholeDocument,
				MainFileName = aFileName
			};

			DoImportToDocument(aDoc, options, new ImportToEditorHostStub());
			return ImResult;
		}

		/// <summary>
		/// Shows the options form, then the file dialog that suits the chosen mode: one main file
		/// for WholeDocument and Sections17, several section files for the two Sections812 modes.
		/// Any other mode, a cancel, or an empty selection yields null, which callers treat as "do
		/// nothing".
		/// </summary>
		private BigNdsImportOptions AskAboutImport(IWin32Window aOwner)
		{
			// A null result from the options form ends the import before any file dialog appears.
			BigNdsImportOptions options = BigNdsImportOptionsForm.Execute();
			if (options == null)
			{
				return null;
			}

			if (options.ImportMode == EnImportMode.WholeDocument || options.ImportMode == EnImportMode.Sections17)
			{
				options.MainFileName = AskMainFileName(aOwner);
				if (options.MainFileName.IsNullOrEmpty())
				{
					return null;
				}
			}
			else if (options.ImportMode == EnImportMode.Sections812_ClearAffected || options.ImportMode == EnImportMode.Sections812_Append)
			{
				// IsNullOrEmpty on the list covers both a cancelled dialog, which gives null, and
				// a selection with no files.
				options.SubFileNames = AskSubFileNames(aOwner);
				if (options.SubFileNames.IsNullOrEmpty())
				{
					return null;
				}
			}
			else
			{
				// Modes other than the four handled above cannot be imported here.
				return null;
			}

			return options;
		}

		private string AskMainFileName(IWin32Window aOwner)
		{
			// The first filter narrows the list to NO_NDS_*.xml names, the pattern offered for
			// main files.
			return OiDialogs.AskFileNameForOpening("Укажите файл, который необходимо загрузить",
				"Файлы НДС|NO_NDS_*.xml|Файлы XML|*.xml|Все файлы|*", null, "ImportFolder", aOwner);
		}

		private List<string> AskSubFileNames(IWin32Window aOwner)
		{
			// The multi-select dialog offers NO_NDS.*.xml first, the pattern offered for section 8
			// to 12 files.
			string[] files = OiDialogs.AskFileNamesForOpening("Укажите файлы разделов 8-12, которые необходимо загрузить",
				"Файлы НДС р. 8-12|NO_NDS.*.xml|Файлы XML|*.xml|Все файлы|*", "ImportFolder", aOwner);

			// A cancelled dialog gives null, and ?. passes that null on instead of throwing.
			return files?.ToList();
		}

		/// <summary>
		/// Runs one import in a fixed order. It recognises the destination, prepares volume
		/// storage, imports the main file, clears sections 8 to 12 for a whole-document load,
		/// parses the section files, applies the totals, and finally asks the host to reload. Each
		/// failure is recorded in ImUnit and returns early, which skips the reload.
		/// </summary>
		private void DoImportToDocument(DocSlot aDoc, BigNdsImportOptions aOptions,
			IImportToEditorHost aHost = null, IWin32Window aOwner = null)
		{
			// Keeps the final ReloadDocumentNeeded call valid when the caller passes no host.
			if (aHost == null)
			{
				aHost = new ImportToEditorHostStub();
			}

			// fDoc is shared with the base class and with ApplySummaryData, which loads and saves
			// cells by its ID.
			fDoc = aDoc;

			ImportMode = aOptions.ImportMode;
			MainFileName = aOptions.MainFileName;
			SubFileNames = aOptions.SubFileNames;

			ImResult = new ImportResult();
			ImUnit = ImResult.AddUnit();

			// How modes map to flags: WholeDocument sets both flags, Sections17 sets only
			// ImportMain, and the two Sections812 modes set only ImportBigParts. For example,
			// Sections812_Append parses section files and adds their totals to the existing cells
			// without touching the main file.
			bool ImportMain = ImportMode == EnImportMode.WholeDocument || ImportMode == EnImportMode.Sections17;
			bool ImportBigParts = ImportMode == EnImportMode.WholeDocument
								|| ImportMode == EnImportMode.Sections812_ClearAffected
								|| ImportMode == EnImportMode.Sections812_Append;

			// Recognition sets up the destination form type that GetModel and the line handlers
			// branch on. A document that cannot be recognised stops the run before anything is
			// registered or cleared.
			if (!RecognizeDestDoc(aDoc))
			{
				ImUnit.CommonErrors.Add(ErrorLevel.Error, "Загрузка в данную отчетную форму не предусмотрена.", "",
					ErrorFlags.None, null, 0, 0);
				return;
			}

			// Only done when section files will be parsed; a Sections17 import leaves volume
			// registration and storage alone.
			if (ImportBigParts)
			{
				RegisterVolumes();
				PrepareStorage(aDoc);
			}

			// Ties the unit's document entry to the destination, so the results are reported
			// against it.
			ImUnit.CreateDocWithSubjects();
			ImUnit.Doc.Doc = aDoc;
			
			if (ImportMain)
			{
				List<string> subFiles = null;

				// Both this step and the next record their own error in ImUnit before failing, so
				// returning here still leaves the reason visible in ImResult.
				var recognizedData = RecognizeFileAndCheckDocForm(MainFileName, aDoc);
				if (recognizedData == null)
					return;

				// The section files that the main file references come back through subFiles. In
				// Sections17 mode they are ignored, because ImportBigParts is false.
				if (!ImportFileByKprEngine(MainFileName, recognizedData, aDoc, out subFiles))
					return;

				if (ImportMode == EnImportMode.WholeDocument)
				{
					// Если была выполнена полная загрузка, то подгружаем файлы, указанные в разделах 8-12
					SubFileNames = subFiles;
				}
			}


			// A whole-document load replaces sections 8 to 12 entirely. This happens only after
			// the main file was imported, so a failed main import leaves the existing section data
			// as it was.
			if (ImportMode == EnImportMode.WholeDocument)
			{
				ClearAllVolumes8_12();
			}


			// Totals are added to the existing cells only in Sections812_Append; in the other two
			// modes they overwrite them. Example: a cell holding 100.00 and a file total of 25.00
			// becomes 125.00 in append mode and 25.00 otherwise.
			if (ImportBigParts)
			{
				ImportBigPartFiles(SubFileNames);

				ApplySummaryData(ImportMode == EnImportMode.Sections812_Append);
			}
			// Reached whenever no early return happened above, even if some section files recorded
			// errors.
			aHost.ReloadDocumentNeeded();
		}


		/// <summary>
		/// Hook that runs before a volume starts receiving rows. In Sections812_ClearAffected mode
		/// it clears that volume first, so only volumes present in the imported files lose their
		/// old data. Append mode clears nothing here, and WholeDocument has already cleared
		/// sections 8 to 12 beforehand.
		/// </summary>
		protected override void OnBeforeVolumeStart(TVolumeInfo aVolume)
		{
			if (ImportMode == EnImportMode.Sections812_ClearAffected)
			{
				ClearVolumeIfNotCleared(aVolume);
			}

			base.OnBeforeVolumeStart(aVolume);
		}

		/// <summary>
		/// Validates the main file and returns its recognition data, or returns null after logging
		/// an error. The file must exist and be recognised, must use the Kpr engine with one of the
		/// accepted exchange templates, and must end up with a main template equal to the
		/// destination's form number.
		/// </summary>
		private RecognizedData RecognizeFileAndCheckDocForm(string aFileName, DocSlot aDoc)
		{
			if (!File.Exists(aFileName))
			{
				// Logged as a common error, because no file entry exists yet at this point.
				ImUnit.CommonErrors.Add(ErrorLevel.Error, $"Файл {aFileName} не найден.", "", ErrorFlags.None, null, 0, 0);
				return null;
			}

			RecognizedData recognizedData;
			string msg;
			// When recognition fails, the recogniser's own message is passed on to the user.
			if (!ImportCore.RecognizeFile(aFileName, out recognizedData, out msg))
			{
				ImUnit.CommonErrors.Add(ErrorLevel.Error, msg, "", ErrorFlags.None, null, 0, 0);
				return null;
			}

			bool isOk = false;
			// Any other engine leaves isOk false, so only Kpr files get past this check.
			if (recognizedData.ImportEngine == EnImportEngine.Kpr)
			{
				// Some template numbers are rewritten to a paired number before the form
				// comparison: 655 to 656, 566 to 562, 751 to 752, 1053 to 1054 and 1083 to 1084,
				// while 562 and 656 pass unchanged. Example: a file recognised as 655 is accepted
				// by a document whose form number is 656 and rejected by one whose form number is
				// 562.
				switch (recognizedData.ExchangeTemplateNum)
				{
					case 655:
						recognizedData.ExchangeTemplateNum = 656;
						recognizedData.MainTemplateNum = 656;
						isOk = true;
						break;

					case 566:
						recognizedData.ExchangeTemplateNum = 562;
						recognizedData.MainTemplateNum = 562;
						isOk = true;
						break;

					case 562:
					case 656:
						isOk = true;
						break;

					case 751:
						recognizedData.ExchangeTemplateNum = 752;
						recognizedData.MainTemplateNum = 752;
						isOk = true;
						break;

					case 1053:
						recognizedData.ExchangeTemplateNum = 1054;
						recognizedData.MainTemplateNum = 1054;
						isOk = true;
						break;

					case 1083:
						recognizedData.ExchangeTemplateNum = 1084;
						recognizedData.MainTemplateNum = 1084;
						isOk = true;
						break;
				}
			}

			if (!isOk)
			{
				// A zero main template means the form could not be determined at all; a non-zero
				// one names a template this importer does not accept.
				if (recognizedData.MainTemplateNum == 0)
				{
					ImUnit.CommonErrors.Add(ErrorLevel.Error, "Не удалось определить отчетную форму сведений, находящихся в загружаемом файле.", "", ErrorFlags.None, null, 0, 0);
				}
				else
				{
					ImUnit.CommonErrors.Add(ErrorLevel.Error, "Сведения, находящиеся в файле, не соответствуют отчетной форме загружаемого документа.", "", ErrorFlags.None, null, 0, 0);
				}

				return null;
			}

			// Runs after the rewriting above, so the rewritten number is the one compared with the
			// document's form number.
			if (recognizedData.MainTemplateNum != aDoc.DocForm.FormNum)
			{
				ImUnit.CommonErrors.Add(ErrorLevel.Error, "Версия отчетной формы сведений, находящихся в загружаемом файле, не соответствует отчетной форме документа, куда загружаются эти сведения.", "", ErrorFlags.None, null, 0, 0);
				return null;
			}

			return recognizedData;
		}

		/// <summary>
		/// Loads the main file into memory with the Kpr importer and returns false if that leaves a
		/// critical error on ImFile. Otherwise it hands back the collected section file names,
		/// saves the data into the document and returns true.
		/// </summary>
		private bool ImportFileByKprEngine(string aFileName, RecognizedData aRData, DocSlot aDoc, out List<string> rSubFiles)
		{
			KprImporter importer = null;
			rSubFiles = null;

			// The main file entry is created before reading, so errors from the Kpr importer
			// attach to it.
			ImFile = ImUnit.AddFile(aFileName, EnImportedFileType.MainFile);
			importer = new KprImporter();

			try
			{
				// The section files that the main file references are only collected as names
				// here; this class parses them itself afterwards.
				importer.SubFileLoadAction = KprImporter.EnFileLoadAction.CollectFileNames;

				importer.ImportFileToMemory(ImFile, aRData);
				if (ImFile.HasCriticalError())
				{
					return false;
				}

				// Taken only after the in-memory import succeeded; after a critical error,
				// rSubFiles stays null.
				rSubFiles = importer.SubFiles;

				importer.SaveImportedDataToDocAndFinalize(aDoc, ImFile);
			}
			finally
			{
				// Runs on success, on the early false return and on exceptions alike, so the
				// importer is finalised in every case.
				importer.BreakAndFinalize();
			}

			return true;
		}

		/// <summary>
		/// Files are parsed in list order. A failure in one file is recorded against that file, and
		/// the loop goes on with the next.
		/// </summary>
		private void ImportBigPartFiles(List<string> aFileNames)
		{
			foreach (string fileName in aFileNames)
			{
				ImportBigPartFile(fileName);
			}
		}

		private void ImportBigPartFile(string aFileName)
		{
			// Each section file gets its own entry. ImFile points at it while its SAX handlers
			// run, so their warnings land on the right file.
			ImFile = ImUnit.AddFile(aFileName, EnImportedFileType.SubFile);

			try
			{
				// Read errors raised during the parse come out as an OiAggregatedException. Its
				// message becomes one error on this file, and the remaining files are still
				// imported.
				Stuff.AggregateXmlFileReadErrors(() => IntImportBigPartFile(aFileName));
			}
			catch (OiAggregatedException ex)
			{
				ImFile.Errors.Add(ErrorLevel.Error, ex.Message, "", ErrorFlags.None, null, 0, 0);
			}

			// Cleared once the file is done, so nothing more reports into a finished file entry.
			ImFile = null;
		}

		/// <summary>
		/// Builds a fresh SAX model, streams the XML through it, then flushes the rows the handlers
		/// buffered. The model is rebuilt for every file from fDestFormType.
		/// </summary>
		private void IntImportBigPartFile(string aFileName)
		{
			// A missing section file is logged on its own entry and skipped; the other files still
			// load.
			if (!File.Exists(aFileName))
			{
				ImFile.Errors.Add(ErrorLevel.Error, $"Файл {aFileName} не найден.", "", ErrorFlags.None, null, 0, 0);
				return;
			}

			SaxModel model = GetModel();

			// The using block disposes the scanner even when a handler or the runner throws.
			using (XmlScanner xmlScanner = XmlScanner.Create(aFileName, XmlScanner.GetRegularSettings()))
			{
				SaxRunner runner = new SaxRunner();
				runner.Run(xmlScanner, model);
			}

			// Must come after the parse so that rows still buffered by the handlers reach storage.
			// It is skipped when the parse throws, because the exception leaves the method first.
			FlushBdRows();
		}

		/// <summary>
		/// Begins a new book or journal line: it opens a new sub-document and resets every sub-row
		/// cursor and per-line counter, so repeating children of the previous line cannot spill
		/// into this one. fRow10Num is not touched here; N_BookLine100 overwrites it.
		/// </summary>
		private void StartNewMainLine()
		{
			StartNewSubDoc();

			fCustomDeclsSubRow.Reset();
			fProductTypeCodesSubRow.Reset();
			fOperCodesSubRow.Reset();
			fRetrDatesSubRow.Reset();
			fPayDocsSubRow.Reset();
			fPrepayInvsSubRow.Reset();
			fTraderSubRow.Reset();
			fAgentActivitySubRow.Reset();
			fTrackingSubRow.Reset();
			
			fAgent10Count = 0;
			fCustomDeclNum = null;
		}

		/// <summary>
		/// Opens an extra line for a further seller block of the same section 10 entry. Unlike
		/// StartNewMainLine it keeps the sub-row cursors and fAgent10Count, so the block count
		/// keeps rising across the extra lines.
		/// </summary>
		private void StartNewPseudoDynamicLine()
		{
			StartNewSubDoc();
		}

		/// <summary>
		/// Kind of section a file carries, taken from the Индекс attribute of Документ. N_Volume
		/// compares it with the type attached to the journal node it meets.
		/// </summary>
		private enum EnFileFormType
		{
			None,
			f80,
			f81,
			f90,
			f91,
			f100,
			f110,
			f120
		}

		/// <summary>
		/// Builds the element tree that SaxRunner walks. Each node names an element and,
		/// optionally, the handler called for it; nodes without a handler, such as СвПрод, only
		/// group their children. The third constructor argument on journal nodes reaches N_Volume
		/// as x.AddInfo. There are three trees: one for f2026 and later, one for f2021 and later,
		/// and one for older forms.
		/// </summary>
		private SaxModel GetModel()
		{
			SaxModel model = new SaxModel();

			// In the f2026 tree, purchase lines read payment documents through N_PayDocsUpl and
			// sales lines through N_PayDocsOpl. Partial invoice blocks (СвЧастСчФ) go to
			// N_PrepayInvs.
			if (fDestFormType >= EnDocFormType.f2026)
			{
				// Section 12 lines (ВыстСчФ_173.5) sit directly under Документ with no journal
				// node, in all three trees. That is why N_Document selects their volume itself.
				model.Root = new SaxModelNode("Файл", N_File)
				{
					new SaxModelNode("Документ", N_Document)
					{
						// N_Volume checks the f80 tag against the file's Индекс, so a purchase
						// book element in a file declared as another section stops the parse.
						new SaxModelNode("КнигаПокуп", N_Volume, EnFileFormType.f80)
						{
							new SaxModelNode("КнПокСтр", N_BookLine80)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДатаУчТов", N_RetrieveDate),
								new SaxModelNode("ДокПдтвУпл", N_PayDocsUpl),
								new SaxModelNode("СвЧастСчФ", N_PrepayInvs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПокупДЛ", N_Volume, EnFileFormType.f81)
						{
							new SaxModelNode("КнПокДЛСтр", N_BookLine81)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДатаУчТов", N_RetrieveDate),
								new SaxModelNode("ДокПдтвУпл", N_PayDocsUpl),
								new SaxModelNode("СвЧастСчФ", N_PrepayInvs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПрод", N_Volume, EnFileFormType.f90)
						{
							new SaxModelNode("КнПродСтр", N_BookLine90)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДокПдтвОпл", N_PayDocsOpl),
								new SaxModelNode("СвЧастСчФ", N_PrepayInvs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("КодВидТовар", N_ProductTypeCode), 
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПродДЛ", N_Volume, EnFileFormType.f91)
						{
							new SaxModelNode("КнПродДЛСтр", N_BookLine91)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДокПдтвОпл", N_PayDocsOpl),
								new SaxModelNode("СвЧастСчФ", N_PrepayInvs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("КодВидТовар", N_ProductTypeCode),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("ЖУчВыстСчФ", N_Volume, EnFileFormType.f100)
						{
							new SaxModelNode("ЖУчВыстСчФСтр", N_BookLine100)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвСчФОтПрод", N_AgentActivity100_2021)
								{
									new SaxModelNode("СвПрод")
									{
										// Seller identifiers inside a seller block go to dedicated
										// 2021 handlers, which write onto the line that block made
										// current, not through N_AgentProps.
										new SaxModelNode("СведЮЛ", N_AgentActivity100_SellerLP_2021),
										new SaxModelNode("СведИП", N_AgentActivity100_SellerNP_2021)
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock)
								}
							}
						},

						new SaxModelNode("ЖУчПолучСчФ", N_Volume, EnFileFormType.f110)
						{
							new SaxModelNode("ЖУчПолучСчФСтр", N_BookLine110)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвКомис")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("ВыстСчФ_173.5", N_BookLine120)
						{
							new SaxModelNode("КодВидОпер", N_OperCode),
							new SaxModelNode("СвПокуп")
							{
								new SaxModelNode("СведЮЛ", N_TraderLPProps),
								new SaxModelNode("СведИП", N_TraderNPProps)
							}
						}
					}
				};
			}
			else if (fDestFormType >= EnDocFormType.f2021)
			{
				// Tree for f2021 up to f2026. ДокПдтвОпл and ДокПдтвУпл both go to N_PayDocs,
				// which picks whichever attribute set is present. Tracking blocks (СвРегНом) are
				// read, but no СвЧастСчФ node exists here.
				model.Root = new SaxModelNode("Файл", N_File)
				{
					new SaxModelNode("Документ", N_Document)
					{
						new SaxModelNode("КнигаПокуп", N_Volume, EnFileFormType.f80)
						{
							new SaxModelNode("КнПокСтр", N_BookLine80)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДатаУчТов", N_RetrieveDate),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПокупДЛ", N_Volume, EnFileFormType.f81)
						{
							new SaxModelNode("КнПокДЛСтр", N_BookLine81)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДатаУчТов", N_RetrieveDate),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПрод", N_Volume, EnFileFormType.f90)
						{
							new SaxModelNode("КнПродСтр", N_BookLine90)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("КодВидТовар", N_ProductTypeCode), 
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПродДЛ", N_Volume, EnFileFormType.f91)
						{
							new SaxModelNode("КнПродДЛСтр", N_BookLine91)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("КодВидТовар", N_ProductTypeCode),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("ЖУчВыстСчФ", N_Volume, EnFileFormType.f100)
						{
							new SaxModelNode("ЖУчВыстСчФСтр", N_BookLine100)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвСчФОтПрод", N_AgentActivity100_2021)
								{
									new SaxModelNode("СвПрод")
									{
										new SaxModelNode("СведЮЛ", N_AgentActivity100_SellerLP_2021),
										new SaxModelNode("СведИП", N_AgentActivity100_SellerNP_2021)
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock)
								}
							}
						},

						new SaxModelNode("ЖУчПолучСчФ", N_Volume, EnFileFormType.f110)
						{
							new SaxModelNode("ЖУчПолучСчФСтр", N_BookLine110)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("СвРегНом", N_TrackingBlock),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвКомис")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("ВыстСчФ_173.5", N_BookLine120)
						{
						  new SaxModelNode("КодВидОпер", N_OperCode),
							new SaxModelNode("СвПокуп")
							{
								new SaxModelNode("СведЮЛ", N_TraderLPProps),
								new SaxModelNode("СведИП", N_TraderNPProps)
							}
						}
					}
				};
			}
			else
			{
				// Tree for forms before f2021. It has no tracking blocks, and section 12 lines
				// take no operation codes. A section 10 seller block is handled by
				// N_AgentActivity100, and its seller identifiers go through the agent handlers.
				model.Root = new SaxModelNode("Файл", N_File)
				{
					new SaxModelNode("Документ", N_Document)
					{
						new SaxModelNode("КнигаПокуп", N_Volume, EnFileFormType.f80)
						{
							new SaxModelNode("КнПокСтр", N_BookLine80)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДатаУчТов", N_RetrieveDate),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПокупДЛ", N_Volume, EnFileFormType.f81)
						{
							new SaxModelNode("КнПокДЛСтр", N_BookLine81)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДатаУчТов", N_RetrieveDate),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПрод", N_Volume, EnFileFormType.f90)
						{
							new SaxModelNode("КнПродСтр", N_BookLine90)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("КодВидТовар", N_ProductTypeCode), 
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("КнигаПродДЛ", N_Volume, EnFileFormType.f91)
						{
							new SaxModelNode("КнПродДЛСтр", N_BookLine91)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("ДокПдтвОпл", N_PayDocs),
								new SaxModelNode("ДокПдтвУпл", N_PayDocs),
								new SaxModelNode("РегНомТД", N_CustomNum),
								new SaxModelNode("КодВидТовар", N_ProductTypeCode),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвПос")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("ЖУчВыстСчФ", N_Volume, EnFileFormType.f100)
						{
							new SaxModelNode("ЖУчВыстСчФСтр", N_BookLine100)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("СвПокуп")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвСчФОтПрод", N_AgentActivity100)
								{
									new SaxModelNode("СвПрод")
									{
										// For section 10 these calls reach N_AgentProps, which
										// writes INN and KPP into the sub-line that
										// N_AgentActivity100 has just started.
										new SaxModelNode("СведЮЛ", N_AgentLPProps),
										new SaxModelNode("СведИП", N_AgentNPProps)
									}
								}
							}
						},

						new SaxModelNode("ЖУчПолучСчФ", N_Volume, EnFileFormType.f110)
						{
							new SaxModelNode("ЖУчПолучСчФСтр", N_BookLine110)
							{
								new SaxModelNode("КодВидОпер", N_OperCode),
								new SaxModelNode("СвПрод")
								{
									new SaxModelNode("СведЮЛ", N_TraderLPProps),
									new SaxModelNode("СведИП", N_TraderNPProps)
								},
								new SaxModelNode("СвКомис")
								{
									new SaxModelNode("СведЮЛ", N_AgentLPProps),
									new SaxModelNode("СведИП", N_AgentNPProps)
								}
							}
						},

						new SaxModelNode("ВыстСчФ_173.5", N_BookLine120)
						{
							new SaxModelNode("СвПокуп")
							{
								new SaxModelNode("СведЮЛ", N_TraderLPProps),
								new SaxModelNode("СведИП", N_TraderNPProps)
							}
						}
					}
				};
			}

			return model;
		}

		/// <summary>
		/// Root handler: maps ВерсФорм to fFileVersion, so "5.09" yields f509. A missing or unknown
		/// version logs a warning and stops the runner, so nothing else in that file is read.
		/// </summary>
		private void N_File(SaxModelContext x)
		{
			string ver = x.StringAttribute("ВерсФорм", "");
			switch (ver)
			{
				case "5.04":
					fFileVersion = EnFileVersion.f504;
					break;

				case "5.05":
					fFileVersion = EnFileVersion.f505;
					break;

				case "5.06":
					fFileVersion = EnFileVersion.f506;
					break;

				case "5.07":
					fFileVersion = EnFileVersion.f507;
					break;
				
				case "5.08":
					fFileVersion = EnFileVersion.f508;
					break;
				
				case "5.09":
					fFileVersion = EnFileVersion.f509;
					break;
				
				case "5.10":
					fFileVersion = EnFileVersion.f510;
					break;
				
				case "5.11":
					fFileVersion = EnFileVersion.f511;
					break;
				
				case "5.12":
					fFileVersion = EnFileVersion.f512;
					break;

				default:
					// An absent or empty version gets one message; any other unknown text gets the
					// other message, which quotes it.
					if (ver.IsNullOrEmpty())
					{
						ImFile.Errors.Add(ErrorLevel.Warning, "Отсутствует или не указана версия формата файла. Загрузка сведений, находящихся в этом файле, невозможна.", "", ErrorFlags.None, null, 0, 0);
					}
					else
					{
						ImFile.Errors.Add(ErrorLevel.Warning, $"Версия формата загружаемого файла ({ver}) не соответствует текущему документу или не может быть загружена текущей версией программы. Загрузка сведений, находящихся в этом файле, невозможна.", "", ErrorFlags.None, null, 0, 0);
					}
					// StopRunning ends the walk of this file only; ImportBigPartFiles still goes
					// on with the next file.
					x.Runner.StopRunning();
					break;
			}
		}

		/// <summary>
		/// Maps the Индекс attribute to fFileFormType, for example "0000091" to f91. An empty or
		/// unknown value logs a warning and stops the runner.
		/// </summary>
		private void N_Document(SaxModelContext x)
		{
			string fileType = x.StringAttribute("Индекс", "");
			switch (fileType)
			{
				case "0000080":
					fFileFormType = EnFileFormType.f80;
					break;

				case "0000081":
					fFileFormType = EnFileFormType.f81;
					break;

				case "0000090":
					fFileFormType = EnFileFormType.f90;
					break;

				case "0000091":
					fFileFormType = EnFileFormType.f91;
					break;

				case "0000100":
					fFileFormType = EnFileFormType.f100;
					break;

				case "0000110":
					fFileFormType = EnFileFormType.f110;
					break;

				case "0000120":
					fFileFormType = EnFileFormType.f120;
					break;

				default:
					if (fileType.IsNullOrEmpty())
					{
						ImFile.Errors.Add(ErrorLevel.Warning, "Отсутствует или не указан тип сведений в файле. Загрузка сведений, находящихся в этом файле, невозможна.", "", ErrorFlags.None, null, 0, 0);
					}
					else
					{
						ImFile.Errors.Add(ErrorLevel.Warning, $"Неверный или неизвестный тип сведений, указанный в файле ({fileType}). Загрузка сведений, находящихся в этом файле, невозможна.", 
						"", ErrorFlags.None, null, 0, 0);
					}
					x.Runner.StopRunning();
					break;
			}

			// Section 12 lines have no journal element in the model, so this is the only place
			// their volume is selected; the other sections get theirs in N_Volume.
			if (fFileFormType == EnFileFormType.f120)
			{
				SetCurrentVolume(EnVolume.v120);
			}
		}

		/// <summary>
		/// Entered on a journal element. x.AddInfo holds the form type fixed in GetModel; if it
		/// differs from the file's Индекс, parsing stops with a warning. Example: Индекс 0000090
		/// with a КнигаПокуп element compares f90 with f80 and stops. Otherwise the matching volume
		/// becomes current and the journal's total attributes are added to the accumulators.
		/// </summary>
		private void N_Volume(SaxModelContext x)
		{
			EnFileFormType volumeFormType = (EnFileFormType)x.AddInfo;
			if (fFileFormType != volumeFormType)
			{
				ImFile.Errors.Add(ErrorLevel.Warning, $"Узел журнала ({x.Runner.Xml.LocalName}) не соответствует загружаемому разделу. Загрузка сведений, находящихся в этом файле, невозможна.",
					"", ErrorFlags.None, null, 0, 0);
				x.Runner.StopRunning();
				return;
			}

			EnVolume volume = EnVolume.None;
			switch (volumeFormType)
			{
				case EnFileFormType.f80:
					volume = EnVolume.v80;
					break;

				case EnFileFormType.f81:
					volume = EnVolume.v81;
					break;

				case EnFileFormType.f90:
					volume = EnVolume.v90;
					break;

				case EnFileFormType.f91:
					volume = EnVolume.v91;
					break;

				case EnFileFormType.f100:
					volume = EnVolume.v100;
					break;

				case EnFileFormType.f110:
					volume = EnVolume.v110;
					break;

				case EnFileFormType.f120:
					volume = EnVolume.v120;
					break;
			}

			SetCurrentVolume(volume);
			// Totals are attributes of the journal element itself, so they are read once per
			// journal, not per line.
			ReadSummaryData(x);
		}

		/// <summary>
		/// Purchase book line. It must start a fresh line before any cell is set, because every
		/// later child handler writes to the current line and its sub-rows.
		/// </summary>
		private void N_BookLine80(SaxModelContext x)
		{
			StartNewMainLine();

			USetString(0, BdKey8(1), x.StringAttribute("НомерПор", ""));

			USetString(0, BdKey8(3), x.StringAttribute("НомСчФПрод", ""));
			USetDate(0, BdKey8(4), x.DateAttribute("ДатаСчФПрод"));

			USetString(0, BdKey8(5), x.StringAttribute("НомИспрСчФ", ""));
			USetDate(0, BdKey8(6), x.DateAttribute("ДатаИспрСчФ"));

			USetString(0, BdKey8(7), x.StringAttribute("НомКСчФПрод", ""));
			USetDate(0, BdKey8(8), x.DateAttribute("ДатаКСчФПрод"));

			USetString(0, BdKey8(9), x.StringAttribute("НомИспрКСчФ", ""));
			USetDate(0, BdKey8(10), x.DateAttribute("ДатаИспрКСчФ"));

			// Only 5.04 files carry the declaration number as a НомТД attribute on the line. For
			// f2015 it goes into one cell; for f2017 and f2019 it opens a customs sub-line; other
			// destination forms ignore it. Other versions send РегНомТД elements instead, which
			// N_CustomNum handles.
			if (fFileVersion == EnFileVersion.f504)
			{
				switch (fDestFormType)
				{
					case EnDocFormType.f2015:
						USetString(0, BdKey8(16), x.StringAttribute("НомТД", ""));
						break;

					case EnDocFormType.f2017:
					case EnDocFormType.f2019:
						StartSubLine(fCustomDeclsSubRow, BdKey8(16));
						MSetString(0, 1, x.StringAttribute("НомТД", ""), fCustomDeclsSubRow);
						break;
				}
			}

			// Currency and amounts are written for every file version and destination form.
			USetString(0, BdKey8(17), x.StringAttribute("ОКВ", ""));
			USetMoney(0, BdKey8(18), x.NuMoneyAttribute("СтоимПокупВ", 0));
			USetMoney(0, BdKey8(19), x.NuMoneyAttribute("СумНДСВыч", 0));
		}

		/// <summary>
		/// Same layout as N_BookLine80, for КнПокДЛСтр lines; the only difference is that the VAT
		/// amount comes from СумНДС instead of СумНДСВыч.
		/// </summary>
		private void N_BookLine81(SaxModelContext x)
		{
			StartNewMainLine();

			USetString(0, BdKey8(1), x.StringAttribute("НомерПор", ""));

			USetString(0, BdKey8(3), x.StringAttribute("НомСчФПрод", ""));
			USetDate(0, BdKey8(4), x.DateAttribute("ДатаСчФПрод"));

			USetString(0, BdKey8(5), x.StringAttribute("НомИспрСчФ", ""));
			USetDate(0, BdKey8(6), x.DateAttribute("ДатаИспрСчФ"));

			USetString(0, BdKey8(7), x.StringAttribute("НомКСчФПрод", ""));
			USetDate(0, BdKey8(8), x.DateAttribute("ДатаКСчФПрод"));

			USetString(0, BdKey8(9), x.StringAttribute("НомИспрКСчФ", ""));
			USetDate(0, BdKey8(10), x.DateAttribute("ДатаИспрКСчФ"));

			if (fFileVersion == EnFileVersion.f504)
			{
				switch (fDestFormType)
				{
					case EnDocFormType.f2015:
						USetString(0, BdKey8(16), x.StringAttribute("НомТД", ""));
						break;

					case EnDocFormType.f2017:
					case EnDocFormType.f2019:
						StartSubLine(fCustomDeclsSubRow, BdKey8(16));
						MSetString(0, 1, x.StringAttribute("НомТД", ""), fCustomDeclsSubRow);
						break;
				}
			}

			USetString(0, BdKey8(17), x.StringAttribute("ОКВ", ""));
			USetMoney(0, BdKey8(18), x.NuMoneyAttribute("СтоимПокупВ", 0));
			USetMoney(0, BdKey8(19), x.NuMoneyAttribute("СумНДС", 0));
		}

		/// <summary>
		/// Sales book line. The rate-specific columns depend on the destination form. f2015 and
		/// f2017 fill columns 19 to 23; f2019 and f2021 also put the ...20 attributes into 26 and
		/// 27; f2025 further adds the ...7 and ...5 attributes in 29 to 32. Any other form type
		/// fills none of these columns.
		/// </summary>
		private void N_BookLine90(SaxModelContext x)
		{
			StartNewMainLine();

			USetString(0, BdKey9(1), x.StringAttribute("НомерПор", ""));

			USetString(0, BdKey9(3), x.StringAttribute("НомСчФПрод", ""));
			USetDate(0, BdKey9(4), x.DateAttribute("ДатаСчФПрод"));

			USetString(0, BdKey9(6), x.StringAttribute("НомИспрСчФ", ""));
			USetDate(0, BdKey9(7), x.DateAttribute("ДатаИспрСчФ"));

			USetString(0, BdKey9(8), x.StringAttribute("НомКСчФПрод", ""));
			USetDate(0, BdKey9(9), x.DateAttribute("ДатаКСчФПрод"));

			USetString(0, BdKey9(10), x.StringAttribute("НомИспрКСчФ", ""));
			USetDate(0, BdKey9(11), x.DateAttribute("ДатаИспрКСчФ"));

			// Common columns, filled for every destination form before the rate-specific ones
			// below.
			USetString(0, BdKey9(16), x.StringAttribute("ОКВ", ""));
			USetMoney(0, BdKey9(17), x.NuMoneyAttribute("СтоимПродСФВ", 0));
			USetMoney(0, BdKey9(18), x.NuMoneyAttribute("СтоимПродСФ", 0));
			USetMoney(0, BdKey9(24), x.NuMoneyAttribute("СтоимПродОсв", 0));

			switch (fDestFormType)
			{
				case EnDocFormType.f2015:
				case EnDocFormType.f2017:
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ18", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ18", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					break;

				case EnDocFormType.f2019:
				case EnDocFormType.f2021:
					USetMoney(0, BdKey9(26), x.NuMoneyAttribute("СтоимПродСФ20", 0));
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ18", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(27), x.NuMoneyAttribute("СумНДССФ20", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ18", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					break;

				case EnDocFormType.f2025:
					USetMoney(0, BdKey9(26), x.NuMoneyAttribute("СтоимПродСФ20", 0));
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ18", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(29), x.NuMoneyAttribute("СтоимПродСФ7", 0));
					USetMoney(0, BdKey9(30), x.NuMoneyAttribute("СтоимПродСФ5", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(27), x.NuMoneyAttribute("СумНДССФ20", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ18", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					USetMoney(0, BdKey9(31), x.NuMoneyAttribute("СумНДССФ7", 0));
					USetMoney(0, BdKey9(32), x.NuMoneyAttribute("СумНДССФ5", 0));
					break;
				// For f2026 each column pair moves up one rate. The ...22 attributes fill 26 and
				// 27, and the ...20 attributes fill 19 and 22, which are the columns that hold the
				// ...18 values for older forms.
				case EnDocFormType.f2026:
					USetMoney(0, BdKey9(26), x.NuMoneyAttribute("СтоимПродСФ22", 0));
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ20", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(29), x.NuMoneyAttribute("СтоимПродСФ7", 0));
					USetMoney(0, BdKey9(30), x.NuMoneyAttribute("СтоимПродСФ5", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(27), x.NuMoneyAttribute("СумНДССФ22", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ20", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					USetMoney(0, BdKey9(31), x.NuMoneyAttribute("СумНДССФ7", 0));
					USetMoney(0, BdKey9(32), x.NuMoneyAttribute("СумНДССФ5", 0));
					break;
			}
		}

		/// <summary>
		/// Mirrors N_BookLine90 for КнПродДЛСтр lines, including the per-form rate columns.
		/// </summary>
		private void N_BookLine91(SaxModelContext x)
		{
			StartNewMainLine();

			USetString(0, BdKey9(1), x.StringAttribute("НомерПор", ""));

			USetString(0, BdKey9(3), x.StringAttribute("НомСчФПрод", ""));
			USetDate(0, BdKey9(4), x.DateAttribute("ДатаСчФПрод"));

			USetString(0, BdKey9(6), x.StringAttribute("НомИспрСчФ", ""));
			USetDate(0, BdKey9(7), x.DateAttribute("ДатаИспрСчФ"));

			USetString(0, BdKey9(8), x.StringAttribute("НомКСчФПрод", ""));
			USetDate(0, BdKey9(9), x.DateAttribute("ДатаКСчФПрод"));

			USetString(0, BdKey9(10), x.StringAttribute("НомИспрКСчФ", ""));
			USetDate(0, BdKey9(11), x.DateAttribute("ДатаИспрКСчФ"));

			USetString(0, BdKey9(16), x.StringAttribute("ОКВ", ""));
			USetMoney(0, BdKey9(17), x.NuMoneyAttribute("СтоимПродСФВ", 0));
			USetMoney(0, BdKey9(18), x.NuMoneyAttribute("СтоимПродСФ", 0));
			USetMoney(0, BdKey9(24), x.NuMoneyAttribute("СтоимПродОсв", 0));

			switch (fDestFormType)
			{
				case EnDocFormType.f2015:
				case EnDocFormType.f2017:
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ18", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ18", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					break;

				case EnDocFormType.f2019:
				case EnDocFormType.f2021:
					USetMoney(0, BdKey9(26), x.NuMoneyAttribute("СтоимПродСФ20", 0));
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ18", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(27), x.NuMoneyAttribute("СумНДССФ20", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ18", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					break;

				case EnDocFormType.f2025:
					USetMoney(0, BdKey9(26), x.NuMoneyAttribute("СтоимПродСФ20", 0));
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ18", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(29), x.NuMoneyAttribute("СтоимПродСФ7", 0));
					USetMoney(0, BdKey9(30), x.NuMoneyAttribute("СтоимПродСФ5", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(27), x.NuMoneyAttribute("СумНДССФ20", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ18", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					USetMoney(0, BdKey9(31), x.NuMoneyAttribute("СумНДССФ7", 0));
					USetMoney(0, BdKey9(32), x.NuMoneyAttribute("СумНДССФ5", 0));
					break;
				case EnDocFormType.f2026:
					USetMoney(0, BdKey9(26), x.NuMoneyAttribute("СтоимПродСФ22", 0));
					USetMoney(0, BdKey9(19), x.NuMoneyAttribute("СтоимПродСФ20", 0));
					USetMoney(0, BdKey9(20), x.NuMoneyAttribute("СтоимПродСФ10", 0));
					USetMoney(0, BdKey9(29), x.NuMoneyAttribute("СтоимПродСФ7", 0));
					USetMoney(0, BdKey9(30), x.NuMoneyAttribute("СтоимПродСФ5", 0));
					USetMoney(0, BdKey9(21), x.NuMoneyAttribute("СтоимПродСФ0", 0));
					USetMoney(0, BdKey9(27), x.NuMoneyAttribute("СумНДССФ22", 0));
					USetMoney(0, BdKey9(22), x.NuMoneyAttribute("СумНДССФ20", 0));
					USetMoney(0, BdKey9(23), x.NuMoneyAttribute("СумНДССФ10", 0));
					USetMoney(0, BdKey9(31), x.NuMoneyAttribute("СумНДССФ7", 0));
					USetMoney(0, BdKey9(32), x.NuMoneyAttribute("СумНДССФ5", 0));
					break;
			}
		}

		/// <summary>
		/// Section 10 journal line. The row number is kept in fRow10Num so that extra lines made
		/// for further seller blocks can repeat it.
		/// </summary>
		private void N_BookLine100(SaxModelContext x)
		{
			StartNewMainLine();

			USetString(0, BdKey10(1), fRow10Num = x.StringAttribute("НомерПор", ""));

			USetString(0, BdKey10(3), x.StringAttribute("НомСчФПрод", ""));
			USetDate(0, BdKey10(4), x.DateAttribute("ДатаСчФПрод"));

			USetString(0, BdKey10(5), x.StringAttribute("НомИспрСчФ", ""));
			USetDate(0, BdKey10(6), x.DateAttribute("ДатаИспрСчФ"));

			USetString(0, BdKey10(7), x.StringAttribute("НомКСчФПрод", ""));
			USetDate(0, BdKey10(8), x.DateAttribute("ДатаКСчФПрод"));

			USetString(0, BdKey10(9), x.StringAttribute("НомИспрКСчФ", ""));
			USetDate(0, BdKey10(10), x.DateAttribute("ДатаИспрКСчФ"));

			// Only 5.04 files going into f2015 forms write ДатаВыст, and they use the raw key 2
			// rather than a BdKey10 column.
			if (fFileVersion == EnFileVersion.f504)
			{
				switch (fDestFormType)
				{
					case EnDocFormType.f2015:
						USetDate(0, 2, x.DateAttribute("ДатаВыст"));
						break;
				}
			}
		}

		/// <summary>
		/// Section 11 journal line. Invoice numbers and dates fill columns 1 to 10, and the
		/// КодВидСд, ОКВ and amount attributes fill columns 15 to 22.
		/// </summary>
		private void N_BookLine110(SaxModelContext x)
		{
			StartNewMainLine();

			USetString(0, BdKey11(1), x.StringAttribute("НомерПор", ""));

			USetString(0, BdKey11(3), x.StringAttribute("НомСчФПрод", ""));
			USetDate(0, BdKey11(4), x.DateAttribute("ДатаСчФПрод"));

			USetString(0, BdKey11(5), x.StringAttribute("НомИспрСчФ", ""));
			USetDate(0, BdKey11(6), x.DateAttribute("ДатаИспрСчФ"));

			USetString(0, BdKey11(7), x.StringAttribute("НомКСчФПрод", ""));
			USetDate(0, BdKey11(8), x.DateAttribute("ДатаКСчФПрод"));

			USetString(0, BdKey11(9), x.StringAttribute("НомИспрКСчФ", ""));
			USetDate(0, BdKey11(10), x.DateAttribute("ДатаИспрКСчФ"));

			// Same special case as section 10: 5.04 files going into f2015 store ДатаПолуч under
			// the raw key 2.
			if (fFileVersion == EnFileVersion.f504)
			{
				switch (fDestFormType)
				{
					case EnDocFormType.f2015:
						USetDate(0, 2, x.DateAttribute("ДатаПолуч"));
						break;
				}
			}

			USetString(0, BdKey11(15), x.StringAttribute("КодВидСд", ""));
			USetString(0, BdKey11(16), x.StringAttribute("ОКВ", ""));
			USetMoney(0, BdKey11(17), x.NuMoneyAttribute("СтоимТовСчФВс", 0));
			USetMoney(0, BdKey11(18), x.NuMoneyAttribute("СумНДССчФ", 0));
			USetMoney(0, BdKey11(19), x.NuMoneyAttribute("РазСтКСчФУм", 0));
			USetMoney(0, BdKey11(20), x.NuMoneyAttribute("РазСтКСчФУв", 0));
			USetMoney(0, BdKey11(21), x.NuMoneyAttribute("РазНДСКСчФУм", 0));
			USetMoney(0, BdKey11(22), x.NuMoneyAttribute("РазНДСКСчФУв", 0));
		}

		/// <summary>
		/// Section 12 line: invoice number, date, currency and three amounts. The buyer identifiers
		/// arrive later through N_TraderProps, into columns 3 and 4.
		/// </summary>
		private void N_BookLine120(SaxModelContext x)
		{
			StartNewMainLine();

			USetString(0, BdKey12(1), x.StringAttribute("НомСчФ", ""));
			USetDate(0, BdKey12(2), x.DateAttribute("ДатаСчФ"));

			USetString(0, BdKey12(5), x.StringAttribute("ОКВ", ""));
			USetMoney(0, BdKey12(6), x.NuMoneyAttribute("СтоимТовБНалВс", 0));
			USetMoney(0, BdKey12(7), x.NuMoneyAttribute("СумНалПокуп", 0));
			USetMoney(0, BdKey12(8), x.NuMoneyAttribute("СтоимТовСНалВс", 0));
		}

		/// <summary>
		/// Each non-empty КодВидОпер element opens one more sub-line in the operation-code sub-row,
		/// so a line with two codes ends up with two sub-lines. Which column is used depends on
		/// fFileFormType.
		/// </summary>
		private void N_OperCode(SaxModelContext x)
		{
			string opCode = x.StringValue();
			if (opCode.NotNullOrEmpty())
			{
				switch (fFileFormType)
				{
					case EnFileFormType.f80:
						StartSubLine(fOperCodesSubRow, BdKey8(2));
						MSetString(2, 1, opCode, fOperCodesSubRow);
						break;

					case EnFileFormType.f81:
						StartSubLine(fOperCodesSubRow, BdKey8(2));
						MSetString(2, 1, opCode, fOperCodesSubRow);
						break;

					case EnFileFormType.f90:
						StartSubLine(fOperCodesSubRow, BdKey9(2));
						MSetString(2, 1, opCode, fOperCodesSubRow);
						break;

					case EnFileFormType.f91:
						StartSubLine(fOperCodesSubRow, BdKey9(2));
						MSetString(2, 1, opCode, fOperCodesSubRow);
						break;

					case EnFileFormType.f100:
						StartSubLine(fOperCodesSubRow, BdKey10(2));
						MSetString(3, 1, opCode, fOperCodesSubRow);
						break;

					case EnFileFormType.f110:
						StartSubLine(fOperCodesSubRow, BdKey11(2));
						MSetString(3, 1, opCode, fOperCodesSubRow);
						break;

					case EnFileFormType.f120:
						// Section 12 codes are stored only for destination forms f2025 and later;
						// for older forms the element is read and dropped.
						if (fDestFormType >= EnDocFormType.f2025)
						{
							StartSubLine(fOperCodesSubRow, BdKey12(9));
							MSetString(9, 1, opCode, fOperCodesSubRow);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Only purchase books keep ДатаУчТов dates. Each non-null date opens a sub-line at column
		/// 12; null dates are skipped.
		/// </summary>
		private void N_RetrieveDate(SaxModelContext x)
		{
			DateTime? retrDate = x.DateValue();
			if (retrDate != null)
			{
				switch (fFileFormType)
				{
					case EnFileFormType.f80:
						StartSubLine(fRetrDatesSubRow, BdKey8(12));
						MSetDate(13, 1, retrDate, fRetrDatesSubRow);
						break;

					case EnFileFormType.f81:
						StartSubLine(fRetrDatesSubRow, BdKey8(12));
						MSetDate(13, 1, retrDate, fRetrDatesSubRow);
						break;
				}
			}
		}

		/// <summary>
		/// Declaration numbers of the current line. For f2015 all numbers are joined into one cell:
		/// "A" then "B" gives "A;B". For other forms each number opens its own sub-line. Sections
		/// 10 to 12 ignore the element.
		/// </summary>
		private void N_CustomNum(SaxModelContext x)
		{
			string customDeclNum = x.StringValue();
			if (customDeclNum.NotNullOrEmpty())
			{
				if (fDestFormType == EnDocFormType.f2015)
				{
					// The first number is taken as it is; later numbers are appended after a
					// semicolon.
					if (fCustomDeclNum.IsNullOrEmpty())
					{
						fCustomDeclNum = customDeclNum;
					}
					else
					{
						fCustomDeclNum = $"{fCustomDeclNum};{customDeclNum}";
					}

					// The joined value is rewritten after every element, so the cell always holds
					// all the numbers seen so far on this line.
					switch (CurrVolumeType)
					{
						case EnVolume.v80:
							USetString(18, BdKey8(16), fCustomDeclNum);
							break;

						case EnVolume.v81:
							USetString(18, BdKey8(16), fCustomDeclNum);
							break;
					}
				}
				else
				{
					switch (CurrVolumeType)
					{
						case EnVolume.v80:
							StartSubLine(fCustomDeclsSubRow, BdKey8(16));
							MSetString(0, 1, customDeclNum, fCustomDeclsSubRow);
							break;

						case EnVolume.v81:
							StartSubLine(fCustomDeclsSubRow, BdKey8(16));
							MSetString(0, 1, customDeclNum, fCustomDeclsSubRow);
							break;

						case EnVolume.v90:
							// Sales books take declaration numbers in column 5; purchase books
							// take them in column 16.
							StartSubLine(fCustomDeclsSubRow, BdKey9(5));
							MSetString(0, 1, customDeclNum, fCustomDeclsSubRow);
							break;

						case EnVolume.v91:
							StartSubLine(fCustomDeclsSubRow, BdKey9(5));
							MSetString(0, 1, customDeclNum, fCustomDeclsSubRow);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Kept only for destination forms f2019 and later and only on sales volumes; each code
		/// opens a sub-line at column 25.
		/// </summary>
		private void N_ProductTypeCode(SaxModelContext x)
		{
			string productTypeCode = x.StringValue();
			if (productTypeCode.NotNullOrEmpty())
			{
				if (fDestFormType >= EnDocFormType.f2019)
				{
					switch (CurrVolumeType)
					{
						case EnVolume.v90:
							StartSubLine(fProductTypeCodesSubRow, BdKey9(25));
							MSetString(0, 1, productTypeCode, fProductTypeCodesSubRow);
							break;

						case EnVolume.v91:
							StartSubLine(fProductTypeCodesSubRow, BdKey9(25));
							MSetString(0, 1, productTypeCode, fProductTypeCodesSubRow);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Handles both payment document elements in the f2021 and older trees. If НомДокПдтвУпл is
		/// present it is used, otherwise НомДокПдтвОпл; the date is chosen the same way but on its
		/// own. Each element opens one sub-line.
		/// </summary>
		private void N_PayDocs(SaxModelContext x)
		{
			switch (CurrVolumeType)
			{
				case EnVolume.v80:
					StartSubLine(fPayDocsSubRow, BdKey8(11));
					MSetString(11, 1, x.HasAttribute("НомДокПдтвУпл") ? x.StringAttribute("НомДокПдтвУпл", "") : x.StringAttribute("НомДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(12, 2, x.HasAttribute("ДатаДокПдтвУпл") ? x.DateAttribute("ДатаДокПдтвУпл") : x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;

				case EnVolume.v81:
					StartSubLine(fPayDocsSubRow, BdKey8(11));
					MSetString(11, 1, x.HasAttribute("НомДокПдтвУпл") ? x.StringAttribute("НомДокПдтвУпл", "") : x.StringAttribute("НомДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(12, 2, x.HasAttribute("ДатаДокПдтвУпл") ? x.DateAttribute("ДатаДокПдтвУпл") : x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;

				case EnVolume.v90:
					StartSubLine(fPayDocsSubRow, BdKey9(15));
					MSetString(15, 1, x.HasAttribute("НомДокПдтвУпл") ? x.StringAttribute("НомДокПдтвУпл", "") : x.StringAttribute("НомДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(16, 2, x.HasAttribute("ДатаДокПдтвУпл") ? x.DateAttribute("ДатаДокПдтвУпл") : x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;

				case EnVolume.v91:
					StartSubLine(fPayDocsSubRow, BdKey9(15));
					MSetString(15, 1, x.HasAttribute("НомДокПдтвУпл") ? x.StringAttribute("НомДокПдтвУпл", "") : x.StringAttribute("НомДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(16, 2, x.HasAttribute("ДатаДокПдтвУпл") ? x.DateAttribute("ДатаДокПдтвУпл") : x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;

				// No model tree gives section 10 or 11 a payment document element, so these cases
				// do nothing.
				case EnVolume.v100:
					break;

				case EnVolume.v110:
					break;
			}
		}

		/// <summary>
		/// Variant for the f2026 tree: only purchase books store the Упл attributes. The other
		/// volumes are listed so that the element is ignored there.
		/// </summary>
		private void N_PayDocsUpl(SaxModelContext x)
		{
			switch (CurrVolumeType)
			{
				case EnVolume.v80:
					StartSubLine(fPayDocsSubRow, BdKey8(11));
					MSetString(11, 1, x.StringAttribute("НомДокПдтвУпл", ""), fPayDocsSubRow);
					MSetDate(12, 2, x.DateAttribute("ДатаДокПдтвУпл"), fPayDocsSubRow);
					break;

				case EnVolume.v81:
					StartSubLine(fPayDocsSubRow, BdKey8(11));
					MSetString(11, 1, x.StringAttribute("НомДокПдтвУпл", ""), fPayDocsSubRow);
					MSetDate(12, 2, x.DateAttribute("ДатаДокПдтвУпл"), fPayDocsSubRow);
					break;

				case EnVolume.v90:
					break;

				case EnVolume.v91:
					break;

				case EnVolume.v100:
					break;

				case EnVolume.v110:
					break;
			}
		}

		/// <summary>
		/// Counterpart for sales books in the f2026 tree, reading the Опл attributes; purchase
		/// volumes ignore it.
		/// </summary>
		private void N_PayDocsOpl(SaxModelContext x)
		{
			switch (CurrVolumeType)
			{

				case EnVolume.v90:
					StartSubLine(fPayDocsSubRow, BdKey9(15));
					MSetString(15, 1, x.StringAttribute("НомДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(16, 2, x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;

				case EnVolume.v91:
					StartSubLine(fPayDocsSubRow, BdKey9(15));
					MSetString(15, 1, x.StringAttribute("НомДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(16, 2, x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;

				case EnVolume.v80:
					break;

				case EnVolume.v81:
					break;

				case EnVolume.v100:
					break;

				case EnVolume.v110:
					break;
			}
		}

		/// <summary>
		/// Each СвЧастСчФ block opens a sub-line with its number and date: under column 21 for
		/// purchase books and under column 33 for sales books.
		/// </summary>
		private void N_PrepayInvs(SaxModelContext x)
		{
			switch (CurrVolumeType)
			{
				case EnVolume.v80:
					StartSubLine(fPrepayInvsSubRow, BdKey8(21));
					MSetString(26, 1, x.StringAttribute("НомЧастСчФ", ""), fPrepayInvsSubRow);
					MSetDate(27, 2, x.DateAttribute("ДатаЧастСчФ"), fPrepayInvsSubRow);
					break;

				case EnVolume.v81:
					StartSubLine(fPrepayInvsSubRow, BdKey8(21));
					MSetString(26, 1, x.StringAttribute("НомЧастСчФ", ""), fPrepayInvsSubRow);
					MSetDate(27, 2, x.DateAttribute("ДатаЧастСчФ"), fPrepayInvsSubRow);
					break;

				case EnVolume.v90:
					StartSubLine(fPrepayInvsSubRow, BdKey9(33));
					MSetString(38, 1, x.StringAttribute("НомЧастСчФ", ""), fPrepayInvsSubRow);
					MSetDate(39, 2, x.DateAttribute("ДатаЧастСчФ"), fPrepayInvsSubRow);
					break;

				case EnVolume.v91:
					StartSubLine(fPrepayInvsSubRow, BdKey9(33));
					MSetString(38, 1, x.StringAttribute("НомЧастСчФ", ""), fPrepayInvsSubRow);
					MSetDate(39, 2, x.DateAttribute("ДатаЧастСчФ"), fPrepayInvsSubRow);
					break;

				case EnVolume.v100:
					break;

				case EnVolume.v110:
					break;
			}
		}

		/// <summary>
		/// Legal-entity form: INN taken from ИННЮЛ, plus KPP.
		/// </summary>
		private void N_TraderLPProps(SaxModelContext x)
		{
			N_TraderProps(x, x.StringAttribute("ИННЮЛ", ""), x.StringAttribute("КПП", ""));
		}

		/// <summary>
		/// Individual form: there is no KPP attribute, so null is passed for the KPP column.
		/// </summary>
		private void N_TraderNPProps(SaxModelContext x)
		{
			N_TraderProps(x, x.StringAttribute("ИННФЛ", ""), null);
		}

		/// <summary>
		/// Books (sections 8 and 9) allow several counterparties per line, so each one opens a
		/// sub-line. Journals 10 and 11 and section 12 use plain columns instead.
		/// </summary>
		private void N_TraderProps(SaxModelContext x, string aInn, string aKpp)
		{
			switch (fFileFormType)
			{
				case EnFileFormType.f80:
					StartSubLine(fTraderSubRow, BdKey8(13));
					MSetString(0, 1, aInn, fTraderSubRow);
					MSetString(0, 2, aKpp, fTraderSubRow);
					break;

				case EnFileFormType.f81:
					StartSubLine(fTraderSubRow, BdKey8(13));
					MSetString(0, 1, aInn, fTraderSubRow);
					MSetString(0, 2, aKpp, fTraderSubRow);
					break;

				case EnFileFormType.f90:
					StartSubLine(fTraderSubRow, BdKey9(12));
					MSetString(0, 1, aInn, fTraderSubRow);
					MSetString(0, 2, aKpp, fTraderSubRow);
					break;

				case EnFileFormType.f91:
					StartSubLine(fTraderSubRow, BdKey9(12));
					MSetString(0, 1, aInn, fTraderSubRow);
					MSetString(0, 2, aKpp, fTraderSubRow);
					break;

				case EnFileFormType.f100:
					// Plain columns: a second counterparty element on the same line overwrites the
					// values of the first.
					USetString(0, BdKey10(11), aInn);
					USetString(0, BdKey10(12), aKpp);
					break;

				case EnFileFormType.f110:
					USetString(0, BdKey11(11), aInn);
					USetString(0, BdKey11(12), aKpp);
					break;

				case EnFileFormType.f120:
					USetString(0, BdKey12(3), aInn);
					USetString(0, BdKey12(4), aKpp);
					break;
			}
		}

		private void N_AgentLPProps(SaxModelContext x)
		{
			N_AgentProps(x, x.StringAttribute("ИННЮЛ", ""), x.StringAttribute("КПП", ""));
		}

		private void N_AgentNPProps(SaxModelContext x)
		{
			N_AgentProps(x, x.StringAttribute("ИННФЛ", ""), null);
		}

		/// <summary>
		/// Agent identifiers. Sections 8, 9 and 11 use single columns, and section 12 has no such
		/// data. For section 10 they are reached only from the pre-2021 tree.
		/// </summary>
		private void N_AgentProps(SaxModelContext x, string aInn, string aKpp)
		{
			switch (fFileFormType)
			{
				case EnFileFormType.f80:
					USetString(0, BdKey8(14), aInn);
					USetString(0, BdKey8(15), aKpp);
					break;

				case EnFileFormType.f81:
					USetString(0, BdKey8(14), aInn);
					USetString(0, BdKey8(15), aKpp);
					break;

				case EnFileFormType.f90:
					USetString(0, BdKey9(13), aInn);
					USetString(0, BdKey9(14), aKpp);
					break;

				case EnFileFormType.f91:
					USetString(0, BdKey9(13), aInn);
					USetString(0, BdKey9(14), aKpp);
					break;

				case EnFileFormType.f100:
					// Uses the sub-row overload, so INN and KPP belong to the seller-block
					// sub-line rather than to the main line.
					MSetString(0, BdKey10_1019(1), aInn, fAgentActivitySubRow);
					MSetString(0, BdKey10_1019(2), aKpp, fAgentActivitySubRow);
					break;

				case EnFileFormType.f110:
					USetString(0, BdKey11(13), aInn);
					USetString(0, BdKey11(14), aKpp);
					break;

				case EnFileFormType.f120:
					break;
			}
		}

		/// <summary>
		/// Seller block of a section 10 line in the pre-2021 tree. Each block opens a sub-line
		/// under column 13 and fills BdKey10_1019 columns 3 to 11; its INN and KPP (columns 1 and
		/// 2) come from the child elements.
		/// </summary>
		private void N_AgentActivity100(SaxModelContext x)
		{
			StartSubLine(fAgentActivitySubRow, BdKey10(13));
			MSetString(0, BdKey10_1019(3), x.StringAttribute("НомСчФОтПрод", ""), fAgentActivitySubRow);
			MSetDate(0, BdKey10_1019(4), x.DateAttribute("ДатаСчФОтПрод"), fAgentActivitySubRow);
			MSetString(0, BdKey10_1019(5), x.StringAttribute("ОКВ", ""), fAgentActivitySubRow);
			MSetMoney(0, BdKey10_1019(6), x.NuMoneyAttribute("СтоимТовСчФВс", 0), fAgentActivitySubRow);
			MSetMoney(0, BdKey10_1019(7), x.NuMoneyAttribute("СумНДССчФ", 0), fAgentActivitySubRow);
			MSetMoney(0, BdKey10_1019(8), x.NuMoneyAttribute("РазСтКСчФУм", 0), fAgentActivitySubRow);
			MSetMoney(0, BdKey10_1019(9), x.NuMoneyAttribute("РазСтКСчФУв", 0), fAgentActivitySubRow);
			MSetMoney(0, BdKey10_1019(10), x.NuMoneyAttribute("РазНДСКСчФУм", 0), fAgentActivitySubRow);
			MSetMoney(0, BdKey10_1019(11), x.NuMoneyAttribute("РазНДСКСчФУв", 0), fAgentActivitySubRow);
		}

		/// <summary>
		/// Seller block of a section 10 line in the f2021 and later trees. The first block of a
		/// line writes into the line itself; each further block opens a pseudo-dynamic line.
		/// Example: three blocks under row 5 give the original line plus two extra lines, all
		/// showing row 5, each with its own block's invoice data in BdKey10_2021 columns 15 to 23.
		/// </summary>
		private void N_AgentActivity100_2021(SaxModelContext x)
		{
			// Incremented before the check, so the first block sees 1 and stays on the main line.
			fAgent10Count++;
			if (fAgent10Count > 1)
			{
				StartNewPseudoDynamicLine();
				
				// Для каждой следующей строки сведений от продавца повторяем номер
				// исходной строки журнала, чтобы было понятно, что все эти динамические
				// строки относятся к одной и той же строке журнала.
				USetString(0, BdKey10(1), fRow10Num);
			}
		
			USetString(0, BdKey10_2021(15), x.StringAttribute("НомСчФОтПрод", ""));
			USetDate(0, BdKey10_2021(16), x.DateAttribute("ДатаСчФОтПрод"));
			USetString(0, BdKey10_2021(17), x.StringAttribute("ОКВ", ""));
			USetMoney(0, BdKey10_2021(18), x.NuMoneyAttribute("СтоимТовСчФВс", 0));
			USetMoney(0, BdKey10_2021(19), x.NuMoneyAttribute("СумНДССчФ", 0));
			USetMoney(0, BdKey10_2021(20), x.NuMoneyAttribute("РазСтКСчФУм", 0));
			USetMoney(0, BdKey10_2021(21), x.NuMoneyAttribute("РазСтКСчФУв", 0));
			USetMoney(0, BdKey10_2021(22), x.NuMoneyAttribute("РазНДСКСчФУм", 0));
			USetMoney(0, BdKey10_2021(23), x.NuMoneyAttribute("РазНДСКСчФУв", 0));
		}

		/// <summary>
		/// Seller identifiers of the current seller block, written on whichever line
		/// N_AgentActivity100_2021 last made current.
		/// </summary>
		private void N_AgentActivity100_SellerLP_2021(SaxModelContext x)
		{
			USetString(0, BdKey10_2021(13), x.StringAttribute("ИННЮЛ", ""));
			USetString(0, BdKey10_2021(14), x.StringAttribute("КПП", ""));
		}

		/// <summary>
		/// Individuals have no KPP, so column 14 gets null.
		/// </summary>
		private void N_AgentActivity100_SellerNP_2021(SaxModelContext x)
		{
			USetString(0, BdKey10_2021(13), x.StringAttribute("ИННФЛ", ""));
			USetString(0, BdKey10_2021(14), null);
		}

		/// <summary>
		/// Each СвРегНом block opens a tracking sub-line with the registration number, unit code,
		/// quantity and cost in columns 1 to 4. The parent column depends on the section, and
		/// section 12 ignores the element. In section 10 the block sits inside a seller block, so
		/// it attaches to that block's line.
		/// </summary>
		private void N_TrackingBlock(SaxModelContext x)
		{
			switch (fFileFormType)
			{
				case EnFileFormType.f80:
					StartSubLine(fTrackingSubRow, BdKey8(20));
					MSetString(0, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(0, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(0, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(0, 4, x.NuMoneyAttribute("СтоимТовПросл", 0), fTrackingSubRow);
					break;

				case EnFileFormType.f81:
					StartSubLine(fTrackingSubRow, BdKey8(20));
					MSetString(0, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(0, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(0, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(0, 4, x.NuMoneyAttribute("СтоимТовПросл", 0), fTrackingSubRow);
					break;

				case EnFileFormType.f90:
					StartSubLine(fTrackingSubRow, BdKey9(28));
					MSetString(0, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(0, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(0, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(0, 4, x.NuMoneyAttribute("СтоимТовПросл", 0), fTrackingSubRow);
					break;

				case EnFileFormType.f91:
					StartSubLine(fTrackingSubRow, BdKey9(28));
					MSetString(0, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(0, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(0, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(0, 4, x.NuMoneyAttribute("СтоимТовПросл", 0), fTrackingSubRow);
					break;

				case EnFileFormType.f100:
					StartSubLine(fTrackingSubRow, BdKey10_2021(24));
					MSetString(0, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(0, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(0, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(0, 4, x.NuMoneyAttribute("СтоимТовПросл", 0), fTrackingSubRow);
					break;

				case EnFileFormType.f110:
					StartSubLine(fTrackingSubRow, BdKey11(23));
					MSetString(0, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(0, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(0, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(0, 4, x.NuMoneyAttribute("СтоимТовПросл", 0), fTrackingSubRow);
					break;

				case EnFileFormType.f120:
					break;
			}
		}

		/// <summary>
		/// Summary accumulators read from journal elements. Null means no such attribute has been
		/// seen yet. Values add up over every journal in every section file parsed by this
		/// instance, and ApplySummaryData writes the non-null ones into fixed cells.
		/// </summary>
		private System.Nullable<decimal> fSum_СумНДСВсКПк;
		private System.Nullable<decimal> fSum_СумНДСИтКПк;
		private System.Nullable<decimal> fSum_СумНДСИтП1Р8;

		/// <summary>
		/// The ...22 fields are filled only for f2026 and later. For those forms the ...2018 fields
		/// receive the ...20 attributes and feed the same cells that the ...18 fields feed for
		/// older forms.
		/// </summary>
		private System.Nullable<decimal> fSum_СтПродБезНДС22;
		private System.Nullable<decimal> fSum_СтПродБезНДС2018;
		private System.Nullable<decimal> fSum_СтПродБезНДС20;
		private System.Nullable<decimal> fSum_СтПродБезНДС18;
		private System.Nullable<decimal> fSum_СтПродБезНДС10;
		private System.Nullable<decimal> fSum_СтПродБезНДС7;
		private System.Nullable<decimal> fSum_СтПродБезНДС5;
		private System.Nullable<decimal> fSum_СтПродБезНДС0;
		
		private System.Nullable<decimal> fSum_СумНДСВсКПр22;
		private System.Nullable<decimal> fSum_СумНДСВсКПр2018;
		private System.Nullable<decimal> fSum_СумНДСВсКПр20;
		private System.Nullable<decimal> fSum_СумНДСВсКПр18;
		private System.Nullable<decimal> fSum_СумНДСВсКПр10;
		private System.Nullable<decimal> fSum_СумНДСВсКПр7;
		private System.Nullable<decimal> fSum_СумНДСВсКПр5;

		private System.Nullable<decimal> fSum_СтПродОсвВсКПр;

		private System.Nullable<decimal> fSum_ИтСтПродКПр22;
		private System.Nullable<decimal> fSum_ИтСтПродКПр2018;
		private System.Nullable<decimal> fSum_ИтСтПродКПр20;
		private System.Nullable<decimal> fSum_ИтСтПродКПр18;
		private System.Nullable<decimal> fSum_ИтСтПродКПр10;
		private System.Nullable<decimal> fSum_ИтСтПродКПр7;
		private System.Nullable<decimal> fSum_ИтСтПродКПр5;
		private System.Nullable<decimal> fSum_ИтСтПродКПр0;
		
		private System.Nullable<decimal> fSum_СумНДСИтКПр22;
		private System.Nullable<decimal> fSum_СумНДСИтКПр2018;
		private System.Nullable<decimal> fSum_СумНДСИтКПр20;
		private System.Nullable<decimal> fSum_СумНДСИтКПр18;
		private System.Nullable<decimal> fSum_СумНДСИтКПр10;
		private System.Nullable<decimal> fSum_СумНДСИтКПр7;
		private System.Nullable<decimal> fSum_СумНДСИтКПр5;

		private System.Nullable<decimal> fSum_ИтСтПродОсвКПр;

		private System.Nullable<decimal> fSum_СтПродВсП1Р9_22;
		private System.Nullable<decimal> fSum_СтПродВсП1Р9_2018;
		private System.Nullable<decimal> fSum_СтПродВсП1Р9_20;
		private System.Nullable<decimal> fSum_СтПродВсП1Р9_18;
		private System.Nullable<decimal> fSum_СтПродВсП1Р9_10;
		private System.Nullable<decimal> fSum_СтПродВсП1Р9_7;
		private System.Nullable<decimal> fSum_СтПродВсП1Р9_5;
		private System.Nullable<decimal> fSum_СтПродВсП1Р9_0;
		
		private System.Nullable<decimal> fSum_СумНДСВсП1Р9_22;
		private System.Nullable<decimal> fSum_СумНДСВсП1Р9_2018;
		private System.Nullable<decimal> fSum_СумНДСВсП1Р9_20;
		private System.Nullable<decimal> fSum_СумНДСВсП1Р9_18;
		private System.Nullable<decimal> fSum_СумНДСВсП1Р9_10;
		private System.Nullable<decimal> fSum_СумНДСВсП1Р9_7;
		private System.Nullable<decimal> fSum_СумНДСВсП1Р9_5;

		private System.Nullable<decimal> fSum_СтПродОсвП1Р9Вс;

		/// <summary>
		/// Adds the totals of the journal element just entered. Purchase books give one or two
		/// totals; sales books give per-rate totals whose attribute set depends on the destination
		/// form. Sections 10 to 12 contribute nothing here.
		/// </summary>
		private void ReadSummaryData(SaxModelContext x)
		{
			switch (fFileFormType)
			{
				case EnFileFormType.f80:
					AddToDecimal(ref fSum_СумНДСВсКПк, x.NuDecimalAttribute("СумНДСВсКПк"));
					break;

				case EnFileFormType.f81:
					AddToDecimal(ref fSum_СумНДСИтКПк, x.NuDecimalAttribute("СумНДСИтКПк"));
					AddToDecimal(ref fSum_СумНДСИтП1Р8, x.NuDecimalAttribute("СумНДСИтП1Р8"));
					break;

				case EnFileFormType.f90:
					// For f2026 and later the ...20 attributes go into the ...2018 accumulators
					// and no ...18 attribute is read. Older forms keep the ...20 and ...18 values
					// in separate fields.
					if (fDestFormType >= EnDocFormType.f2026)
					{
						AddToDecimal(ref fSum_СтПродБезНДС22, x.NuDecimalAttribute("СтПродБезНДС22"));
						AddToDecimal(ref fSum_СтПродБезНДС2018, x.NuDecimalAttribute("СтПродБезНДС20"));
						AddToDecimal(ref fSum_СтПродБезНДС10, x.NuDecimalAttribute("СтПродБезНДС10"));
						AddToDecimal(ref fSum_СтПродБезНДС7, x.NuDecimalAttribute("СтПродБезНДС7"));
						AddToDecimal(ref fSum_СтПродБезНДС5, x.NuDecimalAttribute("СтПродБезНДС5"));
						AddToDecimal(ref fSum_СтПродБезНДС0, x.NuDecimalAttribute("СтПродБезНДС0"));

						AddToDecimal(ref fSum_СумНДСВсКПр22, x.NuDecimalAttribute("СумНДСВсКПр22"));
						AddToDecimal(ref fSum_СумНДСВсКПр2018, x.NuDecimalAttribute("СумНДСВсКПр20"));
						AddToDecimal(ref fSum_СумНДСВсКПр10, x.NuDecimalAttribute("СумНДСВсКПр10"));
						AddToDecimal(ref fSum_СумНДСВсКПр7, x.NuDecimalAttribute("СумНДСВсКПр7"));
						AddToDecimal(ref fSum_СумНДСВсКПр5, x.NuDecimalAttribute("СумНДСВсКПр5"));

						AddToDecimal(ref fSum_СтПродОсвВсКПр, x.NuDecimalAttribute("СтПродОсвВсКПр"));
						break;
					}
					else
					{
						AddToDecimal(ref fSum_СтПродБезНДС20, x.NuDecimalAttribute("СтПродБезНДС20"));
						AddToDecimal(ref fSum_СтПродБезНДС18, x.NuDecimalAttribute("СтПродБезНДС18"));
						AddToDecimal(ref fSum_СтПродБезНДС10, x.NuDecimalAttribute("СтПродБезНДС10"));
						AddToDecimal(ref fSum_СтПродБезНДС7, x.NuDecimalAttribute("СтПродБезНДС7"));
						AddToDecimal(ref fSum_СтПродБезНДС5, x.NuDecimalAttribute("СтПродБезНДС5"));
						AddToDecimal(ref fSum_СтПродБезНДС0, x.NuDecimalAttribute("СтПродБезНДС0"));

						AddToDecimal(ref fSum_СумНДСВсКПр20, x.NuDecimalAttribute("СумНДСВсКПр20"));
						AddToDecimal(ref fSum_СумНДСВсКПр18, x.NuDecimalAttribute("СумНДСВсКПр18"));
						AddToDecimal(ref fSum_СумНДСВсКПр10, x.NuDecimalAttribute("СумНДСВсКПр10"));
						AddToDecimal(ref fSum_СумНДСВсКПр7, x.NuDecimalAttribute("СумНДСВсКПр7"));
						AddToDecimal(ref fSum_СумНДСВсКПр5, x.NuDecimalAttribute("СумНДСВсКПр5"));

						AddToDecimal(ref fSum_СтПродОсвВсКПр, x.NuDecimalAttribute("СтПродОсвВсКПр"));
						break;
					}

				case EnFileFormType.f91:
					// Same split as section 9: for f2026 and later the ...20 values land in the
					// ...2018 fields, and ...22 gets its own fields.
					if (fDestFormType >= EnDocFormType.f2026)
					{
						AddToDecimal(ref fSum_ИтСтПродКПр22, x.NuDecimalAttribute("ИтСтПродКПр22"));
						AddToDecimal(ref fSum_ИтСтПродКПр2018, x.NuDecimalAttribute("ИтСтПродКПр20"));
						AddToDecimal(ref fSum_ИтСтПродКПр10, x.NuDecimalAttribute("ИтСтПродКПр10"));
						AddToDecimal(ref fSum_ИтСтПродКПр7, x.NuDecimalAttribute("ИтСтПродКПр7"));
						AddToDecimal(ref fSum_ИтСтПродКПр5, x.NuDecimalAttribute("ИтСтПродКПр5"));
						AddToDecimal(ref fSum_ИтСтПродКПр0, x.NuDecimalAttribute("ИтСтПродКПр0"));

						AddToDecimal(ref fSum_СумНДСИтКПр22, x.NuDecimalAttribute("СумНДСИтКПр22"));
						AddToDecimal(ref fSum_СумНДСИтКПр2018, x.NuDecimalAttribute("СумНДСИтКПр20"));
						AddToDecimal(ref fSum_СумНДСИтКПр10, x.NuDecimalAttribute("СумНДСИтКПр10"));
						AddToDecimal(ref fSum_СумНДСИтКПр7, x.NuDecimalAttribute("СумНДСИтКПр7"));
						AddToDecimal(ref fSum_СумНДСИтКПр5, x.NuDecimalAttribute("СумНДСИтКПр5"));

						AddToDecimal(ref fSum_ИтСтПродОсвКПр, x.NuDecimalAttribute("ИтСтПродОсвКПр"));

						AddToDecimal(ref fSum_СтПродВсП1Р9_22, x.NuDecimalAttribute("СтПродВсП1Р9_22"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_2018, x.NuDecimalAttribute("СтПродВсП1Р9_20"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_10, x.NuDecimalAttribute("СтПродВсП1Р9_10"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_7, x.NuDecimalAttribute("СтПродВсП1Р9_7"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_5, x.NuDecimalAttribute("СтПродВсП1Р9_5"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_0, x.NuDecimalAttribute("СтПродВсП1Р9_0"));

						AddToDecimal(ref fSum_СумНДСВсП1Р9_22, x.NuDecimalAttribute("СумНДСВсП1Р9_22"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_2018, x.NuDecimalAttribute("СумНДСВсП1Р9_20"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_10, x.NuDecimalAttribute("СумНДСВсП1Р9_10"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_7, x.NuDecimalAttribute("СумНДСВсП1Р9_7"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_5, x.NuDecimalAttribute("СумНДСВсП1Р9_5"));

						AddToDecimal(ref fSum_СтПродОсвП1Р9Вс, x.NuDecimalAttribute("СтПродОсвП1Р9Вс"));
						break;
					}
					else
					{
						AddToDecimal(ref fSum_ИтСтПродКПр20, x.NuDecimalAttribute("ИтСтПродКПр20"));
						AddToDecimal(ref fSum_ИтСтПродКПр18, x.NuDecimalAttribute("ИтСтПродКПр18"));
						AddToDecimal(ref fSum_ИтСтПродКПр10, x.NuDecimalAttribute("ИтСтПродКПр10"));
						AddToDecimal(ref fSum_ИтСтПродКПр7, x.NuDecimalAttribute("ИтСтПродКПр7"));
						AddToDecimal(ref fSum_ИтСтПродКПр5, x.NuDecimalAttribute("ИтСтПродКПр5"));
						AddToDecimal(ref fSum_ИтСтПродКПр0, x.NuDecimalAttribute("ИтСтПродКПр0"));

						AddToDecimal(ref fSum_СумНДСИтКПр20, x.NuDecimalAttribute("СумНДСИтКПр20"));
						AddToDecimal(ref fSum_СумНДСИтКПр18, x.NuDecimalAttribute("СумНДСИтКПр18"));
						AddToDecimal(ref fSum_СумНДСИтКПр10, x.NuDecimalAttribute("СумНДСИтКПр10"));
						AddToDecimal(ref fSum_СумНДСИтКПр7, x.NuDecimalAttribute("СумНДСИтКПр7"));
						AddToDecimal(ref fSum_СумНДСИтКПр5, x.NuDecimalAttribute("СумНДСИтКПр5"));

						AddToDecimal(ref fSum_ИтСтПродОсвКПр, x.NuDecimalAttribute("ИтСтПродОсвКПр"));

						AddToDecimal(ref fSum_СтПродВсП1Р9_20, x.NuDecimalAttribute("СтПродВсП1Р9_20"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_18, x.NuDecimalAttribute("СтПродВсП1Р9_18"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_10, x.NuDecimalAttribute("СтПродВсП1Р9_10"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_7, x.NuDecimalAttribute("СтПродВсП1Р9_7"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_5, x.NuDecimalAttribute("СтПродВсП1Р9_5"));
						AddToDecimal(ref fSum_СтПродВсП1Р9_0, x.NuDecimalAttribute("СтПродВсП1Р9_0"));

						AddToDecimal(ref fSum_СумНДСВсП1Р9_20, x.NuDecimalAttribute("СумНДСВсП1Р9_20"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_18, x.NuDecimalAttribute("СумНДСВсП1Р9_18"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_10, x.NuDecimalAttribute("СумНДСВсП1Р9_10"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_7, x.NuDecimalAttribute("СумНДСВсП1Р9_7"));
						AddToDecimal(ref fSum_СумНДСВсП1Р9_5, x.NuDecimalAttribute("СумНДСВсП1Р9_5"));

						AddToDecimal(ref fSum_СтПродОсвП1Р9Вс, x.NuDecimalAttribute("СтПродОсвП1Р9Вс"));
						break;
					}
			}
		}

		/// <summary>
		/// Writes the accumulated totals into the document's saved cells. If nothing was
		/// accumulated, it returns before loading anything. Otherwise it loads the cells, sets each
		/// non-null total, and saves; a save error is added to the unit's common errors.
		/// </summary>
		private void ApplySummaryData(bool aIsAppend)
		{
			// Only when every accumulator is null is the load and save skipped; a single non-null
			// total is enough to go through both.
			if (fSum_СумНДСВсКПк == null && fSum_СумНДСИтКПк == null && fSum_СумНДСИтП1Р8 == null
				&& fSum_СтПродБезНДС22 == null && fSum_СтПродБезНДС2018 == null && fSum_СтПродБезНДС20 == null && fSum_СтПродБезНДС18 == null && fSum_СтПродБезНДС10 == null && fSum_СтПродБезНДС7 == null && fSum_СтПродБезНДС5 == null && fSum_СтПродБезНДС0 == null
				&& fSum_СумНДСВсКПр22 == null && fSum_СумНДСВсКПр2018 == null && fSum_СумНДСВсКПр20 == null && fSum_СумНДСВсКПр18 == null  && fSum_СумНДСВсКПр10 == null && fSum_СумНДСВсКПр7 == null && fSum_СумНДСВсКПр5 == null
				&& fSum_СтПродОсвВсКПр == null
				&& fSum_ИтСтПродКПр22 == null && fSum_ИтСтПродКПр2018 == null && fSum_ИтСтПродКПр20 == null && fSum_ИтСтПродКПр18 == null && fSum_ИтСтПродКПр10 == null && fSum_ИтСтПродКПр7 == null && fSum_ИтСтПродКПр5 == null && fSum_ИтСтПродКПр0 == null
				&& fSum_СумНДСИтКПр22 == null && fSum_СумНДСИтКПр2018 == null && fSum_СумНДСИтКПр20 == null && fSum_СумНДСИтКПр18 == null && fSum_СумНДСИтКПр10 == null && fSum_СумНДСИтКПр7 == null && fSum_СумНДСИтКПр5 == null
				&& fSum_ИтСтПродОсвКПр == null
				&& fSum_СтПродВсП1Р9_22 == null && fSum_СтПродВсП1Р9_2018 == null && fSum_СтПродВсП1Р9_20 == null && fSum_СтПродВсП1Р9_18 == null && fSum_СтПродВсП1Р9_10 == null && fSum_СтПродВсП1Р9_7 == null && fSum_СтПродВсП1Р9_5 == null && fSum_СтПродВсП1Р9_0 == null
				&& fSum_СумНДСВсП1Р9_22 == null && fSum_СумНДСВсП1Р9_2018 == null && fSum_СумНДСВсП1Р9_20 == null && fSum_СумНДСВсП1Р9_18 == null && fSum_СумНДСВсП1Р9_10 == null && fSum_СумНДСВсП1Р9_7 == null && fSum_СумНДСВсП1Р9_5 == null
				&& fSum_СтПродОсвП1Р9Вс == null)
			{
				return;
			}

			// Loading the saved cells first gives SetSummary the current values it adds to in
			// append mode.
			ImpCellsStorage cells = new ImpCellsStorage();
			cells.LoadExistingDoc(fDoc.ID);

			// КнПок 8кп: с 3 по 5
			SetSummary(cells, "090001000004", fSum_СумНДСВсКПк, aIsAppend);

			// КнПок 8кп: с 7 по 11
			SetSummary(cells, "090001200004", fSum_СумНДСИтКПк, aIsAppend);

			// КнПок 8кп: 11
			SetSummary(cells, "090001300004", fSum_СумНДСИтП1Р8, aIsAppend);

			// КнПрод 9кп: с 14 по 20 
			if (fDestFormType >= EnDocFormType.f2026)
			{
				// For f2026 and later, the ...22 total goes to the cell that takes ...20 for older
				// forms, and the ...2018 total goes to the cell that takes ...18. Each cell key
				// stays the same while the rates shift one step; the same pattern repeats in the
				// blocks below.
				SetSummary(cells, "090003600004", fSum_СтПродБезНДС22, aIsAppend);
				SetSummary(cells, "090001500004", fSum_СтПродБезНДС2018, aIsAppend);
				SetSummary(cells, "090001600004", fSum_СтПродБезНДС10, aIsAppend);
				SetSummary(cells, "090004200004", fSum_СтПродБезНДС7, aIsAppend);
				SetSummary(cells, "090004300004", fSum_СтПродБезНДС5, aIsAppend);
				SetSummary(cells, "090001700004", fSum_СтПродБезНДС0, aIsAppend);
			}
			else
			{
				SetSummary(cells, "090003600004", fSum_СтПродБезНДС20, aIsAppend);
				SetSummary(cells, "090001500004", fSum_СтПродБезНДС18, aIsAppend);
				SetSummary(cells, "090001600004", fSum_СтПродБезНДС10, aIsAppend);
				SetSummary(cells, "090004200004", fSum_СтПродБезНДС7, aIsAppend);
				SetSummary(cells, "090004300004", fSum_СтПродБезНДС5, aIsAppend);
				SetSummary(cells, "090001700004", fSum_СтПродБезНДС0, aIsAppend);
			}

			// КнПрод 9кп: с 23 по 25
			if (fDestFormType >= EnDocFormType.f2026)
			{
				SetSummary(cells, "090003700004", fSum_СумНДСВсКПр22, aIsAppend);
				SetSummary(cells, "090001800004", fSum_СумНДСВсКПр2018, aIsAppend);
				SetSummary(cells, "090001900004", fSum_СумНДСВсКПр10, aIsAppend);
				SetSummary(cells, "090004400004", fSum_СумНДСВсКПр7, aIsAppend);
				SetSummary(cells, "090004500004", fSum_СумНДСВсКПр5, aIsAppend);
			}
			else
			{
				SetSummary(cells, "090003700004", fSum_СумНДСВсКПр20, aIsAppend);
				SetSummary(cells, "090001800004", fSum_СумНДСВсКПр18, aIsAppend);
				SetSummary(cells, "090001900004", fSum_СумНДСВсКПр10, aIsAppend);
				SetSummary(cells, "090004400004", fSum_СумНДСВсКПр7, aIsAppend);
				SetSummary(cells, "090004500004", fSum_СумНДСВсКПр5, aIsAppend);
			}

			// КнПрод 9кп: 26
			SetSummary(cells, "090002000004", fSum_СтПродОсвВсКПр, aIsAppend);
			
			// КнПрод П1Р9: с 27 по 33		
			if (fDestFormType >= EnDocFormType.f2026)
			{
				SetSummary(cells, "090003800004", fSum_ИтСтПродКПр22, aIsAppend);
				SetSummary(cells, "090002200004", fSum_ИтСтПродКПр2018, aIsAppend);
				SetSummary(cells, "090002300004", fSum_ИтСтПродКПр10, aIsAppend);
				SetSummary(cells, "090004600004", fSum_ИтСтПродКПр7, aIsAppend);
				SetSummary(cells, "090004700004", fSum_ИтСтПродКПр5, aIsAppend);
				SetSummary(cells, "090002400004", fSum_ИтСтПродКПр0, aIsAppend);
			}
			else
			{
				SetSummary(cells, "090003800004", fSum_ИтСтПродКПр20, aIsAppend);
				SetSummary(cells, "090002200004", fSum_ИтСтПродКПр18, aIsAppend);
				SetSummary(cells, "090002300004", fSum_ИтСтПродКПр10, aIsAppend);
				SetSummary(cells, "090004600004", fSum_ИтСтПродКПр7, aIsAppend);
				SetSummary(cells, "090004700004", fSum_ИтСтПродКПр5, aIsAppend);
				SetSummary(cells, "090002400004", fSum_ИтСтПродКПр0, aIsAppend);
			}

			// КнПрод П1Р9; с 34 по 36
			if (fDestFormType >= EnDocFormType.f2026)
			{
				SetSummary(cells, "090003900004", fSum_СумНДСИтКПр22, aIsAppend);
				SetSummary(cells, "090002500004", fSum_СумНДСИтКПр2018, aIsAppend);
				SetSummary(cells, "090002600004", fSum_СумНДСИтКПр10, aIsAppend);
				SetSummary(cells, "090004800004", fSum_СумНДСИтКПр7, aIsAppend);
				SetSummary(cells, "090004900004", fSum_СумНДСИтКПр5, aIsAppend);
			}
			else
			{
				SetSummary(cells, "090003900004", fSum_СумНДСИтКПр20, aIsAppend);
				SetSummary(cells, "090002500004", fSum_СумНДСИтКПр18, aIsAppend);
				SetSummary(cells, "090002600004", fSum_СумНДСИтКПр10, aIsAppend);
				SetSummary(cells, "090004800004", fSum_СумНДСИтКПр7, aIsAppend);
				SetSummary(cells, "090004900004", fSum_СумНДСИтКПр5, aIsAppend);
			}

			// КнПрод П1Р9: 37
			SetSummary(cells, "090002700004", fSum_ИтСтПродОсвКПр, aIsAppend);

			// КнПрод П1Р9: с 39 по 51
			if (fDestFormType >= EnDocFormType.f2026)
			{
				SetSummary(cells, "090004000004", fSum_СтПродВсП1Р9_22, aIsAppend);
				SetSummary(cells, "090002800004", fSum_СтПродВсП1Р9_2018, aIsAppend);
				SetSummary(cells, "090002900004", fSum_СтПродВсП1Р9_10, aIsAppend);
				SetSummary(cells, "090005000004", fSum_СтПродВсП1Р9_7, aIsAppend);
				SetSummary(cells, "090005100004", fSum_СтПродВсП1Р9_5, aIsAppend);
				SetSummary(cells, "090003000004", fSum_СтПродВсП1Р9_0, aIsAppend);
			}
			else
			{
				SetSummary(cells, "090004000004", fSum_СтПродВсП1Р9_20, aIsAppend);
				SetSummary(cells, "090002800004", fSum_СтПродВсП1Р9_18, aIsAppend);
				SetSummary(cells, "090002900004", fSum_СтПродВсП1Р9_10, aIsAppend);
				SetSummary(cells, "090005000004", fSum_СтПродВсП1Р9_7, aIsAppend);
				SetSummary(cells, "090005100004", fSum_СтПродВсП1Р9_5, aIsAppend);
				SetSummary(cells, "090003000004", fSum_СтПродВсП1Р9_0, aIsAppend);
			}

			// КнПрод П1Р9: с 52 по 58
			if (fDestFormType >= EnDocFormType.f2026)
			{
				SetSummary(cells, "090004100004", fSum_СумНДСВсП1Р9_22, aIsAppend);
				SetSummary(cells, "090003100004", fSum_СумНДСВсП1Р9_2018, aIsAppend);
				SetSummary(cells, "090003200004", fSum_СумНДСВсП1Р9_10, aIsAppend);
				SetSummary(cells, "090005200004", fSum_СумНДСВсП1Р9_7, aIsAppend);
				SetSummary(cells, "090005300004", fSum_СумНДСВсП1Р9_5, aIsAppend);
			}
			else
			{
				SetSummary(cells, "090004100004", fSum_СумНДСВсП1Р9_20, aIsAppend);
				SetSummary(cells, "090003100004", fSum_СумНДСВсП1Р9_18, aIsAppend);
				SetSummary(cells, "090003200004", fSum_СумНДСВсП1Р9_10, aIsAppend);
				SetSummary(cells, "090005200004", fSum_СумНДСВсП1Р9_7, aIsAppend);
				SetSummary(cells, "090005300004", fSum_СумНДСВсП1Р9_5, aIsAppend);
			}

			// КнПрод П1Р9: 59
			SetSummary(cells, "090003300004", fSum_СтПродОсвП1Р9Вс, aIsAppend);

			// A save error reported through errorMsg does not stop anything; it only appears in
			// ImResult.
			string errorMsg;
			cells.SaveToExistingDoc(fDoc.ID, fDoc.DocForm.FormNum, out errorMsg);
			if (errorMsg.NotNullOrEmpty())
			{
				ImUnit.CommonErrors.Add(ErrorLevel.Error, errorMsg, "", ErrorFlags.None, null, 0, 0);
			}
		}

		/// <summary>
		/// Null-aware sum: a null summand changes nothing, and the first non-null summand replaces
		/// a null accumulator. Example: null plus 100.50 gives 100.50, plus 20 gives 120.50, and
		/// plus null stays 120.50. An accumulator therefore stays null only if no parsed journal
		/// carried that attribute.
		/// </summary>
		private static void AddToDecimal(ref System.Nullable<decimal> rAccumulator, System.Nullable<decimal> aSummand)
		{
			if (aSummand != null)
			{
				if (rAccumulator != null)
				{
					rAccumulator = rAccumulator.Value + aSummand.Value;
				}
				else
				{
					rAccumulator = aSummand;
				}
			}
		}

		/// <summary>
		/// Writes one total into the cell given by an old-style full key, rounded to two decimals.
		/// Null totals are skipped and leave the cell as it was. Math.Round on decimal rounds
		/// halves to even by default, so 125.555 becomes 125.56 and 10.005 becomes 10.00.
		/// </summary>
		private static void SetSummary(ImpCellsStorage aCells, string aKey, System.Nullable<decimal> aSum, bool aIsAppend)
		{
			if (aSum != null)
			{
				if (aIsAppend)
				{
					// Append mode: the value GetDecimal returns for the key plus the new total,
					// then rounded. Example: 100.00 plus 25.555 gives 125.555, stored as 125.56.
					decimal accum = aCells.GetDecimal(aKey, 0, 0);
					accum += aSum.Value;
					aCells.SetDecimal(new CellKey(aKey, CellKey.EnKeyStringFormat.OldFullKey), Math.Round(accum, 2));
				}
				else
				{
					// Replace mode: the file total alone, rounded, regardless of what the cell
					// held before.
					aCells.SetDecimal(new CellKey(aKey, CellKey.EnKeyStringFormat.OldFullKey), Math.Round(aSum.Value, 2));
				}
			}
		}
	}
}
