/*
 * Read-only view of one taxpayer: its id, a composed display name, a flag saying whether it is
 * used in a role, and its taxpayer type. GetById hands the id to the data portal, and the
 * ObjectFactory attribute routes that call to the named SQL Server factory that fills these
 * properties. The class has no setters, so the values come from that factory's loading.
 */
using DrasaVex.Domain.Enums;
using Csla;
using Csla.Server;
using System;

namespace DrasaVex.Domain.Security.TaxPayer.Info
{
    #region Using

    #endregion

    /// <summary>
    /// Информация о плательщиках
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.TaxPayer.Info.TaxPayerInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TaxPayerInfo :
        ReadOnlyBase<TaxPayerInfo>
    {
        #region Id

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        #endregion

        #region ComplexName

        public static readonly PropertyInfo<string> ComplexNameProperty = RegisterProperty<string>(c => c.ComplexName);

        public string ComplexName
        {
            get { return GetProperty(ComplexNameProperty); }
        }

        #endregion

        #region IsUseInRole

        /// <summary>
        /// True when the loaded data marks this taxpayer as used in a role. It is a stored value,
        /// not computed here.
        /// </summary>
        public static readonly PropertyInfo<bool> IsUseInRoleProperty = RegisterProperty<bool>(c => c.IsUseInRole);

        public bool IsUseInRole
        {
            get { return GetProperty(IsUseInRoleProperty); }
        }

        #endregion

        #region TaxPayerTypeValue

        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeValueProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerTypeValue);

        public TaxPayerTypeEnum TaxPayerTypeValue
        {
            get { return GetProperty(TaxPayerTypeValueProperty); }
        }

        #endregion

        #region Fetch

        /// <summary>
        /// Загружает информацию о плательщике по его Id
        /// </summary>
        /// <param name="id">Идентификатор</param>
        /// <returns>Объект информации о плательщике</returns>
        public static TaxPayerInfo GetById(Guid id)
        {
            // The Guid itself is the fetch criteria, so the factory's fetch method must accept a
            // Guid.
            return DataPortal.Fetch<TaxPayerInfo>(id);
        }

        #endregion
    }
}
