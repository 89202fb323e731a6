/*
 * Holds one row of an editable list of documents: its form, document type and period name, its
 * instance and correction numbers, and a Checked flag. Values set through SetProperty go through
 * CSLA authorization and business rules and mark the object dirty. The two numbers are only read
 * with ReadProperty and can only be filled by LoadProperty, so they never make the row dirty.
 */
using System;
using Csla;

namespace DrasaVex.Domain.DocForm.Changer {
	[Serializable]
	public class DocFormChangerEdit : BusinessBase<DocFormChangerEdit> {
		public static readonly PropertyInfo<bool> CheckedProperty = RegisterProperty<bool>(c => c.Checked);
		public bool Checked {
			get {
				return GetProperty(CheckedProperty);
			}
			set {
				SetProperty(CheckedProperty, value);
			}
		}
		public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
		public Guid DocId {
			get {
				return GetProperty(DocIdProperty);
			}
			set {
				SetProperty(DocIdProperty, value);
			}
		}
		public static readonly PropertyInfo<string> DocFormNameProperty = RegisterProperty<string>(c => c.DocFormName);
		public string DocFormName {
			get {
				return GetProperty(DocFormNameProperty);
			}
			set {
				SetProperty(DocFormNameProperty, value);
			}
		}
		public static readonly PropertyInfo<int?> InstanceNumberProperty = RegisterProperty<int?>(c => c.InstanceNumber);
		/// <summary>
		/// Has no setter, so only code that holds InstanceNumberProperty can fill it through
		/// LoadProperty; it stays null unless a value is loaded.
		/// </summary>
		public int? InstanceNumber {
			get {
				return ReadProperty(InstanceNumberProperty);
			}
		}
		public static readonly PropertyInfo<int?> CorrectionNumberProperty = RegisterProperty<int?>(c => c.CorrectionNumber);
		public int? CorrectionNumber {
			get {
				return ReadProperty(CorrectionNumberProperty);
			}
			// The setter is private and uses LoadProperty, so an assignment skips rules and dirty
			// tracking, unlike the public setters in this class.
			private set {
				LoadProperty(CorrectionNumberProperty, value);
			}
		}
		public static readonly PropertyInfo<string> PeriodNameProperty = RegisterProperty<string>(c => c.PeriodName);
		public string PeriodName {
			get {
				return GetProperty(PeriodNameProperty);
			}
			set {
				SetProperty(PeriodNameProperty, value);
			}
		}
        /// <summary>
        /// Kept as a separate value next to DocFormId; both are set through SetProperty, so editing
        /// either one marks the row dirty before it is saved.
        /// </summary>
        public static readonly PropertyInfo<Guid> NewDocFormIdProperty = RegisterProperty<Guid>(c => c.NewDocFormId);
        public Guid NewDocFormId
        {
            get
            {
                return GetProperty(NewDocFormIdProperty);
            }
            set
            {
                SetProperty(NewDocFormIdProperty, value);
            }
        }
        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId {
            get {
                return GetProperty(DocFormIdProperty);
            }
            set {
                SetProperty(DocFormIdProperty, value);
            }
        }
        public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId
        {
            get
            {
                return GetProperty(DocTypeIdProperty);
            }
            set
            {
                SetProperty(DocTypeIdProperty, value);
            }
        }
    }
}
