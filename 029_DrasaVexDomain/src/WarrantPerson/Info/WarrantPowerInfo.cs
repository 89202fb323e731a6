using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.WarrantPerson.Info
{
    /// <summary>
    /// Информация о полномочии
    /// </summary>
    [Serializable]
    public class WarrantPowerInfo : ReadOnlyBase<WarrantPowerInfo>
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id);

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id
        {
            // Read-only item; all values arrive from the server factory that builds the list.
            get { return GetProperty(IdProperty); }
        }


        /// <summary>
        /// Тип полномочия
        /// </summary>
        public static readonly PropertyInfo<int> PowerTypeProperty = RegisterProperty<int>(p => p.PowerType);

        /// <summary>
        /// Тип полномочия
        /// </summary>
        public int PowerType
        {
            get { return GetProperty(PowerTypeProperty); }
        }

        /// <summary>
        /// Идентификатор истока полномочия
        /// </summary>
        public static readonly PropertyInfo<Guid> PowerPlaceProperty = RegisterProperty<Guid>(p => p.PowerPlace);

        /// <summary>
        /// Идентификатор истока полномочия
        /// </summary>
        public Guid PowerPlace
        {
            // A Guid referring to a power source; DeletePowerPlaceCommand takes an identifier of
            // this kind.
            get { return GetProperty(PowerPlaceProperty); }
        }

        /// <summary>
        /// Код типа полномочия
        /// </summary>
        public static readonly PropertyInfo<string> PowerTypeCodeProperty = RegisterProperty<string>(p => p.PowerTypeCode);

        /// <summary>
        /// Код типа полномочия
        /// </summary>
        public string PowerTypeCode
        {
            // Code and name are loaded side by side with the numeric PowerType; nothing here keeps
            // the three consistent.
            get { return GetProperty(PowerTypeCodeProperty); }
        }

        /// <summary>
        /// Наименование типа полномочия
        /// </summary>
        public static readonly PropertyInfo<string> PowerTypeNameProperty = RegisterProperty<string>(p => p.PowerTypeName);

        /// <summary>
        /// Наименование типа полномочия
        /// </summary>
        public string PowerTypeName
        {
            get { return GetProperty(PowerTypeNameProperty); }
        }
    }
}
