/*
 * Holds the sub-documents of one volume of a personal-accounting document and keeps them in step
 * with the server. A load method validates the document context, picks the implementer by form
 * number, resolves the volume ID and, depending on the editor, fills the list. Two collections
 * must stay consistent: a BindingList in display order whose items carry their own Index, and a
 * dictionary keyed by sub-document ID. Every add goes through SubDocItems_Add, and deletion
 * renumbers the remaining items. Saves and reads are delegated to PfrDocContext with VolumeID or
 * VolumeCode.
 */
namespace DrasaVex.Client.Main.Pfr.Volume {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Client.Main.Common.Records;
	using DrasaVex.Client.Main.Pfr.SDCore;
	using DrasaVex.Client.Main.Pfr.Implementers;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.Queries;
	using System.ComponentModel;
	using DrasaVex.Domain.QueryRecords.Pfr;
	using DrasaVex.Client.Main.Pfr.Utils;
	using DrasaVex.Client.Main.Pfr.MassEdit;

	//*********************************************************************
	internal class VolumeContext : IVolumeContext {

		/// <summary>
		/// Each item's Index must equal its position here, because DeleteItems removes items by
		/// Index.
		/// </summary>
		private readonly BindingList<SubDocExItem> fSubDocs = new BindingList<SubDocExItem>();
		private readonly Dictionary<long, SubDocExItem> fSubDocsByID = new Dictionary<long, SubDocExItem>();

		//---
		public readonly SDListExpressionsHolder ColsExpressionsHolder = new SDListExpressionsHolder();


		//*******
		public DocSlot Doc { get; private set; }

		public PfrDocContext DocContext { get; private set; }

		public int VolumeID { get; set; }

		public string VolumeCode { get; set; }


		public string DbName { get { return DocContext == null ? null : DocContext.DbName; } }


		public BindingList<SubDocExItem> SubDocs { get { return fSubDocs; } }

		public int Count { 
			get {
				return fSubDocs == null ? 0 : fSubDocs.Count;
			} 
		}


		public IPfrDocImplementer Implementer { get; protected set; }
		IPfrDocImplementer IVolumeContext.Implementer { get { return Implementer; } }


		/// <summary>
		/// Загрузка документа/тома для чтения/редактирования ~ первый раз
		/// </summary>
		/// <param name="aDocContext"></param>
		/// <param name="aVolumeCode"></param>
		public void LoadForListEditor(PfrDocContext aDocContext, string aVolumeCode) {
			SubDocItems_Clear();
			SetDocContext(aDocContext);

			LoadVolumeData(aVolumeCode);
			// This depends on LoadVolumeData having set VolumeID. AddNecessarySubDocs then runs
			// after the existing list is loaded.
			LoadSubDocsData(VolumeID);
			Implementer.AddNecessarySubDocs(DocContext);
			SortSubDocs();
		}


		public void LoadForSingleSubdocEditor(PfrDocContext aDocContext, string aVolumeCode) {
			SubDocItems_Clear();
			SetDocContext(aDocContext);

			LoadVolumeData(aVolumeCode);
			// The single-sub-document editor skips loading the list, so SubDocs stays empty apart
			// from what the implementer adds.
			Implementer.AddNecessarySubDocs(DocContext);
		}


		public void LoadForReadOnlyList(PfrDocContext aDocContext, string aVolumeCode) {
			SubDocItems_Clear();
			SetDocContext(aDocContext);

			// Unlike the list editor, the read-only load does not call AddNecessarySubDocs.
			LoadVolumeData(aVolumeCode);
			LoadSubDocsData(VolumeID);
			SortSubDocs();
		}


		private void SetDocContext(PfrDocContext aDocContext) {
			// A null context, a null document or an empty document ID all raise
			// InvalidOperationException before any state is touched.
			if(aDocContext == null || aDocContext.Doc == null || Stuff.IsEmpty(aDocContext.Doc.ID))
				throw LoadDataError("Не указан исходный документ.");

			Doc = aDocContext.Doc;
			DocContext = aDocContext;
			DocContext.InvalidateCache();

			// Doc and DocContext are already assigned when this lookup runs; an unknown form
			// number throws after that.
			Implementer = ImplementersProvider.GetDocImplementer(Doc.DocForm.FormNum);
			if(Implementer == null) throw LoadDataError("Неизвестный вид отчетного документа персучета (" + Doc.DocForm.FormNum + ").");
		}


