/*
 * Editable CSLA item describing one report stream type for a chosen form: its id, type and short
 * name are registered properties. The profile count is a plain backing field outside CSLA's
 * property system, and it decides whether the type counts as selected.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.FormInspector
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    /// <summary>
    /// Тип отчетного потока по выбранной формой.
    /// </summary>
    [Serializable]
    public class DfpReportStreamTypeEdit : BusinessBase<DfpReportStreamTypeEdit>
    {
        /// <summary>
        /// Выбран ли тип.
        /// </summary>
        public bool Selected
        {
            // Derived from the count on every read, never stored: ProfCnt 2 gives true, while 0 or
            // a negative value gives false.
            get { return ProfCnt > 0; }
        }
            
        /// <summary>
        /// A plain field, so setting ProfCnt does not mark the object dirty, run rules or raise a
        /// property-changed notification the way SetProperty does.
        /// </summary>
        private int fProfCnt;
        /// <summary>
        /// Кол-во существующих профилей заданного типа (для текущего предприятия).
        /// </summary>
        public int ProfCnt
        {
            get { return fProfCnt; }
            set { fProfCnt = value; }
        }

        /// <summary>
        /// Идентификатор.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty<System.Guid>(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Тип отчетного потока.
        /// </summary>
        public static readonly PropertyInfo<ReportStreamType> TypeProperty = RegisterProperty<ReportStreamType>(c => c.Type);
        public ReportStreamType Type
        {
            get { return GetProperty<ReportStreamType>(TypeProperty); }
            set { SetProperty(TypeProperty, value); }
        }

        /// <summary>
        /// Краткое наименование.
        /// </summary>
        public static readonly PropertyInfo<System.String> ShortNameProperty = RegisterProperty<System.String>(c => c.ShortName);
        public System.String ShortName
        {
            get { return GetProperty<System.String>(ShortNameProperty); }
            set { SetProperty(ShortNameProperty, value); }
        }

    }
}
