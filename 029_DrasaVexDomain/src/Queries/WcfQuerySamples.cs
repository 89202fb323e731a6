/*
 * Sample queries that exercise the query path: a string round trip in static and instance form, a
 * repeated call over one shared instance, a forced server-side error, a table request and two
 * calls that send cell and dynamic record lists.
 */
using System;

using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
	public class WcfQuerySamples : WcfShellBase
	{
		public WcfQuerySamples() { }
		public WcfQuerySamples(WcfQuerier aClientToShare) : base(aClientToShare) {}

		public static String SampleQuery1_Solo(String aStr)
		{
			return WcfQuerier.StaticFunctionCall<String>(QueryType.SampleQuery1, new object[] { aStr });
		}

		public String SampleQuery1(String aStr)
		{
			return Client.FunctionCall<String>(QueryType.SampleQuery1, new object[] {aStr});
		}

		/// <summary>
		/// Opens one instance and reuses it for every call, disposing it when the loop ends; only
		/// the last reply is kept, so with aCount 3 three calls are made and the third result is
		/// returned, while aCount 0 or below makes no call and returns null.
		/// </summary>
		public static String MultiSampleQuery1(int aCount, String aStr)
		{
			string r = null;
			using (var client = new WcfQuerySamples())
			{
				for (int i = 0; i < aCount; i++)
					r = client.SampleQuery1(aStr);
			}
			return r;
		}

		/// <summary>
		/// Targets the query type meant to produce an error, for checking how failures come back to
		/// the caller.
		/// </summary>
		public static String ArtificalError_Solo(String aStr)
		{
			return WcfQuerier.StaticFunctionCall<String>(QueryType.SampleQuery_ArtificalError, new object[] { aStr });
		}

		public static OiDataTable SampleQuery3_Solo(int aCount)
		{
			return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.SampleQuery3, new object[] { aCount });
		}

		public static int SampleQuery6(System.Collections.Generic.List<Document.Edit.Cell.CellRec> aCells, System.Collections.Generic.List<Document.Edit.Dynamic.DynamicRec> aDyns)
		{
			return WcfQuerier.StaticFunctionCall<int>(QueryType.SampleQuery6, new object[] { aCells, aDyns });
		}

		/// <summary>
		/// Same shape as the previous method, but sends the records as OiDataList instead of List
		/// under its own query type.
		/// </summary>
		public static int SampleQuery7(OiDataList<Document.Edit.Cell.CellRec> aCells, OiDataList<Document.Edit.Dynamic.DynamicRec> aDyns)
		{
			return WcfQuerier.StaticFunctionCall<int>(QueryType.SampleQuery7, new object[] { aCells, aDyns });
		}


	}
}
