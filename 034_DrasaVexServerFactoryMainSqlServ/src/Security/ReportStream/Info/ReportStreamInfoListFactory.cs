/*
 * Fills read-only ReportStreamInfoList instances for two criteria types. Each Fetch loads report
 * streams with their tax payer, subject and branch links eagerly included, and then releases the
 * context. It then passes each entity to DataPortal.Fetch<ReportStreamInfo>, which matches
 * ReportStreamInfoFactory.Fetch(B2NReportStream). Each list is made writable with events muted
 * while it is filled, then locked and marked old.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Security.ReportStream.Info;
using DrasaVex.Domain.Security.ReportStream.Criteria;
using Csla.Data.EF6;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.ReportStream.Info
{
	public class ReportStreamInfoListFactory : ObjectFactory
	{
		#region Fetch

	    [RunLocal]
        public ReportStreamInfoList Fetch(SelectForCheckBoxCriteria criteria)
        {
            var result = new ReportStreamInfoList();
            // A read-only list refuses Add, so it must be opened before filling and locked again
            // afterwards.
            result.SetIsReadOnly(false);
            result.RaiseListChangedEvents = false;
            List<B2NReportStream> dtoList = null;
            List<Guid> isUseInRoleList = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The Include pre-loads everything the child fetch reads for the owner label.
                dtoList = manager.DbContext.B2NReportStream
                    .Include(rs => rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                    .OrderBy(s => s.Name)
                    .ToList();

                // Collects the ObjectIds held by the criteria role's blocks of BlockType 5,
                // excluding the block being edited. A stream therefore counts as used only when
                // another block of that role already holds it.
                isUseInRoleList = manager.DbContext.B2NPermObject
                    .Include(o => o.B2NPermBlock)
                    .Where(o => o.B2NPermBlock.RoleId == criteria.RoleId &&
                                o.B2NPermBlock.BlockType.Value == 5 &&
                                o.PermBlockId != criteria.PermBlockId)
                    .Select(o => o.ObjectId.Value)
                    .ToList();
            }

            foreach (var item in dtoList)
            {
                // The child fetch still opens its own context per stream that has a branch link,
                // to look up the head subject.
                var infoObj = DataPortal.Fetch<ReportStreamInfo>(item);
                // Contains on a List is linear, so cost grows with the number of streams times the
                // number of used ids.
                LoadProperty(infoObj, ReportStreamInfo.IsUseInRoleProperty, isUseInRoleList.Contains(infoObj.Id));
                result.Add(infoObj);
            }

            result.RaiseListChangedEvents = true;
            result.SetIsReadOnly(true);
            result.MarkOld();
            return result;
        }

        [RunLocal]
        public ReportStreamInfoList Fetch(ByPermBlockCriteria criteria)
        {
            var result = new ReportStreamInfoList();
            result.SetIsReadOnly(false);
            result.RaiseListChangedEvents = false;
            List<B2NReportStream> dtoList = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ReportStreamIds.Contains becomes an SQL IN list. There is no OrderBy, so the
                // order comes from the database.
                dtoList = manager.DbContext.B2NReportStream
                    .Include(r => r.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                    .Where(r => criteria.ReportStreamIds.Contains(r.Id))
                    .ToList();
            }

            foreach (var item in dtoList)
            {
                var infoObj = DataPortal.Fetch<ReportStreamInfo>(item);
                // IsUseInRole is not loaded here and keeps its default value.
                result.Add(infoObj);
            }

            result.RaiseListChangedEvents = true;
            result.SetIsReadOnly(true);
            result.MarkOld();
            return result;
        }

		#endregion
	}
}
