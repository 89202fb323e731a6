/*
 * Read-only record of one report profile detail, with its own id, its profile, period and form
 * ids, two nullable dates and a path. It has no setters and no factory method of its own, so the
 * factory class named in the ObjectFactory attribute has to load every value.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportProfileDetails.Info
{
    [Serializable, Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportProfileDetails.Info.ReportProfileDetailsInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportProfileDetailsInfo : ReadOnlyBase<ReportProfileDetailsInfo>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            // ReadProperty returns the stored value without an authorization check. A property
            // that was never loaded gives the type's default: Guid.Empty for the ids, and null for
            // the dates and the path.
            get { return ReadProperty(IdProperty); }
        }

        public static readonly PropertyInfo<Guid> ReportProfileIdProperty = RegisterProperty<Guid>(c => c.ReportProfileId);
        public Guid ReportProfileId
        {
            get { return ReadProperty(ReportProfileIdProperty); }
        }

        public static readonly PropertyInfo<Guid> ReportPeriodIdProperty = RegisterProperty<Guid>(c => c.ReportPeriodId);
        public Guid ReportPeriodId
        {
            get { return ReadProperty(ReportPeriodIdProperty); }
        }

        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId
        {
            get { return ReadProperty(DocFormIdProperty); }
        }

        public static readonly PropertyInfo<DateTime?> DateOfRreportProperty = RegisterProperty<DateTime?>(c => c.DateOfRreport);
        public DateTime? DateOfRreport
        {
            // Nullable, so a record may carry no date at all; callers must handle null before
            // using the value.
            get { return ReadProperty(DateOfRreportProperty); }
        }

        public static readonly PropertyInfo<DateTime?> DateOfRreportFlProperty = RegisterProperty<DateTime?>(c => c.DateOfRreportFl);
        public DateTime? DateOfRreportFl
        {
            get { return ReadProperty(DateOfRreportFlProperty); }
        }

        public static readonly PropertyInfo<string> FullPathProperty = RegisterProperty<string>(c => c.FullPath);
        public string FullPath
        {
            get { return ReadProperty(FullPathProperty); }
        }
    }
}
