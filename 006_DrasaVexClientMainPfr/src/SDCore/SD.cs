using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	/// <summary>
	/// Ридер данных подпрогламм с буфферизацией
	/// Предоставляет возможность упреждающего чтения всего буфера подпрограмм за один раз
	/// </summary>
	internal class SDBufferedReader : BufferedEntityReaderBase<Int64, PfrSubDocContent, ISDRootRecord>
	{
		/// <summary>
		/// Shared context that does the actual server reads and builds the records.
		/// </summary>
		private PfrDocContext fDocContext;
		private bool fIsUnleashed;

		public SDBufferedReader(PfrDocContext aDocContext, IReadOnlyList<Int64> aSubDocIDs, bool aIsUnleashed) : base(aSubDocIDs)
		{
			fDocContext = aDocContext;
			fIsUnleashed = aIsUnleashed;
		}

		public SDBufferedReader(PfrDocContext aDocContext, IReadOnlyList<Int64> aSubDocIDs, bool aIsUnleashed, int aChunkSize) : base(aSubDocIDs, aChunkSize)
		{
			fDocContext = aDocContext;
			fIsUnleashed = aIsUnleashed;
		}

		/// <summary>
		/// The ID list is taken from the queried sub-documents in their collection order, and the
		/// base chunk size applies.
		/// </summary>
		public SDBufferedReader(PfrDocContext aDocContext, PfrDocContext.QuerySubdocsCollection aQueriedSubDocs, bool aIsUnleashed)
		{
			fIdItems = QueriedSubDocsToIdList(aQueriedSubDocs);
			fDocContext = aDocContext;
			fIsUnleashed = aIsUnleashed;
		}

		public SDBufferedReader(PfrDocContext aDocContext, PfrDocContext.QuerySubdocsCollection aQueriedSubDocs, bool aIsUnleashed, int aChunkSize)
		{
			fIdItems = QueriedSubDocsToIdList(aQueriedSubDocs);
			fChunkSize = aChunkSize;
			fDocContext = aDocContext;
			fIsUnleashed = aIsUnleashed;
		}

		protected override int DefaultChunkSize()
		{
			// Chunk size used when a constructor does not pass one.
			return 20;
		}

		protected static List<Int64> QueriedSubDocsToIdList(PfrDocContext.QuerySubdocsCollection aQueriedSubDocs)
		{
			var res = new List<Int64>(aQueriedSubDocs.Count);
			res.AddRange(aQueriedSubDocs.Select(x => x.ID));
			return res;
		}
		
		/// <summary>
		/// Reads aCount consecutive IDs starting at aIdIndex in one server call. The result list is
		/// copied by position, so it must come back in the requested order with at least aCount
		/// items.
		/// </summary>
		protected override void PhysicalReadChunk(int aIdIndex, int aCount, PfrSubDocContent[] aChunk)
		{
			var lst = new List<Int64>(aCount);
			
			for (int i = 0; i < aCount; i++)
				lst.Add(fIdItems[aIdIndex + i]);
			
			List<PfrSubDocContent> lstData = fDocContext.BufferedReadSubDocs(lst);

			for (int i = 0; i < aCount; i++)
				aChunk[i] = lstData[i];
		}
		
		protected override ISDRootRecord ConvertContentToEntity(PfrSubDocContent aContent)
		{
			return fDocContext.ReadSubDoc(aContent, fIsUnleashed);
		}
	}
	
	/// <summary>
	/// Райтер данных подпрогламм с буфферизацией
	/// Предоставляет возможность упреждающего добавления данных о подпрограммах с их сохранением в определенный момент
	/// </summary>
	internal class SDBufferedWriter
	{
		/// <summary>
		/// Always positive: zero or a negative constructor argument falls back to 20.
		/// </summary>
		private int fChunkSize;
		private PfrDocContext fDocContext;
		
		private readonly List<TItem> fBuffer = new List<TItem>();
		
		public SDBufferedWriter(PfrDocContext aDocContext, int aChunkSize = 0)
		{
			fDocContext = aDocContext;
			fChunkSize = (aChunkSize > 0) ? aChunkSize : 20;
		}

		/// <summary>
		/// Sends every buffered item in one server call and then empties the buffer. An empty
		/// buffer makes no call.
		/// </summary>
		public void Flush()
		{
			if (fBuffer.Count <= 0)
				return;

			List<PfrBufferedSaveSubDocItem> buffAr = new List<PfrBufferedSaveSubDocItem>(fBuffer.Count);
			for (int i = 0; i < fBuffer.Count; i++)
				buffAr.Add(fBuffer[i].CreateSrvItem(i));

			List<PfrBufferedSaveSubDocItem> result = WcfPfrDocQueries.SaveSubDocCellsBuffered(buffAr);
			if (result != null)
			{
				long id;
				int iid;
				// Reply items whose InternalID is outside the buffer are skipped, and so are
				// buffer items with no reply; those items keep the SubDocID they had. For new
				// sub-documents this is how the assigned ID gets back into the item.
				foreach (PfrBufferedSaveSubDocItem i in result)
				{
					iid = i.InternalID;
					if (iid >= 0 && iid < fBuffer.Count)
					{
						id = i.SubDocID;
						fBuffer[iid].SubDocID = id;
					}
				}
			}
			
			// The post-save step runs for every buffered item, even when the server returned null.
			foreach (TItem i in fBuffer)
				fDocContext.CreateBufferedSaveItem_PostSave(i);

			// The buffer is cleared only after the post-save step. If the server call throws, the
			// items stay buffered.
			fBuffer.Clear();
		}

		/// <summary>
		/// A save is triggered once the count reaches the chunk size. With a size of 20, adding the
		/// 20th item saves all 20.
		/// </summary>
		private void FlushIfFull()
		{
			if (fBuffer.Count >= fChunkSize)
				Flush();
		}

		private void AddJobItem(TItem aItem)
		{
			// A null item means the context decided there was nothing to save, so it is dropped
			// without a flush.
			if (aItem == null)
				return;

			fBuffer.Add(aItem);
			FlushIfFull();
		}

		/// <summary>
		/// Сохраняет уже существующую подпрограмму
		/// </summary>
		/// <param name="aSubDocID">Идентификатор подпрограммы. Если == 0, то используем SubDocID из окружения</param>
		/// <param name="aRecord">Запись. Если != null, то используем ее, иначе из кеша объектов</param>
		public void SaveExistingSubDoc(Int64 aSubDocID, ISDRootRecord aRecord)
		{
			TItem item = fDocContext.CreateBufferedSaveItem_SaveExistingSubDoc(aSubDocID, aRecord);
			AddJobItem(item);
		}

		/// <summary>
		/// Сохраняет уже существующую подпрограмму
		/// Ищет идентификатор подпрограммы в самой записи.
		/// Использовать только, когда заведомо привязан должен быть запись подпрограммы
		/// </summary>
		public void SaveExistingSubDoc(ISDRootRecord aRecord)
		{
			// The record must already have a SubDocID; this overload has no other source for it.
			aRecord.AssertSubDocIDPresent();
			SaveExistingSubDoc(aRecord.SubDocID, aRecord);
		}

		/// <summary>
		/// Сохраняет уже существующую подпрограмму, если она изменилась
		/// </summary>
		/// <param name="aSubDocID">Идентификатор подпрограммы. Если == 0, то используем SubDocID из окружения</param>
		/// <param name="aRecord">Запись. Если != null, то используем ее, иначе из кеша объектов</param>
		/// <param name="aSaveIfNoOldInfo">Сохранять, даже если нет информации о предыдущем состоянии</param>
		public bool SaveExistingSubDocIfChanged(Int64 aSubDocID, ISDRootRecord aRecord, bool aSaveIfNoOldInfo = false)
		{
			TItem item = fDocContext.CreateBufferedSaveItem_SaveExistingSubDocIfChanged(aSubDocID, aRecord, aSaveIfNoOldInfo);
			// Returns false when the context produced no item, meaning there is nothing to save.
			if (item != null)
			{
				AddJobItem(item);
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Сохраняет уже существующую подпрограмму, если она изменилась
		/// Ищет идентификатор подпрограммы в самой записи.
		/// Использовать только, когда заведомо привязан должен быть запись подпрограммы
		/// </summary>
		public bool SaveExistingSubDocIfChanged(ISDRootRecord aRecord, bool aSaveIfNoOldInfo = false)
		{
			aRecord.AssertSubDocIDPresent();
			return SaveExistingSubDocIfChanged(aRecord.SubDocID, aRecord, aSaveIfNoOldInfo);
		}
		
		/// <summary>
		/// Сохраняет новую подпрограмму
		/// </summary>
		/// <param name="aVolumeID">Идентификатор тома</param>
		/// <param name="aSubDocType">Тип подпрограммы</param>
		/// <param name="aPfrPersonID">Идентификатор лица</param>
		/// <param name="aRecord">Запись. Если != null, то используем ее, иначе из кеша объектов</param>
		public void SaveNewSubDoc_WithContent(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ISDRootRecord aRecord)
		{
			TItem item = fDocContext.CreateBufferedSaveItem_SaveNewSubDoc_WithContent(aVolumeID, aSubDocType, aPfrPersonID, aRecord);
			if (item != null)
				AddJobItem(item);
		}

		/// <summary>
		/// Сохраняет новую подпрограмму
		/// </summary>
		/// <param name="aVolumeID">Идентификатор тома</param>
		/// <param name="aSubDocType">Тип подпрограммы</param>
		/// <param name="aPfrPersonID">Идентификатор лица</param>
		public void SaveNewSubDoc_AsSingle(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID)
		{
			TItem item = fDocContext.CreateBufferedSaveItem_SaveNewSubDoc_AsSingle(aVolumeID, aSubDocType, aPfrPersonID);
			if (item != null)
				AddJobItem(item);
		}

		/// <summary>
		/// Сохраняет новую подпрограмму в пакетном режиме с последовательным именованием
		/// </summary>
		/// <param name="aVolumeID">Идентификатор тома</param>
		/// <param name="aSubDocType">Тип подпрограммы</param>
		/// <param name="aPfrPersonID">Идентификатор лица</param>
		/// <param name="aBatchCache">Произвольный кеш пакетного режима - используется для выбора следующего имени</param>
		public void SaveNewSubDoc_AsInBatchMode(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ref object aBatchCache)
		{
			TItem item = fDocContext.CreateBufferedSaveItem_SaveNewSubDoc_AsInBatchMode(aVolumeID, aSubDocType, aPfrPersonID, ref aBatchCache);
			if (item != null)
				AddJobItem(item);
		}
		
		/// <summary>
		/// One pending save. The fields from IsNew to Cells are sent to the server; Record and
		/// Storage are kept only on the client for the post-save step.
		/// </summary>
		internal class TItem
		{
			public bool IsNew;
			public int VolumeID;
			public Guid PfrPersonID;
			public PfrSubDocType SubDocType;
			public string DbName;
			public Int64 SubDocID;
			public PfrSubDocExpressFields ExpressFields;
			public OiDataTable Cells;
			public ISDRootRecord Record;
			public ISdCellsStorage Storage;
			
			public PfrBufferedSaveSubDocItem CreateSrvItem(int aInternalID)
			{
				return new PfrBufferedSaveSubDocItem()
				{
					InternalID = aInternalID,
					IsNew = this.IsNew,
					VolumeID = this.VolumeID,
					PfrPersonID = this.PfrPersonID, 
					SubDocType = this.SubDocType,
					DbName = this.DbName,
					SubDocID = this.SubDocID,
					ExpressFields = this.ExpressFields,
					Cells = this.Cells
				};
			}
		}
	}

	/// <summary>
	/// Holds validation errors per sub-document ID, and separately per special sub-document type,
	/// along with the highest error level seen for each key.
	/// </summary>
	internal class SDErrorStorage
	{
		private static readonly List<PfrError> fEmptyErrorsList = new List<PfrError>();

		public SDErrorStorage()
		{
		}

		/// <summary>
		/// Порядок очистки не специфичен
		/// </summary>
		public void Clear()
		{
			fErrorsOfSubDocs.Clear();
			fMaxErrLevelsOfSubDocs.Clear();
			fErrorsOfSpecialSubDocs.Clear();
			fMaxErrLevelsOfSpecialSubDocs.Clear();
		}

		/// <summary>
		/// Порядок добавления не специфичен
		/// </summary>
		public void AddError(Int64 aSubDocID, PfrError aError)
		{
			// Several errors may be stored under the same ID. The maximum level is compared as the
			// enum's integer value, so the order of the ErrorLevel values decides which level
			// counts as worse.
			fErrorsOfSubDocs.Add(aSubDocID, aError);
			int lvl = (int)aError.Level;
			if (fMaxErrLevelsOfSubDocs.GetValueDef(aSubDocID) < lvl)
				fMaxErrLevelsOfSubDocs[aSubDocID] = lvl;
		}

		/// <summary>
		/// Порядок чтения не специфичен
		/// </summary>
		public IReadOnlyList<PfrError> GetSubDocErrors(Int64 aSubDocID)
		{
			return fErrorsOfSubDocs.GetValues(aSubDocID);
		}

		/// <summary>
		/// Порядок чтения не специфичен
		/// </summary>
		public ErrorLevel GetMaxErrorLevelForSubDoc(Int64 aSubDocID)
		{
			// For an ID with no recorded errors, this returns the level cast from whatever
			// GetValueDef gives for a missing key.
			return (ErrorLevel)fMaxErrLevelsOfSubDocs.GetValueDef(aSubDocID);
		}
		
		//--------------------------------------------------------------------------------
		//Специальные ошибки
		
		public void AddSpecialSubdocError(PfrSubDocType aSubDocType, PfrError aError)
		{
			// Same rule as AddError, keyed by sub-document type instead of ID.
			fErrorsOfSpecialSubDocs.Add(aSubDocType, aError);

			int lvl = (int)aError.Level;
			if (fMaxErrLevelsOfSpecialSubDocs.GetValueDef(aSubDocType) < lvl)
				fMaxErrLevelsOfSpecialSubDocs[aSubDocType] = lvl;
		}

		public IReadOnlyList<PfrError> GetSpecialSubDocErrors(PfrSubDocType aSubDocType)
		{
			return fErrorsOfSpecialSubDocs.GetValues(aSubDocType);
		}
		
		public ErrorLevel GetMaxErrorLevelForSpecialSubDoc(PfrSubDocType aSubDocType)
		{
			return (ErrorLevel)fMaxErrLevelsOfSpecialSubDocs.GetValueDef(aSubDocType);
		}
		
		//------------------------------------------
		
		public static IReadOnlyList<PfrError> EmptyErrorsList { get { return fEmptyErrorsList; } }

		//------------------------------------------
		
		private readonly MultiMap<Int64, PfrError> fErrorsOfSubDocs = new MultiMap<Int64, PfrError>();
		private readonly Dictionary<Int64, int> fMaxErrLevelsOfSubDocs = new Dictionary<Int64, int>();

		private readonly MultiMap<PfrSubDocType, PfrError> fErrorsOfSpecialSubDocs = new MultiMap<PfrSubDocType, PfrError>();
		private readonly Dictionary<PfrSubDocType, int> fMaxErrLevelsOfSpecialSubDocs = new Dictionary<PfrSubDocType, int>();
		
		public void WriteToFile(string aFileName)
		{
			// Creates the target folder first so that opening the file does not fail on a missing
			// directory.
			string path = aFileName.SplitFileName(EnSplitFilePart.Path);
			if (path.NotNullOrEmpty())
				System.IO.Directory.CreateDirectory(path);

			// Opening with append set to false overwrites any existing file with the same name,
			// using Windows-1251 encoding.
			using (var q = new System.IO.StreamWriter(aFileName, false, Stuff.Windows1251))
			{ }
		}
	}

	/// <summary>
	/// Класс, предоставляющий механизм уведомления об изменениях в свойствах
	/// записи
	/// </summary>
	internal class OiPropertyChangedEventArgs : PropertyChangedEventArgs
	{
		#region Property: PropInfo private

		private OiPropertyInfoBase PropInfo;
		#endregion
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="aPropertyName">название изменяемого свойства</param>
		public OiPropertyChangedEventArgs(string aPropertyName) : base(aPropertyName)
		{
			PropInfo = null;
		}

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="aPropInfo">общая информация о свойстве</param>
		public OiPropertyChangedEventArgs(OiPropertyInfoBase aPropInfo) : base(aPropInfo.Name)
		{
			// The event's property name is taken from the property info object, so aPropInfo must
			// not be null.
			PropInfo = aPropInfo;
		}
	}

    /// <summary>
    /// Информация о зависимом свойстве и его месте в зависимости
    /// </summary>
    public class OiPropertyDependencyInfo
    {
	    public OiPropertyInfoBase SlaveProperty;
	    public OiDependentPropertyPlace SlavePlace;
    }
}
