/*
 * Runs one kind of report check over a document and writes its findings into an external
 * verification result. Either CheckDocument overload stores the document, report ID, data source
 * and result, then IntCheckDocument resets per-run state, loads volume info and calls the
 * subclass's DoChecking. Subclasses report problems in two ways: through AddError, which tags each
 * error with the sub-document and person set by SetCurentSubDoc, and through AddStdError,
 * AddStdErrorSum and the Check* helpers, which hold template errors in fUnsortedStdErrors. After
 * DoChecking, whether it ends normally or through one of the three caught check exceptions,
 * PostAddingStdErrors numbers the held errors by tab and appends them, and PfrErrors.PostAdding
 * runs last. Comparisons with the person dictionary load the person record lazily, once per
 * sub-document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Interface.Verify;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check
{
	/// <summary>
	/// Subclasses supply DoChecking and may override LoadVolumesInfo and GetMoneyTolerance;
	/// everything else is the shared reporting and comparison toolkit.
	/// </summary>
	internal abstract class PfrCheckBase : IPfrDocChecker
	{
		/// <summary>
		/// fResult is readonly, so this returns the same PfrCheckResult instance for the object's
		/// whole lifetime.
		/// </summary>
		public PfrCheckResult Result { get { return fResult; } }

		public IB2VerifyProcessResult VerResult { get { return fVerResult; } }

		// после вызова этого метода фактический результат проверки доступен из свойства Result
		public void CheckDocument(DocSlot aDoc, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock)
		{
			// This overload has no report ID, so the source is DataBase and EnsureKprPartLoaded
			// reads cells from the stored document.
			fDoc=aDoc;
			fReportID=Guid.Empty;
			fSourceOfDocument=EnDocDataSource.DataBase;
			// The cast requires the concrete B2VerProcessResult type; any other implementation
			// throws InvalidCastException before checking starts.
			fVerResult=(B2VerProcessResult)aResult; //внешний результат проверки, куда мы добавляем ошибки и прочее
			// Passed by ref so the helper can supply the block that is then stored and used for
			// the rest of the run.
			ProgressManager.EnsureProgressPresent(ref aProgressBlock);
			fProgressBlock=aProgressBlock;
			IntCheckDocument();
		}

		public void CheckDocument(DocSlot aDoc, Guid aReportID, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock)
		{
			fDoc=aDoc;
			fReportID=aReportID;
			// A non-empty report ID switches the cell source to editor memory; Guid.Empty gives
			// the same DataBase behaviour as the first overload.
			fSourceOfDocument=aReportID.NotEmpty()?EnDocDataSource.EditorMemory : EnDocDataSource.DataBase;
			fVerResult=(B2VerProcessResult)aResult; //внешний результат проверки, куда мы добавляем ошибки и прочее
			ProgressManager.EnsureProgressPresent(ref aProgressBlock);
			fProgressBlock=aProgressBlock;
			IntCheckDocument();
		}

		/// <summary>
		/// The order matters: context and per-run state first, then volumes and checking, then the
		/// flushes, which must run after every handled outcome.
		/// </summary>
		protected void IntCheckDocument()
		{
			fDocContext=PfrDocContextProvider.GetDocContext(fDoc);
			fDocContext.InvalidateCache(); //на случай, если проверка запускается повторно из редактора - инфо о томах могло измениться
			// The same checker object can run again, so leftover buffered errors and the previous
			// sub-document or person would otherwise leak into this run.
			fUnsortedStdErrors.Clear();
			fCurrSubDocID=0;
			fCurrPersonID=Guid.Empty;
			fCurrPersonFio=null;
			fCurrPerson=null;
			fIsPersonLoaded=false;
			// Read once per run; CheckMoney_NeedEqual uses this cached value unless the caller
			// passes its own tolerance.
			fMoneyTolerance=GetMoneyTolerance();
			try
			{
				LoadVolumesInfo(); //загрузили основную инф-ю о томах
				DoChecking(); //запущен собственно процесс проверки конкретного вида отчетности
			}
			catch(PfrCheckCriticalErrorException ee)
			{
				IntRegisterCriticalError(ee.Message);
			}
			catch(PfrCheckFatalErrorException ee)
			{
				IntRegisterFatalError(ee.Message);
			}
			catch(PfrCheckUserBreakException) //можно вспомнить FrmFakeModal.IsBreakPressed
			{
				IntRegisterUserBreak();
			}
			// Runs after the handled exceptions as well, so errors held before an abort still
			// reach the result.
			PostAddingStdErrors();
			fVerResult.PfrErrors.PostAdding(); //нельзя не вызвать, иначе вообще фигня получится в проверках ЭТП/одного окна/прочих
			fProgressBlock=null; //вообще явно не нужно, просто для явности подчеркнём окончание жизни объекта прогресса
		}

		protected abstract void DoChecking();

		/// <summary>
		/// The default loads only the "main" volume ID; it depends on fDocContext, which
		/// IntCheckDocument sets just before.
		/// </summary>
		protected virtual void LoadVolumesInfo()
		{
			fMainVolumeID=fDocContext.FindVolumeByCode("main");
		}

		/// <summary>
		/// Later AddError calls carry this sub-document ID and these name fields. The cached person
		/// is cleared so that NeedPersonInfo reloads it for the new person.
		/// </summary>
		protected void SetCurentSubDoc(Int64 aSubDocID, Guid aPersonID, ISDPersonFioSource aPersonFio)
		{
			fCurrSubDocID=aSubDocID;
			fCurrPersonID=aPersonID;
			fCurrPersonFio=aPersonFio;
			fCurrPerson=null;
			fIsPersonLoaded=false;
		}

		/// <summary>
		/// After this, AddError records document-level errors with sub-document 0 and no person
		/// fields.
		/// </summary>
		protected void UnsetCurrentSubDoc()
		{
			fCurrSubDocID=0;
			fCurrPersonID=Guid.Empty;
			fCurrPersonFio=null;
			fCurrPerson=null;
			fIsPersonLoaded=false;
		}

		/// <summary>
		/// Loads at most once per current sub-document. When there is no sub-document or the person
		/// ID is empty, fCurrPerson stays null and every CheckPfrDict_* method returns true without
		/// comparing.
		/// </summary>
		protected void NeedPersonInfo()
		{
			if(fIsPersonLoaded)
			{
				return;
			}
			if((fCurrSubDocID==0)||(fCurrPersonID.IsEmpty()))
			{
				return;
			}
			// The flag is set even if the load yields null, so a missing record is not queried
			// again for this sub-document.
			fCurrPerson=TrPfrPerson.LoadRecord(fCurrPersonID, true, true);
			fIsPersonLoaded=true;
		}

		/// <summary>
		/// One row of a sub-document table as produced by ToSubDocs.
		/// </summary>
		protected class TSubDoc
		{
			public Int64 ID;
			public Guid PersonID;
			public PfrSubDocType SubDocType;
		}

		/// <summary>
		/// Math.Round without a mode uses banker's rounding: 2.345 becomes 2.34 and 2.355 becomes
		/// 2.36.
		/// </summary>
		protected static decimal RoundToCents(decimal aValue)
		{
			return Math.Round(aValue, 2);
		}

		/// <summary>
		/// Also banker's rounding: 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		protected static decimal RoundToRoubles(decimal aValue)
		{
			return Math.Round(aValue, 0);
		}

		/// <summary>
		/// Loads the cell storage once; later calls do nothing. Editor memory is used only when the
		/// source is EditorMemory and a report ID is set. PrepareAffectedKey converts to database
		/// indexes only once fKpr exists.
		/// </summary>
		protected void EnsureKprPartLoaded()
		{
			if(fKpr==null)
			{
				if((fSourceOfDocument==EnDocDataSource.EditorMemory)&&(fReportID.NotEmpty()))
				{
					fKpr=StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum, true);
				}
				else
				{
					fKpr=RoCellsStorage.LoadFromDoc(fDoc);
				}
			}
		}

		// возможность различным проверкам переопределить допуск для сравнения денег. Иментся в виду, что возвращаемое значение кешируется для всей проверки
		protected virtual decimal GetMoneyTolerance()
		{
			// With 0.014, 100.00 and 100.01 count as equal but 100.00 and 100.02 do not. The field
			// initializer uses the same value but is overwritten from here on each run.
			return 0.014m;
		}

		/// <summary>
		/// This is an iterator, so the column lookups and row reads happen only when the caller
		/// enumerates the result, not at the call itself. It expects the ID, PersonID and
		/// SubdocType columns.
		/// </summary>
		protected static IEnumerable<TSubDoc> ToSubDocs(OiDataTable aTable)
		{
			OiDataColumn lColID=aTable.FindColumn("ID");
			OiDataColumn lColPersonID=aTable.FindColumn("PersonID");
			OiDataColumn lColSubDocType=aTable.FindColumn("SubdocType");
			foreach(OiDataRow lRow in aTable.Rows)
			{
				TSubDoc lValue=new TSubDoc();
				lValue.ID=lRow.GetInt64(lColID);
				lValue.PersonID=lRow.GetGuid(lColPersonID);
				lValue.SubDocType=(PfrSubDocType)lRow.GetInt32(lColSubDocType);
				yield return lValue;
			}
		}

		/// <summary>
		/// Dismissal info builds up across AddPersonsDismissInfo calls until it is cleared here.
		/// </summary>
		protected void ClearPersonsDismissInfo()
		{
			fPersonsDismissInfo.Clear();
		}

		/// <summary>
		/// Can be called for several volume codes; each call merges its rows into the shared
		/// dictionary. A null table adds nothing.
		/// </summary>
		protected void AddPersonsDismissInfo(string aVolumeCode)
		{
			int lVolID=fDocContext.FindVolumeByCode(aVolumeCode);
			OiDataTable lTable=WcfPfrDocQueries.GetPersonsDismissInfo_Solo(fDocContext.DbName, lVolID);
			if(lTable!=null)
			{
				OiDataColumn lColID=lTable.FindColumn("ID");
				OiDataColumn lColDate=lTable.FindColumn("DismissDate");
				foreach(OiDataRow lRow in lTable.Rows)
				{
					Guid lPersonID=lRow.GetGuid(lColID);
					DateTime? lDismissDate=lRow.GetNuDateTime(lColDate);
					// Rows with an empty person ID or no dismissal date are skipped, so a stored
					// entry always has a date.
					if(lPersonID.NotEmpty()&&(lDismissDate.HasValue))
					{
						fPersonsDismissInfo.Enrich(lPersonID, new TPersonDismissInfo{PersonID=lPersonID, DismissDate=lDismissDate});
					}
				}
			}
		}

		/// <summary>
		/// When the lookup yields no record for the person, the result is null.
		/// </summary>
		protected DateTime? GetPersonDismissDate(Guid aPersonID)
		{
			TPersonDismissInfo lInfo=fPersonsDismissInfo.GetValueDef(aPersonID);
			return(lInfo!=null)?lInfo.DismissDate:null;
		}

		private readonly Dictionary<Guid, TPersonDismissInfo> fPersonsDismissInfo=new Dictionary<Guid, TPersonDismissInfo>();

		protected class TPersonDismissInfo
		{
			public Guid PersonID;
			public DateTime? DismissDate;
		}

		//как результаты в нужном формате добавляются - лучше и так и прикинуть, потому что не так всё цельно и логично получилось
		protected void IntAddPfrError(Int64 aSubDocID, ErrorLevel aLevel, string aMessage,
			  string aPlace, string aOfficialCode,
			  string aPersonSurname, string aPersonName, string aPersonPatronymic, string aPersonSnils, string aPersonInn)
		{
			// PFR errors go straight into the external list without buffering; with no result
			// object the call is silently ignored.
			if(fVerResult == null) return;
			fVerResult.PfrErrors.Add(new B2PfrError{
				SubDocID = aSubDocID
				,Level = aLevel
				,Message = aMessage
				,Place = aPlace
				,OfficialCode = aOfficialCode
				,PersonSurname = aPersonSurname
				,PersonName = aPersonName
				,PersonPatronymic = aPersonPatronymic
				,PersonSnils = aPersonSnils
				,PersonInn = aPersonInn
			});
		}

		/// <summary>
		/// Person fields come from fCurrPersonFio, so errors raised between SetCurentSubDoc and
		/// UnsetCurrentSubDoc carry that person's name, SNILS and INN.
		/// </summary>
		protected void AddError(ErrorLevel aLevel, string aMessage, string aPlace=null, string aCode=null)
		{
			//сотрудника во многих проверках будем задавать сразу объетком - чтобы в другую процедуру поменьше параметров передлывать
			//но сделать можно элементарно и не так - если нужно
			string lPersonSurname=null;
			string lPersonName=null;
			string lPersonPatronymic=null;
			string lPersonSnils=null;
			string lPersonInn=null;
			if(fCurrPersonFio!=null)
			{
				lPersonSurname=fCurrPersonFio.PersonSurname;
				lPersonName=fCurrPersonFio.PersonName;
				lPersonPatronymic=fCurrPersonFio.PersonPatronymic;
				lPersonSnils=fCurrPersonFio.PersonSnils;
				lPersonInn=fCurrPersonFio.PersonInn;
			}
			IntAddPfrError(fCurrSubDocID, aLevel, aMessage, aPlace, aCode, lPersonSurname, lPersonName, lPersonPatronymic, lPersonSnils, lPersonInn);
		}

		/// <summary>
		/// The aSign value stored here is provisional; PostAddingStdErrors overwrites it with a
		/// per-tab number.
		/// </summary>
		protected void IntAddStdErrorToUnsortedBuffer(string aCode, string aErrorType, string aCondition,
			string aJust, string aLeft, string aOp, string aRight, string aDiff,
			string aTab, string aSheet, string aRow, int aSign, string aCellsList, int aSheetNum, int aRowNum,
			ErrorLevelEnum aErrorLevel
		)
		{
			if(fVerResult == null) return;
			fUnsortedStdErrors.Add(new B2TemplateError(aCode, aErrorType, aCondition,
				aJust, aLeft, aOp, aRight, aDiff,
				aTab, aSheet, aRow, aSign, aCellsList, aSheetNum, aRowNum,
				null, null, null, aErrorLevel)
			);
		}

		/// <summary>
		/// Bypasses the buffer, so the error is added immediately with sign 0 and no cell list.
		/// </summary>
		protected void IntReallyAddStdError(string aCode, string aErrorType, string aCondition,
			string aJust, string aLeft, string aOp, string aRight, string aDiff,
			string aTab, string aSheet, string aRow, ErrorLevelEnum aErrorLevel)
		{
			if(fVerResult == null) return;
			fVerResult.TemplateErrors.Add(new B2TemplateError(aCode, aErrorType, aCondition,
				aJust, aLeft, aOp, aRight, aDiff,
				aTab, aSheet, aRow, 0, null, 0, 0, null, null, null, aErrorLevel)
			);
		}

		/// <summary>
		/// aSection becomes the Tab, which PostAddingStdErrors uses as the grouping key. Critical
		/// and CritIgnored both map to the Error level and differ only in the type text; a level
		/// outside these five keeps a null type and Unknown.
		/// </summary>
		protected void AddStdError(String aSection, ErrorLevel aLevel, String aMessage,
			string aSheet=null, string aRow=null, string aCode=null,
			string aLeft=null, string aOp=null, string aRight=null,
			string aDiff=null, string aAffectedCells=null, int aSheetNum=0, int aRowNum=0)
		{
			//специальные значения, как-то не очень всё элегантно
			string lErrorType=null;
			ErrorLevelEnum lErrorLevel=ErrorLevelEnum.Unknown;
			switch(aLevel)
			{
				case ErrorLevel.None:
					lErrorType=null;
					lErrorLevel=ErrorLevelEnum.Message;
					break;
				case ErrorLevel.Warning:
					lErrorType="Предупреждение";
					lErrorLevel=ErrorLevelEnum.Warning;
					break;
				case ErrorLevel.Error:
					lErrorType="Ошибка";
					lErrorLevel=ErrorLevelEnum.Error;
					break;
				case ErrorLevel.Critical:
					lErrorType="Критическая ошибка";
					lErrorLevel=ErrorLevelEnum.Error;
					break;
				case ErrorLevel.CritIgnored:
					lErrorType="[Критическая ошибка]";
					lErrorLevel=ErrorLevelEnum.Error;
					break;
			}
			IntAddStdErrorToUnsortedBuffer(aCode, lErrorType, aMessage,
				null, aLeft, aOp, aRight, aDiff,
				aSection, aSheet, aRow, 0, aAffectedCells, aSheetNum, aRowNum,
				lErrorLevel);
		}

		protected void AddStdErrorSum(String aSection,
			ErrorLevel aLevel, String aMessage,
			string aSheet=null, string aRow=null, string aCode=null,
			decimal? aLeft=null, string aOp=null, decimal? aRight=null,
			string aAffectedCells=null, int aSheetNum=0, int aRowNum=0)
		{
			string lErrorType=null;
			ErrorLevelEnum lErrorLevel=ErrorLevelEnum.Unknown;
			switch(aLevel)
			{
				case ErrorLevel.None:
					lErrorType=null;
					lErrorLevel=ErrorLevelEnum.Message;
					break;
				case ErrorLevel.Warning:
					lErrorType="Предупреждение";
					lErrorLevel=ErrorLevelEnum.Warning;
					break;
				case ErrorLevel.Error:
					lErrorType="Ошибка";
					lErrorLevel=ErrorLevelEnum.Error;
					break;
				case ErrorLevel.Critical:
					lErrorType="Критическая ошибка";
					lErrorLevel=ErrorLevelEnum.Error;
					break;
				case ErrorLevel.CritIgnored:
					lErrorType="[Критическая ошибка]";
					lErrorLevel=ErrorLevelEnum.Error;
					break;
			}
			// Both values give their absolute difference (150.50 and 100 give "50.50"); a single
			// value gives its absolute value. A missing side is written as an empty string by
			// Nullable.ToString.
			string lDiff=null;
			if(aLeft.HasValue||aRight.HasValue)
			{
				if(aLeft.HasValue&&aRight.HasValue)
				{
					decimal lDiffVal=Math.Abs(aLeft.Value-aRight.Value);
					lDiff=lDiffVal.ToString();
				}
				else if(aLeft.HasValue)
				{
					decimal lDiffVal=Math.Abs(aLeft.Value);
					lDiff=lDiffVal.ToString();
				}
				else
				{
					lDiff=Math.Abs(aRight.Value).ToString();
				}
			}
			IntAddStdErrorToUnsortedBuffer(aCode, lErrorType, aMessage,
				null, aLeft.ToString(), aOp, aRight.ToString(), lDiff,
				aSection, aSheet, aRow, 0, aAffectedCells, aSheetNum, aRowNum,
				lErrorLevel);
		}

		//add the result to list in B2VerifyResult
		protected void PostAddingStdErrors()
		{
			Dictionary<string, int> lDictTabs=new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
			// Numbering continues after the largest Sign already in the result, so groups from
			// earlier checks sharing the same result keep their numbers.
			int lCurrNumTab=((fVerResult.TemplateErrors.Count>0)?(from x in fVerResult.TemplateErrors select x.Sign).Max():0);
			// Tabs are matched case-insensitively after Denull. With an existing maximum of 2 and
			// held tabs A, B, a (in that order), they get signs 3, 4 and 3.
			foreach(B2TemplateError lCol in fUnsortedStdErrors)
			{
				string lTab=Stuff.Denull(lCol.Tab);
				int lCurrSignNumber=lDictTabs.GetValueDef(lTab);
				// Zero marks an unseen tab; every assigned number is the previous maximum plus at
				// least one.
				if(lCurrSignNumber==0)
				{
					lCurrNumTab+=1;
					lCurrSignNumber=lCurrNumTab;
					lDictTabs.Add(lTab, lCurrSignNumber);
				}
				lCol.Sign=lCurrSignNumber;
			}
			// For the example above the output order is A, a, B: all of a tab's errors together,
			// in the order they were raised.
			List<B2TemplateError> lSortedErrors=fUnsortedStdErrors.OrderBy(x => x.Sign).ToList(); //stable sort algorithm does not break order for equal values
			foreach(B2TemplateError lError in lSortedErrors)
			{
				fVerResult.TemplateErrors.Add(lError);
			}
			// Clearing prevents a second call from appending the same errors again.
			fUnsortedStdErrors.Clear();
		}

		/// <summary>
		/// Sets both the message and the result code; processing after the catch still flushes the
		/// buffered errors.
		/// </summary>
		protected void IntRegisterFatalError(string aMessage)
		{
			//здесь по идее можно было бы вычислять своё собственное фатальное исключение, которые пробрасывается "наружу".
			//А можно обойтись без этого.
			if(fVerResult == null) return;
			fVerResult.FatalError=aMessage;
			fVerResult.Rez=B2VerifyProcessResultEnum.RcFatalError;
		}

		/// <summary>
		/// Added directly rather than buffered, so it lands in TemplateErrors ahead of the errors
		/// PostAddingStdErrors flushes afterwards.
		/// </summary>
		protected void IntRegisterCriticalError(string aMessage)
		{
			if(fVerResult == null) return;
			IntReallyAddStdError(null, "Критическая ошибка", aMessage, null, null, null, null, null, null, null, null,
				ErrorLevelEnum.Error);
		}

		protected void IntRegisterUserBreak()
		{
			if(fVerResult == null) return;
			fVerResult.Rez=B2VerifyProcessResultEnum.RcCancel;
		}

		/// <summary>
		/// Returns the exception instead of throwing, so callers write "throw CriticalError(...)"
		/// and the compiler sees that control ends there.
		/// </summary>
		protected PfrCheckCriticalErrorException CriticalError(string aMessage)
		{
			return new PfrCheckCriticalErrorException(aMessage);
		}

		protected PfrCheckUserBreakException UserBreak()
		{
			return new PfrCheckUserBreakException();
		}

		//внутренний результат проверки, который строится из результатов проверки отдельных листов (и тут дополняется ошибками ""группового" характера)
		protected readonly PfrCheckResult fResult=new PfrCheckResult();

		protected readonly List<B2TemplateError> fUnsortedStdErrors=new List<B2TemplateError>();
		protected EnDocDataSource fSourceOfDocument=EnDocDataSource.DataBase;
		protected decimal fMoneyTolerance=0.014m;

		protected PfrCheckBase()
		{
		}

		/// <summary>
		/// None matches no branch in CheckMoney_Compare, which then returns false without reporting
		/// whenever either value is present.
		/// </summary>
		protected enum EnCompareCriteria
		{
			None=0,
			LessThan,
			LessOrEqual,
			GreatOrEqual,
			GreatThan
		}

		/// <summary>
		/// AllRequired is 3: surname and name are required, and the patronymic is required as well.
		/// zzzReqMask isolates the requirement bits.
		/// </summary>
		[Flags] protected enum EnFioCheck
		{
			None=0x0000,
			SurnameAndNameRequired=0x0001,
			SurnameOrNameRequired=0x0002,
			AllRequired=EnFioCheck.SurnameAndNameRequired|EnFioCheck.SurnameOrNameRequired,
			zzzReqMask=0x000F,
		}

		/// <summary>
		/// None and InnNotRequired are both 0. Setting both bits (3) matches neither case in
		/// CheckInn, so a missing INN is then not reported.
		/// </summary>
		[Flags] protected enum EnInnCheck
		{
			None=0x0000,
			InnNotRequired=0,
			InnRequired=0x0001,
			InnRequiredWarning=0x0002,
			zzzReqMask=0x000F,
		}

		/// <summary>
		/// Required is the zero default; only low-nibble value 1 disables the requirement.
		/// SnilsIsPacked lies outside the mask, so SnilsIsPacked alone means "required, packed
		/// format".
		/// </summary>
		[Flags] protected enum EnSnilsCheck
		{
			None=0x0000,
			SnilsRequired=0,
			SnilsNotRequired=0x0001,
			SnilsIsPacked=0x0010,
			zzzReqMask=0x000F,
		}

		protected long fCurrSubDocID { get; set; }
		protected Guid fCurrPersonID { get; set; }
		protected ISDPersonFioSource fCurrPersonFio { get; set; }

		protected B2VerProcessResult fVerResult;
		protected PfrDocContext fDocContext;
		protected DocSlot fDoc;
		protected Guid fReportID;
		protected IKprCellsStorage fKpr;

		protected IProgressBlock fProgressBlock;

		/// <summary>
		/// Private so that only SetCurentSubDoc, UnsetCurrentSubDoc and IntCheckDocument can
		/// invalidate the lazy person cache.
		/// </summary>
		bool fIsPersonLoaded;

		protected string fMainDbName;
		protected int fMainVolumeID;
		protected int fDocYear;
		protected int fDocMonth;
		protected DateTime fDocBeg;
		protected DateTime fDocEnd;
		protected DateTime fActualDate;
		protected int fActualYear;
		protected int fActualMonth;
		protected DateTime fActualBeg;
		protected DateTime fActualEnd;
		protected PfrCorrType fCorrType;
		protected int fCorrYear;
		protected int fCorrMonth;


		//============================ Обёртки различного рода
		protected void CheckFio(string aSurname, string aName, string aPatronymic, EnFioCheck aOptions)
		{
			// For example, SurnameOrNameRequired with an empty surname and the name "Иван" reports
			// nothing, while SurnameAndNameRequired reports the missing surname.
			switch(aOptions&EnFioCheck.zzzReqMask)
			{
				case EnFioCheck.SurnameAndNameRequired:
				case EnFioCheck.AllRequired:
					if(aSurname.IsNullOrWhiteSpace())
						AddError(ErrorLevel.Error, "Не указана фамилия.");
					if(aName.IsNullOrWhiteSpace())
						AddError(ErrorLevel.Error, "Не указано имя.");
					break;
				case EnFioCheck.SurnameOrNameRequired:
					if(aSurname.IsNullOrWhiteSpace()&&aName.IsNullOrWhiteSpace())
						AddError(ErrorLevel.Error, "Должно быть указано хотя бы одно: фамилия или имя.");
					break;
			}
			// Only the full value 3 adds the patronymic requirement on top of the surname and name
			// checks above.
			if((aOptions&EnFioCheck.zzzReqMask)==EnFioCheck.AllRequired)
			{
				if(aPatronymic.IsNullOrWhiteSpace())
					AddError(ErrorLevel.Error, "Не указано отчество.");
			}
		}

		protected void CheckInn(string aInn, EnInnCheck aOptions)
		{
			if(aInn.IsNullOrWhiteSpace())
			{
				// The switch masks the options, so any extra high bits do not change which case
				// matches.
				switch(aOptions&EnInnCheck.zzzReqMask)
				{
					case EnInnCheck.InnRequired:
						AddError(ErrorLevel.Error, "Не указан ИНН.");
						break;
					case EnInnCheck.InnRequiredWarning:
						AddError(ErrorLevel.Warning, "Не указан ИНН.");
						break;
				}
				//иначе EnInnCheck.InnNotRequired - не проверяется, можно вообще по идее ничего не делать
			}
			else
			{
				// Trimming affects only the validated copy; validation uses the private-person INN
				// rules and reports the validator's own message.
				aInn=aInn.XTrim(); //чтобы не дел себе этого в вызывающей процедуре, указываем, что результат должен быть "очищен"
				string lErrMess;
				if(!B2Validators.ValidateInn(aInn, out lErrMess, B2Validators.InnType.PrivatePerson))
				{
					AddError(ErrorLevel.Error, lErrMess);
				}
			}
		}

		protected void CheckSnils(string aSnils, EnSnilsCheck aOptions)
		{
			if(aSnils.IsNullOrWhiteSpace())
			{
				// An empty value is an error for every requirement setting except exactly
				// SnilsNotRequired; the packed flag is ignored here by the mask.
				if((aOptions&EnSnilsCheck.zzzReqMask)!=EnSnilsCheck.SnilsNotRequired)
				{
					AddError(ErrorLevel.Error, "Не указан СНИЛС.");
				}
				//иначе EnSnilsCheck.SnilsNotRequired - не проверяется, можно вообще по идее ничего не делать
			}
			else
			{
				aSnils=aSnils.XTrim(); //чтобы не дел себе этого в вызывающей процедуре, указываем, что результат должен быть "очищен"
				string lErrMess;
				// The packed flag from the options selects the SNILS format the validator expects.
				if(!B2Validators.ValidateSnils(aSnils, out lErrMess,
					(aOptions&EnSnilsCheck.SnilsIsPacked)==EnSnilsCheck.SnilsIsPacked, null, false, true))
				{
					AddError(ErrorLevel.Error, lErrMess);
				}
			}
		}

		/// <summary>
		/// Does nothing without a document; otherwise the validator's message is reported under a
		/// fixed section of the template errors.
		/// </summary>
		protected void CheckForPfrAttributes()
		{
			if(fDoc==null)
			{
				return;
			}
			string lErrMess;
			if(!PfrUtils.CheckAccStreamForPfrAttributes(fDoc.Stream, out lErrMess))
			{
				AddStdError("Сведения о налогоплательщике", ErrorLevel.Error, lErrMess);
			}
		}

		protected HashSet<string> fSnilsesMet;
		protected HashSet<string> fInnsMet;

		/// <summary>
		/// Must be called before any CheckInnForUniquity or CheckSnilsForUniquity call, since those
		/// use these sets directly; calling it again starts a fresh scope.
		/// </summary>
		protected void InitInnSnilsUniqueChecking()
		{
			fInnsMet=new HashSet<string>();
			fSnilsesMet=new HashSet<string>();
		}

		/// <summary>
		/// Returns false only for a repeat, which is reported; the first occurrence is recorded and
		/// blank values are skipped. The set compares exactly, so "123" and "123 " are distinct.
		/// </summary>
		protected bool CheckInnForUniquity(string aInn, ErrorLevel aErrorLevel=ErrorLevel.Error)
		{
			if(!aInn.IsNullOrWhiteSpace())
			{
				if(fInnsMet.Contains(aInn))
				{
					AddError(aErrorLevel, "ИНН "+aInn+" уже присутствует в списке сведений.");
					return false;
				}
				fInnsMet.Add(aInn);
			}
			return true;
		}

		protected bool CheckSnilsForUniquity(string aSnils, ErrorLevel aErrorLevel=ErrorLevel.Error)
		{
			if(!aSnils.IsNullOrWhiteSpace())
			{
				if(fSnilsesMet.Contains(aSnils))
				{
					AddError(aErrorLevel, "СНИЛС "+aSnils+" уже присутствует в списке сведений.");
					return false;
				}
				fSnilsesMet.Add(aSnils);
			}
			return true;
		}

		/// <summary>
		/// The compound key shares the SNILS set: "123" with key "A" is stored as "123_A" and does
		/// not clash with a plain "123" or with "123_B".
		/// </summary>
		protected bool CheckSnilsForUniquity(string aSnils, string aAdditionalKey, ErrorLevel aErrorLevel=ErrorLevel.Error)
		{
			//возможно, например, в СВ в одном файле в двух разных по смыслу разделах встречаются одинаковые СНИЛСы.
			if(!aSnils.IsNullOrWhiteSpace())
			{
				string lCompoundKey=aSnils+"_"+aAdditionalKey;
				if(fSnilsesMet.Contains(lCompoundKey))
				{
					AddError(aErrorLevel, "СНИЛС "+aSnils+" уже присутствует в списке в данном типе сведений.");
					return false;
				}
				fSnilsesMet.Add(lCompoundKey);
			}
			return true;
		}


		/// <summary>
		/// Surname, name and patronymic are compared case-insensitively in the current culture; any
		/// mismatch gives one warning showing both full names.
		/// </summary>
		protected bool CheckPfrDict_Fio(string aSurname, string aName, string aPatronymic)
		{
			NeedPersonInfo();
			if(fCurrPerson==null)
			{
				return true;
			}
			if(TextualEq(aSurname, fCurrPerson.Surname) && TextualEq(aName, fCurrPerson.Name)
				&& TextualEq(aPatronymic, fCurrPerson.Patronymic))
			{
				return true;
			}
			ReportPfrDictMismatch("ФИО", Stuff.Fio(aSurname, aName, aPatronymic),
				Stuff.Fio(fCurrPerson.Surname, fCurrPerson.Name, fCurrPerson.Patronymic));
			return false;
		}

		protected bool CheckPfrDict_Inn(string aValue)
		{
			NeedPersonInfo();
			if(fCurrPerson==null)
			{
				return true;
			}
			if(aValue.AreEqual(fCurrPerson.Inn))
			{
				return true;
			}
			ReportPfrDictMismatch("ИНН", aValue, fCurrPerson.Inn);
			return false;
		}

		protected bool CheckPfrDict_Snils(string aValue)
		{
			NeedPersonInfo();
			if(fCurrPerson==null)
			{
				return true;
			}
			if(aValue.AreEqual(fCurrPerson.Snils))
			{
				return true;
			}
			ReportPfrDictMismatch("СНИЛС", aValue, fCurrPerson.Snils);
			return false;
		}

		protected bool CheckPfrDict_Passport(int? aCertType, string aSeries, string aNumber)
		{
			// Spaces inside series and number are removed before joining: "45 06" and "123456"
			// become "4506 123456", matching how the dictionary value is built below.
			return CheckPfrDict_Passport(aCertType, aSeries.DeleteChar(' ').Combine(" ", aNumber.DeleteChar(' ')));
		}

		protected bool CheckPfrDict_Passport(int? aCertType, string aSeriesNumber)
		{
			NeedPersonInfo();
			if(fCurrPerson==null)
			{
				return true;
			}
			// The document value is trimmed and, when it has several tokens, rebuilt as the first
			// token plus the rest joined by a single space, so spacing variants can match the
			// dictionary form.
			aSeriesNumber=aSeriesNumber.XTrim();
			if(aSeriesNumber.NotNullOrEmpty())
			{
				int lCnt=aSeriesNumber.TokensCount(' ');
				if(lCnt>1)
				{
					string lFirst;
					string lRest;
					aSeriesNumber.SplitTwoTokens(' ', out lFirst, out lRest, true);
					if(lFirst.NotNullOrEmpty())
					{
						lFirst=lFirst.DeleteChar(' '); //если в совсем кратком формате(без разделителей) то поможем ему разрулиться в длинный (через чертовы пробелы)
						aSeriesNumber=lFirst.Combine(" ", lRest);
					}
				}
			}
			// Both type and series/number must match; two null types compare equal under lifted
			// equality, so a person with no passport matches an empty document entry.
			int? lPassportType=fCurrPerson.Passport?.PassportTypeId;
			string lPassportNumberInDict=fCurrPerson.Passport!=null?fCurrPerson.Passport.Series.DeleteChar(' ').Combine(" ", fCurrPerson.Passport.Number.DeleteChar(' ')):null;
			if((aCertType==lPassportType)&&(aSeriesNumber.AreEqual(lPassportNumberInDict)))
			{
				return true;
			}
			string lDocPasstxt=PassportTextForReport(aCertType, aSeriesNumber, "в документе не заполнены");
			string lDictPasstxt=PassportTextForReport(lPassportType, lPassportNumberInDict, "в справочнике не заполнены");
			AddError(ErrorLevel.Warning, "Паспортные данные из документа (" +lDocPasstxt +") не совпадают со сведениями из справочника сотрудников ("
				+lDictPasstxt +") (не является препятствием для сдачи отчетности).");
			return false;
		}

		/// <summary>
		/// Chooses one of four texts: both parts missing gives the placeholder, a missing type or a
		/// missing series/number is spelled out, otherwise type name plus series/number.
		/// </summary>
		private string PassportTextForReport(int? aCertType, string aSeriesNumber, string dEmptyString)
		{
			string rValue=null;
			if((!aCertType.HasValue)&&aSeriesNumber.IsNullOrEmpty())
			{
				rValue=dEmptyString;
			}
			else if(!aCertType.HasValue)
			{
				rValue=aSeriesNumber+"; тип документа, удостоверяющего личность, не заполнен";
			}
			else if(aSeriesNumber.IsNullOrEmpty())
			{
				rValue=PassportTypesDict.GetNameByID(aCertType)+", серия/номер не заполнены";
			}
			else
			{
				rValue=PassportTypesDict.GetNameByID(aCertType)+@" "+aSeriesNumber;
			}
			return rValue;
		}

		protected bool CheckPfrDict_BirthDate(DateTime? aValue)
		{
			NeedPersonInfo();
			if(fCurrPerson==null)
			{
				return true;
			}
			// Nullable.Equals treats two nulls as equal and one null against a date as a mismatch.
			if(Nullable.Equals(aValue, fCurrPerson.BirthDate))
			{
				return true;
			}
			ReportPfrDictMismatch("Дата рождения", aValue.StableToString(), fCurrPerson.BirthDate.StableToString());
			return false;
		}

		protected bool CheckPfrDict_CitizenshipID(int? aValue)
		{
			NeedPersonInfo();
			if(fCurrPerson==null)
			{
				return true;
			}
			// Both sides pass through Denull, so a missing value in one place can match an empty
			// value in the other.
			if((aValue.Denull())==(fCurrPerson.CitizenshipCountryId.Denull()))
			{
				return true;
			}
			ReportPfrDictMismatch("Гражданство", CountriesDict.GetNameByID(aValue), CountriesDict.GetNameByID(fCurrPerson.CitizenshipCountryId));
			return false;
		}

		protected bool CheckPfrDict_ResidentStatus(PfrResidentStatus? aValue)
		{
			NeedPersonInfo();
			if(fCurrPerson==null)
			{
				return true;
			}
			// A null document status is compared as PfrResidentStatus.None.
			if((aValue.Denull(PfrResidentStatus.None))==(fCurrPerson.ResidentStatus))
			{
				return true;
			}
			ReportPfrDictMismatch("Статус", PfrResidentStatusDict.GetNameByID(aValue), PfrResidentStatusDict.GetNameByID(fCurrPerson.ResidentStatus));
			return false;
		}

		protected TrPfrPerson fCurrPerson { get; set; }

		private bool TextualEq(string aValue1, string aValue2) //может быть удобно, если вынести в более общий участок CoreLib
		{
			return aValue1.AreEqual(aValue2, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Always a warning; an empty value on either side is replaced by the matching "not filled"
		/// text.
		/// </summary>
		protected void ReportPfrDictMismatch(string aFieldName,
			string aDocValue, string aDictValue)
		{
			AddError(ErrorLevel.Warning, "Поле \""+aFieldName+"\" из документа ("+(aDocValue.NotNullOrEmpty()?aDocValue:"в документе не заполнено")
				+") не совпадает со сведениями из справочника сотрудников ("+(aDictValue.NotNullOrEmpty()?aDictValue:"в справочнике не заполнено")+") (не является препятствием для сдачи отчетности).");
		}

		/// <summary>
		/// Keys of 12 or more characters encode a sheet at positions 2–3 and a row at 7–9. When an
		/// index is given, that part is replaced by the "nn" or "xxx" placeholder. The index
		/// strings are returned 1-based, and database indexes are filled only when fKpr is loaded
		/// and the key parses.
		/// </summary>
		protected void PrepareAffectedKey(string aKey, int aSheetIndex, int aRowIndex,
			out string rKey, out string rSheetStr, out string rRowStr, out int rSheetDbIndex, out int rRowDbIndex)
		{
			rKey=null;
			rSheetStr=null;
			rRowStr=null;
			rSheetDbIndex=0;
			rRowDbIndex=0;
			if(aKey.IsNullOrEmpty())
			{
				return;
			}
			// A short key is kept as is; only the 1-based strings are produced, for example sheet
			// 0 and row 4 give "1" and "5".
			if(aKey.Length<12)
			{
				rKey=aKey;
				if(aSheetIndex>=0)
				{
					rSheetStr=(aSheetIndex+1).ToString();
				}
				if(aRowIndex>=0)
				{
					rRowStr=(aRowIndex+1).ToString();
				}
				return;
			}

			// A part is generalised only when its index is non-negative and the key does not
			// already hold the placeholder there.
			bool lWorkSheet=aSheetIndex>=0&&((aKey[2]!='n')||(aKey[3]!='n'));
			bool lWorkRow=aRowIndex>=0&&((aKey[7]!='x')||(aKey[8]!='x')||(aKey[9]!='x'));

			if(!lWorkSheet&&!lWorkRow)
			{
				rKey=aKey;
			}
			else if(lWorkSheet&&lWorkRow)
			{
				// For example, with both indexes set, characters 2–3 become "nn" and 7–9 become
				// "xxx" while the table prefix and the tail stay unchanged.
				rKey=aKey.Substring(0, 2)+"nn"+aKey.Substring(4, 3)+"xxx"+aKey.Substring(10);
			}
			else if(lWorkSheet)
			{
				rKey=aKey.Substring(0, 2)+"nn"+aKey.Substring(4);
			}
			else
			{
				rKey=aKey.Substring(0, 7)+"xxx"+aKey.Substring(10);
			}

			if(aSheetIndex>=0)
			{
				rSheetStr=(aSheetIndex+1).ToString();
			}
			if(aRowIndex>=0)
			{
				rRowStr=(aRowIndex+1).ToString();
			}

			if(aSheetIndex<0)
			{
				rSheetDbIndex=0;
			}
			if(aRowIndex<0)
			{
				rRowDbIndex=0;
			}
			int lTheTable=0;
			int lSheetI=0;
			int lRowI=0;
			// Screen indexes become database indexes through the cell storage; with no storage or
			// an unparsable key both stay 0.
			if(aSheetIndex>=0||aRowIndex>=0)
			{
				if(fKpr!=null&&CellKeys.ParseKey12(aKey, out lTheTable, out lSheetI, out lRowI))
				{
					if(aSheetIndex>=0&&aRowIndex>=0)
					{
						fKpr.ScreenToDb_SheetAndRowIndex(lTheTable, aSheetIndex, lSheetI, aRowIndex, out rSheetDbIndex, out rRowDbIndex);
					}
					else if(aSheetIndex>=0)
					{
						rSheetDbIndex=fKpr.ScreenToDb_SheetIndex(lTheTable, aSheetIndex);
					}
					else if(aRowIndex>=0)
					{
						// With only a row index, sheet 0 is passed as the screen sheet.
						fKpr.ScreenToDb_SheetAndRowIndex(lTheTable, 0, lSheetI, aRowIndex, out rSheetDbIndex, out rRowDbIndex);
					}
				}
			}
		}

		protected bool CheckMoney_NeedEqual(decimal? aValue1, decimal? aValue2, ErrorLevel aErrorLevel,
			string aMessage, //собственно-текст
			string aSection, //секция в которой выдаётся ошибка
			string aPlace1, string aPlace2=null, //местоположение относительно документа
			string aKey=null, int aSheetIndex=-1, int aRowIndex=-1,
			decimal aMoneyTolerance=-1m
		)
		{
			// The default of -1 selects the cached run tolerance; an explicit 0 forces exact
			// comparison.
			decimal lTestingTolerance=(aMoneyTolerance>=0)?aMoneyTolerance:fMoneyTolerance;
			bool lIsEqual=false;
			if(lTestingTolerance>0m)
			{
				// Null values pass through Denull before the comparison; with 0.014, 12.345 and
				// 12.35 differ by 0.005 and count as equal.
				lIsEqual=Math.Abs(aValue1.Denull()-aValue2.Denull())<=lTestingTolerance;
			}
			else
			{
				lIsEqual=aValue1.Denull()==aValue2.Denull();
			}
			if(!lIsEqual)
			{
				string lMessage=aMessage;
				if(aPlace1.NotNullOrEmpty()||aPlace2.NotNullOrEmpty())
				{
					// Places are joined with ", " and put before the message with ": ", giving for
					// example "place1, place2: message".
					lMessage=aPlace1.Combine(@", ", aPlace2).Combine(@": ", lMessage);
				}
				decimal? lDiff=CellMath.Sub(aValue1, aValue2, -1000);
				string lOutKey=null;
				string lOutSheet=null;
				string lOutRow=null;
				int lOutSheetDbIndex=0;
				int lOutRowDbIndex=0;
				PrepareAffectedKey(aKey, aSheetIndex, aRowIndex,
					out lOutKey, out lOutSheet, out lOutRow, out lOutSheetDbIndex, out lOutRowDbIndex);
				AddStdError(aSection, aErrorLevel, lMessage, lOutSheet, lOutRow, null, aValue1.ToString(), "=", aValue2.ToString(), lDiff.ToString(),
					lOutKey, lOutSheetDbIndex, lOutRowDbIndex);
			}
			return lIsEqual;
		}

		/// <summary>
		/// Like CheckMoney_NeedEqual, but with exact integer comparison and no tolerance.
		/// </summary>
		protected bool CheckInt_NeedEqual(long? aValue1, long? aValue2, ErrorLevel aErrorLevel,
			string aMessage, //собственно-текст
			string aSection, //секция в которой выдаётся ошибка
			string aPlace1, string aPlace2=null, //местоположение относительно документа
			string aKey=null, int aSheetIndex=-1, int aRowIndex=-1
		)
		{
			bool lIsEqual=false;
			lIsEqual=aValue1.Denull()==aValue2.Denull();
			if(!lIsEqual)
			{
				string lMessage=aMessage;
				if(aPlace1.NotNullOrEmpty()||aPlace2.NotNullOrEmpty())
				{
					lMessage=aPlace1.Combine(@", ", aPlace2).Combine(@": ", lMessage);
				}
				long? lDiff=CellMath.Sub(aValue1, aValue2);
				string lOutKey=null;
				string lOutSheet=null;
				string lOutRow=null;
				int lOutSheetDbIndex=0;
				int lOutRowDbIndex=0;
				PrepareAffectedKey(aKey, aSheetIndex, aRowIndex,
					out lOutKey, out lOutSheet, out lOutRow, out lOutSheetDbIndex, out lOutRowDbIndex);
				AddStdError(aSection, aErrorLevel, lMessage, lOutSheet, lOutRow, null, aValue1.ToString(), "=", aValue2.ToString(), lDiff.ToString(),
					lOutKey, lOutSheetDbIndex, lOutRowDbIndex);
			}
			return lIsEqual;
		}

		/// <summary>
		/// Checks that aValue1 relates to aValue2 as the criterion says; for example, 5 with 3
		/// under LessOrEqual fails and is reported with operator "&lt;=".
		/// </summary>
		protected bool CheckMoney_Compare(decimal? aValue1, decimal? aValue2, EnCompareCriteria aCompareCriteria, ErrorLevel aErrorLevel,
			string aMessage, //собственно-текст
			string aSection, //секция в которой выдаётся ошибка
			string aPlace1, string aPlace2=null, //местоположение относительно документа
			string aKey=null, int aSheetIndex=-1, int aRowIndex=-1
		)
		{
			bool lCondMet=false;
			// Only when at least one value is present are the Denull'ed values compared; two nulls
			// count as met.
			if(aValue1.HasValue||aValue2.HasValue)
			{
				switch(aCompareCriteria)
				{
					case EnCompareCriteria.LessThan:
						lCondMet=aValue1.Denull()<aValue2.Denull();
						break;
					case EnCompareCriteria.LessOrEqual:
						lCondMet=aValue1.Denull()<=aValue2.Denull();
						break;
					case EnCompareCriteria.GreatThan:
						lCondMet=aValue1.Denull()>aValue2.Denull();
						break;
					case EnCompareCriteria.GreatOrEqual:
						lCondMet=aValue1.Denull()>=aValue2.Denull();
						break;
					default:
						return false;
				}
			}
			else
			{
				lCondMet=true; //сравнение прошло, "успешно" (с точки зрения чуда XmlRw)
			}
			if(!lCondMet)
			{
				string lMessage=aMessage;
				if(aPlace1.NotNullOrEmpty()||aPlace2.NotNullOrEmpty())
				{
					lMessage=aPlace1.Combine(@", ", aPlace2).Combine(@": ", lMessage);
				}
				decimal? lDiff=CellMath.Sub(aValue1, aValue2, -1000);
				string lOp=null;
				switch(aCompareCriteria)
				{
					case EnCompareCriteria.LessThan:
						lOp="<";
						break;
					case EnCompareCriteria.LessOrEqual:
						lOp="<=";
						break;
					case EnCompareCriteria.GreatThan:
						lOp=">";
						break;
					case EnCompareCriteria.GreatOrEqual:
						lOp=">=";
						break;
					default:
						return false;
				}
				string lOutKey=null;
				string lOutSheet=null;
				string lOutRow=null;
				int lOutSheetDbIndex=0;
				int lOutRowDbIndex=0;
				PrepareAffectedKey(aKey, aSheetIndex, aRowIndex,
					out lOutKey, out lOutSheet, out lOutRow, out lOutSheetDbIndex, out lOutRowDbIndex);
				AddStdError(aSection, aErrorLevel, lMessage, lOutSheet, lOutRow, null, aValue1.ToString(), lOp, aValue2.ToString(), lDiff.ToString(),
					lOutKey, lOutSheetDbIndex, lOutRowDbIndex);
			}
			return lCondMet;
		}
	}
}
