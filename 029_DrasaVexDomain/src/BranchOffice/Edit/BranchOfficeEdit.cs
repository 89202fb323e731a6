/*
 * Represents one editable branch office as a CSLA business object holding its identifier, its
 * taxpayer object and the identifier of the head taxpayer. The ObjectFactory attribute sends data
 * portal calls for this type to the SqlServer factory type named there, resolved at run time by
 * its assembly-qualified name.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Serialization;

namespace DrasaVex.Domain.BranchOffice.Edit
{
    /// <summary>
    /// Редактируемое обособленное подразделение
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Edit.BranchOfficeEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BranchOfficeEdit : BusinessBase<BranchOfficeEdit>
    {
        #region Бизнес-методы

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Код
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Typed as Csla.IBusinessBase, so any CSLA editable object can be stored here and callers
        /// must cast to reach its members; the head taxpayer, by contrast, is kept only as a Guid
        /// in HeadTaxPayerId.
        /// </summary>
        public static readonly PropertyInfo<Csla.IBusinessBase> TaxPayerProperty = RegisterProperty<Csla.IBusinessBase>(c => c.TaxPayer);
        /// <summary>
        /// Плательщик ХГиС
        /// </summary>
        public Csla.IBusinessBase TaxPayer
        {
            get { return GetProperty(TaxPayerProperty); }
            set { SetProperty(TaxPayerProperty, value); }
        }

        public static readonly PropertyInfo<Guid> HeadTaxPayerIdProperty = RegisterProperty<Guid>(c => c.HeadTaxPayerId);
        /// <summary>
        /// Идентификатор головного плательщика ХГИС
        /// </summary>
        public Guid HeadTaxPayerId
        {
            get { return GetProperty(HeadTaxPayerIdProperty); }
            set { SetProperty(HeadTaxPayerIdProperty, value); }
        }
        #endregion
    }
}
