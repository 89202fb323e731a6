/*
 * Holds a read-only snapshot of one employee for display: identifiers, names, position, contact
 * details, a nested PrivatePersonInfo, warrant fields, a boss flag, the employer and the work
 * place. It derives from CSLA ReadOnlyBase, so each value is kept in a registered PropertyInfo
 * field and read through a getter, and none has a public setter. Loading goes to the factory type
 * named in the ObjectFactory attribute, which the data portal finds by its assembly-qualified
 * name. EmployeeInfoList gathers these objects for one employer.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Employee.Info
{
    /// <summary>
    /// Serializable lets the data portal carry the object between the factory side and the caller.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Employee.Info.EmployeeInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class EmployeeInfo : ReadOnlyBase<EmployeeInfo>
    {
        /// <summary>
        /// Each static PropertyInfo is registered once per type, and the lambda supplies the
        /// property name that keys the field store, so a rename stays in step at compile time.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
        }


        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
        }

        public static readonly PropertyInfo<Guid> PositionIdProperty = RegisterProperty<Guid>(c => c.PositionId); 
        public Guid PositionId
        {
            get { return GetProperty(PositionIdProperty); }
        }

        public static readonly PropertyInfo<string> PositionNameProperty = RegisterProperty<string>(c => c.PositionName);
        public string PositionName
        {
            get { return GetProperty(PositionNameProperty); }
        }

        public static readonly PropertyInfo<string> PhoneProperty = RegisterProperty<string>(c => c.Phone);
        public string Phone
        {
            get { return GetProperty(PhoneProperty); }
        }

        public static readonly PropertyInfo<string> EmailProperty = RegisterProperty<string>(c => c.Email);
        public string Email
        {
            get { return GetProperty(EmailProperty); }
        }
        public static readonly PropertyInfo<string> FaxProperty = RegisterProperty<string>(c => c.Fax);
        public string Fax
        {
            get { return GetProperty(FaxProperty); }
        }
        /// <summary>
        /// The nested PrivatePersonInfo sits in the same field store, and the getter returns
        /// whatever object was loaded into it.
        /// </summary>
        public static readonly PropertyInfo<PrivatePerson.Info.PrivatePersonInfo> PrivatePersonProperty = 
            RegisterProperty<PrivatePerson.Info.PrivatePersonInfo>(c => c.PrivatePerson);
        public PrivatePerson.Info.PrivatePersonInfo PrivatePerson
        {
            get { return GetProperty(PrivatePersonProperty); }
        }
        public static readonly PropertyInfo<string> ActiveWarrantNameProperty =
            RegisterProperty<string>(p => p.ActiveWarrantName);
        public string ActiveWarrantName
        {
            get { return GetProperty(ActiveWarrantNameProperty); }
            // Private setters use LoadProperty, which stores the value without the authorization
            // and rule checks that SetProperty would run, and only members of this class can call
            // them.
            private set { LoadProperty(ActiveWarrantNameProperty, value); }
        }
        public static readonly PropertyInfo<string> ActiveWarrantOrgProperty =
            RegisterProperty<string>(p => p.ActiveWarrantOrg);
        public string ActiveWarrantOrg
        {
            get { return GetProperty(ActiveWarrantOrgProperty); }
            private set { LoadProperty(ActiveWarrantOrgProperty, value); }
        }
        public static readonly PropertyInfo<Guid> ActivaWarantIdProperty = RegisterProperty<Guid>(c => c.ActivaWarantId);
        public Guid ActivaWarantId
        {
            get { return GetProperty(ActivaWarantIdProperty); }
            private set { LoadProperty(ActivaWarantIdProperty, value); }
        }
        
        /// <summary>
        /// ActiveWarantGuid is typed as string, unlike the Guid-typed ActivaWarantId above, so code
        /// comparing the two has to convert one of them.
        /// </summary>
        public static readonly PropertyInfo<string> ActiveWarantGuidProperty = RegisterProperty<string>(c => c.ActiveWarantGuid);
        public string ActiveWarantGuid
        {
            get { return GetProperty(ActiveWarantGuidProperty); }
            private set { LoadProperty(ActiveWarantGuidProperty, value); }
        }
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
            private set { LoadProperty(SubjectIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsBossProperty = RegisterProperty<bool>(c => c.IsBoss);
        public bool IsBoss
        {
            get { return GetProperty(IsBossProperty); }
        }
        /// <summary>
        /// PrivatePersonId is nullable, so it can read null, while Guid properties such as
        /// PositionId read Guid.Empty when nothing was loaded.
        /// </summary>
        public static readonly PropertyInfo<Guid?> PrivatePersonIdProperty = 
            RegisterProperty<Guid?>(c => c.PrivatePersonId);
        public Guid? PrivatePersonId
        {
            get { return GetProperty(PrivatePersonIdProperty); }
        }
        /// <summary>
        /// EmployerId keeps the same private LoadProperty setter pattern as the warrant fields, and
        /// so does WorkPlace below it.
        /// </summary>
        public static readonly PropertyInfo<Guid> EmployerIdProperty = RegisterProperty<Guid>(c => c.EmployerId);
        public Guid EmployerId
        {
            get
            {
                return GetProperty(EmployerIdProperty); 
            }
            private set
            {
                LoadProperty(EmployerIdProperty, value); 
            }
        }
        public static readonly PropertyInfo<string> WorkPlaceProperty = RegisterProperty<string>(c => c.WorkPlace);
        public string WorkPlace
        {
            get
            {
                return GetProperty(WorkPlaceProperty);
            }
            private set
            {
                LoadProperty(WorkPlaceProperty, value);
            }
        }
    }
}
