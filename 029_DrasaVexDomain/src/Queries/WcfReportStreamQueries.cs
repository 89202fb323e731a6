/*
 * Static queries for report stream types and report streams: all types, streams matching a given
 * GIIN, and streams of one type, optionally with archived ones.
 */
using System;
using System.Collections.Generic;

using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
	public class WcfReportStreamQueries : WcfShellBase
	{
		public WcfReportStreamQueries() { }

		public WcfReportStreamQueries(WcfQuerier aClientToShare) : base(aClientToShare) { }

		public static OiDataTable GetAllReportStreamTypes_Solo()
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.ReportStream_GetAllReportStreamTypes);
		}

		/// <summary>
		/// The server answers with a table; only its "ID" column is kept and read as Guids, so a
		/// caller gets bare IDs rather than rows.
		/// </summary>
		public static List<Guid> GetReportStreamsWithGiin_Solo(string aGiin)
		{
			var ots = WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.ReportStream_GetReportStreamsWithGiin, new object[] { aGiin });
			return ots.ColumnToList<Guid>("ID");
		}

		/// <summary>
		/// aIncludeArchived is sent with the type as the second positional argument.
		/// </summary>
		public static OiDataTable GetReportStreamsWithType_Solo(ReportStreamType aType, bool aIncludeArchived)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.ReportStream_GetReportStreamsWithType, new object[] { aType, aIncludeArchived });
		}

	}
}
