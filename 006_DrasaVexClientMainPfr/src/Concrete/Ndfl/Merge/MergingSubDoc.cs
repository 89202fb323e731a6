/*
 * Wraps one NDFL root record as a row in a merge grid, exposing person data to the merge engine
 * together with a merge choice the user can edit. The abstract base keeps the grid state (Action,
 * IsMain, group) and raises PropertyChanged so bound cells refresh. The generic subclass supplies
 * the person fields by reading Rec. EnabledMain and CanSetToMain both depend on Action, so
 * changing Action is what opens or closes the main-document choice for a row.
 */
using System;
using System.ComponentModel;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
    /// <summary>
    /// Информация о документе для слияния
    /// </summary>
    internal abstract class MergingSubDoc_Base : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the wrapped record through the untyped interface, so code holding only the base
        /// class can reach it whatever the record type.
        /// </summary>
        public abstract ISDRootRecord GetRec();
        public MergingGroup Group { get; set; }

        //--------- приведение функционала к c2022_PfrPersons (используется движком слияния)
        public  abstract string Surname { get; }
        public abstract string Name { get; }
        public abstract string Patronymic { get; }
        public abstract string Inn { get; }
        public abstract string Passport { get; }
        public abstract DateTime? BirthDate { get; }
        public abstract string ResidentStatus { get; }
        public abstract string Citizenship { get; }
        public abstract decimal? TotalIncomes { get; }
        public abstract string IncomeCodes { get; }
        public abstract string HashString { get; }
        //--------------------------


        public int GroupNum { get { return Group == null ? 0 : Group.GroupNum; } }

        #region Визуальные признаки для Grid (обработка /INotifyPropertyChanged, т.к. надо обновлять Grid)

        /// <summary>
        /// Rows start as Keep, so EnabledMain and CanSetToMain are false until Action becomes
        /// Merge.
        /// </summary>
        private EnMergeAction fAction = EnMergeAction.Keep;
        /// <summary>
        /// The event-args instances are static and shared by all rows, so raising a notification
        /// creates no new argument object.
        /// </summary>
        static PropertyChangedEventArgs fPCA_Action = new PropertyChangedEventArgs("Action");
        static PropertyChangedEventArgs fPCA_ActionNum = new PropertyChangedEventArgs("ActionNum");
        public EnMergeAction Action
        {
            get
            {
                return fAction;
            }
            set
            {
                // Notifies only on a real change. ActionNum and EnabledMain are computed from the
                // same field, so they are announced as well; without that, bound cells for them
                // would keep showing old values.
                if (fAction != value)
                {
                    fAction = value;
                    NotifyPropertyChanged(fPCA_Action);
                    NotifyPropertyChanged(fPCA_ActionNum);
                    NotifyPropertyChanged(fPCA_EnabledMain);
                }
            }
        }

        /// <summary>
        /// Integer view of Action for binding. The setter goes through Action, so the same change
        /// check and the three notifications apply.
        /// </summary>
        public int ActionNum
        {
            get
            {
                return (int)fAction;
            }

            set
            {
                Action = (EnMergeAction)value;
            }
        }

        private bool fIsMain = false;
        static PropertyChangedEventArgs fPCA_IsMain = new PropertyChangedEventArgs("IsMain");
        static PropertyChangedEventArgs fPCA_EnabledMain = new PropertyChangedEventArgs("EnabledMain");

        /// <summary>
        /// The setter does not look at Action; CanSetToMain is the separate check for that. Only
        /// the IsMain notification is raised here.
        /// </summary>
        public bool IsMain
        {
            get
            {
                return fIsMain;
            }
            set
            {
                if (fIsMain != value)
                {
                    fIsMain = value;
                    NotifyPropertyChanged(fPCA_IsMain);
                }
            }
        }

        public bool EnabledMain
        {
            get
            {
                return fAction == EnMergeAction.Merge;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
                //вызов события PropertyChanged
        private void NotifyPropertyChanged(PropertyChangedEventArgs aArgs)
        {
            // Nothing is raised when no handler is attached.
            if (PropertyChanged != null) PropertyChanged(this, aArgs);
        }

        public bool CanSetToMain()
        {
            return (Action == EnMergeAction.Merge);
        }
        #endregion

    }

    /// <summary>
    /// Информация о документе для слияния
    /// </summary>
    internal class MergingSubDocOf<TRootRec> : MergingSubDoc_Base
        where TRootRec : SDRootRecord<TRootRec>, ISDPersonLinkSource, INdflRootRec, IFieldsHasheable, new()
    {
        /// <summary>
        /// May be null; each person property below then returns null instead of reading from it.
        /// </summary>
        public TRootRec Rec { get; set; }

        public override ISDRootRecord GetRec()
        {
            return Rec;
        }

        public override string Surname 
        { 
            get
            {
                if (Rec == null) return null;
                return Rec.Surname;
            }
        }

        public override string Name
        {
            get
            {
                if (Rec == null) return null;
                return Rec.Name;
            }
        }

        public override string Patronymic
        {
            get
            {
                if (Rec == null) return null;
                return Rec.Patronymic;
            }
        }

        public override string Inn
        {
            get
            {
                if (Rec == null) return null;
                return Rec.PersonInn;
            }
        }

        public override string Passport
        {
            get
            {
                // The passport caption is built by LinkUtils from the whole record rather than
                // from a single field.
                return Rec != null ? LinkUtils.GetPassportCaptionForGrid(Rec) : null;
            }
        }

        public override DateTime? BirthDate
        {
            get 
            {
                if (Rec == null) return null;
                return Rec.PersonBirthDate;
            }
        }

        /// <summary>
        /// ResidentStatus and Citizenship turn stored ids into display names through the
        /// resident-status and country dictionaries.
        /// </summary>
        public override string ResidentStatus
        {
            get
            {
                if (Rec == null) return null;
                return PfrResidentStatusDict.GetNameByID(Rec.PersonResidentStatus);
            }
        }

        public override string Citizenship
        {
            get
            {
                if (Rec == null) return null;
                return CountriesDict.GetNameByID(Rec.PersonCitizenshipID);
            }
        }

        public override string  HashString
        {
            get
            {
                // Null when there is no record or when the record reports it cannot produce a
                // hash; GetHash is called only after CanGetHash returns true.
                if (Rec == null) return null;
                if (!Rec.CanGetHash()) return null;
                return Rec.GetHash();
            }
        }

        /// <summary>
        /// The income total and income codes come straight from the record's raw NDFL helpers; a
        /// missing record gives null.
        /// </summary>
        public override decimal? TotalIncomes
        {
            get
            {
                return Rec != null ? Rec.NdflTotalIncomes_Raw() : default(decimal?);
            }
        }

        public override string IncomeCodes
        {
            get
            {
                return Rec != null ? Rec.NdflIncomeCodesStrForGrid_Raw() : null;
            }
        }
    }
}
