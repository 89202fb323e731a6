/*
 * Holds one row of a document form's profile: a nullable form id, a taxpayer type, a report stream
 * type and head and branch flags, all stored as CSLA managed properties. Selected is different: it
 * is a plain field whose setter marks the object dirty itself and then reports the new value
 * through onSelectedChange.
 */
using System;
using System.Linq.Expressions;
using System.ServiceModel;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable]
    public class DocFormProfileEdit
        : BusinessBase<DocFormProfileEdit>
    {
        /// <summary>
        /// This field is outside CSLA's managed property store, so only the setter's own MarkDirty
        /// call records a change to it.
        /// </summary>
        private bool _Selected;

        public bool Selected
        {
            get => _Selected;
            set
            {
                // Assigning the value the field already holds does nothing: the object is not
                // marked dirty and the callback does not run.
                if (value != _Selected)
                {
                    _Selected = value;
                    MarkDirty();
                    if (onSelectedChange != null)
                        onSelectedChange(this, value);
                }
            }
        }

        /// <summary>
        /// Uses the delegate type declared on DocTypeReportProfileEdit. Because this is a public
        /// field rather than an event, assigning it replaces any earlier handler.
        /// </summary>
        public DocTypeReportProfileEdit.onChangeIsActive onSelectedChange;

        public static readonly PropertyInfo<Guid?> propDocFormId = RegisterProperty<Guid?>(c => c.DocFormId);
        public Guid? DocFormId
        {
            get { return GetProperty(propDocFormId); }
            set { SetProperty(propDocFormId, value); }
        }

        public static readonly PropertyInfo<int> propTaxPayerType =
            RegisterProperty<int>(c => c.TaxPayerType);
        public int TaxPayerType
        {
            get { return GetProperty(propTaxPayerType); }
            set { SetProperty(propTaxPayerType, value); }
        }

        /// <summary>
        /// Computed on each read by casting the stored int to TaxPayerTypeEnum and converting the
        /// result to a string. The cast also accepts numbers that are not defined members of the
        /// enum.
        /// </summary>
        public string TaxPayerTypeName =>
            EnumUtils<TaxPayerTypeEnum>.TaxPayerTypeEnumToStr((TaxPayerTypeEnum)TaxPayerType);

        public static readonly PropertyInfo<int> PropReportStreamType =
            RegisterProperty<int>(c => c.ReportStreamType);
        /// <summary>
        /// Типа на поток
        /// </summary>
        public int ReportStreamType
        {
            get { return GetProperty(PropReportStreamType); }
            set { SetProperty(PropReportStreamType, value); }
        }

        public static readonly PropertyInfo<bool> propAllowedHead =
            RegisterProperty<bool>(c => c.AllowedHead);
        public bool AllowedHead
        {
            get { return GetProperty(propAllowedHead); }
            set { SetProperty(propAllowedHead, value); }
        }

        public static readonly PropertyInfo<bool> propAllowedBranch =
            RegisterProperty<bool>(c => c.AllowedBranch);
        public bool AllowedBranch
        {
            get { return GetProperty(propAllowedBranch); }
            set { SetProperty(propAllowedBranch, value); }
        }
    }
}
