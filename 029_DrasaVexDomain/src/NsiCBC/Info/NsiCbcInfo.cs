/*
 * Read-only record with seven registered properties: a Guid key, an int IdB2W, three strings, and
 * a start date with an optional end date. Instances are never built or filled here. The data
 * portal hands creation and fetch to the factory type named in the ObjectFactory attribute, which
 * loads the values. NsiCbcInfoList carries these records as its items, and Serializable lets them
 * travel between client and server.
 */
using System;
using System.Security.Principal;
using Csla;
using Csla.DataPortalClient;
using Csla.Serialization;
using Csla.Security;
using Csla.Server;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;

namespace DrasaVex.Domain.NsiCbc.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiCbc.Info.NsiCbcInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiCbcInfo : ReadOnlyBase<NsiCbcInfo>
    {

        /// <summary>
        /// Each PropertyInfo registers a managed field whose name comes from the lambda, so the
        /// lambda must point at the matching property.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        public static readonly PropertyInfo<int> IdB2WProperty = RegisterProperty<int>(c => c.IdB2W);

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);

        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);

        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);

        public static readonly PropertyInfo<DateTime> BeginDateProperty = RegisterProperty<DateTime>(c => c.BeginDate);

        /// <summary>
        /// Nullable, so a record can lack an end date, while BeginDate reads as DateTime.MinValue
        /// if it is never loaded.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> EndDateProperty = RegisterProperty<DateTime?>(c => c.EndDate);

        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public int IdB2W
        {
            get { return GetProperty(IdB2WProperty); }
        }

        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
        }

        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
        }

        public DateTime BeginDate
        {
            get { return GetProperty(BeginDateProperty); }
        }

        public DateTime? EndDate
        {
            get { return GetProperty(EndDateProperty); }
        }
    }
}
