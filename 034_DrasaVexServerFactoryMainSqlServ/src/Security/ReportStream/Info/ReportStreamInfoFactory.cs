/*
 * Builds a read-only ReportStreamInfo from a B2NReportStream entity whose tax payer and subject
 * are already navigable. The owner label comes straight from that subject. When the subject
 * appears as a child branch, one extra query finds the parent subject and builds a head-owner
 * label from it.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Security.ReportStream.Info;
using DrasaVex.Domain.Security.ReportStream.Criteria;
using Csla.Data.EF6;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.ReportStream.Info
{
	public class ReportStreamInfoFactory : ObjectFactory
	{
		#region Fetch

		[RunLocal]
        public ReportStreamInfo Fetch(B2NReportStream dto)
        {
            var bo = new ReportStreamInfo();

            LoadProperty(bo, ReportStreamInfo.IdProperty, dto.Id);
            LoadProperty(bo, ReportStreamInfo.NameProperty, dto.Name);
            // The label format is "[Inn/Kpp] name", using ShortName unless it is null or
            // whitespace. For example, Inn 123, Kpp 45, a blank ShortName and FullName Foo give
            // "[123/45] Foo". A null B2NTaxPayer or B2NSubject makes this line throw.
            var ownerName = String.Format("[{0}/{1}] {2}", dto.B2NTaxPayer.B2NSubject.Inn, dto.B2NTaxPayer.B2NSubject.Kpp, String.IsNullOrWhiteSpace(dto.B2NTaxPayer.B2NSubject.ShortName) ? dto.B2NTaxPayer.B2NSubject.FullName : dto.B2NTaxPayer.B2NSubject.ShortName);
            LoadProperty(bo, ReportStreamInfo.OwnerNameProperty, ownerName);
            // Only the first branch link is used.
            var head = dto.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault();

            if (head != null)
            { 
                using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    // HeadOwnerName stays unset when the parent subject is not found.
                    // SingleOrDefault throws if two subjects share the Id.
                    var headSubject = manager.DbContext.B2NSubject.SingleOrDefault(s => s.Id == head.ParentId);

                    if (headSubject != null)
                    {
                        var headOwunerName = String.Format("[{0}/{1}] {2}", headSubject.Inn, headSubject.Kpp, String.IsNullOrWhiteSpace(headSubject.ShortName) ? headSubject.FullName : headSubject.ShortName);
                        LoadProperty(bo, ReportStreamInfo.HeadOwnerNameProperty, headOwunerName);
                    }
                }
            }

            return bo;
        }
		#endregion
	}
}
