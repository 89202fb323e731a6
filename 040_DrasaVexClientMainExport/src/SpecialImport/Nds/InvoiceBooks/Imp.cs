/*
 * Imports invoice-book and invoice-journal XML files into sections 8 to 12 of an open tax
 * document. The user picks files, ClassifyFiles reads each header and groups multi-part files by
 * their source id, and CheckForCollisions asks what to do with data already in those sections.
 * Each file part is then streamed through a SAX model tree chosen by the document period and the
 * file's form type. The node handlers share per-line state (sub-row cursors, the current line
 * number and counters), which StartNewMainLine resets at every invoice line. Outcomes and errors
 * are collected in ImResult, ImUnit and the per-file ImFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

using DrasaVex.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Common.CommonDialogs;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.InvoiceBooks
{
	/// <summary>
	/// Members used below but not declared here, such as USetString, MSetString, StartSubLine,
	/// CurrVolumeType, fIsBigDoc, fDestFormType and the BdKey helpers, are inherited from
	/// NdsImportBase, so changes there affect every handler in this class.
	/// </summary>
	internal class Imp: NdsImportBase
	{
		/// <summary>
		/// Returns true for the six template numbers listed, which sit in two groups of three that
		/// give the same result; any other value, including zero or a negative number, falls to the
		/// default and returns false.
		/// </summary>
		public static bool CanImport(int aTemplateNum)
		{
			switch(aTemplateNum)
			{
				case 751:
				case 1053:
				case 1083:
					return true;
				case 752:
				case 1054:
				case 1084:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Stays null until an import starts, and is set back to null when the user cancels at the
		/// collision prompt. Callers therefore get null both when no file was chosen and when the
		/// import was cancelled.
		/// </summary>
		public ImportResult ImResult { get; private set; } = null;
		public ImportedUnit ImUnit { get; private set; } = null;
		/// <summary>
		/// Holds the entry for the file part being read; ImportShard sets it before reading and
		/// clears it afterwards, so IntImportShard may only run inside ImportShard.
		/// </summary>
		protected ImportedFile ImFile { get; private set; } = null;

		/// <summary>
		/// Clears ImResult first so a result left by an earlier call is never returned. An empty or
		/// null selection returns null at once; otherwise the caller gets whatever
		/// ImportFilesToDocument leaves in ImResult: a result with logged errors, or null after a
		/// cancel.
		/// </summary>
		public ImportResult AskAndImportToDocument(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
		{
			ImResult = null;
			string[] fns = AskFileNames(aOwner);
			if(fns == null || fns.Length == 0)
			{
				return null;
			}
			ImportFilesToDocument(aDoc, fns.ToList(), aHost, aOwner);
			return ImResult;
		}

		private string[] AskFileNames(IWin32Window aOwner)
		{
			// The first filter entry only shows names that start with 111510 and end in .xml; the
			// other two widen the choice to any XML file or any file.
			return OiDialogs.AskFileNamesForOpening("Укажите файлы, которые необходимо загрузить", "Файлы книг и журналов счетов-фактур|111510*.xml|Файлы XML|*.xml|Все файлы|*", "ImportFolder", aOwner);
		}

		/// <summary>
		/// Runs the whole import in a fixed order: create the result and one unit, check the
		/// destination document, classify files, register volumes, prepare storage, resolve
		/// collisions, optionally clear all sections, read every part, then save. Checking the
		/// destination comes first so an unsupported form stops the run with only a fatal error
		/// logged. Collisions are resolved after PrepareStorage, because HasAnyDataInVolumes8_12
		/// runs inside CheckForCollisions and ClearAllVolumes8_12 is only called after the user has
		/// chosen.
		/// </summary>
		private void ImportFilesToDocument(DocSlot aDoc, List<string> aFileNames, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
		{
			if(aHost == null)
			{
				// With no host given, an ImportToEditorHostStub is used, so later steps need no
				// null check on aHost.
				aHost = new ImportToEditorHostStub();
			}
			ImResult = new ImportResult();
			ImUnit = ImResult.AddUnit();
			ImUnit.CreateDocWithSubjects();
			// On failure the method returns with ImResult still set, so the caller receives a
			// result holding just this fatal error and nothing is read or saved.
			if(!RecognizeDestDoc(aDoc))
			{
				ImResult.CommonErrors.Add(ErrorLevel.Fatal, "Импорт книг и журналов учета счетов-фактур не предусмотрен в данную отчетную форму.");
				return;
			}
			// Files rejected here are logged as errors on ImUnit and left out of the groups, so
			// the loop below only sees files with a known form type and version.
			List<FileGroup> groups = ClassifyFiles(aFileNames);
			RegisterVolumes();
			PrepareStorage(aDoc);
			// A cancel at the prompt discards ImResult, including any file errors already logged
			// during classification, and nothing is cleared or saved.
			if(!CheckForCollisions(groups))
			{
				ImResult = null;
				return;
			}
			// ClearAll wipes sections 8 to 12 once before any part is read; ClearAffected and
			// Append are instead applied per volume in OnBeforeVolumeStart.
			if(fCollisionAction == EnCollisionsAction.ClearAll)
			{
				ClearAllVolumes8_12();
			}
			foreach(FileGroup group in groups)
			{
				foreach(FileShard shard in group.Shards)
				{
					// SetShard sizes a multi-part group to its declared FilesCount, so a part that
					// was not among the chosen files leaves a null slot; such slots are skipped
					// without an error entry.
					if(shard == null)
					{
						continue;
					}
					ImportShard(shard);
				}
			}
			// The host is asked to reload only when saving returns true; a failed save leaves the
			// editor as it was.
			if(SaveStorageAndMarkUnitImported(ImUnit, aDoc))
			{
				if(aHost != null)
				{
					aHost.ReloadDocumentNeeded();
				}
			}
		}

		private void ImportShard(FileShard aShard)
		{
			// Each part gets its own MainFile entry before reading, so any read error is attached
			// to that part and not to the unit.
			ImFile = ImUnit.AddFile(aShard.FileName, EnImportedFileType.MainFile);
			try
			{
				// Errors raised as OiAggregatedException are stored as one Error entry on this
				// part and the loop moves on to the next part; any other exception type is not
				// caught here and ends the whole import.
				Stuff.AggregateXmlFileReadErrors(() => IntImportShard(aShard));
			}
			catch(OiAggregatedException e)
			{
				ImFile.Errors.Add(ErrorLevel.Error, e.Message);
			}
			ImFile = null;
		}

		private void IntImportShard(FileShard aShard)
		{
			// A part whose file has vanished since classification is logged as an error on its own
			// entry and skipped, without stopping the other parts.
			if(!System.IO.File.Exists(aShard.FileName))
			{
				ImFile.Errors.Add(ErrorLevel.Error, "Файл " + aShard.FileName + " не найден.");
				return;
			}
			// Both fields must be set before the model runs, because most handlers switch on them.
			// The form type comes from the group, so every part of one multi-part group is read as
			// the type of the first part seen.
			fFileVersion = aShard.FormVersion;
			fFileFormType = aShard.Parent.FormType;
			// The tree also depends on fDoc.Period, so the same file type can be read with
			// different element sets depending on the document being filled.
			SaxModel model = GetModel(fFileFormType);
			using(var scanner = XmlScanner.Create(aShard.FileName, XmlScanner.GetRegularSettings()))
			{
				var sax = new SaxRunner();
				sax.Run(scanner, model);
			}
		}

		/// <summary>
		/// Checks each file header in this order: read error, file id, KND, form type from the KND,
		/// then format version. The first failure logs the file through ReportCriticallyBadFile and
		/// skips it. Accepted files become parts: multi-part files are collected into one group per
		/// source file id, and every other file gets a group of its own. Groups keep the order in
		/// which their first file appeared in aFileNames.
		/// </summary>
		private List<FileGroup> ClassifyFiles(List<string> aFileNames)
		{
			var groups = new List<FileGroup>();
			var groupsByFileId = new Dictionary<string, FileGroup>();
			foreach(string fn in aFileNames)
			{
				var hdr = FileHeaderReader.ReadHeader(fn);
				if(hdr.LastError.NotNullOrEmpty())
				{
					ReportCriticallyBadFile(fn, hdr.LastError);
					continue;
				}
				if(hdr.FileId.IsNullOrEmpty())
				{
					ReportCriticallyBadFile(fn, "В файле отсутствует или не указан параметр /Файл/ИдФайл. Возможно, файл не является файлом нужного формата.");
					continue;
				}
				if(hdr.Knd.IsNullOrEmpty())
				{
					ReportCriticallyBadFile(fn, "В файле отсутствует или не указан параметр /Файл/Документ/КНД. Возможно, файл не является файлом нужного формата.");
					continue;
				}
				// Any KND outside the five mapped codes yields None and the file is rejected with
				// the message naming the allowed range.
				var formType = GetFormTypeByKnd(hdr.Knd);
				if(formType == EnFileFormType.None)
				{
					ReportCriticallyBadFile(fn, "КНД, указанное в файле (" + hdr.Knd + "), не соответствует КНД, допустимым для файлов книг и журналов учета счетов-фактур (1115102 - 1115106). Возможно, файл не является файлом нужного формата.");
					continue;
				}
				EnFileVersion version;
				// Only versions 5.02 to 5.08 are accepted. A missing or empty version and an
				// unknown value get different messages, and both skip the file via the continue in
				// the default branch.
				switch(hdr.FormVersion.Denull())
				{
					case "5.02":
						version = EnFileVersion.f502;
						break;
					case "5.03":
						version = EnFileVersion.f503;
						break;
					case "5.04":
						version = EnFileVersion.f504;
						break;
					case "5.05":
						version = EnFileVersion.f505;
						break;
					case "5.06":
						version = EnFileVersion.f506;
						break;
					case "5.07":
						version = EnFileVersion.f507;
						break;
					case "5.08":
						version = EnFileVersion.f508;
						break;
					default:
						if(hdr.FormVersion.IsNullOrEmpty())
						{
							ReportCriticallyBadFile(fn, "Отсутствует или не указана версия формата файла. Возможно, файл не является файлом нужного формата.");
						}
						else
						{
							ReportCriticallyBadFile(fn, "Версия формата, указанная в файле (" + hdr.FormVersion + "), не является допустимой для загрузки.");
						}
						continue;
				}

				bool multi = false;
				// A file counts as one part of a set only when it names a source file id, the set
				// has more than one file and its number lies in 1..FilesCount. Example: SrcFileId
				// "A", FilesCount 3, FileNum 2 gives a multi part stored at index 1; with FileNum
				// 0 or 4, or FilesCount 1, the same file is imported as a standalone file instead.
				if(hdr.SrcFileId.NotNullOrEmpty() && hdr.FilesCount > 1 && 1 <= hdr.FileNum && hdr.FileNum <= hdr.FilesCount)
				{
					multi = true;
				}
				if(multi)
				{
					var shard = new FileShard()
					{
						FileName = fn,
						Num = hdr.FileNum,
						FormVersion = version
					};
					// The first part seen for a source id fixes the group's FormType and
					// FilesCount. Later parts with the same id join that group as they are; a
					// later part numbered above the group's FilesCount is dropped by SetShard, and
					// a second part with the same number replaces the first one.
					var group = groupsByFileId.GetValueDef(hdr.SrcFileId);
					if(group == null)
					{
						group = new FileGroup()
						{
							FormType = formType,
							SrcFileId = hdr.SrcFileId,
							FilesCount = hdr.FilesCount
						};
						groups.Add(group);
						groupsByFileId.Add(hdr.SrcFileId, group);
					}
					group.SetShard(hdr.FileNum - 1, shard);
				}
				else
				{
					// A standalone file always gets a new group with one part numbered 1, even
					// when its SrcFileId matches another group.
					var shard = new FileShard()
					{
						FileName = fn,
						Num = 1,
						FormVersion = version
					};
					var group = new FileGroup()
					{
						FormType = formType,
						SrcFileId = hdr.SrcFileId,
						FilesCount = 1
					};
					group.AddShard(shard);
					groups.Add(group);
				}
			}
			return groups;
		}

		/// <summary>
		/// Maps the five KND codes to form types; null, empty or any other code gives None, which
		/// the caller treats as a rejected file.
		/// </summary>
		private EnFileFormType GetFormTypeByKnd(string aKnd)
		{
			if(aKnd.IsNullOrEmpty())
			{
				return EnFileFormType.None;
			}
			switch(aKnd)
			{
				case "1115102":
					return EnFileFormType.f80;
				case "1115105":
					return EnFileFormType.f81;
				case "1115103":
					return EnFileFormType.f90;
				case "1115106":
					return EnFileFormType.f91;
				case "1115104":
					return EnFileFormType.f1011;
				default:
					return EnFileFormType.None;
			}
		}

		/// <summary>
		/// Logs the file with type None rather than MainFile, since it never reaches the reader. An
		/// empty or null message is replaced by a generic one, so every rejected file carries some
		/// error text.
		/// </summary>
		private void ReportCriticallyBadFile(string aFileName, string aErrorMessage)
		{
			ImportedFile f =  ImUnit.AddFile(aFileName, EnImportedFileType.None);
			if(aErrorMessage.IsNullOrEmpty())
			{
				aErrorMessage = "Ошибка загрузки файла.";
			}
			f.Errors.Add(ErrorLevel.Error, aErrorMessage);
		}

		/// <summary>
		/// Each SubRowInfo is the cursor for one repeating child block of the current invoice line.
		/// It is handed to StartSubLine and the MSet helpers, and Reset at every new main line so
		/// the next invoice starts its blocks afresh.
		/// </summary>
		private readonly SubRowInfo fOperCodesSubRow		= new SubRowInfo();
		private readonly SubRowInfo fRetrDatesSubRow		= new SubRowInfo();
		private readonly SubRowInfo fPayDocsSubRow			= new SubRowInfo();
		private readonly SubRowInfo fPrepayInvsSubRow		= new SubRowInfo();

		/// <summary>
		/// Used by the section 10 agent data of destination forms up to f2019, and for 5.02 files
		/// by N_InvLine100 itself; the 2021 layout writes the same data directly with USet calls.
		/// </summary>
		private readonly SubRowInfo fAgentActivitySubRow	= new SubRowInfo();

		private readonly SubRowInfo fCustomDeclsSubRow		= new SubRowInfo();
		private readonly SubRowInfo fProductTypeCodesSubRow	= new SubRowInfo();
		private readonly SubRowInfo fTrackingSubRow			= new SubRowInfo();

		/// <summary>
		/// Starts as ClearAll and is only reassigned when CheckForCollisions shows the dialog. When
		/// the sections are empty it is left unchanged, so on a reused instance it keeps the
		/// previous run's choice.
		/// </summary>
		private EnCollisionsAction fCollisionAction = EnCollisionsAction.ClearAll;

		/// <summary>
		/// Called by every invoice-line handler before it writes anything. It opens a new
		/// sub-document, resets all sub-row cursors, the group counter and the joined customs
		/// number, and sets fIsFirstSubLine so the first KprStartNewSubLine call reuses the main
		/// row. fRow10Num and f10Sum160 are not cleared here: fRow10Num is set again by
		/// N_InvLine100, and f10Sum160 keeps the amount from the last group block read.
		/// </summary>
		private void StartNewMainLine()
		{
			fIsFirstSubLine = true;

			StartNewSubDoc();
			fOperCodesSubRow.Reset();
			fRetrDatesSubRow.Reset();
			fPayDocsSubRow.Reset();
			fPrepayInvsSubRow.Reset();
			fAgentActivitySubRow.Reset();
			fCustomDeclsSubRow.Reset();
			fProductTypeCodesSubRow.Reset();
			fTrackingSubRow.Reset();
			fAgent10Count = 0;
			fCustomDeclNum = null;
		}

		/// <summary>
		/// Opens a new sub-document but keeps the cursors, counters and fIsFirstSubLine. Callers
		/// therefore reset fTrackingSubRow and copy the line number themselves.
		/// </summary>
		private void StartNewPseudoDynamicLine()
		{
			StartNewSubDoc();
		}

		/// <summary>
		/// Does nothing in the big-document layout. Otherwise the first call after StartNewMainLine
		/// only clears the flag, so the first group writes into the main row; later calls open a
		/// new sub-document. Example: three СвГр10_19 blocks on one line give the main row plus two
		/// new rows, and in volume v100 each new row gets fRow10Num in column 1. For any volume not
		/// listed, the new row is opened but nothing is copied into it.
		/// </summary>
		private void KprStartNewSubLine()
		{
			if(fIsBigDoc)
			{
				return;
			}
			if(fIsFirstSubLine)
			{
				fIsFirstSubLine = false;
				return;
			}
			StartNewSubDoc();
			switch(CurrVolumeType)
			{
				case EnVolume.v80:
				case EnVolume.v81:
				case EnVolume.v90:
				case EnVolume.v91:
				case EnVolume.v110:
					break;
				case EnVolume.v100:
					USetString(1, 0, fRow10Num);
					break;
				default:
					return;
			}
		}

		private bool fIsFirstSubLine;
		/// <summary>
		/// Semicolon-joined customs numbers for the big 2015 layout; for example, "A" then "B"
		/// gives "A;B". It is reset to null at each new main line.
		/// </summary>
		private string fCustomDeclNum = null;

		/// <summary>
		/// Line number of the current section 10 line, copied into every continuation row so that
		/// each one repeats it.
		/// </summary>
		private string fRow10Num = null;
		/// <summary>
		/// Counts group blocks (СвГр10_19 or СвГр10_23) in the current line: block 1 writes into
		/// the line's own row and each later block opens a pseudo line.
		/// </summary>
		private int fAgent10Count;
		/// <summary>
		/// Amount last read from a group block's СтТовУчНалВсего; N_TaxNoMoney100_2021 checks it to
		/// decide whether to blank columns 19 and 20 or write zero to column 20.
		/// </summary>
		private decimal? f10Sum160 = null;

		/// <summary>
		/// Set for each part in IntImportShard and read by the handlers while that part is parsed.
		/// </summary>
		private EnFileFormType fFileFormType;
		private EnFileVersion fFileVersion;

		/// <summary>
		/// Chooses the tree by comparing the document period with three cutoffs. Periods from the
		/// latest cutoff use GetModel_2026, periods from the earliest of the three up to the latest
		/// use GetModel_2021 (the middle two branches return the same tree), and anything before
		/// uses GetModel_2015.
		/// </summary>
		private SaxModel GetModel(EnFileFormType aFormType)
		{
			var timer = fDoc.Period.GetTimer();
			if(timer >= Period.YMTimer(2026, B2WMonth.Month01))
			{
				return GetModel_2026(aFormType);
			}
			if(timer >= Period.YMTimer(2025, B2WMonth.Month01))
			{
				return GetModel_2021(aFormType);
			}
			if(timer >= Period.YMTimer(2021, B2WMonth.Month07))
			{
				return GetModel_2021(aFormType);
			}
			return GetModel_2015(aFormType);
		}

		/// <summary>
		/// Builds the element tree for the earliest periods. Each SaxModelNode takes an element
		/// name, an optional handler and an optional number that the handler reads back as
		/// x.AddInfo. A form type not listed leaves Root unset, so no handler runs for that file.
		/// </summary>
		private SaxModel GetModel_2015(EnFileFormType aFormType)
		{
			var model = new SaxModel();
			switch(aFormType)
			{
				case EnFileFormType.f80:
				case EnFileFormType.f81:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								// Books 8 and 8.1 share one tree; the handlers tell them apart
								// through fFileFormType and CurrVolumeType.
								new SaxModelNode("СвПокупка", N_InvLine80)
								{
									// НомерТД is present only in this tree, and both
									// payment-document element names route to N_PayDocs, which
									// reads the same attribute names for either.
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("ДатаПринУчет", N_RetrieveDate),
									new SaxModelNode("НомерТД", N_CustomNum),
									new SaxModelNode("СвДокУплНал", N_PayDocs),
									new SaxModelNode("СвДокОплНал", N_PayDocs),
									new SaxModelNode("СвПосредн")
									{
										new SaxModelNode("СведЮЛ", N_LPProps2),
										new SaxModelNode("СведИП", N_NPProps2)
									},
									new SaxModelNode("СумНДСВыч")
									{
										new SaxModelNode("СумНДС", N_TaxMoney80),
										new SaxModelNode("БезНДС", N_TaxNoMoney80)
									}
								}
							}
						};
					break;
				case EnFileFormType.f90:
				case EnFileFormType.f91:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								new SaxModelNode("СвПродаж", N_InvLine90)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("НомерТД", N_CustomNum),
									new SaxModelNode("ВидТов", N_ProductTypeCode),
									new SaxModelNode("СвДокПдтвОпл", N_PayDocs),
									new SaxModelNode("СвДокПдтвУпл", N_PayDocs),
									new SaxModelNode("СвПосредн")
									{
										new SaxModelNode("СведЮЛ", N_LPProps2),
										new SaxModelNode("СведИП", N_NPProps2)
									}
								}
							}
						};
					break;
				case EnFileFormType.f1011:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								// The numbers 1, 2 and 3 passed to the tax handlers pick the
								// target column: 1 under ВтчСумНДС, 2 under РазнНДСКСчФ/Ум and 3
								// under РазнНДСКСчФ/Увел. The same handler pair is reused for all
								// three.
								new SaxModelNode("СвЧ1", N_InvLine100)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("СвПосредн")
									{
										new SaxModelNode("СведЮЛ", N_LPProps2),
										new SaxModelNode("СведИП", N_NPProps2)
									},
									new SaxModelNode("ВтчСумНДС")
									{
										new SaxModelNode("СумНДС", N_TaxMoney100_2019, 1),
										new SaxModelNode("БезНДС", N_TaxNoMoney100_2019, 1)
									},
									new SaxModelNode("РазнСтоимКСчФ")
									{
										new SaxModelNode("Ум", N_TaxDecr100_2019),
										new SaxModelNode("Увел", N_TaxIncr100_2019)
									},
									new SaxModelNode("РазнНДСКСчФ")
									{
										new SaxModelNode("Ум")
										{
											new SaxModelNode("СумНДС", N_TaxMoney100_2019, 2),
											new SaxModelNode("БезНДС", N_TaxNoMoney100_2019, 2)
										},
										new SaxModelNode("Увел")
										{
											new SaxModelNode("СумНДС", N_TaxMoney100_2019, 3),
											new SaxModelNode("БезНДС", N_TaxNoMoney100_2019, 3)
										}
									},
									new SaxModelNode("СвГр10_19", N_Inv100_1019)
									{
										new SaxModelNode("СвПосредн")
										{
											new SaxModelNode("СведЮЛ", N_LPProps2),
											new SaxModelNode("СведИП", N_NPProps2)
										},
										new SaxModelNode("ВтчСумНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney100_2019, 1),
											new SaxModelNode("БезНДС", N_TaxNoMoney100_2019, 1)
										},
										new SaxModelNode("РазнСтоимКСчФ")
										{
											new SaxModelNode("Ум", N_TaxDecr100_2019),
											new SaxModelNode("Увел", N_TaxIncr100_2019)
										},
										new SaxModelNode("РазнНДСКСчФ")
										{
											new SaxModelNode("Ум")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2019, 2),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2019, 2),
											},
											new SaxModelNode("Увел")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2019, 3),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2019, 3)
											}
										}
									}
								},
								new SaxModelNode("СвЧ2", N_InvLine110)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("НомДатаСчФ", N_InvInfo110),
									new SaxModelNode("СвПосредн", N_InvAgent11)
									{
										new SaxModelNode("СведЮЛ", N_LPAgent110),
										new SaxModelNode("СведИП", N_NPAgent110)
									},
									new SaxModelNode("ВтчСумНДС")
									{
										new SaxModelNode("СумНДС", N_TaxMoney110, 1),
										new SaxModelNode("БезНДС", N_TaxNoMoney110, 1),
									},
									new SaxModelNode("РазнСтоимКСчФ")
									{
										new SaxModelNode("Ум", N_TaxDecr110),
										new SaxModelNode("Увел", N_TaxIncr110)
									},
									new SaxModelNode("РазнНДСКСчФ")
									{
										new SaxModelNode("Ум")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 2),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 2)
										},
										new SaxModelNode("Увел")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 3),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 3)
										}
									}
								}
							}
						};
					break;
				default:
					break;
			}
			return model;
		}

		/// <summary>
		/// The later tree adds СвРегНом tracking blocks, drops НомерТД and the second
		/// payment-document name, and for section 10 adds the СвГр10_23 group, whose agent data go
		/// through N_Inv100_AgentInfo and N_LPProps3/N_NPProps3. Under СвЧ2 both the УмСт/УвелСт
		/// and the Ум/Увел spellings are listed, and each pair routes to the same handlers and
		/// columns.
		/// </summary>
		private SaxModel GetModel_2021(EnFileFormType aFormType)
		{
			var model = new SaxModel();
			switch(aFormType)
			{
				case EnFileFormType.f80:
				case EnFileFormType.f81:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								new SaxModelNode("СвПокупка", N_InvLine80)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("ДатаПринУчет", N_RetrieveDate),
									new SaxModelNode("СвДокУплНал", N_PayDocs),
									new SaxModelNode("СвПосредн")
									{
										new SaxModelNode("СведЮЛ", N_LPProps2),
										new SaxModelNode("СведИП", N_NPProps2)
									},
									new SaxModelNode("СумНДСВыч")
									{
										new SaxModelNode("СумНДС", N_TaxMoney80),
										new SaxModelNode("БезНДС", N_TaxNoMoney80)
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock),
								}
							}
						};
					break;
				case EnFileFormType.f90:
				case EnFileFormType.f91:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								new SaxModelNode("СвПродаж", N_InvLine90)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("ВидТов", N_ProductTypeCode),
									new SaxModelNode("СвДокПдтвОпл", N_PayDocs),
									new SaxModelNode("СвПосредн")
									{
										new SaxModelNode("СведЮЛ", N_LPProps2),
										new SaxModelNode("СведИП", N_NPProps2)
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock),
								}
							}
						};
					break;
				case EnFileFormType.f1011:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								new SaxModelNode("СвЧ1", N_InvLine100)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("СвГр10_23", N_Inv100_1023)
									{
										new SaxModelNode("СвПосредн", N_Inv100_AgentInfo)
										{
											new SaxModelNode("СведЮЛ", N_LPProps3),
											new SaxModelNode("СведИП", N_NPProps3),
										},
										new SaxModelNode("ВтчСумНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney100_2021, 1),
											new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 1)
										},
										new SaxModelNode("РазнСтоимКСчФ")
										{
											new SaxModelNode("УмСт", N_TaxDecr100_2021),
											new SaxModelNode("УвелСт", N_TaxIncr100_2021),
										},
										new SaxModelNode("РазнНДСКСчФ")
										{
											new SaxModelNode("УмНДС")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 2),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 2)
											},
											new SaxModelNode("УвелНДС")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 3),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 3)
											}
										},
										new SaxModelNode("СвРегНом", N_TrackingBlock),
									},
									new SaxModelNode("СвГр10_19", N_Inv100_1019)
									{
										new SaxModelNode("СвПосредн")
										{
											new SaxModelNode("СведЮЛ", N_LPProps2),
											new SaxModelNode("СведИП", N_NPProps2)
										},
										new SaxModelNode("ВтчСумНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney100_2021, 1),
											new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 1)
										},
										new SaxModelNode("РазнСтоимКСчФ")
										{
											new SaxModelNode("Ум", N_TaxDecr100_2021),
											new SaxModelNode("Увел", N_TaxIncr100_2021)
										},
										new SaxModelNode("РазнНДСКСчФ")
										{
											new SaxModelNode("Ум")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 2),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 2),
											},
											new SaxModelNode("Увел")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 3),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 3)
											}
										},
										new SaxModelNode("СвРегНом", N_TrackingBlock),
									}
								},
								new SaxModelNode("СвЧ2", N_InvLine110)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("НомДатаСчФ", N_InvInfo110),
									new SaxModelNode("СвПосредн", N_InvAgent11)
									{
										new SaxModelNode("СведЮЛ", N_LPAgent110),
										new SaxModelNode("СведИП", N_NPAgent110)
									},
									new SaxModelNode("ВтчСумНДС")
									{
										new SaxModelNode("СумНДС", N_TaxMoney110, 1),
										new SaxModelNode("БезНДС", N_TaxNoMoney110, 1),
									},
									new SaxModelNode("РазнСтоимКСчФ")
									{
										new SaxModelNode("УмСт", N_TaxDecr110),
										new SaxModelNode("УвелСт", N_TaxIncr110),
										new SaxModelNode("Ум", N_TaxDecr110),
										new SaxModelNode("Увел", N_TaxIncr110),
									},
									new SaxModelNode("РазнНДСКСчФ")
									{
										new SaxModelNode("УмНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 2),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 2)
										},
										new SaxModelNode("УвелНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 3),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 3)
										},
										new SaxModelNode("Ум")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 2),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 2)
										},
										new SaxModelNode("Увел")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 3),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 3)
										}
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock),
								}
							}
						};
					break;
				default:
					break;
			}
			return model;
		}

		/// <summary>
		/// Identical to the GetModel_2021 tree except for the prepayment invoice elements
		/// (СвСчФПродРанОп in books 8 and 8.1, СвСчФПродРанВыст in books 9 and 9.1), which are read
		/// by N_PrepayInvs.
		/// </summary>
		private SaxModel GetModel_2026(EnFileFormType aFormType)
		{
			var model = new SaxModel();
			switch(aFormType)
			{
				case EnFileFormType.f80:
				case EnFileFormType.f81:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								new SaxModelNode("СвПокупка", N_InvLine80)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("ДатаПринУчет", N_RetrieveDate),
									new SaxModelNode("СвДокУплНал", N_PayDocs),
									new SaxModelNode("СвСчФПродРанОп", N_PrepayInvs),
									new SaxModelNode("СвПосредн")
									{
										new SaxModelNode("СведЮЛ", N_LPProps2),
										new SaxModelNode("СведИП", N_NPProps2)
									},
									new SaxModelNode("СумНДСВыч")
									{
										new SaxModelNode("СумНДС", N_TaxMoney80),
										new SaxModelNode("БезНДС", N_TaxNoMoney80)
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock),
								}
							}
						};
					break;
				case EnFileFormType.f90:
				case EnFileFormType.f91:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								new SaxModelNode("СвПродаж", N_InvLine90)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("ВидТов", N_ProductTypeCode),
									new SaxModelNode("СвДокПдтвОпл", N_PayDocs),
									new SaxModelNode("СвСчФПродРанВыст", N_PrepayInvs),
									new SaxModelNode("СвПосредн")
									{
										new SaxModelNode("СведЮЛ", N_LPProps2),
										new SaxModelNode("СведИП", N_NPProps2)
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock),
								}
							}
						};
					break;
				case EnFileFormType.f1011:
					model.Root =
						new SaxModelNode("Файл", N_File)
						{
							new SaxModelNode("Документ", N_Document)
							{
								new SaxModelNode("СвЧ1", N_InvLine100)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("СвГр10_23", N_Inv100_1023)
									{
										new SaxModelNode("СвПосредн", N_Inv100_AgentInfo)
										{
											new SaxModelNode("СведЮЛ", N_LPProps3),
											new SaxModelNode("СведИП", N_NPProps3),
										},
										new SaxModelNode("ВтчСумНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney100_2021, 1),
											new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 1)
										},
										new SaxModelNode("РазнСтоимКСчФ")
										{
											new SaxModelNode("УмСт", N_TaxDecr100_2021),
											new SaxModelNode("УвелСт", N_TaxIncr100_2021),
										},
										new SaxModelNode("РазнНДСКСчФ")
										{
											new SaxModelNode("УмНДС")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 2),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 2)
											},
											new SaxModelNode("УвелНДС")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 3),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 3)
											}
										},
										new SaxModelNode("СвРегНом", N_TrackingBlock),
									},
									new SaxModelNode("СвГр10_19", N_Inv100_1019)
									{
										new SaxModelNode("СвПосредн")
										{
											new SaxModelNode("СведЮЛ", N_LPProps2),
											new SaxModelNode("СведИП", N_NPProps2)
										},
										new SaxModelNode("ВтчСумНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney100_2021, 1),
											new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 1)
										},
										new SaxModelNode("РазнСтоимКСчФ")
										{
											new SaxModelNode("Ум", N_TaxDecr100_2021),
											new SaxModelNode("Увел", N_TaxIncr100_2021)
										},
										new SaxModelNode("РазнНДСКСчФ")
										{
											new SaxModelNode("Ум")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 2),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 2),
											},
											new SaxModelNode("Увел")
											{
												new SaxModelNode("СумНДС", N_TaxMoney100_2021, 3),
												new SaxModelNode("БезНДС", N_TaxNoMoney100_2021, 3)
											}
										},
										new SaxModelNode("СвРегНом", N_TrackingBlock),
									}
								},
								new SaxModelNode("СвЧ2", N_InvLine110)
								{
									new SaxModelNode("КодВидОпер", N_OperCode),
									new SaxModelNode("НомДатаСчФ", N_InvInfo110),
									new SaxModelNode("СвПосредн", N_InvAgent11)
									{
										new SaxModelNode("СведЮЛ", N_LPAgent110),
										new SaxModelNode("СведИП", N_NPAgent110)
									},
									new SaxModelNode("ВтчСумНДС")
									{
										new SaxModelNode("СумНДС", N_TaxMoney110, 1),
										new SaxModelNode("БезНДС", N_TaxNoMoney110, 1),
									},
									new SaxModelNode("РазнСтоимКСчФ")
									{
										new SaxModelNode("УмСт", N_TaxDecr110),
										new SaxModelNode("УвелСт", N_TaxIncr110),
										new SaxModelNode("Ум", N_TaxDecr110),
										new SaxModelNode("Увел", N_TaxIncr110),
									},
									new SaxModelNode("РазнНДСКСчФ")
									{
										new SaxModelNode("УмНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 2),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 2)
										},
										new SaxModelNode("УвелНДС")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 3),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 3)
										},
										new SaxModelNode("Ум")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 2),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 2)
										},
										new SaxModelNode("Увел")
										{
											new SaxModelNode("СумНДС", N_TaxMoney110, 3),
											new SaxModelNode("БезНДС", N_TaxNoMoney110, 3)
										}
									},
									new SaxModelNode("СвРегНом", N_TrackingBlock),
								}
							}
						};
					break;
				default:
					break;
			}
			return model;
		}

		/// <summary>
		/// Has no body; nothing is taken from the root element.
		/// </summary>
		private void N_File(SaxModelContext x)
		{
		}

		/// <summary>
		/// Selects the volume for books 8 to 9.1 once per document. For f1011 nothing happens here,
		/// because N_InvLine100 and N_InvLine110 switch the volume per line as СвЧ1 and СвЧ2
		/// elements alternate.
		/// </summary>
		private void N_Document(SaxModelContext x)
		{
			switch(fFileFormType)
			{
				case EnFileFormType.f80:
					SetCurrentVolume(EnVolume.v80);
					break;
				case EnFileFormType.f81:
					SetCurrentVolume(EnVolume.v81);
					break;
				case EnFileFormType.f90:
					SetCurrentVolume(EnVolume.v90);
					break;
				case EnFileFormType.f91:
					SetCurrentVolume(EnVolume.v91);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Each СвПокупка opens a new main line and writes the line's number, invoice, correction
		/// and adjustment numbers and dates into paired column numbers and BdKey8 keys. The
		/// counterparty INN/KPP goes through ParseInnKppOfLpNp with parent key BdKey8(13), so in
		/// the big layout it gets its own sub-line. The amount in column 20 comes from СтПокСчФВал
		/// when that call returns non-null, otherwise from СтТовУчНалВсего. The f80 and f81
		/// branches are line-for-line the same.
		/// </summary>
		private void N_InvLine80(SaxModelContext x)
		{
			StartNewMainLine();
			switch(fFileFormType)
			{
				case EnFileFormType.f80:
					USetString(1, BdKey8(1), x.StringAttribute("НомПП", ""));
					USetString(3, BdKey8(3), x.StringAttribute("НомерСчФ", ""));
					USetDate(4, BdKey8(4), x.DateAttribute("ДатаСчФ"));
					USetString(5, BdKey8(5), x.StringAttribute("НомИспрСчФ", ""));
					USetDate(6, BdKey8(6), x.DateAttribute("ДатаИспрСчФ"));
					USetString(7, BdKey8(7), x.StringAttribute("НомерКСчФ", ""));
					USetDate(8, BdKey8(8), x.DateAttribute("ДатаКСчФ"));
					USetString(9, BdKey8(9), x.StringAttribute("НомИспрКСчФ", ""));
					USetDate(10, BdKey8(10), x.DateAttribute("ДатаИспрКСчФ"));
					ParseInnKppOfLpNp(x, 14, 15, 1, 2, BdKey8(13));
					USetString(19, BdKey8(17), x.StringAttribute("КодОКВ", ""));
					if(x.NuMoneyAttribute("СтПокСчФВал", new decimal(0)) != null)
					{
						USetMoney(20, BdKey8(18), x.NuMoneyAttribute("СтПокСчФВал", new decimal(0)));
					}
					else
					{
						USetMoney(20, BdKey8(18), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
					}
					break;
				case EnFileFormType.f81:
					USetString(1, BdKey8(1), x.StringAttribute("НомПП", ""));
					USetString(3, BdKey8(3), x.StringAttribute("НомерСчФ", ""));
					USetDate(4, BdKey8(4), x.DateAttribute("ДатаСчФ"));
					USetString(5, BdKey8(5), x.StringAttribute("НомИспрСчФ", ""));
					USetDate(6, BdKey8(6), x.DateAttribute("ДатаИспрСчФ"));
					USetString(7, BdKey8(7), x.StringAttribute("НомерКСчФ", ""));
					USetDate(8, BdKey8(8), x.DateAttribute("ДатаКСчФ"));
					USetString(9, BdKey8(9), x.StringAttribute("НомИспрКСчФ", ""));
					USetDate(10, BdKey8(10), x.DateAttribute("ДатаИспрКСчФ"));
					ParseInnKppOfLpNp(x, 14, 15, 1, 2, BdKey8(13));
					USetString(19, BdKey8(17), x.StringAttribute("КодОКВ", ""));
					if(x.NuMoneyAttribute("СтПокСчФВал", new decimal(0)) != null)
					{
						USetMoney(20, BdKey8(18), x.NuMoneyAttribute("СтПокСчФВал", new decimal(0)));
					}
					else
					{
						USetMoney(20, BdKey8(18), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Each СвПродаж opens a new main line. Column 5 goes to BdKey9(6), not BdKey9(5), because
		/// key 5 belongs to the customs sub-line written by N_CustomNum; the later keys shift by
		/// one in the same way. The common columns are written first, and the rate-specific ones
		/// then depend on the destination form.
		/// </summary>
		private void N_InvLine90(SaxModelContext x)
		{
			StartNewMainLine();
			switch(fFileFormType)
			{
				case EnFileFormType.f90:
					USetString(1, BdKey9(1), x.StringAttribute("НомПП", ""));
					USetString(3, BdKey9(3), x.StringAttribute("НомерСчФ", ""));
					USetDate(4, BdKey9(4), x.DateAttribute("ДатаСчФ"));
					USetString(5, BdKey9(6), x.StringAttribute("НомИспрСчФ", ""));
					USetDate(6, BdKey9(7), x.DateAttribute("ДатаИспрСчФ"));
					USetString(7, BdKey9(8), x.StringAttribute("НомерКСчФ", ""));
					USetDate(8, BdKey9(9), x.DateAttribute("ДатаКСчФ"));
					USetString(9, BdKey9(10), x.StringAttribute("НомИспрКСчФ", ""));
					USetDate(10, BdKey9(11), x.DateAttribute("ДатаИспрКСчФ"));
					ParseInnKppOfLpNp(x, 11, 12, 1, 2, BdKey9(12));
					USetString(17, BdKey9(16), x.StringAttribute("КодОКВ", ""));
					USetMoney(18, BdKey9(17), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
					USetMoney(19, BdKey9(18), x.NuMoneyAttribute("СтТовУчНалРубКоп", new decimal(0)));
					USetMoney(25, BdKey9(24), x.NuMoneyAttribute("СтПродОсвНДСРубКоп", new decimal(0)));
					// f2015 and f2016 write no rate columns, and any destination form not listed
					// also writes none. f2019 and f2021 fill the 20, 18, 10 and 0 percent values.
					// f2025 adds 7 and 5 percent in columns 34 to 37.
					switch(fDestFormType)
					{
						case EnDocFormType.f2015:
						case EnDocFormType.f2016:
							break;
						case EnDocFormType.f2019:
						case EnDocFormType.f2021:
							USetMoney(28, BdKey9(26), x.NuMoneyAttribute("СтТовРубКоп20", new decimal(0)));
							USetMoney(20, BdKey9(19), x.NuMoneyAttribute("СтТовРубКоп18", new decimal(0)));
							USetMoney(21, BdKey9(20), x.NuMoneyAttribute("СтТовРубКоп10", new decimal(0)));
							USetMoney(22, BdKey9(21), x.NuMoneyAttribute("СтТовРубКоп0", new decimal(0)));
							USetMoney(29, BdKey9(27), x.NuMoneyAttribute("СумНДСРубКоп20", new decimal(0)));
							USetMoney(23, BdKey9(22), x.NuMoneyAttribute("СумНДСРубКоп18", new decimal(0)));
							USetMoney(24, BdKey9(23), x.NuMoneyAttribute("СумНДСРубКоп10", new decimal(0)));
							break;
						case EnDocFormType.f2025:
							USetMoney(28, BdKey9(26), x.NuMoneyAttribute("СтТовРубКоп20", new decimal(0)));
							USetMoney(20, BdKey9(19), x.NuMoneyAttribute("СтТовРубКоп18", new decimal(0)));
							USetMoney(21, BdKey9(20), x.NuMoneyAttribute("СтТовРубКоп10", new decimal(0)));
							USetMoney(34, BdKey9(29), x.NuMoneyAttribute("СтТовРубКоп7", new decimal(0)));
							USetMoney(35, BdKey9(30), x.NuMoneyAttribute("СтТовРубКоп5", new decimal(0)));
							USetMoney(22, BdKey9(21), x.NuMoneyAttribute("СтТовРубКоп0", new decimal(0)));
							USetMoney(29, BdKey9(27), x.NuMoneyAttribute("СумНДСРубКоп20", new decimal(0)));
							USetMoney(23, BdKey9(22), x.NuMoneyAttribute("СумНДСРубКоп18", new decimal(0)));
							USetMoney(24, BdKey9(23), x.NuMoneyAttribute("СумНДСРубКоп10", new decimal(0)));
							USetMoney(36, BdKey9(31), x.NuMoneyAttribute("СумНДСРубКоп7", new decimal(0)));
							USetMoney(37, BdKey9(32), x.NuMoneyAttribute("СумНДСРубКоп5", new decimal(0)));
							break;
						// For f2026 the columns keep their places while the source attributes
						// change: column 28 reads СтТовРубКоп22 instead of СтТовРубКоп20, and
						// column 20 reads СтТовРубКоп18.20 instead of СтТовРубКоп18. The VAT
						// columns 29 and 23 change in the same way.
						case EnDocFormType.f2026:
							USetMoney(28, BdKey9(26), x.NuMoneyAttribute("СтТовРубКоп22", new decimal(0)));
							USetMoney(20, BdKey9(19), x.NuMoneyAttribute("СтТовРубКоп18.20", new decimal(0)));
							USetMoney(21, BdKey9(20), x.NuMoneyAttribute("СтТовРубКоп10", new decimal(0)));
							USetMoney(34, BdKey9(29), x.NuMoneyAttribute("СтТовРубКоп7", new decimal(0)));
							USetMoney(35, BdKey9(30), x.NuMoneyAttribute("СтТовРубКоп5", new decimal(0)));
							USetMoney(22, BdKey9(21), x.NuMoneyAttribute("СтТовРубКоп0", new decimal(0)));
							USetMoney(29, BdKey9(27), x.NuMoneyAttribute("СумНДСРубКоп22", new decimal(0)));
							USetMoney(23, BdKey9(22), x.NuMoneyAttribute("СумНДСРубКоп18.20", new decimal(0)));
							USetMoney(24, BdKey9(23), x.NuMoneyAttribute("СумНДСРубКоп10", new decimal(0)));
							USetMoney(36, BdKey9(31), x.NuMoneyAttribute("СумНДСРубКоп7", new decimal(0)));
							USetMoney(37, BdKey9(32), x.NuMoneyAttribute("СумНДСРубКоп5", new decimal(0)));
							break;
					}
					break;
				// Same mapping as book 9 above, only with the same-rate writes in a slightly
				// different order; the order has no effect because each column is written once.
				case EnFileFormType.f91:
					USetString(1, BdKey9(1), x.StringAttribute("НомПП", ""));
					USetString(3, BdKey9(3), x.StringAttribute("НомерСчФ", ""));
					USetDate(4, BdKey9(4), x.DateAttribute("ДатаСчФ"));
					USetString(5, BdKey9(6), x.StringAttribute("НомИспрСчФ", ""));
					USetDate(6, BdKey9(7), x.DateAttribute("ДатаИспрСчФ"));
					USetString(7, BdKey9(8), x.StringAttribute("НомерКСчФ", ""));
					USetDate(8, BdKey9(9), x.DateAttribute("ДатаКСчФ"));
					USetString(9, BdKey9(10), x.StringAttribute("НомИспрКСчФ", ""));
					USetDate(10, BdKey9(11), x.DateAttribute("ДатаИспрКСчФ"));
					ParseInnKppOfLpNp(x, 11, 12, 1, 2, BdKey9(12));
					USetString(17, BdKey9(16), x.StringAttribute("КодОКВ", ""));
					USetMoney(18, BdKey9(17), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
					USetMoney(19, BdKey9(18), x.NuMoneyAttribute("СтТовУчНалРубКоп", new decimal(0)));
					USetMoney(25, BdKey9(24), x.NuMoneyAttribute("СтПродОсвНДСРубКоп", new decimal(0)));
					switch(fDestFormType)
					{
						case EnDocFormType.f2015:
						case EnDocFormType.f2016:
							break;
						case EnDocFormType.f2019:
						case EnDocFormType.f2021:
							USetMoney(28, BdKey9(26), x.NuMoneyAttribute("СтТовРубКоп20", new decimal(0)));
							USetMoney(20, BdKey9(19), x.NuMoneyAttribute("СтТовРубКоп18", new decimal(0)));
							USetMoney(21, BdKey9(20), x.NuMoneyAttribute("СтТовРубКоп10", new decimal(0)));
							USetMoney(22, BdKey9(21), x.NuMoneyAttribute("СтТовРубКоп0", new decimal(0)));
							USetMoney(29, BdKey9(27), x.NuMoneyAttribute("СумНДСРубКоп20", new decimal(0)));
							USetMoney(23, BdKey9(22), x.NuMoneyAttribute("СумНДСРубКоп18", new decimal(0)));
							USetMoney(24, BdKey9(23), x.NuMoneyAttribute("СумНДСРубКоп10", new decimal(0)));
							break;
						case EnDocFormType.f2025:
							USetMoney(28, BdKey9(26), x.NuMoneyAttribute("СтТовРубКоп20", new decimal(0)));
							USetMoney(20, BdKey9(19), x.NuMoneyAttribute("СтТовРубКоп18", new decimal(0)));
							USetMoney(21, BdKey9(20), x.NuMoneyAttribute("СтТовРубКоп10", new decimal(0)));
							USetMoney(22, BdKey9(21), x.NuMoneyAttribute("СтТовРубКоп0", new decimal(0)));
							USetMoney(34, BdKey9(29), x.NuMoneyAttribute("СтТовРубКоп7", new decimal(0)));
							USetMoney(35, BdKey9(30), x.NuMoneyAttribute("СтТовРубКоп5", new decimal(0)));
							USetMoney(29, BdKey9(27), x.NuMoneyAttribute("СумНДСРубКоп20", new decimal(0)));
							USetMoney(23, BdKey9(22), x.NuMoneyAttribute("СумНДСРубКоп18", new decimal(0)));
							USetMoney(24, BdKey9(23), x.NuMoneyAttribute("СумНДСРубКоп10", new decimal(0)));
							USetMoney(36, BdKey9(31), x.NuMoneyAttribute("СумНДСРубКоп7", new decimal(0)));
							USetMoney(37, BdKey9(32), x.NuMoneyAttribute("СумНДСРубКоп5", new decimal(0)));
							break;
						case EnDocFormType.f2026:
							USetMoney(28, BdKey9(26), x.NuMoneyAttribute("СтТовРубКоп22", new decimal(0)));
							USetMoney(20, BdKey9(19), x.NuMoneyAttribute("СтТовРубКоп18.20", new decimal(0)));
							USetMoney(21, BdKey9(20), x.NuMoneyAttribute("СтТовРубКоп10", new decimal(0)));
							USetMoney(22, BdKey9(21), x.NuMoneyAttribute("СтТовРубКоп0", new decimal(0)));
							USetMoney(34, BdKey9(29), x.NuMoneyAttribute("СтТовРубКоп7", new decimal(0)));
							USetMoney(35, BdKey9(30), x.NuMoneyAttribute("СтТовРубКоп5", new decimal(0)));
							USetMoney(29, BdKey9(27), x.NuMoneyAttribute("СумНДСРубКоп22", new decimal(0)));
							USetMoney(23, BdKey9(22), x.NuMoneyAttribute("СумНДСРубКоп18.20", new decimal(0)));
							USetMoney(24, BdKey9(23), x.NuMoneyAttribute("СумНДСРубКоп10", new decimal(0)));
							USetMoney(36, BdKey9(31), x.NuMoneyAttribute("СумНДСРубКоп7", new decimal(0)));
							USetMoney(37, BdKey9(32), x.NuMoneyAttribute("СумНДСРубКоп5", new decimal(0)));
							break;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Switches to volume v100 only when needed, then opens a main line and stores НомПП in
		/// fRow10Num for continuation rows.
		/// </summary>
		private void N_InvLine100(SaxModelContext x)
		{
			if(CurrVolumeType != EnVolume.v100)
			{
				SetCurrentVolume(EnVolume.v100);
			}
			StartNewMainLine();

			fRow10Num = x.StringAttribute("НомПП", "");
			USetString(1, BdKey10(1), fRow10Num);
			switch(fDestFormType)
			{
				case EnDocFormType.f2015:
					// Only the f2015 destination gets this date, and it uses the literal 2 as its
					// second argument rather than BdKey10(2), which N_OperCode uses for the
					// operation-code sub-line.
					USetDate(2, 2, x.DateAttribute("ДатаВыстСчФ"));
					break;
				default:
					break;
			}
			USetString(4, BdKey10(3), x.StringAttribute("НомерСчФ", ""));
			USetDate(5, BdKey10(4), x.DateAttribute("ДатаСчФ"));
			USetString(6, BdKey10(5), x.StringAttribute("НомерИспрСчФ", ""));
			USetDate(7, BdKey10(6), x.DateAttribute("ДатаИспрСчФ"));
			USetString(8, BdKey10(7), x.StringAttribute("НомерКСчФ", ""));
			USetDate(9, BdKey10(8), x.DateAttribute("ДатаКСчФ"));
			USetString(10, BdKey10(9), x.StringAttribute("НомерИспрКСчФ", ""));
			USetDate(11, BdKey10(10), x.DateAttribute("ДатаИспрКСчФ"));
			// A parent key of 0 makes ParseInnKppOfLpNp write directly with USetString, even in
			// the big layout.
			ParseInnKppOfLpNp(x, 12, 13, BdKey10(11), BdKey10(12), 0);
			// Only 5.02 files carry currency and amount on the СвЧ1 element itself; they open the
			// agent sub-line that the 2019 tax handlers also write into. Later versions take these
			// values from the group blocks.
			switch(fFileVersion)
			{
				case EnFileVersion.f502:
					StartSubLine(fAgentActivitySubRow, BdKey10(13));
					MSetString(18, 5, x.StringAttribute("КодОКВ", ""), fAgentActivitySubRow);
					MSetMoney(19, 6, x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)), fAgentActivitySubRow);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Mirrors N_InvLine100 for СвЧ2 lines in volume v110, but writes currency and amount
		/// directly and keeps no line number for continuation rows.
		/// </summary>
		private void N_InvLine110(SaxModelContext x)
		{
			if(CurrVolumeType != EnVolume.v110)
			{
				SetCurrentVolume(EnVolume.v110);
			}
			StartNewMainLine();
			USetString(1, BdKey11(1), x.StringAttribute("НомПП", ""));
			switch(fDestFormType)
			{
				case EnDocFormType.f2015:
					// As in section 10, only the f2015 destination gets column 2, again with the
					// literal key 2.
					USetDate(2, 2, x.DateAttribute("ДатаПолСчФ"));
					break;
				default:
					break;
			}
			USetString(4, BdKey11(3), x.StringAttribute("НомерСчФ", ""));
			USetDate(5, BdKey11(4), x.DateAttribute("ДатаСчФ"));
			USetString(6, BdKey11(5), x.StringAttribute("НомерИспрСчФ", ""));
			USetDate(7, BdKey11(6), x.DateAttribute("ДатаИспрСчФ"));
			USetString(8, BdKey11(7), x.StringAttribute("НомерКСчФ", ""));
			USetDate(9, BdKey11(8), x.DateAttribute("ДатаКСчФ"));
			USetString(10, BdKey11(9), x.StringAttribute("НомерИспрКСчФ", ""));
			USetDate(11, BdKey11(10), x.DateAttribute("ДатаИспрКСчФ"));
			ParseInnKppOfLpNp(x, 12, 13, BdKey11(11), BdKey11(12), 0);
			USetString(17, BdKey11(16), x.StringAttribute("КодОКВ", ""));
			USetMoney(18, BdKey11(17), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
		}

		/// <summary>
		/// Handles one СвГр10_19 group block. Destination forms ordered from f2021 upward take the
		/// first branch and those up to f2019 the second; a form type ordered strictly between
		/// f2019 and f2021 matches neither and writes nothing.
		/// </summary>
		private void N_Inv100_1019(SaxModelContext x)
		{
			// In this branch the big and non-big paths are the same. Example: two group blocks on
			// one line give the main row with the first currency and amount, then a pseudo line
			// with fRow10Num repeated and the second block's values; the tracking cursor is reset
			// so its sub-lines start afresh on that row.
			if(fDestFormType >= EnDocFormType.f2021)
			{
				if(fIsBigDoc)
				{
					fAgent10Count++;
					if(fAgent10Count > 1)
					{
						StartNewPseudoDynamicLine();
						fTrackingSubRow.Reset();
						USetString(1, BdKey10(1), fRow10Num);
					}
					USetString(18, BdKey10_2021(17), x.StringAttribute("КодОКВ", ""));
					USetMoney(19, BdKey10_2021(18), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
					f10Sum160 = x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0));
				}
				else
				{
					fAgent10Count++;
					if(fAgent10Count > 1)
					{
						StartNewPseudoDynamicLine();
						fTrackingSubRow.Reset();
						USetString(1, BdKey10(1), fRow10Num);
					}
					USetString(18, BdKey10_2021(17), x.StringAttribute("КодОКВ", ""));
					USetMoney(19, BdKey10_2021(18), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
					f10Sum160 = x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0));
				}
			}
			else if(fDestFormType <= EnDocFormType.f2019)
			{
				// The big layout opens a fresh agent sub-line per block. The non-big layout uses
				// KprStartNewSubLine, so the first block fills the main row and later ones each
				// add a row, with key 0 as the second argument.
				if(fIsBigDoc)
				{
					StartSubLine(fAgentActivitySubRow, BdKey10(13));
					MSetString(18, 5, x.StringAttribute("КодОКВ", ""), fAgentActivitySubRow);
					MSetMoney(19, 6, x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)), fAgentActivitySubRow);
				}
				else
				{
					KprStartNewSubLine();
					USetString(18, 0, x.StringAttribute("КодОКВ", ""));
					USetMoney(19, 0, x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
				}
			}
		}

		/// <summary>
		/// Empty values are ignored. Each non-empty code opens its own sub-line in
		/// fOperCodesSubRow, so two КодВидОпер elements give two sub-lines under the same key. The
		/// non-big column is 2 for books 8 to 9.1 and 3 for sections 10 and 11.
		/// </summary>
		private void N_OperCode(SaxModelContext x)
		{
			string sval = x.StringValue();
			if(sval.NotNullOrEmpty())
			{
				switch(CurrVolumeType)
				{
					case EnVolume.v80:
						StartSubLine(fOperCodesSubRow, BdKey8(2));
						MSetString(2, 1, sval, fOperCodesSubRow);
						break;
					case EnVolume.v81:
						StartSubLine(fOperCodesSubRow, BdKey8(2));
						MSetString(2, 1, sval, fOperCodesSubRow);
						break;
					case EnVolume.v90:
						StartSubLine(fOperCodesSubRow, BdKey9(2));
						MSetString(2, 1, sval, fOperCodesSubRow);
						break;
					case EnVolume.v91:
						StartSubLine(fOperCodesSubRow, BdKey9(2));
						MSetString(2, 1, sval, fOperCodesSubRow);
						break;
					case EnVolume.v100:
						StartSubLine(fOperCodesSubRow, BdKey10(2));
						MSetString(3, 1, sval, fOperCodesSubRow);
						break;
					case EnVolume.v110:
						StartSubLine(fOperCodesSubRow, BdKey11(2));
						MSetString(3, 1, sval, fOperCodesSubRow);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Only books 8 and 8.1 store acceptance dates; a missing or unparsable value, seen as
		/// null, is skipped.
		/// </summary>
		private void N_RetrieveDate(SaxModelContext x)
		{
			DateTime? dval = x.DateValue();
			if(dval != null)
			{
				switch(CurrVolumeType)
				{
					case EnVolume.v80:
						StartSubLine(fRetrDatesSubRow, BdKey8(12));
						MSetDate(13, 1, dval, fRetrDatesSubRow);
						break;
					case EnVolume.v81:
						StartSubLine(fRetrDatesSubRow, BdKey8(12));
						MSetDate(13, 1, dval, fRetrDatesSubRow);
						break;
					default:
						break;
				}
			}
		}

		private void N_CustomNum(SaxModelContext x)
		{
			string sval = x.StringValue();
			if(sval.NotNullOrEmpty())
			{
				// In the big 2015 layout all customs numbers of a line are joined into one cell,
				// which is rewritten on each element. Example: "A" then "B" first writes "A", then
				// "A;B" into column 18 and key BdKey8(16). In this branch only books 8 and 8.1
				// write the value.
				if(fIsBigDoc && fDestFormType == EnDocFormType.f2015)
				{
					if(fCustomDeclNum.IsNullOrEmpty())
					{
						fCustomDeclNum = sval;
					}
					else
					{
						fCustomDeclNum += ";" + sval;
					}
					switch(CurrVolumeType)
					{
						case EnVolume.v80:
							USetString(18, BdKey8(16), fCustomDeclNum);
							break;
						case EnVolume.v81:
							USetString(18, BdKey8(16), fCustomDeclNum);
							break;
						case EnVolume.v90:
						case EnVolume.v91:
							if(!fIsBigDoc && fDestFormType == EnDocFormType.f2017)
							{
								USetString(26, 0, fCustomDeclNum);
							}
							break;
						default:
							break;
					}
				}
				else
				{
					// Every other layout gives each customs number its own sub-line with column 0
					// as the first argument; books 8 and 8.1 use BdKey8(16) and books 9 and 9.1
					// use BdKey9(5).
					switch(CurrVolumeType)
					{
						case EnVolume.v80:
							StartSubLine(fCustomDeclsSubRow, BdKey8(16));
							MSetString(0, 1, sval, fCustomDeclsSubRow);
							break;
						case EnVolume.v81:
							StartSubLine(fCustomDeclsSubRow, BdKey8(16));
							MSetString(0, 1, sval, fCustomDeclsSubRow);
							break;
						case EnVolume.v90:
							StartSubLine(fCustomDeclsSubRow, BdKey9(5));
							MSetString(0, 1, sval, fCustomDeclsSubRow);
							break;
						case EnVolume.v91:
							StartSubLine(fCustomDeclsSubRow, BdKey9(5));
							MSetString(0, 1, sval, fCustomDeclsSubRow);
							break;
						default:
							break;
					}
				}
			}
		}

		private void N_ProductTypeCode(SaxModelContext x)
		{
			string sval = x.StringValue();
			// Product type codes are kept only for destination forms ordered from f2019 upward and
			// only in books 9 and 9.1; for earlier forms the element is read but ignored.
			if(sval.NotNullOrEmpty() && fDestFormType >= EnDocFormType.f2019)
			{
				switch(CurrVolumeType)
				{
					case EnVolume.v90:
						StartSubLine(fProductTypeCodesSubRow, BdKey9(25));
						MSetString(27, 1, sval, fProductTypeCodesSubRow);
						break;
					case EnVolume.v91:
						StartSubLine(fProductTypeCodesSubRow, BdKey9(25));
						MSetString(27, 1, sval, fProductTypeCodesSubRow);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Each payment-document element opens its own sub-line. Books 8 and 8.1 read the
		/// НомерДокУплНал/ДатаДокУплНал attributes and books 9 and 9.1 read
		/// НомерДокПдтвОпл/ДатаДокПдтвОпл, whatever the element name was; sections 10 and 11 store
		/// nothing.
		/// </summary>
		private void N_PayDocs(SaxModelContext x)
		{
			switch(CurrVolumeType)
			{
				case EnVolume.v80:
					StartSubLine(fPayDocsSubRow, BdKey8(11));
					MSetString(11, 1, x.StringAttribute("НомерДокУплНал", ""), fPayDocsSubRow);
					MSetDate(12, 2, x.DateAttribute("ДатаДокУплНал"), fPayDocsSubRow);
					break;
				case EnVolume.v81:
					StartSubLine(fPayDocsSubRow, BdKey8(11));
					MSetString(11, 1, x.StringAttribute("НомерДокУплНал", ""), fPayDocsSubRow);
					MSetDate(12, 2, x.DateAttribute("ДатаДокУплНал"), fPayDocsSubRow);
					break;
				case EnVolume.v90:
					StartSubLine(fPayDocsSubRow, BdKey9(15));
					MSetString(15, 1, x.StringAttribute("НомерДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(16, 2, x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;
				case EnVolume.v91:
					StartSubLine(fPayDocsSubRow, BdKey9(15));
					MSetString(15, 1, x.StringAttribute("НомерДокПдтвОпл", ""), fPayDocsSubRow);
					MSetDate(16, 2, x.DateAttribute("ДатаДокПдтвОпл"), fPayDocsSubRow);
					break;
				case EnVolume.v100:
					break;
				case EnVolume.v110:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Each prepayment invoice element opens its own sub-line. Books 8 and 8.1 use key 21 and
		/// columns 26/27; books 9 and 9.1 use key 33 and columns 38/39. Sections 10 and 11 store
		/// nothing.
		/// </summary>
		private void N_PrepayInvs(SaxModelContext x)
		{
			switch(CurrVolumeType)
			{
				case EnVolume.v80:
					StartSubLine(fPrepayInvsSubRow, BdKey8(21));
					MSetString(26, 1, x.StringAttribute("НомСчФПродРанО", ""), fPrepayInvsSubRow);
					MSetDate(27, 2, x.DateAttribute("ДатаСчФПродРанО"), fPrepayInvsSubRow);
					break;
				case EnVolume.v81:
					StartSubLine(fPrepayInvsSubRow, BdKey8(21));
					MSetString(26, 1, x.StringAttribute("НомСчФПродРанО", ""), fPrepayInvsSubRow);
					MSetDate(27, 2, x.DateAttribute("ДатаСчФПродРанО"), fPrepayInvsSubRow);
					break;
				case EnVolume.v90:
					StartSubLine(fPrepayInvsSubRow, BdKey9(33));
					MSetString(38, 1, x.StringAttribute("НомСчФПродРанВ", ""), fPrepayInvsSubRow);
					MSetDate(39, 2, x.DateAttribute("ДатаСчФПродРанВ"), fPrepayInvsSubRow);
					break;
				case EnVolume.v91:
					StartSubLine(fPrepayInvsSubRow, BdKey9(33));
					MSetString(38, 1, x.StringAttribute("НомСчФПродРанВ", ""), fPrepayInvsSubRow);
					MSetDate(39, 2, x.DateAttribute("ДатаСчФПродРанВ"), fPrepayInvsSubRow);
					break;
				case EnVolume.v100:
					break;
				case EnVolume.v110:
					break;
				default:
					break;
			}
		}

		private void N_LPProps2(SaxModelContext x)
		{
			N_LpNpProps2(x, x.StringAttribute("ИННЮЛ", ""), x.StringAttribute("КПП", ""));
		}

		/// <summary>
		/// An individual has no KPP, so null is passed and the KPP cell is written as null.
		/// </summary>
		private void N_NPProps2(SaxModelContext x)
		{
			N_LpNpProps2(x, x.StringAttribute("ИННФЛ", ""), null);
		}

		/// <summary>
		/// Writes the intermediary INN and KPP into the columns of the current volume. In section
		/// 10 the same element also supplies the seller invoice number and date. From f2021 these
		/// go directly into the row; up to f2019 they go into the agent sub-line through the PdSet
		/// helpers with BdKey10_1019 keys. A volume not listed writes nothing.
		/// </summary>
		private void N_LpNpProps2(SaxModelContext x, string aInn, string aKpp)
		{
			switch(CurrVolumeType)
			{
				case EnVolume.v80:
					USetString(16, BdKey8(14), aInn);
					USetString(17, BdKey8(15), aKpp);
					break;
				case EnVolume.v81:
					USetString(16, BdKey8(14), aInn);
					USetString(17, BdKey8(15), aKpp);
					break;
				case EnVolume.v90:
					USetString(13, BdKey9(13), aInn);
					USetString(14, BdKey9(14), aKpp);
					break;
				case EnVolume.v91:
					USetString(13, BdKey9(13), aInn);
					USetString(14, BdKey9(14), aKpp);
					break;
				case EnVolume.v100:
					if(fDestFormType >= EnDocFormType.f2021)
					{
						USetString(14, BdKey10(13), aInn);
						USetString(15, BdKey10(14), aKpp);
						USetString(16, BdKey10_2021(15), x.StringAttribute("НомерСчФпрод", ""));
						USetDate(17, BdKey10_2021(16), x.DateAttribute("ДатаСчФпрод"));
					}
					else if(fDestFormType <= EnDocFormType.f2019)
					{
						PdSetString(14, BdKey10_1019(1), aInn, fAgentActivitySubRow);
						PdSetString(15, BdKey10_1019(2), aKpp, fAgentActivitySubRow);
						PdSetString(16, BdKey10_1019(3), x.StringAttribute("НомерСчФпрод", ""), fAgentActivitySubRow);
						PdSetDate(17, BdKey10_1019(4), x.DateAttribute("ДатаСчФпрод"), fAgentActivitySubRow);
					}
					break;
				case EnVolume.v110:
					USetString(14, BdKey11(13), aInn);
					USetString(15, BdKey11(14), aKpp);
					break;
			}
		}

		/// <summary>
		/// Writes the deal kind code from СвЧ2's intermediary element; its СведЮЛ or СведИП child
		/// then fills the INN and KPP columns 14 and 15.
		/// </summary>
		private void N_InvAgent11(SaxModelContext x)
		{
			USetString(16, BdKey11(15), x.StringAttribute("КодВидСдел", ""));
		}

		private void N_LPAgent110(SaxModelContext x)
		{
			USetString(14, BdKey11(13), x.StringAttribute("ИННЮЛСубКом", ""));
			USetString(15, BdKey11(14), x.StringAttribute("КППСубКом", ""));
		}

		/// <summary>
		/// An individual sub-commissioner has no KPP, so column 15 is written as null, replacing
		/// any value set earlier for this line.
		/// </summary>
		private void N_NPAgent110(SaxModelContext x)
		{
			USetString(14, BdKey11(13), x.StringAttribute("ИННФЛСубКом", ""));
			USetString(15, BdKey11(14), null);
		}

		/// <summary>
		/// Books 8 and 8.1 only; a value that NuMoneyValue returns as null is passed on unchanged.
		/// </summary>
		private void N_TaxMoney80(SaxModelContext x)
		{
			switch(CurrVolumeType)
			{
				case EnVolume.v80:
					USetMoney(21, BdKey8(19), x.NuMoneyValue());
					break;
				case EnVolume.v81:
					USetMoney(21, BdKey8(19), x.NuMoneyValue());
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// A БезНДС element writes an explicit 0 into the same column 21, so such a line shows zero
		/// rather than an empty cell.
		/// </summary>
		private void N_TaxNoMoney80(SaxModelContext x)
		{
			switch(CurrVolumeType)
			{
				case EnVolume.v80:
					USetMoney(21, BdKey8(19), new decimal(0));
					break;
				case EnVolume.v81:
					USetMoney(21, BdKey8(19), new decimal(0));
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// AddInfo from the model tree picks the column: 1 gives 20, 2 gives 23 and 3 gives 24, all
		/// written into the fAgentActivitySubRow sub-line; any other number writes nothing.
		/// </summary>
		private void N_TaxMoney100_2019(SaxModelContext x)
		{
			switch((int)x.AddInfo)
			{
				case 1:
					MSetMoney(20, BdKey10_1019(7), x.NuMoneyValue(), fAgentActivitySubRow);
					break;
				case 2:
					MSetMoney(23, BdKey10_1019(10), x.NuMoneyValue(), fAgentActivitySubRow);
					break;
				case 3:
					MSetMoney(24, BdKey10_1019(11), x.NuMoneyValue(), fAgentActivitySubRow);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Same column choice as N_TaxMoney100_2019, but writes 0 for a БезНДС element.
		/// </summary>
		private void N_TaxNoMoney100_2019(SaxModelContext x)
		{
			switch((int)x.AddInfo)
			{
				case 1:
					MSetMoney(20, BdKey10_1019(7), new decimal(0), fAgentActivitySubRow);
					break;
				case 2:
					MSetMoney(23, BdKey10_1019(10), new decimal(0), fAgentActivitySubRow);
					break;
				case 3:
					MSetMoney(24, BdKey10_1019(11), new decimal(0), fAgentActivitySubRow);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// In the 2021 layout the same three columns are written directly into the current row,
		/// keyed by BdKey10_2021 19, 22 and 23.
		/// </summary>
		private void N_TaxMoney100_2021(SaxModelContext x)
		{
			switch((int)x.AddInfo)
			{
				case 1:
					USetMoney(20, BdKey10_2021(19), x.NuMoneyValue());
					break;
				case 2:
					USetMoney(23, BdKey10_2021(22), x.NuMoneyValue());
					break;
				case 3:
					USetMoney(24, BdKey10_2021(23), x.NuMoneyValue());
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// For AddInfo 1 the result depends on the group amount last read. Example: a block with
		/// СтТовУчНалВсего 1000 followed by БезНДС leaves column 19 at 1000 and sets column 20 to
		/// 0; if f10Sum160 is null or empty, columns 19 and 20 are both written as null. Cases 2
		/// and 3 always write 0.
		/// </summary>
		private void N_TaxNoMoney100_2021(SaxModelContext x)
		{
			switch((int)x.AddInfo)
			{
				case 1:
					if(f10Sum160.IsNullOrEmpty())
					{
						USetMoney(19, BdKey10_2021(18), null);
						USetMoney(20, BdKey10_2021(19), null);
					}
					else
					{
						USetMoney(20, BdKey10_2021(19), new decimal(0));
					}
					break;
				case 2:
					USetMoney(23, BdKey10_2021(22), new decimal(0));
					break;
				case 3:
					USetMoney(24, BdKey10_2021(23), new decimal(0));
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Section 11 column choice: AddInfo 1 gives column 19, 2 gives 22 and 3 gives 23, one less
		/// than in section 10.
		/// </summary>
		private void N_TaxMoney110(SaxModelContext x)
		{
			switch((int)x.AddInfo)
			{
				case 1:
					USetMoney(19, BdKey11(18), x.NuMoneyValue());
					break;
				case 2:
					USetMoney(22, BdKey11(21), x.NuMoneyValue());
					break;
				case 3:
					USetMoney(23, BdKey11(22), x.NuMoneyValue());
					break;
				default:
					break;
			}
		}

		private void N_TaxNoMoney110(SaxModelContext x)
		{
			switch((int)x.AddInfo)
			{
				case 1:
					USetMoney(19, BdKey11(18), new decimal(0));
					break;
				case 2:
					USetMoney(22, BdKey11(21), new decimal(0));
					break;
				case 3:
					USetMoney(23, BdKey11(22), new decimal(0));
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The 2019 decrease and increase values go into the agent sub-line (columns 21 and 22),
		/// while the 2021 pair below writes the same columns directly into the row.
		/// </summary>
		private void N_TaxDecr100_2019(SaxModelContext x)
		{
			MSetMoney(21, BdKey10_1019(8), x.NuMoneyValue(), fAgentActivitySubRow);
		}

		private void N_TaxIncr100_2019(SaxModelContext x)
		{
			MSetMoney(22, BdKey10_1019(9), x.NuMoneyValue(), fAgentActivitySubRow);
		}

		private void N_TaxDecr100_2021(SaxModelContext x)
		{
			USetMoney(21, BdKey10_2021(20), x.NuMoneyValue());
		}

		private void N_TaxIncr100_2021(SaxModelContext x)
		{
			USetMoney(22, BdKey10_2021(21), x.NuMoneyValue());
		}

		/// <summary>
		/// Section 11 puts decrease and increase in columns 20 and 21. In the later trees both the
		/// УмСт/УвелСт and the Ум/Увел elements route here.
		/// </summary>
		private void N_TaxDecr110(SaxModelContext x)
		{
			USetMoney(20, BdKey11(19), x.NuMoneyValue());
		}

		private void N_TaxIncr110(SaxModelContext x)
		{
			USetMoney(21, BdKey11(20), x.NuMoneyValue());
		}

		/// <summary>
		/// Writes the same columns 4 and 5 as N_InvLine110 does from the line attributes, so
		/// whichever of the two runs later sets the value.
		/// </summary>
		private void N_InvInfo110(SaxModelContext x)
		{
			USetString(4, BdKey11(3), x.StringAttribute("НомерСчФ", ""));
			USetDate(5, BdKey11(4), x.DateAttribute("ДатаСчФ"));
		}

		/// <summary>
		/// Each СвРегНом opens its own tracking sub-line and writes the registration number, unit
		/// code, quantity as a plain decimal and cost as money. Books 8 and 8.1 use key 20 and
		/// columns 22 to 25, and books 9 and 9.1 use key 28 and columns 30 to 33. Section 10 files
		/// choose by the current volume, because the block appears under both СвЧ1 groups and СвЧ2.
		/// </summary>
		private void N_TrackingBlock(SaxModelContext x)
		{
			switch(fFileFormType)
			{
				case EnFileFormType.f80:
				case EnFileFormType.f81:
					StartSubLine(fTrackingSubRow, BdKey8(20));
					MSetString(22, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(23, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(24, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(25, 4, x.NuMoneyAttribute("СтоимТовПросл", new decimal(0)), fTrackingSubRow);
					break;
				case EnFileFormType.f90:
				case EnFileFormType.f91:
					StartSubLine(fTrackingSubRow, BdKey9(28));
					MSetString(30, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
					MSetString(31, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
					MSetDecimal(32, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
					MSetMoney(33, 4, x.NuMoneyAttribute("СтоимТовПросл", new decimal(0)), fTrackingSubRow);
					break;
				case EnFileFormType.f1011:
					switch(CurrVolumeType)
					{
						case EnVolume.v100:
							StartSubLine(fTrackingSubRow, BdKey10_2021(24));
							MSetString(25, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
							MSetString(26, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
							MSetDecimal(27, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
							MSetMoney(28, 4, x.NuMoneyAttribute("СтоимТовПросл", new decimal(0)), fTrackingSubRow);
							break;
						case EnVolume.v110:
							StartSubLine(fTrackingSubRow, BdKey11(23));
							MSetString(24, 1, x.StringAttribute("РегНомПросл", ""), fTrackingSubRow);
							MSetString(25, 2, x.StringAttribute("ОКЕИ", ""), fTrackingSubRow);
							MSetDecimal(26, 3, x.NuDecimalAttribute("КолТовПросл"), fTrackingSubRow);
							MSetMoney(27, 4, x.NuMoneyAttribute("СтоимТовПросл", new decimal(0)), fTrackingSubRow);
							break;
						default:
							break;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Handles a СвГр10_23 block the way N_Inv100_1019 handles its block from f2021 on, but it
		/// keys on the file form type instead of the destination form.
		/// </summary>
		private void N_Inv100_1023(SaxModelContext x)
		{
			switch(fFileFormType)
			{
				case EnFileFormType.f1011:
					if(fIsBigDoc)
					{
						fAgent10Count++;
						if(fAgent10Count > 1)
						{
							StartNewPseudoDynamicLine();
							fTrackingSubRow.Reset();
							USetString(1, BdKey10(1), fRow10Num);
						}
						USetString(18, BdKey10_2021(17), x.StringAttribute("КодОКВ", ""));
						USetMoney(19, BdKey10_2021(18), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
						f10Sum160 = x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0));
					}
					else
					{
						fAgent10Count++;
						if(fAgent10Count > 1)
						{
							// Because fIsFirstSubLine is set just before it, the
							// KprStartNewSubLine call that follows only clears the flag and opens
							// no second row.
							StartNewPseudoDynamicLine();
							// In the non-big layout the pseudo line counts as the first sub-line,
							// so the fields that follow go to that fresh row rather than the
							// first one.
							fIsFirstSubLine = true;
							KprStartNewSubLine();
							fTrackingSubRow.Reset();
							USetString(1, BdKey10(1), fRow10Num);
						}
						USetString(18, BdKey10_2021(17), x.StringAttribute("КодОКВ", ""));
						USetMoney(19, BdKey10_2021(18), x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0)));
						f10Sum160 = x.NuMoneyAttribute("СтТовУчНалВсего", new decimal(0));
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The 2021 intermediary element carries the seller invoice number and date for the group;
		/// its СведЮЛ or СведИП child then writes INN and KPP through N_LPProps3 or N_NPProps3.
		/// </summary>
		private void N_Inv100_AgentInfo(SaxModelContext x)
		{
			switch(fFileFormType)
			{
				case EnFileFormType.f1011:
					USetString(16, BdKey10_2021(15), x.StringAttribute("НомерСчФпрод", ""));
					USetDate(17, BdKey10_2021(16), x.DateAttribute("ДатаСчФпрод"));
					break;
				default:
					break;
			}
		}

		private void N_LPProps3(SaxModelContext x)
		{
			string inn = null;
			string kpp = null;
			switch(fFileFormType)
			{
				case EnFileFormType.f1011:
					inn = x.StringAttribute("ИННЮЛ", "");
					kpp = x.StringAttribute("КПП", "");
					USetString(14, BdKey10(13), inn);
					USetString(15, BdKey10(14), kpp);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// An individual has no KPP, so column 15 is set to null for this row.
		/// </summary>
		private void N_NPProps3(SaxModelContext x)
		{
			string inn = null;
			switch(fFileFormType)
			{
				case EnFileFormType.f1011:
					inn = x.StringAttribute("ИННФЛ", "");
					USetString(14, BdKey10(13), inn);
					USetString(15, BdKey10(14), null);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Prefers ИННЮЛ and reads КПП only alongside it; otherwise it falls back to ИННФЛ with a
		/// null KPP. When both are empty nothing is written. Example: ИННЮЛ empty and ИННФЛ "123"
		/// writes "123" and a null KPP. In the big layout with a non-zero parent key, the pair goes
		/// into a new sub-line under that key, using the Bd keys. Otherwise USetString writes the
		/// non-big columns together with the Bd keys.
		/// </summary>
		private void ParseInnKppOfLpNp(SaxModelContext x, int aInnKprCol, int aKppKprCol, int aInnBdKey, int aKppBdKey, int aBdParentCellKey = 0)
		{
			string inn = null;
			string kpp = null;
			inn = x.StringAttribute("ИННЮЛ", "");
			if(inn.NotNullOrEmpty())
			{
				kpp = x.StringAttribute("КПП", "");
			}
			else
			{
				inn = x.StringAttribute("ИННФЛ", "");
			}
			if(inn.NotNullOrEmpty())
			{
				if(fIsBigDoc && aBdParentCellKey != 0)
				{
					var row = BdStartSubLine(aBdParentCellKey);
					row.SetString(aInnBdKey, inn);
					row.SetString(aKppBdKey, kpp);
				}
				else
				{
					USetString(aInnKprCol, aInnBdKey, inn);
					USetString(aKppKprCol, aKppBdKey, kpp);
				}
			}
		}

		/// <summary>
		/// If sections 8 to 12 hold no data, the import proceeds without asking and
		/// fCollisionAction is left as it was. Otherwise the dialog preselects ClearAll; both the
		/// explicit cancel item and closing the dialog give None, which stops the import.
		/// </summary>
		private bool CheckForCollisions(List<FileGroup> aGroups)
		{
			if(!HasAnyDataInVolumes8_12())
			{
				return true;
			}
			int action = MultiChoiceDialog.Execute(new MultiChoiceDialog.Options()
			{
				FormCaption = "Загрузка",
				FormWidth = 600,
				Title = "Что делать со сведениями, уже имеющимися в текущем документе?",
				PersistentName = "Invoices2NdsImportCollisionsForm",
				Items = new List<MultiChoiceDialog.ChoiceItem>()
				{
					new MultiChoiceDialog.ChoiceItem() { Title = "Полностью очистить разделы 8-12 перед загрузкой", Value = (int)EnCollisionsAction.ClearAll },
					new MultiChoiceDialog.ChoiceItem() { Title = "Очистить только те разделы, к которым относятся загружаемые файлы", Value = (int)EnCollisionsAction.ClearAffected },
					new MultiChoiceDialog.ChoiceItem() { Title = "Добавлять сведения из загружаемых файлов к уже имеющися в текущем документе", Value = (int)EnCollisionsAction.Append },
					new MultiChoiceDialog.ChoiceItem() { Title = "Отменить загрузку", Value = (int)EnCollisionsAction.None }
				},
				CancelValue = (int)EnCollisionsAction.None,
				SelectedValue = (int)EnCollisionsAction.ClearAll
			});
			if(action == (int)EnCollisionsAction.None)
			{
				return false;
			}
			fCollisionAction = (EnCollisionsAction)action;
			return true;
		}

		/// <summary>
		/// Applies the per-volume choices: ClearAffected clears the volume being started, and
		/// Append only removes an empty row standing alone in it. ClearAll needs nothing here
		/// because ImportFilesToDocument already cleared every section before reading.
		/// </summary>
		protected override void OnBeforeVolumeStart(TVolumeInfo aVolume)
		{
			if(fCollisionAction == EnCollisionsAction.ClearAffected)
			{
				ClearVolume(aVolume.VolType);
			}
			else if(fCollisionAction == EnCollisionsAction.Append)
			{
				ClearAloneEmptyRowInVolume(aVolume.VolType);
			}
		}

		/// <summary>
		/// One selected file: Num is its 1-based part number, Parent is set when it is placed in a
		/// group, and FormVersion is copied into fFileVersion before the file is read.
		/// </summary>
		private class FileShard
		{
			public FileGroup Parent;
			public string FileName;
			public int Num;
			public EnFileVersion FormVersion;
		}

		/// <summary>
		/// A set of parts sharing one source file id, or a single standalone file. Multi-part
		/// groups are filled by index through SetShard, and standalone groups through AddShard.
		/// </summary>
		private class FileGroup
		{
			public EnFileFormType FormType;
			public string SrcFileId;
			public int FilesCount;
			private readonly List<FileShard> fShards = new List<FileShard>();
			public IReadOnlyList<FileShard> Shards
			{
				get
				{
					return fShards;
				}
			}
			/// <summary>
			/// Ignores indexes outside 0..FilesCount-1. SetCount runs before the indexer so that
			/// aIndex lies within the list; slots never set stay null and are skipped during
			/// import.
			/// </summary>
			public void SetShard(int aIndex, FileShard aValue)
			{
				if(aIndex < 0 || aIndex >= FilesCount)
				{
					return;
				}
				fShards.SetCount(FilesCount);
				fShards[aIndex] = aValue;
				aValue.Parent = this;
			}
			public void AddShard(FileShard aValue)
			{
				fShards.Add(aValue);
				aValue.Parent = this;
			}
		}

		/// <summary>
		/// The numeric values are those passed through the dialog items; None is the dialog's
		/// cancel value and stops the import.
		/// </summary>
		private enum EnCollisionsAction
		{
			None = 0,
			ClearAll = 1,
			ClearAffected = 2,
			Append = 3
		}

		/// <summary>
		/// The numbers match the KND mapping in GetFormTypeByKnd. f1011 covers one file type that
		/// feeds both volume v100 (СвЧ1) and volume v110 (СвЧ2).
		/// </summary>
		private enum EnFileFormType
		{
			None = 0,
			f80 = 80,
			f81 = 81,
			f90 = 90,
			f91 = 91,
			f1011 = 100,
		}

		/// <summary>
		/// Each accepted header version maps to one value here; among the handlers, only
		/// N_InvLine100 behaves differently by version, for f502.
		/// </summary>
		private enum EnFileVersion
		{
			None = 0,
			f502 = 502,
			f503 = 503,
			f504 = 504,
			f505 = 505,
			f506 = 506,
			f507 = 507,
			f508 = 508
		}
	}
}
