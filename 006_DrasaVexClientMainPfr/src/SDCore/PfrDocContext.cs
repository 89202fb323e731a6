using System;
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.Utils;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    // контекст документа, нужен для того, чтобы внутри него выполнялись все операции
    // over-all info about document, needed to have all sub-dox related operations in one place

    internal class PfrCalcCacheStorage : IPfrCalcCacheStorage
    {
        // кэш для расчётных полей, например может храниться предварительно извлечённая из БД, пересчитанная дата увольнения, чтобы не выбирать её из БД всё время

        public void Invalidate() { fCache.Clear(); }

        /// <summary>
        /// Reads go through GetValueDef and writes through SetValue on the dictionary below, so the
        /// cache holds any object per key and the caller casts the result back to the type it
        /// stored.
        /// </summary>
        public object this[string aKey] { get { return fCache.GetValueDef(aKey); } set { fCache.SetValue(aKey, value); } }

        /// <summary>
        /// Ordinal comparison makes keys match by exact character codes, so "Date" and "date" are
        /// two separate entries.
        /// </summary>
        private readonly Dictionary<string, object> fCache = new Dictionary<string, object>(StringComparer.Ordinal);
    }

    // класс - контекст документа
    internal class PfrDocContext
    {
        // собственно, ИД документа
        public Guid DocId { get; private set; }

        // документ, ленивый
        // за свойство сразу не залезет в БД, только если понадобится
        private DocSlot fDoc;
        /// <summary>
        /// Both constructors already assign fDoc, so this load runs only while fDoc is still null;
        /// after it the same DocSlot instance is returned on every access.
        /// </summary>
        public DocSlot Doc { get { if (fDoc==null) fDoc = DocSlot.LoadRecord(DocId); return fDoc; } }

        /// <summary>
        /// Set once from DocSlot.DbNo at construction; every service call below passes it, so all
        /// sub-documents this context touches live in that database.
        /// </summary>
        public string DbName { get; private set; }

        // кэш
        private readonly PfrCalcCacheStorage fCalcCache = new PfrCalcCacheStorage();
        /// <summary>
        /// Callers see only the interface, so clearing happens only through InvalidateCache, which
        /// also drops the volume and special sub-document caches.
        /// </summary>
        public IPfrCalcCacheStorage CalcCache { get { return fCalcCache; } }

        /// <summary>
        /// Setting the two dictionaries to null makes the next lookup re-create them empty and go
        /// back to the service; records handed out earlier by GetSpecialSubdoc keep their data and
        /// are not refreshed.
        /// </summary>
        public void InvalidateCache() { fVolumesByCode = null; fSpecialSubdocs = null; fCalcCache.Invalidate(); }

        // инфа по всем блокам + по спец суб-р
        private Dictionary<string, TVolumeInfo> fVolumesByCode;

        private Dictionary<string, TVolumeInfo> VolumesByCode { get { return Stuff.EnsureCreated(ref fVolumesByCode); } }

        private Dictionary<Tuple<string, PfrSubDocType>, TSpecialSubDocInfo> fSpecialSubdocs;

        /// <summary>
        /// Tuple.Create yields tuples that compare by their components, so a key built in one call
        /// matches a key built from the same code and type in another.
        /// </summary>
        private Dictionary<Tuple<string, PfrSubDocType>, TSpecialSubDocInfo> SpecialSubdocs { get { return Stuff.EnsureCreated(ref fSpecialSubdocs); } }

        // реализация логики блоков и суб-р, общ. для док-та в целом
        private Implementers.IPfrDocImplementer fDocImplementer;
        /// <summary>
        /// Chosen once in the constructor from the document form number and never replaced, so it
        /// stays tied to the form the document had when the context was created.
        /// </summary>
        public Implementers.IPfrDocImplementer DocImplementer { get { return fDocImplementer; } }

        private bool fIsChangeStartedLogged;

        // чтобы внешний код знал, что где-то случились изменения, нужно для того, чтобы своевременно реагировать
        public event SubDocChangedEventHandler SubDocChanged;

        // конструкторы

        public PfrDocContext(Guid aDocId)
        {
            DocId = aDocId;
            // The document is loaded right away here, since its DbNo and form number are needed at
            // once to set DbName and the document implementer.
            fDoc = DocSlot.LoadRecord(aDocId);
            DbName = fDoc == null ? null : fDoc.DbNo;
            fDocImplementer = Implementers.ImplementersProvider.GetDocImplementer(fDoc.DocForm.FormNum);
            fIsChangeStartedLogged = false;
        }

        public PfrDocContext(DocSlot aDoc)
        {
            // This overload takes a DocSlot that is already loaded, so no database read happens
            // and DocId is taken from its ID.
            DocId = aDoc.ID;
            fDoc = aDoc;
            DbName = fDoc == null ? null : fDoc.DbNo;
            fDocImplementer = Implementers.ImplementersProvider.GetDocImplementer(fDoc.DocForm.FormNum);
            fIsChangeStartedLogged = false;
        }

        // самописный энумератор
        public class QuerySubdocsCollection : IReadOnlyCollection<SubDocBaseItem>
        {
            /// <summary>
            /// The count is passed in separately rather than computed from the items, so Count is
            /// available without walking the sequence, which may be produced lazily.
            /// </summary>
            public QuerySubdocsCollection(IEnumerable<SubDocBaseItem> aItems, int aCount)
            {
                fItems = aItems; fCount = aCount;
            }

            /// <summary>
            /// The public Count and the interface Count both return the stored value, so they stay
            /// equal even if the item sequence yields a different number of items.
            /// </summary>
            public int Count { get { return fCount; } } int IReadOnlyCollection<SubDocBaseItem>.Count { get { return fCount; } }
            /// <summary>
            /// Enumeration is exposed only through the interface implementations and hands back the
            /// wrapped sequence's own enumerator on every call, so each foreach walks aItems
            /// afresh.
            /// </summary>
            IEnumerator<SubDocBaseItem> IEnumerable<SubDocBaseItem>.GetEnumerator() { return fItems.GetEnumerator(); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return fItems.GetEnumerator(); }

            private IEnumerable<SubDocBaseItem> fItems;
            private int fCount;
        };

        //--------------------------------------------------------------------------------------------------------------
        //-  Volumes volumes -------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------------------------

        // класс - инфоша по блоку в доке - ид в БД и код
        private class TVolumeInfo { public int VolumeId; public string Code; }

        // опрашивалка, которая лезет в БД, если с инфой по блоку ничего нет
        public int FindVolumeByCode(string aVolumeCode)
        {
            // The volume cache is created here directly if it is absent, so this method works
            // right after InvalidateCache has nulled it.
            if (fVolumesByCode == null) fVolumesByCode = new Dictionary<string, TVolumeInfo>();
            var R = fVolumesByCode.GetValueDef(aVolumeCode);
            // On a miss the entry is built with the code, FindVolume_Solo fills VolumeId through
            // its out parameter, and the entry is cached; for example, the first call with
            // "static" queries the service and any later call with "static" returns the stored id
            // without a round trip.
            if (R == null) {
                R = new TVolumeInfo { Code = aVolumeCode };
                string aErrMsg;
                // вызов SP и всё такое - FindVolume_Solo
                WcfPfrDocQueries.FindVolume_Solo(DocId, aVolumeCode, true, out aErrMsg, out R.VolumeId);
                fVolumesByCode.Add(aVolumeCode, R);
            }
            return R.VolumeId;
        }
        
        //--------------------------------------------------------------------------------------------------------------
        //-  Special Subdocs -------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------------------------

        /// <summary>Codes of the volumes that hold the special sub-documents.</summary>
        public static class SpecialVolumeCodes { public const string Static = "static"; }

        // класс - инфоша по спец суб-р в доке - ид в БД и запись
        private class TSpecialSubDocInfo { public long SubDocId; public PfrSubDocType SubDocType; public ISDRootRecord Record; }

        // что ищем в локальном кэше
        private TSpecialSubDocInfo FindSpecialSubDocInfo(string aVolumeCode, PfrSubDocType aSubDocType)
        {
            var Key = Tuple.Create(aVolumeCode, aSubDocType);
            return SpecialSubdocs.GetValueDef(Key);
        }

        // Reads (already cached) spec sub-doc
        public ISDRootRecord GetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType, bool aIsUnleashed = false)
        {
            // A cached entry is returned as the same record instance each time, so every caller of
            // this method shares one object and sees changes that another caller made to it.
            var R = FindSpecialSubDocInfo(aVolumeCode, aSubDocType);
            if (R == null) {
                ISDRootRecord aRecord;
                long aSubDocID;
                // On a miss the sub-document is looked up in the database, and if none of that
                // type exists in the volume it is inserted first, so this getter can write to the
                // database.
                ReadOrCreateSpecialSubdoc(aVolumeCode, aSubDocType, aIsUnleashed, out aSubDocID, out aRecord);
                R = new TSpecialSubDocInfo { SubDocId = aSubDocID, SubDocType = aSubDocType, Record = aRecord };
                SpecialSubdocs.Add(Tuple.Create(aVolumeCode, aSubDocType), R);
            }
            return R.Record;
        }

        public ISDRootRecord GetSpecialSubdocForEditing(string aVolumeCode, PfrSubDocType aSubDocType, bool aIsUnleashed = false)
        {
            long aSubDocID;
            ISDRootRecord aRec;
            // This always reads anew from the service and stores nothing in the special cache, so
            // the record returned is independent of the shared instance given out by
            // GetSpecialSubdoc.
            ReadOrCreateSpecialSubdoc(aVolumeCode, aSubDocType, aIsUnleashed, out aSubDocID, out aRec);
            return aRec;
        }

        // добавляет, только если его ещё нет
        public void AddSpecialSubdocIfAbsent(string aVolumeCode, PfrSubDocType aSubDocType)
        {
            int aVolumeID = FindVolumeByCode(aVolumeCode);
            // Existence is asked of the service, not of the local cache, so a sub-document created
            // by another context is still seen and no duplicate is inserted.
            var bVolExists = WcfPfrDocQueries.IsSubdocWithTypeExist_Solo(DbName, aVolumeID, aSubDocType);
            if (!bVolExists)
                IntAddSpecialSubdoc(aVolumeID, aSubDocType);
        }

        public void SetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType, ISDRootRecord aRecord)
        {
            int aVolumeId = FindVolumeByCode(aVolumeCode);
            // A result of 0 means no sub-document of this type exists in the volume yet, so a new
            // one is inserted with an empty person id; otherwise the first one found is
            // overwritten.
            long aSubDocId = WcfPfrDocQueries.GetFirstSubdocWithType_Solo(DbName, aVolumeId, aSubDocType);
            if (aSubDocId == 0) {
                var Res = SaveNewSubDoc_WithContent(aVolumeId, aSubDocType, Guid.Empty, aRecord);
                aSubDocId = Res.SubDocID;
            }
            else SaveExistingSubDoc(aSubDocId, aRecord);
            // The cached entry is dropped after either write, so the next GetSpecialSubdoc rereads
            // the stored content instead of returning the older record instance.
            SpecialSubdocs.Remove(Tuple.Create(aVolumeCode, aSubDocType));
        }

        public void DeleteSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType)
        {
            var aVolumeID = FindVolumeByCode(aVolumeCode);
            // Every sub-document of this type in the volume is deleted, not just the first, since
            // the type is passed as a one-item type list.
            WcfPfrDocQueries.DeleteSubDocsWithTypes_Solo(DbName, aVolumeID, new List<PfrSubDocType> { aSubDocType });
            // Removing the key keeps GetSpecialSubdoc from returning a record whose sub-document
            // has just been deleted; the next call will create a new one.
            SpecialSubdocs.Remove(Tuple.Create(aVolumeCode, aSubDocType));
        }

        // ядро
        private void ReadOrCreateSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType, bool aIsUnleashed, out long rSubDocID, out ISDRootRecord rRecord)
        {
            int aVolumeId = FindVolumeByCode(aVolumeCode);
            // Here too 0 means none exists; the new sub-document is created and then read back
            // from the service, so the returned record always reflects the cells as stored, not
            // the in-memory record the creation step built.
            long aSubDocId = WcfPfrDocQueries.GetFirstSubdocWithType_Solo(DbName, aVolumeId, aSubDocType);
            if (aSubDocId == 0)
                aSubDocId = IntAddSpecialSubdoc(aVolumeId, aSubDocType);
            rRecord = ReadSubDoc(aSubDocId, aIsUnleashed);
            rSubDocID = aSubDocId;
        }

        // просто читает
        public ISDRootRecord ReadSubDoc(long aSubDocID, bool aIsUnleashed = false)
        {
            // Fetches the stored cells and express fields for one id and delegates to the overload
            // below to build the record.
            var Subdoc = WcfPfrDocQueries.GetSubdocCells_Solo(DbName, aSubDocID);
            return ReadSubDoc(Subdoc, aIsUnleashed);
        }

        public ISDRootRecord ReadSubDoc(PfrSubDocContent aSDContent, bool aIsUnleashed)
        {
            MemCellsStorage aCells = null;
            ISDRootRecord R = null;
            // With no implementer registered for the sub-document type, nothing is built and null
            // is returned, so callers must handle a null record.
            var Impl = Implementers.ImplementersProvider.GetSubDocImplementer(aSDContent.SubDocType);
            if (Impl != null) {
                R = Impl.CreateRecord();
                R.Doc = Doc;
                R.SubDocID = aSDContent.SubDocID;
                R.SubDocType = aSDContent.SubDocType;
                R.PfrPersonID = aSDContent.PfrPersonID;
                R.IsUnleashed = aIsUnleashed;
                // The same storage the record was read from becomes its OldCells snapshot, which
                // SaveExistingSubDocIfChanged later compares against the record's freshly written
                // cells.
                aCells = new MemCellsStorage(aSDContent.Cells);
                R.ReadRootFromStorage(aCells, aSDContent.ExFields);
                R.OldCells = aCells;
                R.OldExFields = aSDContent.ExFields;
            }
            return R;
        }

        // статический, так сказать, экземпляр
        public static ISDRootRecord ReadSubDoc(long aSubDocID, string aDbName, bool aIsUnleashed, DocSlot aDoc)
        {
            // Same steps as the instance overload, but the database name and document are passed
            // in, so it can be called without a PfrDocContext.
            var Subdoc = WcfPfrDocQueries.GetSubdocCells_Solo(aDbName, aSubDocID);
            MemCellsStorage aCells = null;
            ISDRootRecord R = null;
            var Impl = Implementers.ImplementersProvider.GetSubDocImplementer(Subdoc.SubDocType);
            if (Impl != null) {
                R = Impl.CreateRecord();
                R.Doc = aDoc;
                R.SubDocID = Subdoc.SubDocID;
                R.SubDocType = Subdoc.SubDocType;
                R.PfrPersonID = Subdoc.PfrPersonID;
                R.IsUnleashed = aIsUnleashed;
                aCells = new MemCellsStorage(Subdoc.Cells);
                R.ReadRootFromStorage(aCells, Subdoc.ExFields);
                R.OldCells = aCells;
                R.OldExFields = Subdoc.ExFields;
            }
            return R;
        }

        /// <summary>
        /// Fills an existing record with another sub-document's content while keeping the record's
        /// own SubDocID and type; the snapshot is set to the source content, so a following
        /// save-if-changed writes only if the record then produces different cells.
        /// </summary>
        public static void ReadSubDocContentFromAnotherSubDoc(ISDRootRecord aDestRec, string aSrcDbName, long aSrcSubDocID)
        {
            var Subdoc = WcfPfrDocQueries.GetSubdocCells_Solo(aSrcDbName, aSrcSubDocID);
            MemCellsStorage aCells = new MemCellsStorage(Subdoc.Cells);
            aDestRec.ReadRootFromStorage(aCells, Subdoc.ExFields);
            aDestRec.OldCells = aCells;
            aDestRec.OldExFields = Subdoc.ExFields;
        }

        /// <summary>
        /// Fetches raw content for many ids in one call without building records; each item can be
        /// turned into a record with ReadSubDoc(PfrSubDocContent, bool).
        /// </summary>
        public List<PfrSubDocContent> BufferedReadSubDocs(List<long> aSubDocIds)
        {
            return WcfPfrDocQueries.GetSubdocCellsBuffered_Solo(DbName, aSubDocIds);
        }

    /// <summary>
    /// Builds a blank record with id 0, no person and IsUnleashed set, lets the implementer
    /// populate it with no person, outside batch mode and with a throwaway batch cache, inserts it,
    /// and returns only the new id; the record itself is discarded.
    /// </summary>
    private long IntAddSpecialSubdoc(int aVolumeId, PfrSubDocType aSubDocType)
    {
        var Impl = Implementers.ImplementersProvider.GetSubDocImplementer(aSubDocType);
        var Rec = Impl.CreateRecord();
        Rec.Doc = Doc;
        Rec.SubDocID = 0;
        Rec.SubDocType = aSubDocType;
        Rec.PfrPersonID = Guid.Empty;
        Rec.IsUnleashed = true;
        object aEmptyBatchCache = null;
        Impl.PopulateNewSubDoc(Rec, this, null, false, ref aEmptyBatchCache);
        var aExFields = new PfrSubDocExpressFields();
        var aCells = new TableCellsStorage();
        Rec.WriteRootToStorage(aCells, aExFields);
        long aSubDocId;
        WcfPfrDocQueries.InsertSubDoc_Solo(DbName, aVolumeId, Guid.Empty, aSubDocType, aCells.Table, aExFields, out aSubDocId);
        return aSubDocId;
    }
        //--------------------------------------------------------------------------------------------------------------
        //-  SaveSubDoc ------------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------------------------

    public void SaveExistingSubDoc(long aSubDocID, ISDRootRecord aRecord)
    {
        // Writes unconditionally: the record is serialized into a fresh table storage, sent to the
        // service, and that storage becomes the new snapshot before listeners are told through
        // SubDocChanged.
        var aExFields = new PfrSubDocExpressFields();
        var aCells = new TableCellsStorage();
        aRecord.WriteRootToStorage(aCells, aExFields);
        WcfPfrDocQueries.SetSubdocCells_Solo(DbName, aSubDocID, aCells.Table, aExFields);
        aRecord.OldCells = aCells; aRecord.OldExFields = aExFields;
        RaiseSubDocModified(aSubDocID, aRecord, aExFields, aCells);
    }

    public void SaveExistingSubDoc(ISDRootRecord aRecord)
    {
        // The id check runs before any write, so a record that was never saved stops here rather
        // than reaching the service.
        aRecord.AssertSubDocIDPresent();
        SaveExistingSubDoc(aRecord.SubDocID, aRecord);
    }

    public bool SaveExistingSubDocIfChanged(long aSubDocID, ISDRootRecord aRecord, bool aSaveIfNoOldInfo = false)
    {
        var aOldCells = aRecord.OldCells;
        var aOldExFields = aRecord.OldExFields;
        // Without a complete snapshot, and unless the caller asks to save anyway, nothing is
        // written and false is returned.
        if (!aSaveIfNoOldInfo && (aOldCells == null || aOldExFields == null)) return false;
        var aExFields = new PfrSubDocExpressFields();
        var aCells = new MemCellsStorage();
        aRecord.WriteRootToStorage(aCells, aExFields);
        var R = false;
        // Both halves of the snapshot must exist for a comparison; if either is missing the
        // caller's flag alone decides, otherwise a difference in express fields or in cells
        // triggers the save.
        var bNeedSave = (aOldCells == null || aOldExFields == null) ? aSaveIfNoOldInfo
            : !PfrSubDocExpressFields.AreEqual_Common(aExFields, aOldExFields) || !MemCellsStorage.AreEqual_Common(aCells, aOldCells);
        // For example, a record read by ReadSubDoc and then edited compares unequal, is saved and
        // returns true; calling again with no further edit compares equal against the refreshed
        // snapshot and returns false.
        if (bNeedSave) {
            // Cells are gathered in a MemCellsStorage for the comparison and converted to a table
            // only for the service call.
            WcfPfrDocQueries.SetSubdocCells_Solo(DbName, aSubDocID, aCells.ToOiDataTable(), aExFields);
            aRecord.OldCells = aCells; aRecord.OldExFields = aExFields;
            RaiseSubDocModified(aSubDocID, aRecord, aExFields, aCells);
            R = true;
        }
        return R;
    }

    public bool SaveExistingSubDocIfChanged(ISDRootRecord aRecord, bool aSaveIfNoOldInfo = false)
    {
        // The id check comes first, as in the unconditional overload, before delegating with the
        // record's own id.
        aRecord.AssertSubDocIDPresent();
        return SaveExistingSubDocIfChanged(aRecord.SubDocID, aRecord, aSaveIfNoOldInfo);
    }

    // -------------- batch helpers
    internal SDBufferedWriter.TItem CreateBufferedSaveItem_SaveExistingSubDoc(long aSubDocID, ISDRootRecord aRecord)
    {
        // Nothing is sent to the service here; the item carries both the cell table and the
        // storage for the batched writer.
        var aExFields = new PfrSubDocExpressFields();
        var aCells = new TableCellsStorage();
        aRecord.WriteRootToStorage(aCells, aExFields);
        var W = new SDBufferedWriter.TItem();
        W.IsNew = false; W.DbName = DbName; W.SubDocID = aSubDocID; W.ExpressFields = aExFields;
        W.Cells = aCells.Table; W.Storage = aCells;
        W.Record = aRecord;
        // The snapshot is replaced at once, before the batched write has happened, so a later
        // save-if-changed on this record already treats this content as saved.
        aRecord.OldCells = aCells; aRecord.OldExFields = aExFields;
        return W;
    }

    internal SDBufferedWriter.TItem CreateBufferedSaveItem_SaveExistingSubDocIfChanged(long aSubDocID, ISDRootRecord aRecord, bool aSaveIfNoOldInfo = false)
    {
        SDBufferedWriter.TItem R = null;
        var aOldCells = aRecord.OldCells;
        var aOldExFields = aRecord.OldExFields;
        // Returns null whenever nothing needs saving, under the same rules as
        // SaveExistingSubDocIfChanged, so callers must skip null items when filling a batch.
        if (!aSaveIfNoOldInfo && (aOldCells == null || aOldExFields == null)) return null;
        var aExFields = new PfrSubDocExpressFields();
        var aCells = new MemCellsStorage();
        aRecord.WriteRootToStorage(aCells, aExFields);
        bool bNeedSave = false;
        if (aOldCells == null || aOldExFields == null) bNeedSave = aSaveIfNoOldInfo;
        else if (!PfrSubDocExpressFields.AreEqual_Common(aExFields, aOldExFields) || !MemCellsStorage.AreEqual_Common(aCells, aOldCells))
            bNeedSave = true;
        // The event is not raised here; it fires only when CreateBufferedSaveItem_PostSave is
        // called for this item after the write.
        if (bNeedSave) {
            R = new SDBufferedWriter.TItem();
            R.IsNew = false; R.DbName = DbName; R.SubDocID = aSubDocID; R.ExpressFields = aExFields;
            R.Cells = aCells.ToOiDataTable(); R.Storage = aCells;
            R.Record = aRecord;
            aRecord.OldCells = aCells; aRecord.OldExFields = aExFields;
        }
        return R;
    }
        //--------------------------------------------------------------------------------------------------------------
        //-  SaveNew - Record ------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------------------------

    public TSavedSubdocInfo SaveNewSubDoc_WithContent(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ISDRootRecord aRecord)
    {
        object aEmptyStub = null;
        TSavedSubdocInfo R = default(TSavedSubdocInfo);
        // The caller's record is written as it is, with no implementer populate step; the id and
        // express fields come back through the out arguments into the result.
        IntSaveNewSubDoc(aVolumeID, aSubDocType, aPfrPersonID, aRecord, false, ref aEmptyStub, out R.SubDocID, out R.ExFields);
        return R;
    }

    public TSavedSubdocInfo SaveNewSubDoc_AsSingle(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID)
    {
        object aEmptyStub = null;
        TSavedSubdocInfo R = default(TSavedSubdocInfo);
        // A null record makes IntSaveNewSubDoc create and populate a new record from the
        // implementer, outside batch mode.
        IntSaveNewSubDoc(aVolumeID, aSubDocType, aPfrPersonID, null, false, ref aEmptyStub, out R.SubDocID, out R.ExFields);
        return R;
    }

    public TSavedSubdocInfo SaveNewSubDoc_AsInBatchMode(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ref object aBatchCache)
    {
        TSavedSubdocInfo R = default(TSavedSubdocInfo);
        // The caller's batch cache is passed through by reference, so the implementer can keep
        // data in it across a series of calls.
        IntSaveNewSubDoc(aVolumeID, aSubDocType, aPfrPersonID, null, true, ref aBatchCache, out R.SubDocID, out R.ExFields);
        return R;
    }

    private void IntSaveNewSubDoc(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ISDRootRecord aRecord, bool aBatchMode, ref object aBatchCache,
        out long rSubDocID, out PfrSubDocExpressFields rExFields)
    {
        var aExFields = new PfrSubDocExpressFields();
        var aCells = new TableCellsStorage();
        long aSubDocID = 0L;
        TrPfrPerson aTrPfrPerson = null;
        if (aRecord == null) {
            var Impl = Implementers.ImplementersProvider.GetSubDocImplementer(aSubDocType);
            // The person record is loaded only for a non-empty id; otherwise PopulateNewSubDoc
            // receives null for it.
            if (!aPfrPersonID.IsEmpty())
                aTrPfrPerson = TrPfrPerson.LoadRecord(aPfrPersonID, true, true);
            aRecord = Impl.CreateRecord();
            aRecord.Doc = Doc;
            aRecord.SubDocID = 0;
            aRecord.SubDocType = aSubDocType;
            aRecord.PfrPersonID = aPfrPersonID;
            aRecord.IsUnleashed = true;
            Impl.PopulateNewSubDoc(aRecord, this, aTrPfrPerson, aBatchMode, ref aBatchCache);
        }
        aRecord.WriteRootToStorage(aCells, aExFields);
        // The service returns the new id, which is also set on the record together with the
        // snapshot, so the record can be saved as existing right afterwards; no SubDocChanged
        // event is raised for a new sub-document.
        WcfPfrDocQueries.InsertSubDoc_Solo(DbName, aVolumeID, aPfrPersonID, aSubDocType, aCells.Table, aExFields, out aSubDocID);
        aRecord.OldCells = aCells; aRecord.OldExFields = aExFields; aRecord.SubDocID = aSubDocID;
        rSubDocID = aSubDocID;
        rExFields = aExFields;
    }

    // --------------- helpers
    internal SDBufferedWriter.TItem CreateBufferedSaveItem_SaveNewSubDoc_WithContent(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ISDRootRecord aRecord)
    {
        object aEmptyStub = null;
        return CreateBufferedSaveItem_IntSaveNewSubDoc(aVolumeID, aSubDocType, aPfrPersonID, aRecord, false, ref aEmptyStub);
    }
    internal SDBufferedWriter.TItem CreateBufferedSaveItem_SaveNewSubDoc_AsSingle(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID)
    {
        object aEmptyStub = null;
        return CreateBufferedSaveItem_IntSaveNewSubDoc(aVolumeID, aSubDocType, aPfrPersonID, null, false, ref aEmptyStub);
    }
    internal SDBufferedWriter.TItem CreateBufferedSaveItem_SaveNewSubDoc_AsInBatchMode(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ref object aBatchCache)
    {
        return CreateBufferedSaveItem_IntSaveNewSubDoc(aVolumeID, aSubDocType, aPfrPersonID, null, true, ref aBatchCache);
    }

    private SDBufferedWriter.TItem CreateBufferedSaveItem_IntSaveNewSubDoc(int aVolumeID, PfrSubDocType aSubDocType, Guid aPfrPersonID, ISDRootRecord aRecord,
        bool aBatchMode, ref object aBatchCache)
    {
        // Same record creation as IntSaveNewSubDoc, but nothing is inserted; the record keeps id 0
        // until the item is finished by CreateBufferedSaveItem_PostSave.
        var aExFields = new PfrSubDocExpressFields();
        var aCells = new TableCellsStorage();
        TrPfrPerson aTrPfrPerson = null;
        if (aRecord == null) {
            var Impl = Implementers.ImplementersProvider.GetSubDocImplementer(aSubDocType);
            if (!aPfrPersonID.IsEmpty())
                aTrPfrPerson = TrPfrPerson.LoadRecord(aPfrPersonID, true, true);
            aRecord = Impl.CreateRecord();
            aRecord.Doc = Doc;
            aRecord.SubDocID = 0;
            aRecord.SubDocType = aSubDocType;
            aRecord.PfrPersonID = aPfrPersonID;
            aRecord.IsUnleashed = true;
            Impl.PopulateNewSubDoc(aRecord, this, aTrPfrPerson, aBatchMode, ref aBatchCache);
        }
        aRecord.WriteRootToStorage(aCells, aExFields);
        var W = new SDBufferedWriter.TItem();
        // IsNew together with the volume, person and type gives the writer what it needs for an
        // insert instead of an update.
        W.IsNew = true; W.VolumeID = aVolumeID; W.PfrPersonID = aPfrPersonID; W.SubDocType = aSubDocType;
        W.DbName = DbName; W.ExpressFields = aExFields; W.Cells = aCells.Table; W.Record = aRecord; W.Storage = aCells;
        aRecord.OldCells = aCells; aRecord.OldExFields = aExFields;
        return W;
    }

    /// <summary>
    /// New items only get their id copied onto the record and raise no event; existing items only
    /// raise SubDocChanged, matching what the direct save methods do.
    /// </summary>
    internal void CreateBufferedSaveItem_PostSave(SDBufferedWriter.TItem aItem)
    {
        if (aItem.IsNew) CreateBufferedSaveItem_PostSaveNew(aItem);
        else CreateBufferedSaveItem_PostSaveExisting(aItem);
    }

    private void CreateBufferedSaveItem_PostSaveExisting(SDBufferedWriter.TItem aItem)
    {
        RaiseSubDocModified(aItem.SubDocID, aItem.Record, aItem.ExpressFields, aItem.Storage);
    }

    private void CreateBufferedSaveItem_PostSaveNew(SDBufferedWriter.TItem aItem)
    {
        // The id is read from the item, so the batched writer has to have stored the inserted id
        // there before this call.
        if (aItem.Record != null) aItem.Record.SubDocID = aItem.SubDocID;
    }

    public long RawCopyToNewSubDoc(long aSrcSubDocID, PfrDocContext aDestDocContext, string aDestVolumeCode)
    {
        // Cells are copied as stored, with no record or implementer involved and no event raised;
        // the destination context may point at another database.
        var aSrc = WcfPfrDocQueries.GetSubdocCells_Solo(this.DbName, aSrcSubDocID);
        var aDestVolID = aDestDocContext.FindVolumeByCode(aDestVolumeCode);
        long aDestSubDocID;
        // The person id and sub-document type are taken from the source, and the volume is
        // resolved through the destination context's own volume cache.
        WcfPfrDocQueries.InsertSubDoc_Solo(aDestDocContext.DbName, aDestVolID, aSrc.PfrPersonID, aSrc.SubDocType, aSrc.Cells, aSrc.ExFields, out aDestSubDocID);
        return aDestSubDocID;
    }

    public void RawCopyToExistingSubDoc(long aSrcSubDocID, PfrDocContext aDestDocContext, long aDestSubDocID)
    {
        var aSrc = WcfPfrDocQueries.GetSubdocCells_Solo(this.DbName, aSrcSubDocID);
        // The destination's stored cells are overwritten directly, so any record already read for
        // it keeps its older snapshot.
        WcfPfrDocQueries.SetSubdocCells_Solo(aDestDocContext.DbName, aDestSubDocID, aSrc.Cells, aSrc.ExFields);
    }

    // удаляет одну суб-р
    public void DeleteSubDoc(long aSubDocID)
    {
        // Only the database row is removed; the special sub-document cache is not touched here.
        WcfPfrDocQueries.DeleteSubDoc_Solo(DbName, aSubDocID);
    }

        //--------------------------------------------------------------------------------------------------------------
        //-  Другое   --------------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------------------------
    public QuerySubdocsCollection QuerySubdocs(string aVolumeCode, List<PfrSubDocType> aSubDocTypes = null, bool aSortByFio= false)
    {
        // A null type list is passed to the service as is; the table it returns supplies both the
        // items and the count for the collection.
        var aVolumeID = FindVolumeByCode(aVolumeCode);
        var aTable = WcfPfrDocQueries.GetSubdocsList_Solo(DbName, aVolumeID, aSubDocTypes, aSortByFio);
        return new QuerySubdocsCollection(PfrUtils.TableToBaseSubDocs(aTable), PfrUtils.TableSubDocsCount(aTable));
    }

        //--------------------------------------------------------------------------------------------------------------
        //-  Events  ---------------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------------------------

    // для нотификаций - вызов события
    private void RaiseSubDocModified(long aSubDocID, ISDRootRecord aRecord, PfrSubDocExpressFields aExFields, ISdCellsStorage aStorage)
    {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            var Handler = SubDocChanged;
            if (Handler != null)
            {
                var SArgs = new SubDocChangedEventArgs() { ChangeType = SubDocChangeType.Modified, SubDocID = aSubDocID, Record = aRecord,
                                                    ExFields = aExFields, Storage = aStorage };
                Handler(this, SArgs);
            }
        }

    } // PfrDocContext

}