		private void LoadVolumeData(string aVolumeCode) {
			VolumeCode = aVolumeCode;

			String volumeBegDate;
			int volumeID;
			WcfPfrDocQueries.FindVolume_Solo(Doc.ID, aVolumeCode, true, out volumeBegDate, out volumeID);
			VolumeID = volumeID;

			// A volume ID of 0 means the volume was not found. VolumeID has already been set to 0
			// by then.
			if(volumeID == 0)
				throw LoadDataError("Ошибка чтения данных тома персучета.");
		}


		private void LoadSubDocsData(int aVolumeID) {
			bool needPayments = true;

			OiDataTable subdocsTable = WcfPfrDocQueries.GetSubdocsListForEditor_Solo(DocContext.DbName, aVolumeID, needPayments);
			if(subdocsTable == null) throw LoadDataError("Ошибка чтения списка сведений.");

			// The list is cleared again so that it holds only the rows of this load.
			SubDocItems_Clear();
			foreach(var subdoc in PfrUtils.TableToExSubDocs(subdocsTable)) {
				SubDocItems_Add(subdoc);
			}
		}


		private void SortSubDocs() {
		}


		private Exception LoadDataError(string aMessage) {
			return new InvalidOperationException(aMessage);
		}


		private void SubDocItems_Clear() {
			fSubDocs.Clear();
			fSubDocsByID.Clear();
		}


		private void SubDocItems_Add(SubDocExItem aItem) {
			// Items are numbered in the order they are appended. For example, a third item added
			// to an empty list gets Index 2.
			aItem.Index = fSubDocs.Count;
			aItem.ExprHolder = ColsExpressionsHolder;

			fSubDocs.Add(aItem);
			fSubDocsByID.Enrich(aItem.ID, aItem);
		}


		public ISDRootRecord ReadSubDoc(ISubDocExItem aSubDoc, bool aIsUnleashed) {
			return DocContext.ReadSubDoc(aSubDoc.ID, aIsUnleashed);
		}


		public void SaveExistingSubDoc(ISubDocExItem aSubDoc, ISDRootRecord aRecord) {
			DocContext.SaveExistingSubDoc(aSubDoc.ID, aRecord);
			((SubDocExItem)aSubDoc).UpdateExFields(aRecord.OldExFields);
		}


		public bool SaveExistingSubDocIfChanged(ISubDocExItem aSubDoc, ISDRootRecord aRecord, bool aSaveIfNoOldInfo) {
			bool saved = DocContext.SaveExistingSubDocIfChanged(aSubDoc.ID, aRecord, aSaveIfNoOldInfo);
			// The list row is refreshed only when the context reports a save.
			if(saved) ((SubDocExItem)aSubDoc).UpdateExFields(aRecord.OldExFields);
			return saved;
		}


		public SubDocExItem SaveNewSubDoc_WithContent(PfrSubDocType aSubDocType, Guid aPfrPersonID, ISDRootRecord aRecord) {
			TSavedSubdocInfo sdInfo = DocContext.SaveNewSubDoc_WithContent(VolumeID, aSubDocType, aPfrPersonID, aRecord);
			return IntSaveNewSubDoc_Epilogue(ref sdInfo, aSubDocType, ref aPfrPersonID);
		}


		public SubDocExItem SaveNewSubDoc_AsSingle(PfrSubDocType aSubDocType, Guid aPfrPersonID) {
			TSavedSubdocInfo sdInfo = DocContext.SaveNewSubDoc_AsSingle(VolumeID, aSubDocType, aPfrPersonID);
			return IntSaveNewSubDoc_Epilogue(ref sdInfo, aSubDocType, ref aPfrPersonID);
		}


