using System;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using Csla.Serialization;
using Csla.Core;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.NavigatorReportSlot.Info
{
    /// <summary>
    /// Информационный класс для табличной части навигтора исполнения (может в случае чего и другие формы использовать)
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportSlot.Info.NavigatorReportSlotShortInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorReportSlotShortInfo : ReadOnlyBase<NavigatorReportSlotShortInfo>
    {

        #region Свойства

        /// <summary>
        /// Properties are registered through static fields so CSLA can track and serialize their
        /// values. The lambda must name the matching property.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
            RegisterProperty<Guid>(c => c.ReportStreamId);

        /// <summary>
        /// id потока
        /// </summary>
        public Guid ReportStreamId
        {
            // ReadProperty skips the per-property read authorization that GetProperty applies, so
            // this value is returned whatever the read rules say.
            get { return ReadProperty(ReportStreamIdProperty); }
        }

        public static readonly PropertyInfo<string> ReportSlotNameProperty =
            RegisterProperty<string>(c => c.ReportSlotName);

        /// <summary>
        /// Наименование формы отчетности
        /// </summary>
        public string ReportSlotName
        {
            get { return ReadProperty(ReportSlotNameProperty); }
        }

        public static readonly PropertyInfo<string> DocFormNumProperty =
            RegisterProperty<string>(c => c.DocFormNum);

        /// <summary>
        /// Требуемые документы (комбинированный столбец: количество документов в НД + общий статус)
        /// </summary>
        public string DocFormNum
        {
            // GetProperty applies read authorization. If a rule denies reading, the caller gets
            // the default value instead of the stored one.
            get { return GetProperty(DocFormNumProperty); }
            // LoadProperty stores the value without running rules or raising change notification.
            // The setter is private, so callers still see the object as read-only.
            private set { LoadProperty(DocFormNumProperty, value); }
        }

        public static readonly PropertyInfo<string> FolderNameProperty =
            RegisterProperty<string>(c => c.FolderName);

        /// <summary>
        /// Папка для форм отчетности
        /// </summary>
        public string FolderName
        {
            // Read through GetProperty, so the read rules apply here as they do for DocFormNum.
            get { return GetProperty(FolderNameProperty); }
        }

        public static readonly PropertyInfo<Guid> PeriodIdProperty =
            RegisterProperty<Guid>(c => c.PeriodId);
        /// <summary>
        /// Id периода
        /// </summary>
        public Guid PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); }
        }

        public static readonly PropertyInfo<bool> CanCorrectProperty =
            RegisterProperty<bool>(c => c.CanCorrect);

        /// <summary>
        /// Возможно корректировать
        /// </summary>
        public bool CanCorrect
        {
            get { return ReadProperty(CanCorrectProperty); }
        }

        public static readonly PropertyInfo<bool> CanInstantiateProperty =
            RegisterProperty<bool>(c => c.CanInstantiate);

        /// <summary>
        /// Возможно создать экземпляр формы отчетности
        /// </summary>
        public bool CanInstantiate
        {
            get { return ReadProperty(CanInstantiateProperty); }
        }

        public static readonly PropertyInfo<bool> ExistDocProperty =
            RegisterProperty<bool>(c => c.ExistDoc);

        /// <summary>
        /// Документ сгенерирован
        /// </summary>
        public bool ExistDoc
        {
            // Read through GetProperty, so a denied read rule yields false even when a document
            // exists.
            get { return GetProperty(ExistDocProperty); }
        }
        #endregion

    }
}
