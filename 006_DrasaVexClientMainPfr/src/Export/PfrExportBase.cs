/*
 * Exports PFR/SFR documents to files. Callers enter through IPfrExportMaster.ExportDocument, which
 * stores the document, parameters and result container in properties and checks the solver
 * licence. It then calls the subclass's DoExport inside a handler that turns critical, processing
 * and I/O exceptions into result entries, and it always ends with FinalizeDocExport. Inside
 * DoExport each output file is built through StartFileResult, then OpenXml (whose writer the
 * subclass keeps in fXml), then the Write helpers and ExportSubTagsByKprEngine, and finally
 * EndFile and FinalizeFileExport. Virtual hooks let subclasses add steps around each stage. Errors
 * go to the current file or to the document's common list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Solver;
using DrasaVex.Domain.Util;
using FileType = DrasaVex.Client.Main.Export.FileType;


namespace DrasaVex.Client.Main.Pfr.Export
{
	/// <summary>
	/// Per-run state lives in fields and protected-set properties that ExportDocument fills before
	/// DoExport, so the helpers below are meant to be used only during that call.
	/// </summary>
	internal
		abstract class PfrExportBase: IPfrExportMaster, Pfr.Utils.IPfrSolvSubDocsChecker
	{
		#region Поля и свойства кода выгрузки
		//
		//
		protected int fMainVolumeID;
        /// <summary>
        /// Null until EnsureKprCellsLoaded loads it from Doc; after that the same storage is reused
        /// by this instance.
        /// </summary>
        protected Client.Main.Export.Cells.IKprCellsStorage fKprCells;
        protected IProgressBlock fProgressBlock;
        /// <summary>
        /// Filled by LoadSolverInfo together with fWorkersLimit and read by SolverStartCheck.
        /// </summary>
        protected SolvPower fSolvPower;
        protected int fWorkersLimit;
        protected int fAllExportedSubDocsCount;		// Фактическое количество выгруженных подраздела
        protected int fUsableExportedSubDocsCount;	// Фактическое количество выгруженных подраздела, полезных для данного типа файла
		/// <summary>
		/// Set only by OnSubDocsExceeded; the base class never stops an export because of it.
		/// </summary>
		protected bool fIsAbortedBySolver;			// Прервано нехваткой подразделов у "Решателя"

		//
		//
		public int SheetsLimit;
		public int SheetsCount;
		/// <summary>
		/// Reset to false by StartFileResult for each new file.
		/// </summary>
		protected bool fIsEndedSheetAdding;
		/// <summary>
		/// Writer of the file being formed, used by the Write helpers and ExportSubTagsByKprEngine.
		/// OpenXml does not assign it, and FinalizeFileExport terminates it and sets it back to
		/// null.
		/// </summary>
		protected XmlFormer fXml;
		#region Параметры выгрузки
		//
		//
		public DocSlot Doc { get; protected set; } = null;
        public Client.Main.Pfr.SDCore.PfrDocContext DocContext { get; protected set; } = null;
        //
		public bool ForChecking { get; protected set; } = false;
		public string Folder { get; protected set; } = null;
        public ExportingParams ExportingParams { get; protected set; } = null;
        public bool CheckBySchema { get; protected set; }
        public ExportedDocument Result { get; protected set; } = null;
		public ExportedFile FileResult { get; protected set; } = null;
        public Client.Main.Export.Cells.IKprCellsStorage KprCells
        {
            get { return fKprCells; }
        }
        public SenderProperties Sender { get; protected set; } = null;
        #endregion Параметры выгрузки

        public ExchangeSubjects Subjects { get; protected set; } = null;

        //		
        #endregion Поля и свойства кода выгрузки

        //
        //
        #region Объект-заказчик (IPfrExportMaster)
        //
        //
        //
        // Параметры:
        // 	aForChecking - так или иначе экспортировать или только проверить
        // 	aDoc - выгружаемый документ
        // 	aFolder - папка для выгрузки
        // 	aParams - дополнительные параметры выгрузки
        // 	aResult - сюда помещается результат работы

        void IPfrExportMaster.ExportDocument(bool aForChecking, DocSlot aDoc, string aFolder,
            ExportingParams aParams, ExportedDocument aResult)
        {
            //
            fProgressBlock = aParams.ProgressBlock ?? ProgressManager.CreateStubProgressBlock(null);
			//
			InitializeProgressBlock();
			//
            Doc = aDoc;
            // Invalidating the context cache keeps this run from reusing values cached during an
            // earlier pass over the same document.
            DocContext = Client.Main.Pfr.SDCore.PfrDocContextProvider.GetDocContext(Doc);
            DocContext.InvalidateCache();
            ForChecking = aForChecking;
            Folder = aFolder;
            // A check-only run with no folder gets the system temp folder so files can still be
            // written and validated. A real export keeps an empty folder as it is, and the
            // directory creation below is then skipped.
            if (aForChecking && Folder.IsNullOrEmpty())
            {
                Folder = Path.GetTempPath();
            }
            ExportingParams = aParams;
            CheckBySchema = aParams.CheckSchema;
            Result = aResult;
            Sender = ExportingParams.Sender;
            // The cast to object makes this a plain reference test that bypasses any == overload;
            // a missing sender gets default properties.
            if ((object) Sender == null)
            {
                Sender = new SenderProperties();
            }
            Subjects = ExchangeSubjects.CreateFromDocSlot(Doc, Sender, ExportingParams.ImitateSignaturesIfAbsent);
            //
            LoadVolumesInfo();
            // Solver limits must be loaded before the check. When the check fails, a critical
            // error is already in Result, the finalize hook still runs, and DoExport is never
            // called.
            LoadSolverInfo();
            if (!SolverStartCheck())
            {
                FinalizeDocExport();
                return;
            }
            //
            try
            {
                if (Folder.NotNullOrEmpty() && !Directory.Exists(Folder))
                {
                    Directory.CreateDirectory(Folder);
                }
                //
                DoExport();
                //
                CompleteDocExport();
            }
            catch (Main.Common.OiCriticalErrorException ex)
            {
                // A critical exception becomes a critical common error; CompleteDocExport is
                // skipped, so Result.IsCompleted is not set by this run.
                Result.CommonErrors.Add(ErrorLevel.Critical, ex.Message);
            }
            catch (Main.Common.OiProcessingException)
            {	// Просто перехватить и все
            }
            catch (IOException ex)
            {
                // I/O failures become a critical common error. Any other exception type passes to
                // the caller once the finally block has run.
                Result.CommonErrors.Add(ErrorLevel.Critical, "Ошибка при работе с файлами: " + ex.Message.EndWith("."));
            }
            finally
            {
                // Runs after success and after every exception, caught or not.
                FinalizeDocExport();
            }
        }
        //
        //
		#endregion

		//
		//
		#region Заготовки тела/этапов выгрузки для наследников		
		//
		//
		//
		protected abstract void DoExport();

		//
		protected void BreakExport()
		{
			// Leaves DoExport at once. ExportDocument swallows this exception without adding any
			// error and skips CompleteDocExport, so the reason must be recorded before calling
			// this.
			throw new Client.Main.Common.OiProcessingException();
		}

		//
		protected virtual void InitializeProgressBlock()
		{
		}

		//
		protected virtual void LoadVolumesInfo()
		{
			// Subclasses can override this to resolve further volumes besides the main one.
			fMainVolumeID = DocContext.FindVolumeByCode("main");
		}

		//
		// Переопределять для обработки свойств всего результата выгрузки (а не отдельных файлов),
		// например критических ошибок
		protected virtual void CompleteDocExport()
		{
			// The document counts as completed only when no file is left incomplete and the result
			// holds no critical error.
			Result.IsCompleted = !Result.HasIncompleteFiles() && !Result.HasCriticalError();
		}

		//
		protected virtual void FinalizeDocExport()
		{
		}

		//
		protected void EnsurePfrAttributesPresent()
		{
			string lMessage;
			// A failed attribute check is raised as the exception built by CriticalError, carrying
			// the checker's message.
			if (!Pfr.Utils.PfrUtils.CheckAccStreamForPfrAttributes(Doc.Stream, out lMessage))
			{
				throw CriticalError(lMessage);
			}
		}

        //
        // Требуется подгрузить хранилище клеток
        protected void EnsureKprCellsLoaded()
		{
			// Loaded once; later calls reuse the storage already held.
			if (fKprCells == null)
			{
                fKprCells = Client.Main.Export.Cells.RoCellsStorage.LoadFromDoc(Doc);
			}


		}

		//
		//
		protected void DumpFileMaps()
		{
			string lMap;
			string lMapFileName;
			// Writes each file's range map as text next to it, named as the file name plus ".map".
			// Files without a name or a map are skipped, and an existing map file is overwritten.
			foreach (ExportedFile lResFile in Result.Files)
			{
				if (lResFile.FileName.NotNullOrEmpty() && lResFile.Map != null)
				{
					lMap = lResFile.Map.Dump();
					lMapFileName = lResFile.FileName + ".map";
					File.WriteAllText(lMapFileName, lMap);
				}
			}
		}

        protected void LoadSolverInfo()
        {
            // Without a saved document the limit is 0 and the power is None, which makes
            // SolverStartCheck fail.
            if (Doc == null || Doc.ID.IsEmpty())
            {
                fWorkersLimit = 0;
                fSolvPower = SolvPower.None;
                return;
            }
            //
            SolverRequest lSolverQuery = new SolverRequest();
            // The solver returns the worker limit and the licence power for this stream, period
            // and form through the two out fields.
            lSolverQuery.GetPfrWorkersLimitEx(Doc.Stream.ID, Doc.Period.ID, Doc.DocForm.ID, out fWorkersLimit, out fSolvPower);
        }

        protected virtual bool SolverStartCheck()
        {
			// Example: Demo with a limit of 5 passes, Demo with 0 fails, and None always fails.
			if (fSolvPower == SolvPower.None || (fSolvPower == SolvPower.Demo && fWorkersLimit == 0))
			{	// Необходима платная лицензия
				//
				string lMessage = null;
				if (ForChecking)
				{
					lMessage = "Для выполнения форматно-логического контроля ";
				}
				else
				{
					lMessage = "Для выгрузки ";
				}
				// The message names the paid licence type taken from the solver dictionaries; the
				// SolverRestriction flag marks the error as a licence limit.
				lMessage += "требуется лицензия \""
					+ DrasaVex.Solver.LicsCommon.SolvDicts.GetMainTypeName(SolvMainType.Payed)
					+ "\".";
                    Result.CommonErrors.Add(ErrorLevel.Critical, lMessage, "", ErrorFlags.SolverRestriction);
                return false;
			}
			return true;
		}

		//
		//
        protected ExchangeCriticalErrorException CriticalError(string aMessage)
		{
            // Returned rather than thrown, so callers write throw CriticalError(...).
            return new ExchangeCriticalErrorException(aMessage);
		}

		//
		//
        protected ExchangeCriticalErrorException CriticalError(string aMessage, Exception aInnerException)
		{
            return new ExchangeCriticalErrorException(aMessage, aInnerException);
		}

		//
		// Общая ошибка
		protected void AddCommonError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
		{
			// Always goes to the document's common list, even while a file is open, unlike
			// AddError.
			Result.CommonErrors.Add(aLevel, aMessage, "", aFlags);
		}

		#endregion

		//
		//
		#region Генерация файлов-результатов (IExporter)
		//
		//
		public string FileTypeCaption { get; protected set; }

		//
		public string FileTags { get; protected set; }

		//
		// Начать формирование очередного файла-результата
		public void StartFileResult(string aFileTypeCaption, string aTags = null, object aAddInfo = null)
		{
			// Caption and tags are stored first because CreateFileResult copies them into the new
			// file. The hooks then run in order: BeforeStartFile, CreateFileResult,
			// FillSchemaInfo, DoStartFile.
			FileTypeCaption = aFileTypeCaption;
			FileTags = aTags;
			fIsEndedSheetAdding = false;
			BeforeStartFile();
			CreateFileResult();
			FillSchemaInfo();
			DoStartFile(aAddInfo);
		}

		//
		// Дополнительные инструкции при начале генерации файла.
		// Вызывается в StartFileResult.
		protected virtual void BeforeStartFile()
		{
		}

		//
		// Дополнительные инструкции при начале генерации файла.
		// Вызывается в StartFileResult.
		protected virtual void DoStartFile(object aAddInfo)
		{
		}

		//
		//
		protected virtual void CreateFileResult()
		{
            // Each file created here is a MainFile and replaces the previous FileResult.
            FileResult = Result.AddFile(FileType.MainFile);
            FileResult.TypeCaption = FileTypeCaption;
			FileResult.Tags = FileTags;
		}

		//
		// Заполнить информацию о документе - схеме, по которой выполнялась проверка
		protected virtual void FillSchemaInfo()
		{
		}

		//
		public void EndFile(bool aIsCompleted)
		{
			// The hook runs even when no file has been started.
			DoBeforeEndFile();
			if (FileResult != null)
			{
				// Detaching the position provider stops the map from asking the writer for
				// positions once the file is done.
				FileResult.Map.PosProvider = null;
				FileResult.IsCompleted = aIsCompleted;
			}
		}

		//
		// Дополнительные инструкции при завершении генерации файла.
		// Вызывается в EndFile.
		protected virtual bool DoBeforeEndFile()
		{
			return true;
		}

		//
        // На самом деле - просто завершить формирование файла.
		public void FinalizeFileExport()
		{
			// Terminating and clearing fXml lets the next file open a new writer. FileResult is
			// kept, so AddError still targets this file until the next StartFileResult.
			if (fXml != null)
            {
                fXml.Terminate();
                fXml = null;
			}
			if (FileResult != null)
			{
				FileResult.Map.PosProvider = null;
			}
			DoFinalizeFileExport();
		}

		//
		//
		protected virtual void DoFinalizeFileExport()
		{
		}

		//
		//
		protected XmlFormer OpenXml(string aFileName, System.Text.Encoding aEncoding = null)
        {
			// The returned writer must be stored in fXml by the caller before the Write helpers or
			// ExportSubTagsByKprEngine are used. When a file is open, its name and map positions
			// are tied to this writer.
			XmlFormer lXml = XmlFormer.CreateForFileWriting(aFileName, aEncoding);
			if (FileResult != null)
			{	// На случай, что начали всего 1 файл
				FileResult.FileName = aFileName;
				FileResult.Map.PosProvider = lXml;
			}
			return lXml;
		}

		//
		//
        protected void ExportSubTagsByKprEngine(int aExportTemplateNum, params string[] aTagPaths)
        {
            // The cast selects the IEnumerable overload instead of calling this method again.
            ExportSubTagsByKprEngine(aExportTemplateNum, (IEnumerable<string>)aTagPaths);
        }

        protected void ExportSubTagsByKprEngine(int aExportTemplateNum, IEnumerable<string> aTagPaths)
        {
            // Passes this run's document, parameters, subjects, current file and writer to the
            // engine. KprCells goes as it stands, which is null until EnsureKprCellsLoaded has
            // run. The engine gets a stub progress block, so it reports nothing to fProgressBlock.
            Exporter.ExportSubTagParams lParams = new Exporter.ExportSubTagParams 
            {
                Doc = Doc,
                ExParams = ExportingParams,
                Sender = Sender,
                Subjects = Subjects,
                ForChecking = ForChecking,
                Folder = Folder,
                CellsStorage = KprCells,
                ExportTemplateNum = aExportTemplateNum,
                TagsToExport = aTagPaths.ToList(),
                ResFile = FileResult,
                Xml = fXml,
                ProgressBlock = ProgressManager.CreateStubProgressBlock(null)
            };

            Exporter.ExportSubTagsByKprEngine(lParams);
        }

		protected string GenerateFileIDForImns(string aPrefix)
		{
			// The ID is the prefix, the upper and lower tax office codes, the sender INN and KPP
			// joined, today's date as yyyyMMdd and a new GUID, so each call gives a different ID.
			string lID = aPrefix
				+ Subjects.Receiver.OverImns + "_" + Subjects.Receiver.ToImns + "_"
				+ Subjects.Sender.GetSenderInn() + Subjects.Sender.GetSenderKpp() + "_"
				+ DateTime.Today.ToString("yyyyMMdd", Stable.Culture) + "_" + Guid.NewGuid().ToString();
			
			return lID;
		}

		protected string GenerateFileNameForPfr(string aFormCode, Guid aFileGuid)
		{
			string lFileName = null;
			string lSenderNum = Doc.Stream.Sender.PfrNumber.XTrim();
			// The receiver's PFR code has its hyphens removed before use in the name.
			string lRecPfrCode = Doc.Stream.ReceiverCodeOfType(StateAgencyType.Pfr).Denull().Replace("-", "").Trim();
			//
			if (B2Validators.IsNewOrgPfrNumber(lSenderNum))
			{
				lFileName = "ПФР_" + lSenderNum + "_" + aFormCode + "_"
					+ DateTime.Today.ToString("yyyyMMdd") + "_" + aFileGuid.ToString() + ".xml";
			}
			else
			{
				lFileName = "ПФР_" + Doc.Stream.Sender.PfrNumber + "_" + lRecPfrCode + "_" + aFormCode + "_"
					+ DateTime.Today.ToString("yyyyMMdd") + "_" + aFileGuid.ToString() + ".xml";
			}
			return lFileName;
		}

		protected string GenerateFileNameForSfr(string aFormCode, Guid aFileGuid)
		{
			// Builds the same name as GenerateFileNameForPfr, with the СФР_ prefix instead.
			string lFileName = null;
			string lSenderNum = Doc.Stream.Sender.PfrNumber.XTrim();
			string lRecPfrCode = Doc.Stream.ReceiverCodeOfType(StateAgencyType.Pfr).Denull().Replace("-", "").Trim();
			//
			if (B2Validators.IsNewOrgPfrNumber(lSenderNum))
			{
				lFileName = "СФР_" + lSenderNum + "_" + aFormCode + "_"
					+ DateTime.Today.ToString("yyyyMMdd") + "_" + aFileGuid.ToString() + ".xml";
			}
			else
			{
				lFileName = "СФР_" + Doc.Stream.Sender.PfrNumber + "_" + lRecPfrCode + "_" + aFormCode + "_"
					+ DateTime.Today.ToString("yyyyMMdd") + "_" + aFileGuid.ToString() + ".xml";
			}
			return lFileName;
		}
		//
		//
		protected void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
		{
			// The error goes to the open file if there is one, otherwise to the document's common
			// list, and is dropped when neither exists.
			if (FileResult != null)
				FileResult.Errors.Add(aLevel, aMessage, "", aFlags);
			else if (Result != null)
				Result.CommonErrors.Add(aLevel, aMessage, "", aFlags);
		}
		#endregion

		//
		//
		#region Реакция на события "Решателя"
		//
		//
		void Pfr.Utils.IPfrSolvSubDocsChecker.OnSubDocsExceeded(
			SolvPower aPower, int aSubDocsLimit, int aProcessed, int aRemains)
		{
			// Adds an Error-level entry, not a critical one, and only raises the flag; the export
			// goes on unless subclass code checks fIsAbortedBySolver.
			string lMessage = SolvMessages.GetMessage_SubDocsLimitExceededOnExport(aPower, aSubDocsLimit, ForChecking, aRemains);
			Result.CommonErrors.Add(ErrorLevel.Error, lMessage, "", ErrorFlags.SolverRestriction);

			fIsAbortedBySolver = true;
		}
		#endregion

		//
		//
		#region Генерация файлов и замещающих файлов. Рутинные подготовки
		//
		//

		//
		//
		[Flags]
		protected enum EnWriteFio
		{
			/// <summary>
			/// The Required values are zero, so wfRRN equals 4 (only the patronymic is optional)
			/// and wfNNN equals 7.
			/// </summary>
			wfRRN = wzSurnameRequired | wzNameRequired | wzPatronymicNotRequired,			// Фамилия и имя обязательны
			wfNNN = wzSurnameNotRequired | wzNameNotRequired | wzPatronymicNotRequired,		// Все не обязательно

			// По-умолчанию - обязательно фамилия и имя. Для проверки только на количество символов
			wzSurnameRequired = 0, wzNameRequired = 0, wzPatronymicRequired = 0,
			wzSurnameNotRequired = 1, wzNameNotRequired = 2, wzPatronymicNotRequired = 4,

			/// <summary>
			/// Each mask isolates one field's bit when options are tested.
			/// </summary>
			zzzSurnameReqMask 		= wzSurnameNotRequired,
			zzzNameReqMask			= wzNameNotRequired,
			zzzPatronymicReqMask	= wzPatronymicNotRequired
		}

		//
		protected void WriteFioForImns(string aSurname, string aName, string aPatronymic,
			EnWriteFio aOptions = EnWriteFio.wfRRN)
		{
			WriteFioForImns(aSurname, aName, aPatronymic, "ФИО", aOptions);
		}

		protected void WriteFioForImns(string aSurname, string aName, string aPatronymic, string aNodeName,
			EnWriteFio aOptions = EnWriteFio.wfRRN)
		{
			// Traced with wfRRN (4): the surname and name tests give false, so those attributes
			// are written even when empty, while the patronymic test gives true, so it is written
			// only when non-empty. With wfNNN (7), every part is written only when non-empty.
			bool lSurnameRequired = (aOptions & EnWriteFio.zzzSurnameReqMask) == EnWriteFio.wzSurnameNotRequired;
			bool lNameRequired = (aOptions & EnWriteFio.wzNameNotRequired) == EnWriteFio.wzNameNotRequired;
			bool lPatronymicRequired = (aOptions & EnWriteFio.wzPatronymicNotRequired) == EnWriteFio.wzPatronymicNotRequired;
			fXml.OpenNode(aNodeName);
				if (!lSurnameRequired || aSurname.NotNullOrEmpty())
					fXml.AddAttribute("Фамилия", aSurname);
				if (!lNameRequired || aName.NotNullOrEmpty())
					fXml.AddAttribute("Имя", aName);
				if (!lPatronymicRequired || aPatronymic.NotNullOrEmpty())
					fXml.AddAttribute("Отчество", aPatronymic);
			fXml.CloseNode();
		}

		//
		protected void WriteFioForImns(ExchangeSubjects.FIO aFio, EnWriteFio aOptions = EnWriteFio.wfRRN)
		{
			WriteFioForImns(aFio.Surname, aFio.Name, aFio.Patronymic, aOptions);
		}

		//
		protected void WriteFioForImns(ExchangeSubjects.FIO aFio, string aNodeName, EnWriteFio aOptions = EnWriteFio.wfRRN)
		{
			WriteFioForImns(aFio.Surname, aFio.Name, aFio.Patronymic, aNodeName, aOptions);
		}

        //
        // Аналогичный метод для ПФР спецификой 5.01
        protected void WriteFioForPfr(string aSurname, string aName, string aPatronymic,
            EnWriteFio aOptions = EnWriteFio.wfRRN, string aOuterTagPrefix = null, string aInnerTagPrefix = null)
        {
            // Uses the same option tests as WriteFioForImns, but writes the parts as child
            // elements under an optionally prefixed ФИО node instead of as attributes.
            bool lSurnameRequired = (aOptions & EnWriteFio.zzzSurnameReqMask) == EnWriteFio.wzSurnameNotRequired;
            bool lNameRequired = (aOptions & EnWriteFio.zzzNameReqMask) == EnWriteFio.wzNameNotRequired;
            bool lPatronymicRequired = (aOptions & EnWriteFio.zzzPatronymicReqMask) == EnWriteFio.wzPatronymicNotRequired;
            fXml.OpenNode(aOuterTagPrefix, "ФИО");
            if (!lSurnameRequired || aSurname.NotNullOrEmpty())
                fXml.SimpleNode(aInnerTagPrefix, "Фамилия", aSurname);
            if (!lNameRequired || aName.NotNullOrEmpty())
                fXml.SimpleNode(aInnerTagPrefix, "Имя", aName);
            if (!lPatronymicRequired || aPatronymic.NotNullOrEmpty())
                fXml.SimpleNode(aInnerTagPrefix, "Отчество", aPatronymic);
            fXml.CloseNode();
        }

        //
        protected void WriteAddressForImns(ExchangeSubjects.Address aAddr, string aNodeName)
		{
			fXml.OpenNode(aNodeName);
			fXml.AddAttributeN("Индекс", aAddr.ZipCode);
			fXml.AddAttribute("КодРегион", aAddr.RegionCode);
			fXml.AddAttributeN("Район", aAddr.Area);
			fXml.AddAttributeN("Город", aAddr.City);
			fXml.AddAttributeN("НаселПункт", aAddr.Locality);
			fXml.AddAttributeN("Улица", aAddr.Street);
			fXml.AddAttributeN("Дом", aAddr.House);
			fXml.AddAttributeN("Корпус", aAddr.Building);
			fXml.AddAttributeN("Кварт", aAddr.Apartment);
			fXml.CloseNode();
		}

        #region Карта заполнения файла
        //
        //
        protected FileRangesMap<AffectedArea>.RangeKeeper OpenSubdocRange(long aSubDoc, string aVolume = "main")
		{
			// Needs an open FileResult. The range is recorded as belonging to one subdocument in
			// the given volume code.
			return FileResult.Map.OpenBalanced(AffectedArea.NewOnePfrSubDoc(aSubDoc, aVolume));
		}
        #endregion
    
        //
        //
		protected DateTime DateDoc()
		{
			// The date is taken in this order: the signing date; then the period end, if the
			// document is completed, signature imitation is on and the period has an end date;
			// otherwise today.
			if (Doc != null)
			{
				DateTime? lResult = Doc.SignDate;
				//
				if (lResult.HasValue)
				{
					return Doc.SignDate.Value;
				}
				//
				if (Doc.Status == EnDocStatus.Completed && ExportingParams != null && ExportingParams.ImitateSignaturesIfAbsent && Doc.Period != null)
				{
					DateTime? lDocEndDate = Doc.Period.EndDate;
					if (lDocEndDate.HasValue)
					{
						return lDocEndDate.Value;
					}
				}
			}
			return DateTime.Today;
		}

		//
		//
		protected static string ToYMD(DateTime aValue)
		{
			return aValue.ToString("yyyy-MM-dd", Stable.Culture);
		}
		
		//
		//
		protected static string ToYMD(DateTime? aValue)
		{
			if (aValue.HasValue)
				return aValue.Value.ToString("yyyy-MM-dd", Stable.Culture);
			// A missing date gives null.
			return null;
		}
		#endregion
	}
}
