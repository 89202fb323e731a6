/*
 * Editable CSLA child object that carries one row of detail data as twelve settable properties.
 * Every setter goes through SetProperty, so each change runs CSLA's rules and marks the object
 * dirty. Instances are the elements of ReportProfDetailEditList, which is fetched through its
 * server-side object factory.
 */
using System;

using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable]
    public class ReportProfDetailEdit : BusinessBase<ReportProfDetailEdit>
    {
        #region Business Methods

        /// <summary>
        /// Guid keys default to Guid.Empty until a value is set, so an unfilled key reads as
        /// Guid.Empty, not null.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> propId = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty(propId); }
            set { SetProperty(propId, value); }
        }

        /// <summary>
        /// Guid taken as it stands; nothing in this class checks it against other data.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> propREPORT_PROFILE_ID = RegisterProperty<System.Guid>(c => c.REPORT_PROFILE_ID);
        public System.Guid REPORT_PROFILE_ID
        {
            get { return GetProperty(propREPORT_PROFILE_ID); }
            set { SetProperty(propREPORT_PROFILE_ID, value); }
        }

        public static readonly PropertyInfo<System.Guid> propDOC_FORM_ID = RegisterProperty<System.Guid>(c => c.DOC_FORM_ID);
        public System.Guid DOC_FORM_ID
        {
            get { return GetProperty(propDOC_FORM_ID); }
            set { SetProperty(propDOC_FORM_ID, value); }
        }

        /// <summary>
        /// Nullable, so a row with no value keeps null instead of DateTime.MinValue; callers must
        /// handle HasValue before using it.
        /// </summary>
        public static readonly PropertyInfo<System.DateTime?> propDATE_OF_REPORT = RegisterProperty<System.DateTime?>(c => c.DATE_OF_REPORT);
        public System.DateTime? DATE_OF_REPORT
        {
            get { return GetProperty(propDATE_OF_REPORT); }
            set { SetProperty(propDATE_OF_REPORT, value); }
        }

        /// <summary>
        /// Nullable like DATE_OF_REPORT and set on its own; no rule here orders or links the two
        /// dates.
        /// </summary>
        public static readonly PropertyInfo<System.DateTime?> propDATE_OF_REPORT_FL = RegisterProperty<System.DateTime?>(c => c.DATE_OF_REPORT_FL);
        public System.DateTime? DATE_OF_REPORT_FL
        {
            get { return GetProperty(propDATE_OF_REPORT_FL); }
            set { SetProperty(propDATE_OF_REPORT_FL, value); }
        }

        /// <summary>
        /// Plain string with no length or format rule registered, so any text is accepted.
        /// </summary>
        public static readonly PropertyInfo<System.String> propFULL_PATH = RegisterProperty<System.String>(c => c.FULL_PATH);
        public System.String FULL_PATH
        {
            get { return GetProperty(propFULL_PATH); }
            set { SetProperty(propFULL_PATH, value); }
        }

        /// <summary>
        /// Guid whose matching name is kept separately in TYPE_NAME; the two are set one by one, so
        /// nothing here keeps them in step.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> propREPORT_STREAM_TYPE_ID = RegisterProperty<System.Guid>(c => c.REPORT_STREAM_TYPE_ID);
        public System.Guid REPORT_STREAM_TYPE_ID
        {
            get { return GetProperty(propREPORT_STREAM_TYPE_ID); }
            set { SetProperty(propREPORT_STREAM_TYPE_ID, value); }
        }

        public static readonly PropertyInfo<System.String> propTYPE_NAME = RegisterProperty<System.String>(c => c.TYPE_NAME);
        public System.String TYPE_NAME
        {
            get { return GetProperty(propTYPE_NAME); }
            set { SetProperty(propTYPE_NAME, value); }
        }

        public static readonly PropertyInfo<System.Guid> propREPORT_PERIOD_ID = RegisterProperty<System.Guid>(c => c.REPORT_PERIOD_ID);
        public System.Guid REPORT_PERIOD_ID
        {
            get { return GetProperty(propREPORT_PERIOD_ID); }
            set { SetProperty(propREPORT_PERIOD_ID, value); }
        }

        /// <summary>
        /// Plain int that defaults to 0 when never set; no range rule is registered, so negative
        /// values pass.
        /// </summary>
        public static readonly PropertyInfo<int> propPERIOD_INDEX = RegisterProperty<int>(c => c.PERIOD_INDEX);
        public int PERIOD_INDEX
        {
            get { return GetProperty(propPERIOD_INDEX); }
            set { SetProperty(propPERIOD_INDEX, value); }
        }

        /// <summary>
        /// Guid paired with REPORT_LEVEL_NAME in the same way as REPORT_STREAM_TYPE_ID and
        /// TYPE_NAME.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> propREPORT_LEVEL_ID = RegisterProperty<System.Guid>(c => c.REPORT_LEVEL_ID);
        public System.Guid REPORT_LEVEL_ID
        {
            get { return GetProperty(propREPORT_LEVEL_ID); }
            set { SetProperty(propREPORT_LEVEL_ID, value); }
        }

        public static readonly PropertyInfo<System.String> propREPORT_LEVEL_NAME = RegisterProperty<System.String>(c => c.REPORT_LEVEL_NAME);
        public System.String REPORT_LEVEL_NAME
        {
            get { return GetProperty(propREPORT_LEVEL_NAME); }
            set { SetProperty(propREPORT_LEVEL_NAME, value); }
        }


        #endregion
    }

}
