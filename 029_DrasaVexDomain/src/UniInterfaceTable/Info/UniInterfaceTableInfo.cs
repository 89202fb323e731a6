/*
 * Read-only row describing one entry of the interface table: its id, a numeric status with its
 * text, the period, the tax payer's Inn and Kpp, a document comment and a cell count. It is the
 * item type of UniInterfaceTableInfoList. The class has no ObjectFactory and no constructor of its
 * own, so its values are set only through CSLA property loading from outside, such as an object
 * factory's LoadProperty.
 */
using System;

using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.UniInterfaceTable.Info
{
    [Serializable]
    public class UniInterfaceTableInfo : ReadOnlyBase<UniInterfaceTableInfo>
    {
        #region Бизнес свойства/методы

        /// <summary>
        /// Getters use GetProperty, which, unlike the ReadProperty used in the commands and
        /// criteria, goes through CSLA's read authorization for the property.
        /// </summary>
        public static readonly PropertyInfo<Int32> IdProperty = RegisterProperty<Int32>(c => c.Id);
        public Int32 Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Short status code. StatusText is loaded alongside it and is not derived from it in this
        /// class.
        /// </summary>
        public static readonly PropertyInfo<short> StatusProperty = RegisterProperty<short>(c => c.Status);
        public short Status
        {
            get { return GetProperty(StatusProperty); }
        }
        public static readonly PropertyInfo<string> StatusTextProperty = RegisterProperty<string>(c => c.StatusText);
        public string StatusText
        {
            get { return GetProperty(StatusTextProperty); }
        }

        /// <summary>
        /// The period is held as a single string here, unlike the numeric period type, number and
        /// year used by the criteria and commands.
        /// </summary>
        public static readonly PropertyInfo<string> PeriodProperty = RegisterProperty<string>(c => c.Period);
        public string Period
        {
            get { return GetProperty(PeriodProperty); }
            private set { LoadProperty(PeriodProperty, value); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get { return GetProperty(InnProperty); }
            private set { LoadProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            private set { LoadProperty(KppProperty, value); }
        }

        public static readonly PropertyInfo<string> DocCommentProperty = RegisterProperty<string>(c => c.DocComment);
        public string DocComment
        {
            get { return GetProperty(DocCommentProperty); }
            private set { LoadProperty(DocCommentProperty, value); }
        }

        public static readonly PropertyInfo<int> CellCountProperty = RegisterProperty<int>(c => c.CellCount);
        public int CellCount
        {
            get { return GetProperty(CellCountProperty); }
            private set { LoadProperty(CellCountProperty, value); }
        }
        #endregion
    }
}
