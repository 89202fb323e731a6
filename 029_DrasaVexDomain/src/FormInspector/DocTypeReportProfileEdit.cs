/*
 * Holds one report profile entry of a document type, with all values except isActive stored as
 * CSLA managed properties. These are the link ids, a copy of a report level's name, order, alias,
 * visibility and level type, and a report stream type's name and code. isActive is a plain field
 * whose setter marks the object dirty itself and then invokes onIsActiveChange. DocFormProfileEdit
 * uses the same delegate type for its Selected callback.
 */
using System;
using System.Linq.Expressions;
using Csla;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable]
    public class DocTypeReportProfileEdit
        : BusinessBase<DocTypeReportProfileEdit>
    {
        /// <summary>
        /// This field is not registered with RegisterProperty, so CSLA does not track it; the
        /// setter's MarkDirty call is the only way a toggle makes the object dirty.
        /// </summary>
        private bool _isActive;

        public bool isActive
        {
            get => _isActive;
            set
            {
                // Setting the same value is ignored, so repeated assignments neither dirty the
                // object nor run the callback again.
                if (_isActive != value)
                {
                    _isActive = value;
                    MarkDirty();
                    // The callback runs after the field and dirty state have changed, so a handler
                    // that reads isActive sees the new value.
                    if (onIsActiveChange != null)
                        onIsActiveChange(this, value);
                }
            }
        }

        /// <summary>
        /// Each PropertyInfo below is static and registered once per type. SetProperty marks the
        /// object dirty and raises PropertyChanged only when the value actually differs.
        /// </summary>
        public static readonly PropertyInfo<Guid> propId = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(propId); }
            set { SetProperty(propId, value); }
        }

        public static readonly PropertyInfo<Guid> propDocTypeId = RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId
        {
            get { return GetProperty(propDocTypeId); }
            set { SetProperty(propDocTypeId, value); }
        }

        public static readonly PropertyInfo<Guid> propReportLevelId = RegisterProperty<Guid>(c => c.ReportLevelId);
        public Guid ReportLevelId
        {
            get { return GetProperty(propReportLevelId); }
            set { SetProperty(propReportLevelId, value); }
        }

        public static readonly PropertyInfo<Guid> propReportStreamTypeId = RegisterProperty<Guid>(c => c.ReportStreamTypeId);
        public Guid ReportStreamTypeId
        {
            get { return GetProperty(propReportStreamTypeId); }
            set { SetProperty(propReportStreamTypeId, value); }
        }

        /// <summary>
        /// The ReportLevel properties mirror ReportLevelEdit's Name, NavOrderNum, Alias, Visible
        /// and LevelType with the same types, so one row carries the level details beside
        /// ReportLevelId.
        /// </summary>
        public static readonly PropertyInfo<string> propReportLevelName = RegisterProperty<string>(c => c.ReportLevelName);
        public string ReportLevelName
        {
            get { return GetProperty(propReportLevelName); }
            set { SetProperty(propReportLevelName, value); }
        }

        public static readonly PropertyInfo<int> propReportLevelNavOrderNum =
            RegisterProperty<int>(c => c.ReportLevelNavOrderNum);
        public int ReportLevelNavOrderNum
        {
            get { return GetProperty(propReportLevelNavOrderNum); }
            set { SetProperty(propReportLevelNavOrderNum, value); }
        }

        public static readonly PropertyInfo<string> propReportLevelAlias =
            RegisterProperty<string>(c => c.ReportLevelAlias);
        public string ReportLevelAlias
        {
            get { return GetProperty(propReportLevelAlias); }
            set { SetProperty(propReportLevelAlias, value); }
        }

        public static readonly PropertyInfo<bool> propReportLevelVisible =
            RegisterProperty<bool>(c => c.ReportLevelVisible);
        public bool ReportLevelVisible
        {
            get { return GetProperty(propReportLevelVisible); }
            set { SetProperty(propReportLevelVisible, value); }
        }

        public static readonly PropertyInfo<string> propReportLevelLevelType =
            RegisterProperty<string>(c => c.ReportLevelLevelType);
        public string ReportLevelLevelType
        {
            get { return GetProperty(propReportLevelLevelType); }
            set { SetProperty(propReportLevelLevelType, value); }
        }

        public static readonly PropertyInfo<string> propReportStreamTypeTypeName =
            RegisterProperty<string>(c => c.ReportStreamTypeTypeName);
        public string ReportStreamTypeTypeName
        {
            get { return GetProperty(propReportStreamTypeTypeName); }
            set { SetProperty(propReportStreamTypeTypeName, value); }
        }

        public static readonly PropertyInfo<string> propReportStreamTypeCode =
            RegisterProperty<string>(c => c.ReportStreamTypeCode);
        public string ReportStreamTypeCode
        {
            get { return GetProperty(propReportStreamTypeCode); }
            set { SetProperty(propReportStreamTypeCode, value); }
        }

        /// <summary>
        /// This is a public field rather than an event, so one assignment replaces the previous
        /// handler. It stays null until a caller sets it, and the setter checks for that.
        /// </summary>
        public onChangeIsActive onIsActiveChange;

        public delegate void onChangeIsActive(object sender, bool newIsActive);
    }
}
