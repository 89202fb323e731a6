/*
 * Loads a read-only list of ReportFormsInfo items through the CSLA data portal, which passes each
 * request to the SQL Server factory named in the attribute.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportForms.Info
{
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.NameVersionFormsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class NameVersionFormsInfoList : ReadOnlyListBase<NameVersionFormsInfoList, ReportFormsInfo>
	{
		#region Factory Methods

		public static NameVersionFormsInfoList GetReadOnlyList(string filter)
		{
			// The filter string goes to the factory as the fetch criteria, while GetAll calls
			// Fetch without criteria.
			return DataPortal.Fetch<NameVersionFormsInfoList>(filter);
		}

        public static NameVersionFormsInfoList GetAll()
        { 
            return DataPortal.Fetch<NameVersionFormsInfoList>();
		}

		  #endregion
	}
}
