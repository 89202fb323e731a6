using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.Enums;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Events;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.ReportStream.Edit;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.Main.Export.ExtraImpExp.Import;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Client.Main.Export.Forms;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export.Import {
	/// <summary>
	/// Контроллер для пакетной загрузки нескольких файлов сразу ("фоновая" загрузка).
	/// </summary>
	internal class MultiFilesImporter {
		public ImportDocAlreadyExistsAction	 AlreadyExistsAction;		// действие в случае уже существующего в БД загружаемого документа
		public ImportedDocStatus			 ImportedStatus;			// значение состояния для заргужаемого документа
		public bool							 ShowProgressForm;			// показывать форму с отображением прогресса выполнения пакетной загрузки
		public bool							 PreferBigDocs;				// в диалоге выбора штатного отчета, предпочитать большие (полные) документы маленьким (короткие)

		private ImportResult				 fImResult;					// результат загрузки файлов
		private	List<string>				 fDeferredSubFiles;			// список отложенных файлов (отчеты БГ17+, в которых кроме основной части содержится несколько доп. файлов)
		private ImportedUnit				 fImUnit;					// внутренняя переменная. 
		private ImportedFile				 fImFile;					// внутренняя переменная. 
		private RecognizedData				 fRData;					// внутренняя переменная. 
		private IMultiFilesImportProgressHost fHost;					// через него контроллер взаимодействует с окном-индикатором прогресса или, возможно, еще как-то. Контроллер может работать и автономно, без хоста.


		//=== Публичные методы ================================================================

		/// <summary>
		/// Выполняет пакетную загрузку файлов
		/// </summary>
		public ImportResult ImportFiles(List<string> aFileNames, IMultiFilesImportProgressHost aHost = null) {
			// In progress-form mode the form is expected to call IntImportFiles itself. The result
			// is read from fImResult after the modal form closes, and aHost is not used in this
			// branch.
			if (ShowProgressForm) {
				// Вызываем модальную форму, которая и загрузит файлы в фоне и отобразит прогресс этого процесса в наглядной форме.
				MFImportProgressForm.Execute(aFileNames, this);
				return fImResult;
			} else {
				// Просто так загрузим файлы в фоне (или в интерактивном режиме, запуская модальные окна выбора нужных вариантов).
				return  IntImportFiles(aFileNames, aHost);
			}
		}

		//== Внутренние методы (для package access) ===========================================

		// Internal для того. чтобы можно было вызывать, минуя модальную форму
		internal ImportResult IntImportFiles(List<string> aFileNames, IMultiFilesImportProgressHost aHost) { 

			ImportedUnit irUnit				 = null;
			ImportedFile irFile				 = null;
			string		 vErrorMessage;
			RecognizedData recData			 = null;
			int			 importedFileCounter = 0;
			bool		 importedOneOrMore   = false;
			var			 importedFiles		 = new HashSet<string>();
			var			 filesToRemove		 = new List<ImportedUnit>();

			//--- Защита и всякие стандартные присваивания для "хоста" ---
			if (aHost == null) {
				// A dummy host lets the rest of the method call host notifications without null
				// checks. fHost is never null during a batch.
				aHost = new DummyMFImportProgressHost();
			}
			fHost = aHost;

			//--- фикс результат и некоторые внутренние переменные
			fImResult = new ImportResult();
			fImResult.TaskFilesCount = aFileNames.Count;
			aHost.ImportResultCreated(fImResult);
			fDeferredSubFiles = new List<string>();
			importedFileCounter = 0;
			fImUnit	   = null;
			fImFile    = null;
			fRData     = null;

			//--- Цикл по переданному пакету файлов для загрузки ---
			foreach (var aFileName in aFileNames) {

				// The de-duplication key is the full path lower-cased with the invariant culture,
				// so the same file given by a relative and an absolute path, or in a different
				// letter case, is imported only once. A path that cannot be resolved maps to the
				// empty string, so after the first such path every later one maps to the same key.
				if (!importedFiles.Contains(GetInvariantFileName(aFileName))) {

					//--- Создаем объект "загружаемой единицы" и сразу присоединяем к нему загружаемый файл
					irUnit   = fImResult.AddUnit();
					irUnit.Conclusion = "Файл не был загружен.";
					irFile   = irUnit.AddFile(aFileName, EnImportedFileType.MainFile);	// пока считаем его "основным", поэже определится тип и обобщим, если это не основной, а доп. файл - тогда соответствующий тип будет записан в ImportedFiles, а сам объект ImportedUnit будет за ненадобностью приказано удалить.
					aHost.FileAdded(irFile, EnMFImportFileState.Importing);
					
					importedOneOrMore = false;

					//
					// (1) Проверяем имя файла на признак "это допфайл"; такие файлы сразу отсеиваем/откладываем/и т.д.
					//
					if (ImportCore.IsDeniedForMultiFilesImport(aFileName, out vErrorMessage)) {
						CompleteFileWithError(irFile, vErrorMessage);
					
					//
					// (2) Распознаем вид файла и его характеристики,
					//     в т.ч. структуру (и конкретно - тот факт, это он "смешная строчка" / "доп. файл 17+" / "смешная строчка с ком. файлом" / "основной файл 17+")
					//     если это "смешная строчка" / "доп. файл 17+", то (формально)
					//       - "отражаем" этот файл в таблицах (для последующего отображения пользователю, что да - загружен),
					//       - в "настоящие" таблицы его НЕ записываем
					//       - и самое главное - если это "доп. файл 17+" - НЕ ЗАГРУЖАЕМ его как "самостоятельный документ" - чтобы не сломать отчет, сопоставляем его с основным и сохраняем ОДИН правильный документ
					//
					} else if (!ImportCore.RecognizeFile(aFileName, out recData, out vErrorMessage)) {
						CompleteFileWithError(irFile, vErrorMessage);
					
					} else if (recData.IsSubFile) {
							
						//--- пропускаем доп.файл в отчетах 17+. если основной файл обработали нормально, то к доп. файла сформируют подходящий объект. иначе будет видно, что основной файл разобрать не получилось
						if (CheckForCancelPressed()) {
							break;
						}
						// A sub-file is never imported on its own; its unit is dropped here. The
						// file is expected to be picked up through its main file. The cancel check
						// comes first so a stop request is not lost while the file is being
						// removed.
						fImResult.RemoveUnit(irUnit);
						fDeferredSubFiles.Add(aFileName);	// запоминаем. может и пригодится.
						aHost.FileRemoved(irFile);
						
					//============================================ ok, основной файл смешная строчка или старая 17-ка	
					} else {
							// The engine methods read the unit, file and recognition data from
							// these fields rather than from parameters. The fields are reset to
							// null after each file so that CheckForCancelPressed and
							// MarkAbortedByUser never attach an abort message to a file that has
							// already finished.
							fImUnit = irUnit;
							fImFile = irFile;
							fRData  = recData;

							//================================================== распределяем по видам загрузчиков, в зависимости от структуры файла
							switch (recData.ImportEngine) {
							case EnImportEngine.None: 
								CompleteFileWithError(irFile, "Не удалось определить модуль, ответственный за загрузку этого файла.");
								break;

							case EnImportEngine.Kpr:	
								ImportFileByKprEngine();
								// Only files handled by the Kpr engine count toward the periodic
								// refresh. Form3 and failed files do not advance the counter.
								importedOneOrMore = true;	
								break;

							case EnImportEngine.Form3:
								ImportFileByForm3Engine();
								break;

							default:
								CompleteFileWithError(irFile, "Неизвестный модуль, ответственный за загрузку этого файла (" + recData.ImportEngine.ToString() + ").");
								break;
							}
					}
				}
				
				// Уже ранее загруженные файлы запоминаем, чтобы не загружать повторно встреченные в текущей пачке. 
				if (fImUnit != null) {
					// Every file of the unit just processed is recorded, including sub-files that
					// the engine attached to a main file. A later entry of the batch that names
					// one of those files is then skipped entirely.
					foreach (var importedFile in fImUnit.Files) {
						var importedFileName = GetInvariantFileName(importedFile.FileName);
						importedFiles.Add(importedFileName);

						// The removal list is rebuilt for each file of the unit. Without clearing
						// it, units found for one sub-file would be removed again when the next
						// file is processed.
						if (filesToRemove.Count > 0) {
							filesToRemove.Clear(); //As results of the iteration will be exactly the same
						}

						// Есть вероятность, что дополнительные файлы были загружены ранее как основные. Чтобы такое не дублировалось - найдем и удалим их
						if (importedFile.Type == EnImportedFileType.SubFile) {
							foreach (var unit in fImResult.Units) {
								if (ReferenceEquals(fImUnit, unit))
									break;
								if (unit.Files.Count == 1 && importedFileName.AreEqual(GetInvariantFileName(unit.Files[0].FileName))) {
									filesToRemove.Add(unit);
								}
							}
						}
						// Да удаляем
						foreach (var importedUnitToRemove in filesToRemove) {
							fImResult.RemoveUnit(importedUnitToRemove);
							aHost.FileRemoved(importedUnitToRemove.Files[0]);
						}
					}
				}

				//--- подготовка к очередной итерации цикла
				fImUnit = null;
				fImFile = null;
				fRData	= null;
				// This runs even for a file that was skipped as a duplicate. In that case irUnit
				// still refers to the unit from the previous iteration, and its files are reported
				// as completed again. If the very first entry were skipped this way, irUnit would
				// still be null here.
				foreach (var importedUnitFile in irUnit.Files) {
					aHost.FileChanged(importedUnitFile, EnMFImportFileState.Completed);
				}
				//
				// проверяем условия выхода из цикла
				//
				if (fImResult.AbortedByUser) {
					break; // принудительное прерывание загрузки
				}
				// A fatal error on any single file stops the whole batch, not just that file. This
				// includes errors added by CompleteFileWithError, such as an unknown form or a
				// duplicate document refused by the settings.
				if (irUnit.HasFatalErrors()) {
					break; // ошибки в одном из загруженных файлов указывают на то, что загрузка пакета продолжать нецелесообразно
				}
				if (fImResult.HasFatalErrors()) {
					break; // ошибки по всему пакету файлов указывают на то, ... (см. выше)
				}
				if (CheckForCancelPressed()) {
					break; // принудительное прерывание загрузки
				}

				//--- периодическое обновление
				if (importedOneOrMore) {
					importedFileCounter++;
					// The global refresh is published once for every 10 Kpr-imported files. This
					// keeps the UI roughly current without refreshing after every file. For
					// example, 25 Kpr files give refreshes after the 10th and 20th files, plus one
					// final refresh after the loop.
					if (importedFileCounter >= 10) {
						RefreshAllEvent.PublishMe();
						importedFileCounter = 0;
					}
				}

			} // foreach
			
			//--- фикс всё-таки все пакеты подгружались и мы только что многое здесь наделали... 
			RefreshAllEvent.PublishMe();
			aHost.BatchCompleted();
			// The host is cleared so that a later cancel check made outside a batch returns false
			// instead of querying a host that has already finished.
			fHost = null;
			
			if (fImResult != null) {
				fImResult.AddErrorsEpilogue();
			}
			return fImResult;
		}
		
		/// <summary>
		/// Внутренняя функция. Получает инвариантное имя файла (обычный .ToLower не используем, т.к. там Turkish-i еще тот глюк.)
		/// </summary>
		private string GetInvariantFileName(string aSrcFileName) {
			if ( aSrcFileName.IsNullOrWhiteSpace() ) {
				return "";
			}
			try { 
				return Path.GetFullPath(aSrcFileName).XToLowerInvariant();
			} catch {
				return "";
			}
		}
		

		//=== Внутренние методы (private) =====================================================

		// Проверяем (и сбрасываем), не нажат ли "стоп" на окне прогресса
		private bool CheckForCancelPressed() {
			// This also records the abort on the current file and on the result. Once it has
			// returned true, the batch is marked AbortedByUser and the loop exits.
			if (fHost != null && fHost.IsCancelPressed()) {
				MarkAbortedByUser();
				return true; 
			}
			return false;
		}


		//------------------------------------------------------------------------------------

		private void ImportFileByForm3Engine() {
			// This only wires the Form3 importer to the result and the file and makes sure a
			// document and subjects object exist. The actual data section is loaded only after a
			// document slot has been found or created.
			form3ToMemory(fImFile, fRData);

			//--- validation
			if (fImUnit.HasCriticalErrors()) { 
				return; 
			}

			foreach (var file in fImUnit.Files) {
				fHost.FileChanged(file, EnMFImportFileState.Saving);
			}

			DocSlot vDocSlot = PrepareOrCreateDocSlot();
			if (vDocSlot == null)
				return; 

			fImUnit.Doc.Doc = vDocSlot;
			
			// The Form3 data is loaded last, after the document slot has been attached to
			// fImUnit.Doc.Doc.
			fRData.form3Importer.loadDataSection();
		}

		// загрузка файла в формате Form3.
		private void form3ToMemory(ImportedFile aImFile, RecognizedData aRData) {

			//--- начинаем загрузку 
			ExtraImport ei = aRData.form3Importer;
			ImportedDocument doc = aImFile.Parent.Doc;
			if (doc == null) {
				doc = new ImportedDocument(aImFile.Parent);
				aImFile.Parent.Doc = doc;
			}
			ExchangeSubjects vSubjects = doc.Subjects;
			if (vSubjects == null) {
				vSubjects = new ExchangeSubjects();
				doc.Subjects = vSubjects;
			}
			ei.impResult = fImResult;
			ei.impFile = aImFile;
		}

		//------------------------------------------------------------------------------------

		private void ImportFileByKprEngine() {
			KprImporter vImporter = null;

			vImporter = new KprImporter();
			try {
				//--- предварительная загрузка
				vImporter.ImportFileToMemory(fImFile, fRData);
				//--- validation
				if (fImFile.HasCriticalError()) { 
					return; 
				}
				foreach (var file in fImUnit.Files) {
					fHost.FileChanged(file, EnMFImportFileState.Saving);
				}

				//--- далее анализ и попытка находки-создания документа
				DocSlot vDocumentToMerge = PrepareOrCreateDocSlot();
				if (vDocumentToMerge == null) {
					return; 
				}

				//--- проверка, что загружаемый файл соответствует документу, в котором осуществляется загрузка
				ImportCore.CheckForImportedDocMatchesDocSlot(vDocumentToMerge, fImUnit);

				vImporter.ApplySolvLimitations(vDocumentToMerge, false);
				vImporter.SaveImportedDataToDocAndFinalize(vDocumentToMerge, fImFile);
				
			} finally {
				// BreakAndFinalize runs on every exit path, including the early returns and any
				// exception.
				vImporter.BreakAndFinalize();
			}
		}

		//--------------------------------------------------------------------------------

		private DocSlot PrepareOrCreateDocSlot() {

			Guid vAccStreamID;
			// The report stream must be resolved before the document, because the document lookup
			// and creation are keyed by the stream ID.
			if ( !FindOrCreateAccStream(out vAccStreamID) ) return null;

			DocSlot vDoc;
			if ( !FindOrCreateDocSlot(vAccStreamID, out vDoc) ) return null;
			
			return vDoc;
		}
		
		//--------------------------------------------------------------------------------
		
		private bool CollectAndCheckAccStreamData(out B2WAccStreamType rAccStreamType, 
		                                          out string rInn, out string rKpp, 
		                                          out string rReceiverCode, out string rPropImnsCode, 
		                                          out string rGiin, out string rErrorMessage) {
			
			rAccStreamType = B2WAccStreamType.None;
			rInn		   = null;
			rKpp		   = null;
			rReceiverCode  = null;
			rPropImnsCode  = null;
			rGiin		   = null;
			rErrorMessage  = null;

			//--- Проверяем и вытаскиваем необходимую целевую информаци из "расчетного" импортируемого объекта
			var vDocSlot = fImUnit.Doc;
			if (vDocSlot == null || vDocSlot.Subjects == null) {
				rErrorMessage = "В загружаемом файле отсутствует информация о налогоплательщике.";
				return false;
			}

			if ((B2WAccStreamType)fRData.AccStreamType == B2WAccStreamType.None) {
				rErrorMessage = "Не удалось определить тип комплекта отчетности, в который необходимо загрузить документ.";
				return false;
			}
			
			rAccStreamType = (B2WAccStreamType)fRData.AccStreamType;

			if (B2WEnumsConverters.B2WAccStreamType_To_ReportStreamType(rAccStreamType) == ReportStreamType.None) {
				rErrorMessage = "Неизвестный тип комплекта отчетности (" + rAccStreamType + ").";
				return false;
			}
			if (rAccStreamType == B2WAccStreamType.Alcohol) {
				rErrorMessage = "Документ содержится в комплекте отчетности \"Отчетность в Росалкогольрегулирование\". Данный тип комплекта отчетности будет реализован в следующих версиях.";
				return false;
			}
			// The GIIN belongs to both the taxpayer and the paying agent. A GIIN without an INN is
			// accepted; in that case the INN may later be taken from the chosen report stream.
			rGiin = vDocSlot.Subjects.Tp.OfrGiin;				// этот реквизит относится как к НП, так и к ГТП
			rInn = vDocSlot.Subjects.Tp.Inn;
			if (rInn.IsNullOrEmpty() && rGiin.IsNullOrEmpty()) {
				rErrorMessage = "Не удалось определить ИНН налогоплательщика.";
				return false;
			}
			// A 10-digit INN belongs to an organisation and carries a KPP. A 12-digit INN has no
			// KPP. Any other non-empty INN is rejected, as is an empty INN when there is also no
			// GIIN.
			if (rInn != null && rInn.Length == 10) {
				rKpp = vDocSlot.Subjects.Tp.Kpp;
			} else if (rInn != null && rInn.Length == 12) {
				rKpp = null;
			} else if (!rInn.IsNullOrEmpty() || rGiin.IsNullOrEmpty()) {
				rErrorMessage = "Неверный ИНН налогоплательщика: " + rInn + ".";
				return false;
			}
			rReceiverCode = vDocSlot.Subjects.Receiver.AgencyCode_Imns;
			rPropImnsCode = vDocSlot.Subjects.Tp.PropCodeImns;
			
			return true;
		}

		//------------------------------------------------------------------------------------

		private bool FindOrCreateAccStream(out Guid rAccStreamID) {
			B2WAccStreamType	vAccStreamType;
			string				vInn			 = null;
			string				vKpp			 = null;
			string				vReceiverCode    = null;
			string				vPropImnsCode    = null;
			string				vGiin			 = null;
			string				vErrorMessage    = null;
			Guid				vFoundAccStreamID;

			rAccStreamID = Guid.Empty;

			if (!CollectAndCheckAccStreamData(out vAccStreamType, out vInn, out vKpp, out vReceiverCode, out vPropImnsCode, out vGiin, out vErrorMessage)) {
				CompleteFileWithError(fImFile, vErrorMessage.EndWith(".") + " Загрузка невозможна.");
				return false;
			}

			if (!FindAccStream(vAccStreamType, ref vInn, ref vKpp, vReceiverCode, vPropImnsCode, vGiin, out vFoundAccStreamID)) {
				return false;
			}

			// An empty ID means nothing was found. Only IFNS reporting streams are created
			// automatically.
			if (!vFoundAccStreamID.IsEmpty()) {
				rAccStreamID = vFoundAccStreamID;
			} else if (vAccStreamType == B2WAccStreamType.Imns) {
				if (!CreateImnsAccStream(vInn, vKpp, vReceiverCode, vPropImnsCode, out rAccStreamID)) {
					return false;
				}
			} else {
				CompleteFileWithError(fImFile, "Не удалось найти комплект отчетности для загрузки документа. Возможность автоматического создания комплектов отчетности предусмотрена только для отчетности в ИФНС.");
				return false;
			}
			
			return true;
		}
		
		//------------------------------------------------------------------------------------

		// Для отчетности НО, приходится уточнять НП по ГТП, поэтому ссылки на реквизиты НП, переданные как параметры, могут измениться
		private bool FindAccStream(B2WAccStreamType aAccStreamType, ref string aInn, ref string aKpp, 
				string aReceiverCode, string aPropImnsCode, string aGiin, out Guid rAccStreamID) {
			List<Guid> lFoundAccStreamIDs = null;
			rAccStreamID = Guid.Empty;
			ReportStreamType vWcfAccStreamType = B2WEnumsConverters.B2WAccStreamType_To_ReportStreamType(aAccStreamType);
			
			// When a GIIN is present, the search is by GIIN only and the INN, KPP and agency codes
			// are ignored.
			if (aGiin.NotNullOrEmpty()) {
				lFoundAccStreamIDs = WcfReportStreamQueries.GetReportStreamsWithGiin_Solo(aGiin);
				// Exactly one match is used directly. Zero matches return true with an empty ID,
				// which means the caller creates a stream or reports an error. Only two or more
				// matches reach the selection dialog below.
				if (lFoundAccStreamIDs.Count == 1) {
					rAccStreamID = lFoundAccStreamIDs[0];
					return true;
				} if (lFoundAccStreamIDs.Count == 0) {
					rAccStreamID = Guid.Empty;
					return true;
				}
			} else {
				var lFoundRows = WcfImportQueries.FindExistingReportStream2( vWcfAccStreamType
																			,aInn
																			,aKpp
																			,aReceiverCode
																			,aPropImnsCode
																		   ).Rows;
				lFoundAccStreamIDs = lFoundRows.Select(x => x.GetGuid("ID")).ToList();
				if (lFoundAccStreamIDs.Count == 1) {
					rAccStreamID = lFoundAccStreamIDs[0];
					return true;

				} if (lFoundAccStreamIDs.Count == 0) {
					rAccStreamID = Guid.Empty;
					return true;
				}
			}
			
			//--- The following lines are reached only if MULTIPLE streams have been found
			switch (AmbigouosAccStreamForm.Execute(fImUnit, lFoundAccStreamIDs, out rAccStreamID)) {
				case DialogResult.Yes :
					//--- Для документов НО получаем из комплекта его ИНН/КПП
					if (aGiin.NotNullOrEmpty() && aInn.IsNullOrEmpty()) {
						LoadInnKppFromAccStreamID(rAccStreamID, out aInn, out aKpp);
					}
					return true;

				case DialogResult.No :
					fImFile.Errors.Add(ErrorLevel.Fatal, "Имеется несколько комплектов отчетности, подходящих для загрузки документа. Пользователь отказался от загрузки документа.");
					return false;
				
				case DialogResult.Cancel :
					// Cancel in the dialog stops the whole batch, not just this file.
					MarkAbortedByUser();
					return false;

				default:
					return false;
			}
			
		}

		//------------------------------------------------------------------------------------

		private void LoadInnKppFromAccStreamID(Guid aAccStreamID, out string rInn, out string rKpp) {
			var vReportStream = ReportStream.LoadRecord(aAccStreamID);
			rInn = vReportStream.Sender.Inn;
			// A KPP is returned only when the sender is an organisation; for anyone else it is
			// null.
			rKpp = vReportStream.Sender.Nature == PersonNature.LegalPerson ? vReportStream.Kpp : null;
		}

		//------------------------------------------------------------------------------------

		private bool FindOrCreateDocSlot(Guid aAccStreamID, out DocSlot rDoc) {
			DocForm	vDocForm       = null;
			Guid	vPeriodID;
			int		vInstanceNum;
			int		vCorrectionNum;
			string	vErrorMessage  = null;
			Guid?	vFoundDocID;
			int		vUnit;
			rDoc = null;

			if ( !CollectAndCheckDocData(out vDocForm, out vPeriodID, out vInstanceNum, out vCorrectionNum, out vUnit, out vErrorMessage) ) {
				CompleteFileWithError(fImFile, vErrorMessage.EndWith(".") + " Загрузка невозможна.");
				return false;
			}
			
			//--- Находим ID документа в приемнике с помощью Wcf запроса
			vFoundDocID = WcfImportQueries.FindExistingDocument_Solo(aAccStreamID, vPeriodID, vDocForm.DocTypeID, vInstanceNum, vCorrectionNum);
			// Both null and an empty GUID mean no document with this stream, period, type,
			// instance and correction number exists.
			if ( vFoundDocID == null || vFoundDocID.Value.IsEmpty() ) {
				//--- Существующий документ с такими реквизитами не найден. Создадим новый.
				if ( !CheckAndCreateNewDocSlot(aAccStreamID, vPeriodID, vDocForm, vInstanceNum, vCorrectionNum, vUnit, out rDoc) ) {
					return false;
				}
			} else {
				//--- Проверка возможности перезагрузки существующего документа
				rDoc = DocSlot.LoadRecord((Guid)vFoundDocID);
				if ( !CheckExistingDocForOverwritability(rDoc) ) {
					return false;
				}
				// An existing document has its status set to the configured import status, unless
				// that document is already corrected.
				if ( !ChangeOverwitingDocStatus((Guid)vFoundDocID, this.ImportedStatus) ) {
					return false;
				}
			}
			return true;
		}

		//------------------------------------------------------------------------------

		private bool CollectAndCheckDocData(out DocForm rDocForm, out Guid rPeriodID, out int rInstanceNum, out int rCorrectionNum, out int rUnit, out string rErrorMessage) {
			int				vDocFormNum = 0;
			int				vYear		= 0;
			B2WMonth		vMonth		= B2WMonth.None;
			rDocForm = null;
			rPeriodID = Guid.Empty;
			rInstanceNum = 0;
			rCorrectionNum = 0;
			rUnit = 0;
			rErrorMessage = null;

			//--- Проверяем и вытаскиваем необходимую целевую информацию

			vDocFormNum = fRData.MainTemplateNum;
			if (vDocFormNum == 0) {
				rErrorMessage = "Не удалось определить отчетную форму.";
				return false;
			}
			rDocForm = DocForm.LoadByFormNum(vDocFormNum);
			if (rDocForm == null) {
				rErrorMessage = "Неизвестная отчетная форма (" + vDocFormNum + ").";
				return false;
			}

			vYear  = fImUnit.Doc.Subjects.Doc.Period.Year;
			vMonth = fImUnit.Doc.Subjects.Doc.Period.Month;
			if (vMonth == B2WMonth.None) {
				rErrorMessage = "Не удалось определить месяц или квартал отчетного документа.";
				return false;
			}
			// An annual period is allowed to have year 0; every other period requires a year.
			if (vMonth != B2WMonth.OtherInYear && vYear == 0) {
				rErrorMessage = "Не удалось определить год отчетного документа.";
				return false;
			}

			//--- Определяем ID отчетного периода "в базе данных приемника"
			Guid? t_PeriodID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(vYear, vMonth);
			if (t_PeriodID == null || t_PeriodID.Value.IsEmpty()) {
				rErrorMessage = "Не удалось подобрать отчетный период для " + Period.YearAndMonthToString(vYear, vMonth) + ".";
				return false;
			}
			rPeriodID = (Guid)t_PeriodID;

			//--- Остальное - напрямую 
			rInstanceNum = fImUnit.Doc.Subjects.Doc.InstanceNum;
			rCorrectionNum = fImUnit.Doc.Subjects.Doc.CorrectionNum;
			// OKEI 383, 384 and 385 map to ones, thousands and millions. Any other code, including
			// an empty one, falls back to the form's own scale.
			switch (fImUnit.Doc.Subjects.Doc.Okei) {
			case "383":	  rUnit = (int)DocumentUnit.Rubles;		break;
			case "384":   rUnit = (int)DocumentUnit.ThousandRubles;  break;
			case "385":   rUnit = (int)DocumentUnit.MillionRubles;   break;
			default:	  rUnit = rDocForm.ScaleIndex;			break;
			}
			
			return true;
		}

		private bool FindExistingDoc(out DocSlot rDoc) {
			int				vDocFormNum = 0;
			DocForm			vDocForm	= null;
			rDoc = null;

			//--- Проверяем и вытаскиваем необходимую целевую информацию

			vDocFormNum = fRData.MainTemplateNum;
			if (vDocFormNum == 0) {
				CompleteFileWithError(fImFile, "Не удалось определить отчетную форму.");
				return false;
			}
			vDocForm = DocForm.LoadByFormNum(vDocFormNum );
			if (vDocForm == null) {
				CompleteFileWithError(fImFile, "Неизвестная отчетная форма (" + vDocFormNum + ").");
				return false;
			}

			return true;
		}
		//------------------------------------------------------------------------------

		private bool CheckExistingDocForOverwritability(DocSlot aDoc) {
			// A document in work can always be overwritten. A completed document follows
			// AlreadyExistsAction. Any other status blocks the import.
			switch (aDoc.Status) {
			case EnDocStatus.InWorking:

				return true;

			case EnDocStatus.Completed:

				switch (this.AlreadyExistsAction) {
				case ImportDocAlreadyExistsAction.None: 
				case ImportDocAlreadyExistsAction.OverwriteInworking:

					return true;

				case ImportDocAlreadyExistsAction.DontImport:
				
					CompleteFileWithError(fImFile, "Документ, соответствующий загружаемому файлу, уже присутствует в базе данных и находится в состоянии \"" + DocSlot.GetDocStatusName(aDoc.Status) + "\". Согласно выбранным настройкам, загрузка невозможна.");
					return false;

				case ImportDocAlreadyExistsAction.AskUser:

					var vMsgText = 
						"Документ, соответствующий загружаемому файлу, уже присутствует в базе данных и находится в состоянии \"" + DocSlot.GetDocStatusName(aDoc.Status) + "\"." +
					  "\n\nФайл: " + fImFile.FileName + ".\n" + aDoc.FullDescription() +
					  "\n\nЗагружать файл, полностью заменяя текущее содержимое документа?"+
					  "\n(Кнопка \"Отмена\" прервет загрузку этого и всех оставшихся файлов)";

					switch (OiDialogs.YesNoCancelMsgBox(vMsgText, "Загрузка", MessageBoxDefaultButton.Button1)) {
					case DialogResult.Yes:

						return true;

					case DialogResult.No:

						CompleteFileWithError(fImFile, "Документ, соответствующий загружаемому файлу, уже присутствует в базе данных и находится в состоянии \"" + DocSlot.GetDocStatusName(aDoc.Status) + "\". Пользователь отказался от загрузки документа.");
						return false;

					case DialogResult.Cancel:

						// Cancel here stops the whole batch, not just this file.
						MarkAbortedByUser();
						return false;

					// A dialog result other than Yes, No or Cancel falls through to the final
					// return true, so the document is overwritten.
					default:
						break;

					}

					break;
				}
				break;

			default:


				CompleteFileWithError(fImFile, "Документ, соответствующий загружаемому файлу, уже присутствует в базе данных и находится в состоянии \"" + DocSlot.GetDocStatusName(aDoc.Status) + "\". Загрузка невозможна.");
				return false;
			}

			return true;
		}

		private bool CheckAndCreateNewDocSlot(Guid aAccStreamID, Guid aPeriodID, DocForm aDocForm, int aInstanceNum, int aCorrectionNum, int aUnit, out DocSlot rDocSlot) {
			//--- Поскольку документ с такими реквизитами в приемнике не найден, надо его создать.	
			//    при этом если он - уточняющий, проверяем наличие в каноне его уточняемого документа.
			Guid?					t_PrevDocID   = null;
			Guid?					t_AboveDocID  = null;
			DocumentStatus			vStatus       = DocumentStatus.InProgress;

			rDocSlot = null;
			
			//--- статус создаваемого документа - зависит от состояния настроек и сопутствующих обстоятельств
			vStatus = ImportingStatusToDocStatus(this.ImportedStatus);
			// This looks up the document this one corrects (the previous one) and any later
			// correction of it (the one above). Both are filled in by ref.
			WcfImportQueries.GetCorrectionsContext_Solo(aAccStreamID, aPeriodID
													   ,aDocForm.DocTypeID, aInstanceNum, aCorrectionNum
													   ,out t_PrevDocID, out t_AboveDocID
													   );
			if (t_PrevDocID != null) {
				// The previous document is switched to "corrected" before the new one is created.
				if (!this.CheckPrevDoc((Guid)t_PrevDocID)) {
					return false;
				}
			}
			// If a newer correction already exists, the new document is created as already
			// corrected, regardless of the import status setting.
			if (t_AboveDocID != null) {
				vStatus = DocumentStatus.Corrected;
			}

			return this.CreateNewDocSlot(aAccStreamID, aPeriodID, aDocForm, aInstanceNum, aCorrectionNum, aUnit, vStatus,  out rDocSlot);
		}

		private bool CreateNewDocSlot(Guid aAccStreamID, Guid aPeriodID, DocForm aDocForm, int aInstanceNum, int aCorrectionNum, int aUnit, DocumentStatus aStatus, out DocSlot rDocSlot) {
			DocumentEdit				   doc		   = null;
			rDocSlot = null;
			
			doc							= new DocumentEdit();
			doc.IsNewDocument			= true;
			doc.StreamId				= aAccStreamID;
			doc.PeriodId				= aPeriodID;
			doc.DocFormId				= aDocForm.ID;
			doc.Status					= aStatus;
			// The instance number is at least 1 and the correction number at least 0. For example,
			// 0 and -1 become 1 and 0.
			doc.InstanceNumber			= Math.Max(aInstanceNum, 1);
			doc.CorrectionNumber		= Math.Max(aCorrectionNum, 0);
			doc.Unit					= (DocumentUnit)aUnit;

			var vDocId = CreateDocumentForImportCommand.Execute(doc);
			if (vDocId.IsEmpty()) {
				CompleteFileWithError(fImFile, "Не удалось создать документ в базе данных.");
				return false;
			}
			rDocSlot = DocSlot.LoadRecord(vDocId);
			fImFile.Errors.Add(ErrorLevel.Info, "Создан документ в базе данных, ID = {" + vDocId + "}.", "", ErrorFlags.DebugOnly);

			return true;
		}
		
		//------------------------------------------------------------------------------

		private bool CheckPrevDoc(Guid aPrevDocID) {
			DocumentEdit doc = DocumentEdit.Fetch(aPrevDocID);
			// When the previous document is already marked as corrected, nothing is saved and no
			// warning is added.
			if (doc.Status == DocumentStatus.Corrected) {
				return true;
			}
			doc.Status = DocumentStatus.Corrected;
			doc.Save();
			fImFile.Errors.Add(ErrorLevel.Warning, "Загружаемый документ является уточняющим документом. Имеющийся в базе данных уточняемый документ переведен в состояние \"Уточнен\".");
			return true;
		}
		

		//------------------------------------------------------------------------------

		private bool ChangeOverwitingDocStatus(Guid aDocID, ImportedDocStatus aStatus) {
			DocumentEdit doc = DocumentEdit.Fetch(aDocID);
			// A corrected document keeps its status. Only a warning is added, and the import still
			// goes ahead.
			if (doc.Status == DocumentStatus.Corrected) {
				fImFile.Errors.Add(ErrorLevel.Warning, "Документ загружается на место уточненного документа. Смена состояния документа на указанные в настройках невозможна.");
				return true;
			}
			var statusToSet = ImportingStatusToDocStatus(aStatus);
			if (doc.Status != statusToSet) {
				doc.Status = statusToSet;
				doc.Save();
			}
			return true;
		}
		
		//------------------------------------------------------------------------------

		private static DocumentStatus ImportingStatusToDocStatus(ImportedDocStatus aStatus) {
			switch (aStatus) {
			case ImportedDocStatus.Inworking:	return DocumentStatus.InProgress;
			case ImportedDocStatus.Completed:	return DocumentStatus.Ready;
			case ImportedDocStatus.Delivered:	return DocumentStatus.Passed;
			// An unknown import status falls back to in work.
			default:			return DocumentStatus.InProgress;
			}
		}

		//------------------------------------------------------------------------------

		private bool CreateImnsAccStream(string aInn, string aKpp, 
				string aReceiverCode, string aPropImnsCode, out Guid rAccStreamID) {
			StateAgencyOfficeInfo       recMainAgency   = null;
			StateAgencyOfficeInfo       recPropAgency   = null;
			Guid?                       taxpayerID;
			ReportStreamEdit            accStreamEdit   = null;
			ExchangeSubjects.Taxpayer	vTaxpayer		= null;
			rAccStreamID = Guid.Empty;
			
			//--- Находим ID ТП по ИНН, КПП
			taxpayerID = WcfImportQueries.FindExistingTaxpayer_Solo(aInn, aKpp);
			// A report stream can only be created for a taxpayer that already exists; taxpayers
			// are not created during import.
			if (taxpayerID.IsNullOrEmpty()) {
				CompleteFileWithError(fImFile, "Не удалось найти налогоплательщика для загрузки документа. Возможность автоматического создания налогоплательщиков при загрузке документов будет реализована позднее.");
				return false;
			}

			//--- код контролирующего органа
			if (aReceiverCode.IsNullOrEmpty()) {
				this.CompleteFileWithError(fImFile, "Не удалось определить комплект отчетности для загрузки документа. Отсутствует код контролирующего органа.");
				return false;
			}
			recMainAgency = StateAgencyOfficeInfo.GetByCodeAndType(aReceiverCode, StateAgencyType.Fns);
			if (recMainAgency == null) {
				CompleteFileWithError(fImFile, "Не удалось создать комплект отчетности для загрузки документа. ИФНС с кодом \"" + aReceiverCode + "\" отсутствует в справочнике программы.");
				return false;
			}
			if (aPropImnsCode.NotNullOrEmpty()) {
				recPropAgency = StateAgencyOfficeInfo.GetByCodeAndType(aPropImnsCode, StateAgencyType.Fns);
				if (recPropAgency == null) {
					CompleteFileWithError(
						fImFile,
						"Не удалось создать комплект отчетности для загрузки документа. Имущ. ИФНС с кодом \"" + aPropImnsCode + "\" отсутствует в справочнике программы.");
					return false;
				}
			}

			//--- создаем комплект отчетности
			accStreamEdit = ReportStreamEdit.NewReportStream((Guid)taxpayerID);
			if (accStreamEdit == null) {
				CompleteFileWithError(fImFile, "Не удалось создать комплект отчетности для загрузки документа. Возможно, проблемы с существующей записью налогоплательщика.");
				return false;
			}

			vTaxpayer = fImUnit.Doc.Subjects.Tp;

			//-- тип отчетности фиксированный
			accStreamEdit.ReportStreamTypeValue = ReportStreamType.Fns;

			//-- для ОРГАНИЗАЦИЙ (т.е. для ИНН с длиной 10) пишем КПП
			if (aInn.XLength() == 10) {
				accStreamEdit.DeliveryKpp   = aKpp;
			}
			
			accStreamEdit.ReceiverId    = recMainAgency.Id;

			//-- Имущественная ИФНС
			if (recPropAgency != null) {
				accStreamEdit.ReceiverId2	= recPropAgency.Id;
			}

			accStreamEdit.FssSubCode        = vTaxpayer.CodeSubordFss;
			accStreamEdit.TfomsNumber = vTaxpayer.RegTfoms;
			accStreamEdit.TfomsNumberSelf = vTaxpayer.RegTfomsForSelf;
			accStreamEdit.Okato = vTaxpayer.OKATO;
			accStreamEdit.Oktmo = vTaxpayer.OKTMO;

			accStreamEdit.AutoName = true;
			accStreamEdit.ReceiverCode  = recMainAgency.Code;
			accStreamEdit.ReceiverName  = recMainAgency.Name;
			if (recPropAgency != null) {
				accStreamEdit.ReceiverCode2 = recPropAgency.Code;
				accStreamEdit.ReceiverName2 = recPropAgency.Name;
			}
			// The display name is rebuilt after the receiver codes and names are set, because
			// AutoName derives it from them.
			accStreamEdit.RefreshDisplayName();

			accStreamEdit.OfrAbonentCode = vTaxpayer.OfrAbonentCode;
			// The declarant type is copied only when it parses to a positive number. An empty or
			// non-numeric value leaves the default unchanged.
			if (Stable.StableToInt(vTaxpayer.OfrDeclarantType, -1) > 0) {
				accStreamEdit.OfrDeclarantType = Stable.StableToInt(vTaxpayer.OfrDeclarantType, 0);
			}
			accStreamEdit.OfrNationalBic = vTaxpayer.OfrNationalBic;
			accStreamEdit.OfrForeignTaxCode = vTaxpayer.OfrGiin;
			accStreamEdit.SwiftCode = vTaxpayer.OfrSwift;
			accStreamEdit.OfrForeignName = vTaxpayer.OfrForeignName;

			// Save returns the saved instance, and its Id is used below. A null result is treated
			// as a failed save.
			accStreamEdit = accStreamEdit.Save();
			if (accStreamEdit == null) {
				this.CompleteFileWithError(fImFile, "Не удалось создать комплект отчетности для загрузки документа. Возможно, проблемы с сохранением сведений о комплекте отчетности.");
				return false;
			}

			fImFile.Errors.Add(ErrorLevel.Warning, "Для загрузки этого документа был создан новый комплект отчетности. Сведения для нового комплекта были взяты из загружаемого файла и могут оказаться неполными. Проверьте правильность заполнения сведений нового комплекта отчетности.");
			rAccStreamID = accStreamEdit.Id;

			return true;
		}

		//------------------------------------------------------------------------------------

		// ошибка в обработке одного из файлов
		private void CompleteFileWithError(ImportedFile aImFile, string aErrorMessage, ErrorFlags aFlags = ErrorFlags.None) {
			// Every error recorded here is fatal, and a fatal error on any file stops the rest of
			// the batch.
			aImFile.Errors.Add(ErrorLevel.Fatal, aErrorMessage, "", aFlags);
		}

		// принудительное прерывание пользователем
		private void MarkAbortedByUser() {
			// An abort before or between files leaves no message on a file, but the result is
			// still marked as aborted by the user.
			if (fImFile != null) {
				fImFile.Errors.Add(ErrorLevel.Fatal, "Пользователь прервал загрузку.");
			}
			fImResult.AbortedByUser = true;
		}

	}//<end of class>

}
