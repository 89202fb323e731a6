/*
 * Read-only row describing one branch office: its id, its name, the full name of its head office
 * and the IsUseInRole flag. The properties have only getters, so values enter only when the server
 * factory named in the attribute fills them during a fetch. BranchOfficeInfoList is the collection
 * these rows appear in.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Security.BranchOffice.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.BranchOffice.Info.BranchOfficeInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BranchOfficeInfo : ReadOnlyBase<BranchOfficeInfo>
    {
        #region Свойства

        /// <summary>
        /// Гуид отделения, англоязычное название для не нарушения логики в процедурах
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty(c => c.Id);

        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Наименование отделения
        /// </summary>
        public static readonly PropertyInfo<string> ComplexNameProperty =
            RegisterProperty(c => c.ComplexName);

        public string ComplexName
        {
            get { return GetProperty(ComplexNameProperty); }
        }

        /// <summary>
        /// Полное наименование головного отделения
        /// </summary>
        public static readonly PropertyInfo<string> HeadComplexNameProperty =
            RegisterProperty(c => c.HeadComplexName);

        public string HeadComplexName
        {
            get { return GetProperty(HeadComplexNameProperty); }
        }

        /// <summary>
        /// The value comes from the fetch; this class does nothing with it beyond returning it.
        /// </summary>
        public static readonly PropertyInfo<bool> IsUseInRoleProperty =
            RegisterProperty(c => c.IsUseInRole);

        public bool IsUseInRole
        {
            get { return GetProperty(IsUseInRoleProperty); }
        }

        #endregion Свойства
    }
}
