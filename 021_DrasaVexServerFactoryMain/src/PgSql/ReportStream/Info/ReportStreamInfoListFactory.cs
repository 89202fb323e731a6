/*
 * Builds a read-only list of report-stream summaries from the PostgreSQL context: every
 * non-archived stream, or those matching a criteria object. Both Fetch overloads open the context
 * through its manager and eagerly include the type, taxpayer subject and both receivers' agencies.
 * They materialize the rows before the context is released, then map each entity with GetObject
 * and lock the list.
 */
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla.Data.EF6;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStream.Info
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

	[Serializable]
	public class ReportStreamInfoListFactory : ObjectFactory
	{
		public ReportStreamInfoList Fetch()
		{
			var list = new ReportStreamInfoList();
			// The list must be writable for Add to succeed; it is locked again once filling ends.
			SetIsReadOnly(list, false);
			var dto = new List<B2NReportStream>();
			using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var dbContext = dbContextManager.DbContext;
				var reportStreams = dbContext.B2NReportStream
					.Include(rs => rs.B2NReportStreamType)
					.Include(rs => rs.B2NTaxPayer.B2NSubject)
					.Include(rs => rs.Receiver.B2NStateAgency)
					.Include(rs => rs.Receiver2.B2NStateAgency)
					.Include(rs => rs.B2NReportStreamType)
					.Where(rs => !rs.Archived);
				// ToList runs the query while the context is still open, so GetObject can later
				// read the included navigation properties from memory.
				dto = reportStreams.ToList<B2NReportStream>();
			}
			foreach (var reportStreamDto in dto)
				list.Add(GetObject(reportStreamDto));
			SetIsReadOnly(list, true);
			return list;
		}

		/// <summary>
		/// Sender must equal TaxPayerId and the type code must equal RsType. A null ReceiverId or
		/// ReceiverId2, or an empty or null Kpp or Oktmo, drops that condition. For example,
		/// ReceiverId2 = 5 keeps rows whose ReceiverId or Receiver2Id is 5. This overload has no
		/// Archived condition.
		/// </summary>
		public ReportStreamInfoList Fetch(ReportStreamCriteria criteria)
		{

			var list = new ReportStreamInfoList();
			SetIsReadOnly(list, false);
			var dto = new List<B2NReportStream>();
			using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var dbContext = dbContextManager.DbContext;
				var reportStreams = dbContext.B2NReportStream
					.Include(rs => rs.B2NReportStreamType)
					.Include(rs => rs.B2NTaxPayer.B2NSubject)
					.Include(rs => rs.Receiver.B2NStateAgency)
					.Include(rs => rs.Receiver2.B2NStateAgency)
					.Include(rs => rs.B2NReportStreamType)
					.Where(s => s.SenderId == criteria.TaxPayerId
						&& s.B2NReportStreamType.Code == (int)criteria.RsType
						&& (criteria.ReceiverId.HasValue && s.ReceiverId == criteria.ReceiverId.Value
							 || !criteria.ReceiverId.HasValue)
						&& ((criteria.ReceiverId2.HasValue && s.ReceiverId == criteria.ReceiverId2.Value)
							|| (criteria.ReceiverId2.HasValue && s.Receiver2Id == criteria.ReceiverId2) || !criteria.ReceiverId2.HasValue)
						&& ((criteria.Kpp ?? "") == "" || s.Kpp == criteria.Kpp)
						&& ((criteria.Oktmo ?? "") == "" || s.Oktmo == criteria.Oktmo)
					);
				dto = reportStreams.ToList<B2NReportStream>();
			}
			foreach (var reportStreamDto in dto)
				list.Add(GetObject(reportStreamDto));
			SetIsReadOnly(list, true);
			return list;
		}

		/// <summary>
		/// Copies the entity and its taxpayer subject into a new summary through LoadProperty, and
		/// composes the display name with ReportStreamEdit.GetReportStreamFullName.
		/// </summary>
		private ReportStreamInfo GetObject(B2NReportStream dto)
		{
			var obj = new ReportStreamInfo();
			LoadProperty(obj, ReportStreamInfo.IdProperty, dto.Id);
			LoadProperty(obj, ReportStreamInfo.TaxPayerIdProperty, dto.B2NTaxPayer.Id);
			LoadProperty(obj, ReportStreamInfo.DeliveryKppProperty, dto.Kpp);
			LoadProperty(obj, ReportStreamInfo.TaxPayerInnProperty, dto.B2NTaxPayer.B2NSubject.Inn);
			LoadProperty(obj, ReportStreamInfo.TaxPayerKppProperty, dto.B2NTaxPayer.B2NSubject.Kpp);
			LoadProperty(obj, ReportStreamInfo.TaxPayerNameProperty, dto.B2NTaxPayer.B2NSubject.ShortName);
			LoadProperty(obj, ReportStreamInfo.ReportStreamShortNameProperty, dto.Name);
			LoadProperty(obj, ReportStreamInfo.ReceiverIdProperty, dto.ReceiverId);
			LoadProperty(obj, ReportStreamInfo.Receiver2IdProperty, dto.Receiver2Id);
			ReportStreamType typeEnum;
			// The type property is set only when the code's decimal string parses as
			// ReportStreamType, which accepts any integer.
			if (Enum.TryParse<ReportStreamType>(dto.B2NReportStreamType.Code.ToString(), out  typeEnum))
				LoadProperty(obj, ReportStreamInfo.ReportStreamTypeProperty, (ReportStreamType?)typeEnum);
			// A missing Receiver2 is passed as an empty code, while Receiver is read directly.
			var rsFullName = ReportStreamEdit.GetReportStreamFullName((ReportStreamType)dto.B2NReportStreamType.Code,
				dto.Receiver.Code, dto.Receiver2 == null ? string.Empty : dto.Receiver2.Code,
				dto.Kpp, dto.Name, dto.OfrForeignTaxCode);
			LoadProperty(obj, ReportStreamInfo.ReportStreamNameProperty, rsFullName);
			LoadProperty(obj, ReportStreamInfo.OktmoProperty, dto.Oktmo);
			LoadProperty(obj, ReportStreamInfo.OkatoProperty, dto.Okato);
			return obj;

		}
	}
}
