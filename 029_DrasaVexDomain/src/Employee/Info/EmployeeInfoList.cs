/*
 * Fetches the read-only list of EmployeeInfo objects for one employer through the CSLA data
 * portal.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Employee.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Employee.Info.EmployeeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class EmployeeInfoList : ReadOnlyListBase<EmployeeInfoList,EmployeeInfo>
    {
        /// <summary>
        /// employerSubjectId becomes the fetch criteria, which the ObjectFactory attribute routes
        /// to EmployeeInfoListFactory.
        /// </summary>
        public static EmployeeInfoList GetAll(Guid employerSubjectId)
        {
            return DataPortal.Fetch<EmployeeInfoList>(employerSubjectId);
        }
    }
}
