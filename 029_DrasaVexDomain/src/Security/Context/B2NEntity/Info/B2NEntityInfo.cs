/*
 * Read-only record of where an entity sits in the hierarchy: whether it is a branch, plus its
 * taxpayer, branch, report stream and document type ids. GetGenealogy packs the type and id into a
 * GenealogyCriteria and fetches through the CSLA data portal, which goes to the server factory
 * named in the ObjectFactory attribute. The properties have getters only, so their values are
 * loaded during that fetch. SecController keeps these results in its cache by object id and reads
 * them to choose which permission blocks apply.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.Context.B2NEntity.Criteria;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.Context.B2NEntity.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Context.B2NEntity.Info.B2NEntityInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class B2NEntityInfo : ReadOnlyBase<B2NEntityInfo>
    {
        #region Свойства

        /// <summary>
        /// SecController checks an entity with this flag set as PermissionItemType.Branch instead
        /// of TaxPayer.
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchProperty =
            RegisterProperty<bool>(c => c.IsBranch);
        public bool IsBranch
        {
            get { return GetProperty(IsBranchProperty); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
            RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
        }

        public static readonly PropertyInfo<Guid> BranchIdProperty =
            RegisterProperty<Guid>(c => c.BranchId);
        public Guid BranchId
        {
            get { return GetProperty(BranchIdProperty); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
            RegisterProperty<Guid>(c => c.ReportStreamId);
        public Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
        }

        public static readonly PropertyInfo<Guid> DocTypeIdProperty =
            RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId
        {
            get { return GetProperty(DocTypeIdProperty); }
        }

        #endregion

        #region Фабричные методы

        /// <summary>
        /// Each call goes to the data portal; SecController reaches it only on a cache miss.
        /// </summary>
        public static B2NEntityInfo GetGenealogy(B2NEntityType entType, Guid entId)
        {
            B2NEntityInfo ret = DataPortal.Fetch<B2NEntityInfo>(
                new GenealogyCriteria() { Id = entId, EntityType = entType });
            return ret;
        }

        #endregion

        #region Конструкторы

        public B2NEntityInfo() { }

        #endregion
    }
}
