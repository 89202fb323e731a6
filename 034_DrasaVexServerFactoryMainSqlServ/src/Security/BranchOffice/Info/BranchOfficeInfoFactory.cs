/*
 * Builds a BranchOfficeInfo from a branch office DTO and runs locally rather than through a remote
 * data portal. It copies the id, then loads two display names, one for the parent subject and one
 * for the child subject.
 */
using Csla;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.BranchOffice.Info
{
    /// <summary>
    /// Фабрика <see cref="DrasaVex.Domain.Security.BranchOffice.Info.BranchOfficeInfo"/>.
    /// </summary>
    public class BranchOfficeInfoFactory : ObjectFactory
    {
        #region Fetch
        /// <summary>
        /// Заполняет свойства бизнес-объекта.
        /// </summary>
        /// <param name="dto">Описание филиала.</param>
        /// <returns>Краткая информация о филиале.</returns>
        [RunLocal]
        public Domain.Security.BranchOffice.Info.BranchOfficeInfo Fetch(B2NBranchOffice dto)
        {
            var info = new Domain.Security.BranchOffice.Info.BranchOfficeInfo();
            // LoadProperty sets the value directly, without running authorization or business
            // rules.
            LoadProperty(info, Domain.Security.BranchOffice.Info.BranchOfficeInfo.IdProperty, dto.Id);

            // The format is "[Inn/Kpp] Name", with ShortName used unless it is null or whitespace;
            // for example, Inn 123, Kpp 456, blank ShortName and FullName "Alpha" give "[123/456]
            // Alpha".
            var headCompanyName = string.Format("[{0}/{1}] {2}", dto.B2NSubject_ParentId.Inn, dto.B2NSubject_ParentId.Kpp,
                string.IsNullOrWhiteSpace(dto.B2NSubject_ParentId.ShortName) ? dto.B2NSubject_ParentId.FullName : dto.B2NSubject_ParentId.ShortName);
            LoadProperty(info, Domain.Security.BranchOffice.Info.BranchOfficeInfo.HeadComplexNameProperty, headCompanyName);

            // This uses the same pattern for the child subject, which is the branch itself.
            var complexName = string.Format("[{0}/{1}] {2}", dto.B2NSubject_ChildId.Inn, dto.B2NSubject_ChildId.Kpp,
                string.IsNullOrWhiteSpace(dto.B2NSubject_ChildId.ShortName) ? dto.B2NSubject_ChildId.FullName : dto.B2NSubject_ChildId.ShortName);
            LoadProperty(info, Domain.Security.BranchOffice.Info.BranchOfficeInfo.ComplexNameProperty, complexName);

			return info;
        }
        #endregion
    }
}
