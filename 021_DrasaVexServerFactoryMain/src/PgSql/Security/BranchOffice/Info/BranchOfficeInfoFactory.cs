/*
 * Builds a read-only BranchOfficeInfo from one branch-office row, loading its id and display
 * labels for the head and child organisations. RunLocal keeps the fetch in the caller's process.
 */
using DrasaVex.Domain.Security.BranchOffice.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Server;
using System.Data.Entity;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.BranchOffice.Info
{
    public class BranchOfficeInfoFactory : ObjectFactory
    {
        [RunLocal]
        public BranchOfficeInfo Fetch(B2NBranchOffice dto)
        {
            var info = new BranchOfficeInfo();
            LoadProperty(info, BranchOfficeInfo.IdProperty, dto.Id);
            // Label format is "[Inn/Kpp] name", using FullName when ShortName is null or
            // whitespace. For example, Inn 123, Kpp 456, ShortName " " and FullName "Alpha" give
            // "[123/456] Alpha". Parent must be loaded, or this line throws.
            var _parent = string.Format("[{0}/{1}] {2}", dto.Parent.Inn, dto.Parent.Kpp, string.IsNullOrWhiteSpace(dto.Parent.ShortName) ? dto.Parent.FullName : dto.Parent.ShortName);
            LoadProperty(info, BranchOfficeInfo.HeadComplexNameProperty, _parent);
            var _child = string.Format("[{0}/{1}] {2}", dto.Child.Inn, dto.Child.Kpp, string.IsNullOrWhiteSpace(dto.Child.ShortName) ? dto.Child.FullName : dto.Child.ShortName);
            LoadProperty(info, BranchOfficeInfo.ComplexNameProperty, _child);
            return info;
        }
    }
}
