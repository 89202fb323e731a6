/*
 * Represents a document form as a read-only record keyed by Guid. The static constructor creates
 * thirteen property descriptors, installs an instance as Provider, and sets IsDataImmutable and
 * KeepInMemoryAfterUsage. Fetch copies a DocFormInfo obtained through the CSLA data portal into
 * the Data object that the getters read. LoadByFormNum is a second entry point: it resolves a
 * numeric form number to a Guid once, remembers the answer in a static dictionary and then loads
 * through LoadRecord. Caption and NavigatorName both return AltName.
 */
namespace DrasaVex.Client.Main.Common.Records
{
    using System;
    using System.Collections.Generic;

    using Core;

    using DrasaVex.Domain.DocForm.Info;
    using DrasaVex.Domain.DocForm.Criteria;

    using Csla;

    public class DocForm : RecordBase<DocForm, System.Guid>, RecordBase<DocForm, System.Guid>.IDataProvider
    {
        private static readonly PropertyInfo<string> PShortName;
        private static readonly PropertyInfo<string> PFullName;
        private static readonly PropertyInfo<string> PAltName;
        private static readonly PropertyInfo<int> PFormNum;
        private static readonly PropertyInfo<System.DateTime?> PBeginDate;
        private static readonly PropertyInfo<System.DateTime?> PEndDate;
        private static readonly PropertyInfo<string> PKnd;
        private static readonly PropertyInfo<bool> PCanCorrect;
        private static readonly PropertyInfo<bool> PCanInstantiate;
        private static readonly PropertyInfo<System.Guid> PDocTypeID;
        private static readonly PropertyInfo<bool> PIsAccumulating;
        private static readonly PropertyInfo<int> PScaleIndex;
        private static readonly PropertyInfo<string> PExportFormatType;

        /// <summary>
        /// Maps form numbers to record Guids for LoadByFormNum. Entries are only ever added, never
        /// removed. A number the portal could not resolve is stored with Guid.Empty, so the
        /// criteria query is not repeated for it.
        /// </summary>
        static Dictionary<int, System.Guid> fCachedGuidsByFormNum = new Dictionary<int, System.Guid>();

        static DocForm()
        {
            PShortName = SimpleProperty<string>();
            PFullName = SimpleProperty<string>();
            PAltName = SimpleProperty<string>();
            PFormNum = SimpleProperty<int>();
            PBeginDate = SimpleProperty<DateTime?>();
            PEndDate = SimpleProperty<DateTime?>();
            PKnd = SimpleProperty<string>();
            PCanCorrect = SimpleProperty<bool>();
            PCanInstantiate = SimpleProperty<bool>();
            PDocTypeID = SimpleProperty<System.Guid>();
            PIsAccumulating = SimpleProperty<bool>();
            PScaleIndex = SimpleProperty<int>();
            PExportFormatType = SimpleProperty<string>();

            Provider = new DocForm();
            IsDataImmutable = true;
            KeepInMemoryAfterUsage = true;
        }

        public DocForm()
        {
        }

        public string ShortName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PShortName.Get(this); }
        }
        public string FullName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PFullName.Get(this); }
        }
        public string AltName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PAltName.Get(this); }
        }
        public int FormNum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PFormNum.Get(this); }
        }
        public DateTime? BeginDate
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PBeginDate.Get(this); }
        }
        public DateTime? EndDate
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PEndDate.Get(this); }
        }

        public string Knd
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PKnd.Get(this); }
        }

        public bool CanCorrect
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PCanCorrect.Get(this); }
        }

        public bool CanInstantiate
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PCanInstantiate.Get(this); }
        }

        public System.Guid DocTypeID
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PDocTypeID.Get(this); }
        }

        public bool IsAccumulating
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PIsAccumulating.Get(this); }
        }

        public int ScaleIndex
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PScaleIndex.Get(this); }
        }

        public string exportFormatType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PExportFormatType.Get(this); }
        }

        public void Fetch(System.Guid aID, Data aData)
        {
            var info = DataPortal.Fetch<DocFormInfo>(aID);

            // When info is null, every Set is skipped and aData is left as it was passed in.
            if (null != info)
            {
                // Several names differ between record and info: ShortName comes from RegularName,
                // FullName from Description, DocTypeID from DocTypeId, and IsAccumulating from
                // IsAccumulable.
                aData.Set(PShortName, info.RegularName);
                aData.Set(PFullName, info.Description);
                aData.Set(PAltName, info.AltName);
                aData.Set(PFormNum, info.FormNum);
                aData.Set(PBeginDate, info.BeginDate);
                aData.Set(PEndDate, info.EndDate);
                aData.Set(PKnd, info.Knd);
                aData.Set(PCanCorrect, info.CanCorrect);
                aData.Set(PCanInstantiate, info.CanInstantiate);
                aData.Set(PDocTypeID, info.DocTypeId);
                aData.Set(PIsAccumulating, info.IsAccumulable);
                aData.Set(PScaleIndex, info.ScaleIndex);
                aData.Set(PExportFormatType, info.ExportFormatType);
            }
        }

        /// <summary>
        /// Example: the first call with 42 misses the dictionary, queries the portal with criteria
        /// built from "42", stores 42 with the found Id and loads that Id. A second call with 42
        /// goes straight to LoadRecord with the cached Guid. If the first query found nothing, that
        /// caller gets a fresh empty DocForm, but later calls with 42 find Guid.Empty in the
        /// dictionary and call LoadRecord(Guid.Empty) instead.
        /// </summary>
        public static DocForm LoadByFormNum(int aFormNum)
        {
            System.Guid id;

            if (fCachedGuidsByFormNum.TryGetValue(aFormNum, out id))
                return LoadRecord(id);

            else
            {
                // The criteria carries the form number as its decimal string, so 42 is sent as
                // "42".
                var info = DataPortal.Fetch<DocFormInfo>(new DocFormByFormNumCriteria(aFormNum.ToString()));

                if (null != info)
                {
                    // Id is nullable, so Value throws InvalidOperationException when the returned
                    // info has no Id, and in that case nothing is cached.
                    id = info.Id.Value;
                    fCachedGuidsByFormNum.Add(aFormNum, id);
                    return LoadRecord(id);
                }
                else
                {
                    // The empty DocForm returned here is built directly with the constructor and
                    // not through LoadRecord, so it holds no fetched data.
                    fCachedGuidsByFormNum.Add(aFormNum, System.Guid.Empty);
                    return new DocForm();
                }
            }
        }

        /// <summary>
        /// Returns AltName by way of NavigatorName, so changing NavigatorName also changes the
        /// caption.
        /// </summary>
        public String Caption()
        {
            return NavigatorName;
        }

        public string NavigatorName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AltName; }
        }
    }
}
