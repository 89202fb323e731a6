/*
 * Holds the filter settings for selecting report slots as CSLA-managed properties. Each value sits
 * behind a static PropertyInfo registered with RegisterProperty, and is read with ReadProperty and
 * written with LoadProperty. Five Guid list properties create and store an empty list on first
 * read, so they never return null. The other lists stay null until a caller sets them or an add
 * method creates them. Each add method appends a value only when it is absent, so the lists hold
 * distinct values. clone builds a new instance with its own copies of eight lists and of chosen
 * scalar values, and shares the four signer lists with the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Csla;

namespace DrasaVex.Domain.ReportForms.Criteria
{
    /// <summary>
    /// Marked Serializable so the runtime serializer can copy the whole criteria object, including
    /// the list instances held in its properties.
    /// </summary>
    [Serializable]
    public class SelectFromVReportSlotCriteria : CriteriaBase<SelectFromVReportSlotCriteria>
    {
        /// <summary>
        /// The constructor sets this to -1, and clone does not copy it, so a cloned criteria also
        /// starts at -1.
        /// </summary>
        public static readonly PropertyInfo<int> pLastTabIndex = RegisterProperty<int>(c => c.lastTabIndex);
        public int lastTabIndex
        {
            get { return ReadProperty(pLastTabIndex); }
            set { LoadProperty(pLastTabIndex, value); }
        }
        
        /// <summary>
        /// Признак поиска по имени
        /// </summary>
        public static readonly PropertyInfo<string> pPfrName = RegisterProperty<string>(p => p.pfrName);

        /// <summary>
        /// Имя ответственного
        /// </summary>
        public string pfrName
        {
            get { return ReadProperty(pPfrName); }
            set { LoadProperty(pPfrName, value); }
        }

        /// <summary>
        /// Признак поиска по фамилии
        /// </summary>
        public static readonly PropertyInfo<string> pPfrSurname = RegisterProperty<string>(p => p.pfrSurname);
        /// <summary>
        /// Фамилия ответственного
        /// </summary>
        public string pfrSurname
        {
            get { return ReadProperty(pPfrSurname); }
            set { LoadProperty(pPfrSurname, value); }
        }

        /// <summary>
        /// Признак поиска по отчеству
        /// </summary>
        public static readonly PropertyInfo<string> pPfrPatronymic = RegisterProperty<string>(p => p.pfrPatronymic);
        /// <summary>
        /// Отчество ответственного
        /// </summary>
        public string pfrPatronymic
        {
            get { return ReadProperty(pPfrPatronymic); }
            set { LoadProperty(pPfrPatronymic, value); }
        }

        /// <summary>
        /// Признак поиска по ИНН
        /// </summary>
        public static readonly PropertyInfo<string> pPfrINN = RegisterProperty<string>(p => p.pfrINN);
        /// <summary>
        /// ИНН ответственного
        /// </summary>
        public string pfrINN
        {
            get { return ReadProperty(pPfrINN); }
            set { LoadProperty(pPfrINN, value); }
        }

        /// <summary>
        /// Признак разрешения поиска по Ответственному сотруднику
        /// </summary>
        public static readonly PropertyInfo<bool> pPfrEnabledSearch = RegisterProperty<bool>(c => c.pfrEnabledSearch);
        public bool pfrEnabledSearch
        {
            get { return ReadProperty(pPfrEnabledSearch); }
            set { LoadProperty(pPfrEnabledSearch, value); }
        }

        /// <summary>
        /// Not copied by clone, so a clone always starts with false here.
        /// </summary>
        public static readonly PropertyInfo<bool> pExtraSearch = RegisterProperty<bool>(c => c.extraSearch);
        public bool extraSearch
        {
            get { return ReadProperty(pExtraSearch); }
            set { LoadProperty(pExtraSearch, value); }
        }
           
        /// <summary>
        /// One of five list properties whose getter never returns null: the first read of an unset
        /// value stores and returns an empty list.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pRptStreams = RegisterProperty<IList<Guid>>(c => c.RptStreams);
        public IList<Guid> RptStreams
        {
            get 
            {
                // The new list is stored through the setter and then read back. The caller
                // therefore gets the stored instance, and items it adds stay in the criteria.
                // Returning a new list without storing it would drop those items.
                if (ReadProperty(pRptStreams) == null)
                    this.RptStreams = new List<Guid>();

                return ReadProperty(pRptStreams); 
            }
            set { LoadProperty(pRptStreams, value); }
        }

        /// <summary>
        /// Lazily created like RptStreams. addAgencyID relies on this and does no null check of its
        /// own.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pAgencyIDs = RegisterProperty<IList<Guid>>(c => c.AgencyIDs);
        public IList<Guid> AgencyIDs
        {
            get
            {
                if (ReadProperty(pAgencyIDs) == null)
                    this.AgencyIDs = new List<Guid>();

                return ReadProperty(pAgencyIDs);
            }
            set { LoadProperty(pAgencyIDs, value); }
        }
        /// <summary>
        /// The field name differs from the property name, but RegisterProperty binds it to
        /// selectedAgencies through the lambda. clone does not copy this list.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pSelectedAgencyIDs = RegisterProperty<IList<Guid>>(c => c.selectedAgencies);
        public IList<Guid> selectedAgencies
        {
            get
            {
                if (ReadProperty(pSelectedAgencyIDs) == null)
                    this.selectedAgencies = new List<Guid>();

                return ReadProperty(pSelectedAgencyIDs);
            }
            set { LoadProperty(pSelectedAgencyIDs, value); }
        }        

        /// <summary>
        /// Lazily created like RptStreams, so addStreamTypeID can call Contains without a null
        /// check.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pStreamTypes = RegisterProperty<IList<Guid>>(c => c.StreamTypeIDs);
        public IList<Guid> StreamTypeIDs
        {
            get
            {
                if (ReadProperty(pStreamTypes) == null)
                    this.StreamTypeIDs = new List<Guid>();

                return ReadProperty(pStreamTypes);
            }
            set { LoadProperty(pStreamTypes, value); }
        }

        /// <summary>
        /// Lazily created like the lists above, but clone does not copy it, so a clone starts with
        /// an empty list here.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pSelectedStreamTypes = RegisterProperty<IList<Guid>>(c => c.selectedStreamTypes);
        public IList<Guid> selectedStreamTypes
        {
            get
            {
                if (ReadProperty(pSelectedStreamTypes) == null)
                    this.selectedStreamTypes = new List<Guid>();

                return ReadProperty(pSelectedStreamTypes);
            }
            set { LoadProperty(pSelectedStreamTypes, value); }
        }

        /// <summary>
        /// Registered as int but exposed as int?. The getter converts the stored int, so it never
        /// yields null, and an unset value reads as 0.
        /// </summary>
        public static readonly PropertyInfo<int> pLastN_DocNums = RegisterProperty<int>(c => c.LastN_DocNums);
        public int? LastN_DocNums
        {
            get 
            {
                return ReadProperty(pLastN_DocNums);
            }
            set { LoadProperty(pLastN_DocNums, value); }
        }

        /// <summary>
        /// DocNoFrom and DocNoTo are independent nullable bounds, and nothing here checks that one
        /// is not above the other.
        /// </summary>
        public static readonly PropertyInfo<int?> pDocNoFrom = RegisterProperty<int?>(c => c.DocNoFrom);
        public int? DocNoFrom
        {
            get{ return ReadProperty(pDocNoFrom); }
            set { LoadProperty(pDocNoFrom, value); }
        }

        public static readonly PropertyInfo<int?> pDocNoTo = RegisterProperty<int?>(c => c.DocNoTo);
        public int? DocNoTo
        {
            get { return ReadProperty(pDocNoTo); }
            set { LoadProperty(pDocNoTo, value); }
        }

        /// <summary>
        /// Has no lazy getter, so it can be null. clone assigns the same list instance to the copy,
        /// so changing items through either object shows in both. The same holds for the other
        /// three signer lists below.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pSignHeadSubject = RegisterProperty<IList<Guid>>(c => c.SignHeadSubject);
        public IList<Guid> SignHeadSubject
        {
            get { return ReadProperty(pSignHeadSubject); }
            set { LoadProperty(pSignHeadSubject, value); }
        }

        public static readonly PropertyInfo<IList<Guid>> pSignAccGeneralSubject = RegisterProperty<IList<Guid>>(c => c.SignAccGeneralSubject);
        public IList<Guid> SignAccGeneralSubject
        {
            get { return ReadProperty(pSignAccGeneralSubject); }
            set { LoadProperty(pSignAccGeneralSubject, value); }
        }

        public static readonly PropertyInfo<IList<Guid>> pSignExecutorSubject = RegisterProperty<IList<Guid>>(c => c.SignExecutorSubject);
        public IList<Guid> SignExecutorSubject
        {
            get { return ReadProperty(pSignExecutorSubject); }
            set { LoadProperty(pSignExecutorSubject, value); }
        }
        public static readonly PropertyInfo<IList<Guid>> pSignEnvoySubject = RegisterProperty<IList<Guid>>(c => c.SignEnvoySubject);
        public IList<Guid> SignEnvoySubject
        {
            get { return ReadProperty(pSignEnvoySubject); }
            set { LoadProperty(pSignEnvoySubject, value); }
        }
        /// <summary>
        /// Nullable bounds, copied by value in clone. Nothing here checks that SignDateFrom is not
        /// after SignDateTo.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> pSignDateFrom = RegisterProperty<DateTime?>(c => c.SignDateFrom);
        public DateTime? SignDateFrom
        {
            get { return ReadProperty(pSignDateFrom); }
            set { LoadProperty(pSignDateFrom, value); }
        }

        public static readonly PropertyInfo<DateTime?> pSignDateTo = RegisterProperty<DateTime?>(c => c.SignDateTo);
        public DateTime? SignDateTo
        {
            get { return ReadProperty(pSignDateTo); }
            set { LoadProperty(pSignDateTo, value); }
        }

        /// <summary>
        /// Null until assigned or until addDocStatus creates it. clone gives the copy its own list,
        /// or leaves it null when the source is null.
        /// </summary>
        public static readonly PropertyInfo<IList<int>> pDocStatus = RegisterProperty<IList<int>>(c => c.DocStatus);
        public IList<int> DocStatus
        {
            get { return ReadProperty(pDocStatus); }
            set { LoadProperty(pDocStatus, value); }
        }

        /// <summary>
        /// The constructor sets both bounds to null explicitly. clone copies both.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> pDateFrom = RegisterProperty<DateTime?>(c => c.DateFrom);
        public DateTime? DateFrom
        {
            get { return ReadProperty(pDateFrom); }
            set { LoadProperty(pDateFrom, value); }
        }

        public static readonly PropertyInfo<DateTime?> pDateTo = RegisterProperty<DateTime?>(c => c.DateTo);
        public DateTime? DateTo
        {
            get { return ReadProperty(pDateTo); }
            set { LoadProperty(pDateTo, value); }
        }

        /// <summary>
        /// Null until set or until addReportPeriodID creates it. clone does not copy it, so a clone
        /// starts with null here.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pReportPeriodIDs = RegisterProperty<IList<Guid>>(c => c.ReportPeriodIDs);
        public IList<Guid> ReportPeriodIDs
        {
            get { return ReadProperty(pReportPeriodIDs); }
            set { LoadProperty(pReportPeriodIDs, value); }
        }

        /// <summary>
        /// Holds strings. addPeriodType compares them with default string equality, which is
        /// case-sensitive.
        /// </summary>
        public static readonly PropertyInfo<IList<string>> pPeriodTypes = RegisterProperty<IList<string>>(c => c.PeriodTypes);
        public IList<string> PeriodTypes
        {
            get { return ReadProperty(pPeriodTypes); }
            set { LoadProperty(pPeriodTypes, value); }
        }

        /// <summary>
        /// clone copies DiapasonFlag but not PeriodFlag, so a clone always has PeriodFlag false.
        /// </summary>
        public static readonly PropertyInfo<bool> pDiapasonFlag = RegisterProperty<bool>(c => c.DiapasonFlag);
        public bool DiapasonFlag
        {
            get { return ReadProperty(pDiapasonFlag); }
            set { LoadProperty(pDiapasonFlag, value); }
        }

        public static readonly PropertyInfo<bool> pPeriodFlag = RegisterProperty<bool>(c => c.PeriodFlag);
        public bool PeriodFlag
        {
            get { return ReadProperty(pPeriodFlag); }
            set { LoadProperty(pPeriodFlag, value); }
        }

        /// <summary>
        /// IsNote, ContainNote and ContainNoteKind are all copied by clone. ContainNoteKind reads
        /// as 0 when unset.
        /// </summary>
        public static readonly PropertyInfo<bool> IsNoteProperty = RegisterProperty<bool>(c => c.IsNote);
        public bool IsNote
        {
            get { return ReadProperty(IsNoteProperty); }
            set { LoadProperty(IsNoteProperty, value); }
        }

        public static readonly PropertyInfo<string> ContainNoteProperty = RegisterProperty<string>(c => c.ContainNote);
        public string ContainNote
        {
            get { return ReadProperty(ContainNoteProperty); }
            set { LoadProperty(ContainNoteProperty, value); }
        }
   
        public static readonly PropertyInfo<int> ContainNoteKindProperty = RegisterProperty<int>(c => c.ContainNoteKind);
        public int ContainNoteKind
        {
            get { return ReadProperty(ContainNoteKindProperty); }
            set { LoadProperty(ContainNoteKindProperty, value); }
        }
        /// <summary>
        /// No lazy getter, so this can be null. addTaxPayerID creates the list on demand, and clone
        /// copies it into a new list.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pTaxPayers = RegisterProperty<IList<Guid>>(c => c.TaxPayers);
        public IList<Guid> TaxPayers
        {
            get
            {
                return ReadProperty(pTaxPayers);
            }
            set { LoadProperty(pTaxPayers, value); }
        }
        /// <summary>
        /// Null until set or until addFormTypeID creates it. clone copies it into a separate list.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pFormTypeIDs = RegisterProperty<IList<Guid>>(c => c.FormTypeIDs);
        public IList<Guid> FormTypeIDs
        {
            get
            {
                return ReadProperty(pFormTypeIDs);
            }
            set { LoadProperty(pFormTypeIDs, value); }
        }

        /// <summary>
        /// Null until set or until addFormID creates it. clone copies it into a separate list.
        /// </summary>
        public static readonly PropertyInfo<IList<Guid>> pFormIDs = RegisterProperty<IList<Guid>>(c => c.FormIDs);
        public IList<Guid> FormIDs
        {
            get
            {
                return ReadProperty(pFormIDs);
            }
            set { LoadProperty(pFormIDs, value); }
        }
        
        /// <summary>
        /// Определяет поиск по Имени или Id
        /// Да - Имени; Нет или Null - Id
        /// </summary>
        public static readonly PropertyInfo<bool> pSearchNameOnly = RegisterProperty<bool>(b => b.searchNameOnly);
        /// <summary>
        /// A plain bool, so an unset value reads as false. clone does not copy it.
        /// </summary>
        public bool searchNameOnly
        {
            get { return ReadProperty(pSearchNameOnly); }
            set { LoadProperty(pSearchNameOnly, value); }
        }

        /// <summary>
        /// Id документа
        /// </summary>
        public static readonly PropertyInfo<Guid> pDocID = RegisterProperty<Guid>(c => c.DocID);
        /// <summary>
        /// Registered as Guid but exposed as Guid?, so the getter converts the stored Guid and
        /// never yields null. clone copies the value read this way.
        /// </summary>
        public Guid? DocID
        {
            get { return ReadProperty(pDocID); }
            set { LoadProperty(pDocID, value); }
        }
        
        /// <summary>
        /// Returns a criteria whose eight copied lists are new List instances. Adding to or
        /// removing from them leaves the source unchanged. Values not assigned below keep the
        /// constructor's defaults: the pfr strings, the pfr and extra flags, searchNameOnly,
        /// PeriodFlag, ReportPeriodIDs and the two selected lists.
        /// </summary>
        public SelectFromVReportSlotCriteria clone()
        {
            var clone = new SelectFromVReportSlotCriteria();
            // Clears each list on the new instance first, so a list that is null in the source
            // stays null in the clone. For the three lazily created lists cleared here, the
            // clone's next read recreates an empty list anyway.
            clone.RptStreams = null;
            clone.AgencyIDs = null;
            clone.StreamTypeIDs = null;
            clone.PeriodTypes = null;
            clone.DocStatus = null;
            clone.TaxPayers = null;
            clone.FormTypeIDs = null;
            clone.FormIDs = null;

            // Reading this.RptStreams runs the lazy getter, so this test always passes. A source
            // with no list gets an empty one stored as a side effect, and the clone gets its own
            // copy. Example: source {A, B}, clone gets a new {A, B}; adding C to the clone leaves
            // the source with two items.
            if (this.RptStreams != null)
                clone.RptStreams = new List<Guid>(this.RptStreams);

            if (this.AgencyIDs != null)
                clone.AgencyIDs = new List<Guid>(this.AgencyIDs);

            if (this.StreamTypeIDs != null)
                clone.StreamTypeIDs = new List<Guid>(this.StreamTypeIDs);

            // PeriodTypes and the lists after it have no lazy getter, so these tests really skip
            // null sources and the clone keeps the null set above.
            if (this.PeriodTypes != null)
                clone.PeriodTypes = new List<string>(this.PeriodTypes);

            if (this.DocStatus != null)
                clone.DocStatus = new List<int>(this.DocStatus);

            if (this.TaxPayers != null)
                clone.TaxPayers = new List<Guid>(this.TaxPayers);

            if (this.FormTypeIDs != null)
                clone.FormTypeIDs = new List<Guid>(this.FormTypeIDs);

            if (this.FormIDs != null)
                clone.FormIDs = new List<Guid>(this.FormIDs);

            // Reads through the int-backed getter, so an unset source passes 0 rather than null to
            // the clone.
            clone.LastN_DocNums = this.LastN_DocNums;
            clone.DocNoFrom = this.DocNoFrom;
            clone.DocNoTo = this.DocNoTo;
            // The four signer lists are assigned, not copied, so the clone and the source hold the
            // same list instances.
            clone.SignHeadSubject = this.SignHeadSubject;
            clone.SignAccGeneralSubject = this.SignAccGeneralSubject;
            clone.SignExecutorSubject = this.SignExecutorSubject;
            clone.SignEnvoySubject = this.SignEnvoySubject;
            clone.SignDateFrom = this.SignDateFrom;
            clone.SignDateTo = this.SignDateTo;
            clone.DateFrom = this.DateFrom;
            clone.DateTo = this.DateTo;
            clone.DiapasonFlag = this.DiapasonFlag;
            clone.IsNote = this.IsNote;
            clone.ContainNote = this.ContainNote;
            clone.ContainNoteKind = this.ContainNoteKind;
            clone.DocID = this.DocID;

            return clone;
        }

        /// <summary>
        /// Only lastTabIndex gets a non-default value. The lazily created lists come into being on
        /// first read, not here.
        /// </summary>
        public SelectFromVReportSlotCriteria()
        { 
            this.lastTabIndex = -1;
            this.DocID = null;
            this.DateFrom = null;
            this.DateTo = null;
        }
          
        /// <summary>
        /// No null check is needed because the getter always supplies a stored list. The linear
        /// Contains scan skips duplicates: adding the same Guid twice leaves one entry.
        /// </summary>
        public void addRptStreamID(Guid rptStream)
        {
            if (!this.RptStreams.Contains(rptStream))
                RptStreams.Add(rptStream);
        }

        /// <summary>
        /// Same pattern as addRptStreamID. Adding an ID that is already present does nothing.
        /// </summary>
        public void addAgencyID(Guid agencyID)
        {
            if (!this.AgencyIDs.Contains(agencyID))
                AgencyIDs.Add(agencyID);
        }

        /// <summary>
        /// Same duplicate-skipping pattern, relying on the StreamTypeIDs getter to create the list
        /// on first use.
        /// </summary>
        public void addStreamTypeID(Guid streamTypeID)
        {
            if (!this.StreamTypeIDs.Contains(streamTypeID))
                StreamTypeIDs.Add(streamTypeID);
        }

        /// <summary>
        /// PeriodTypes has no lazy getter, so the list is created and stored here first. Values
        /// that differ only in case, such as "Q" and "q", are both kept. A null value can be added
        /// once.
        /// </summary>
        public void addPeriodType(string periodType)
        {
            if (this.PeriodTypes == null)
                PeriodTypes = new List<string>();

            if (!this.PeriodTypes.Contains(periodType))
                this.PeriodTypes.Add(periodType);
        }

        /// <summary>
        /// Creates the list on first use, then adds the status only if absent. Example: adding 2, 2
        /// and then 5 leaves [2, 5].
        /// </summary>
        public void addDocStatus(int docStatus)
        {
            if (this.DocStatus == null)
                this.DocStatus = new List<int>();

            if (!this.DocStatus.Contains(docStatus))
                this.DocStatus.Add(docStatus);
        }

        /// <summary>
        /// Creates the TaxPayers list on first use and skips Guids already present.
        /// </summary>
        public void addTaxPayerID(Guid taxPayer)
        {
            if (this.TaxPayers == null)
                this.TaxPayers = new List<Guid>();

            if (!this.TaxPayers.Contains(taxPayer))
                this.TaxPayers.Add(taxPayer);
        }
        /// <summary>
        /// Creates the FormTypeIDs list on first use and skips IDs already present.
        /// </summary>
        public void addFormTypeID(Guid formTypeID)
        {
            if (this.FormTypeIDs == null)
                this.FormTypeIDs = new List<Guid>();

            if (!this.FormTypeIDs.Contains(formTypeID))
                this.FormTypeIDs.Add(formTypeID);
        }
        /// <summary>
        /// Creates the FormIDs list on first use and skips IDs already present.
        /// </summary>
        public void addFormID(Guid formID)
        {
            if (this.FormIDs == null)
                this.FormIDs = new List<Guid>();

            if (!this.FormIDs.Contains(formID))
                this.FormIDs.Add(formID);
        }
        
        /// <summary>
        /// Creates the list on first use and skips duplicates. Because clone does not copy
        /// ReportPeriodIDs, IDs added here do not carry over to a clone.
        /// </summary>
        public void addReportPeriodID(Guid reportPeriodID)
        {
            if (this.ReportPeriodIDs == null)
                this.ReportPeriodIDs = new List<Guid>();

            if (!this.ReportPeriodIDs.Contains(reportPeriodID))
                this.ReportPeriodIDs.Add(reportPeriodID);
        }
    }
}
