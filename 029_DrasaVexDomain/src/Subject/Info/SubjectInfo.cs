/*
 * Read-only view of a subject whose data is loaded by assigning Id. The setter stores the key,
 * then fetches a second SubjectInfo through the data portal, which the attribute routes to the
 * named factory, and copies that instance's fields into this one. Only Id has a setter; the other
 * five values can only be read here, and they are filled by LoadProperty, which writes without
 * authorization or rule checks.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Subject.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Subject.Info.SubjectInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SubjectInfo : ReadOnlyBase<SubjectInfo>
    {
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty(IdProperty); }
            set
            {
                LoadProperty(IdProperty, value);
                // Every assignment to Id triggers a full data portal fetch. Id must be loaded
                // first, because loadSubjectInfo reads it back as the fetch criteria.
                loadSubjectInfo();
            }
        }

        public static readonly PropertyInfo<SubjectType> TypeProperty = RegisterProperty<SubjectType>(c => c.Type);
        public SubjectType Type
        {
            get
            {
                return GetProperty(TypeProperty);
            }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get
            {
                return GetProperty(InnProperty);
            }

        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get
            {
                return GetProperty(KppProperty);
            }
        }

        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        public string ShortName
        {
            get
            {
                return GetProperty(ShortNameProperty);
            }
        }

        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
        public string FullName
        {
            get
            {
                return GetProperty(FullNameProperty);
            }
        }

        private void loadSubjectInfo()
        {
            var info = DataPortal.Fetch<SubjectInfo>(this.Id);
            // FullName and ShortName of the fetched object must be non-null, because Trim is
            // called on them; Kpp and Inn are copied as they are.
            LoadProperty(FullNameProperty, info.FullName.Trim());
            LoadProperty(ShortNameProperty, info.ShortName.Trim());
            LoadProperty(KppProperty, info.Kpp);
            LoadProperty(InnProperty, info.Inn);
            LoadProperty(TypeProperty, info.Type);
        }
    }
}
