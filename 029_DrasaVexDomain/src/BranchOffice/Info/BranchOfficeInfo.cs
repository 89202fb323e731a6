/*
 * Read-only snapshot of a branch-office link, fetched through the CSLA data portal, which the
 * ObjectFactory attribute routes to the named SQL Server factory type rather than to methods on
 * this class. Every property has only a getter over a registered field. Values can be put in only
 * by code that loads the fields directly, and callers cannot change an instance once it is
 * fetched.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.LegalPerson.Info;

namespace DrasaVex.Domain.BranchOffice.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Info.BranchOfficeInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BranchOfficeInfo : ReadOnlyBase<BranchOfficeInfo>
    {
        #region Properties

        /// <summary>
        /// Each property is registered once in a static field, and CSLA uses that key to store,
        /// read and serialize the value.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }

        }

        public static readonly PropertyInfo<Guid> ParentIdProperty = RegisterProperty<Guid>(c => c.ParentId);
        public Guid ParentId
        {
            get { return GetProperty(ParentIdProperty); }
        }

        public static readonly PropertyInfo<Guid> ChildIdProperty = RegisterProperty<Guid>(c => c.ChildId);
        public Guid ChildId
        {
            get { return GetProperty(ChildIdProperty); }
        }

        public static readonly PropertyInfo<Guid> ChildTaxPayerIdProperty = RegisterProperty<Guid>(c => c.ChildTaxPayerId);
        public Guid ChildTaxPayerId
        {
            get { return GetProperty(ChildTaxPayerIdProperty); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
        }

        //-- ManyToOne BranchOffice_HeadLP --
        public static readonly PropertyInfo<LegalPersonInfo> HeadLpProperty = RegisterProperty<LegalPersonInfo>(c => c.HeadLp);
        public LegalPersonInfo HeadLp
        {
            get { return GetProperty(HeadLpProperty); }
        }

        #endregion
    }
}