		public SubDocExItem SaveNewSubDoc_AsInBatchMode(PfrSubDocType aSubDocType, Guid aPfrPersonID, ref object aBatchCache) {
			TSavedSubdocInfo sdInfo = DocContext.SaveNewSubDoc_AsInBatchMode(VolumeID, aSubDocType, aPfrPersonID, ref aBatchCache);
			return IntSaveNewSubDoc_Epilogue(ref sdInfo, aSubDocType, ref aPfrPersonID);
		}


		private SubDocExItem IntSaveNewSubDoc_Epilogue(ref TSavedSubdocInfo aSdInfo, PfrSubDocType aSubDocType, ref Guid aPfrPersonID) {
			SubDocExItem item = null;

			// A SubDocID of 0 means nothing was saved. In that case the method returns null and
			// leaves the list unchanged.
			if(aSdInfo.SubDocID != 0) {
				item = new SubDocExItem {
					ID = aSdInfo.SubDocID,
					SubDocType = aSubDocType,
					PersonID = aPfrPersonID,
					SortWeight = ImplementersProvider.GetSubDocStaticData(aSubDocType).SortWeight
				};
				item.UpdateExFields(aSdInfo.ExFields);

				// New items are appended at the end, with SortWeight taken from the static data
				// for their type.
				SubDocItems_Add(item);
			};

			return item;
		}


		public ISDRootRecord GetSpecialSubdoc(PfrSubDocType aSubDocType, bool aIsUnleashed) {
			return DocContext.GetSpecialSubdoc(VolumeCode, aSubDocType, aIsUnleashed);
		}


		public ISDRootRecord GetSpecialSubdocForEditing(PfrSubDocType aSubDocType, bool aIsUnleashed) {
			return DocContext.GetSpecialSubdocForEditing(VolumeCode, aSubDocType, aIsUnleashed);
		}


		public void SetSpecialSubdoc(PfrSubDocType aSubDocType, ISDRootRecord aRecord) {
			DocContext.SetSpecialSubdoc(VolumeCode, aSubDocType, aRecord);
		}


		public HashSet<Guid> BuildPersonsListToExclude() {
			// Collects the distinct non-empty person IDs across every loaded item.
			var allPersIDs = new HashSet<Guid>(
				from x in fSubDocs
				where !Stuff.IsEmpty(x.PersonID)
				select x.PersonID
			);

			return allPersIDs;
		}


		public void DeleteItems(List<SubDocExItem> aItems) {
			// Items are removed from the highest Index down, so each removal leaves the positions
			// of the remaining targets unchanged. For example, with five items, deleting Index 1
			// and 3 removes 3 first and then 1.
			var sortedItems = aItems.OrderByDescending(x => x.Index).ToList();

			foreach(var item in sortedItems) {
				fSubDocsByID.Remove(item.ID);

				fSubDocs.RemoveAt(item.Index);

				WcfPfrDocQueries.DeleteSubDoc_Solo(DocContext.DbName, item.ID);
			}

			// The three survivors of that example are renumbered 0, 1 and 2 so that Index matches
			// position again.
			int n = 0;
			foreach(var item in fSubDocs) {
				item.Index = n;
				n++;
			}
		}


		public SubDocExItem CloneSubDoc(SubDocExItem aItem) {
			// Only the type and person ID are passed on, so the new sub-document is created
			// through the single-save path.
			return SaveNewSubDoc_AsSingle(aItem.SubDocType, aItem.PersonID);
		}


		public bool CanMassEdit() {
			return Implementer.CanMassEdit(VolumeCode);
		}

		public IPfrMassEditor GetMassEditor() {
			return Implementer.GetMassEditor(VolumeCode);
		}

		public void OnSubDocModified(long aSubDocID, PfrSubDocExpressFields aExFields) {
			// A null field set or an ID of 0 is ignored, and a null lookup result for an unlisted
			// ID is skipped as well.
			if(aExFields == null) return;
			if(aSubDocID == 0) return;

			var item = fSubDocsByID.GetValueDef(aSubDocID);
			if(item != null) item.UpdateExFields(aExFields);
		}


		public bool HasSubDoc(long aSubDocID) {
			return fSubDocsByID.ContainsKey(aSubDocID);
		}


		public SubDocExItem FindSubDoc(long aSubDocID) {
			return fSubDocsByID.GetValueDef(aSubDocID);
		}

	}

}
