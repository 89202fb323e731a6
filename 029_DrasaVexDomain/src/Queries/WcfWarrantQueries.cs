/*
 * Asks the server for the active warrant linking a job place and a worker.
 */
using System;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
	public class WcfWarrantQueries : WcfShellBase
	{
		public WcfWarrantQueries(){}
		public WcfWarrantQueries(WcfQuerier aClientToShare) : base(aClientToShare) { }

		/// <summary>
		/// The job place ID goes first and the worker ID second; a null result means the server
		/// found no warrant to return.
		/// </summary>
		public static Guid? GetActiveWarrant_Solo(Guid aJobPlace_SubjectID, Guid aWorker_SubjectID)
		{
			return WcfQuerier.StaticFunctionCall<Guid?>(QueryType.Warrant_GetActiveWrrant,
								new object[] { aJobPlace_SubjectID, aWorker_SubjectID });
		}
	}
}
