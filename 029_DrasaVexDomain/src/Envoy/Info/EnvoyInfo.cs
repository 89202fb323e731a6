using System;
using DrasaVex.Domain.Envoy.Command;

namespace DrasaVex.Domain.Envoy.Info
{
#if (!SILVERLIGHT)
    [Serializable]
#endif
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Envoy.Info.EnvoyInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class EnvoyInfo : Csla.ReadOnlyBase<EnvoyInfo>
    {
        #region Business methods

        public static readonly Csla.PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly Csla.PropertyInfo<Guid?> SubjectIdProperty = RegisterProperty<Guid?>(c => c.SubjectId);
        public Guid? SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
        }

        public static readonly Csla.PropertyInfo<Guid?> PrincipalIdProperty = RegisterProperty<Guid?>(c => c.PrincipalId);
        public Guid? PrincipalId
        {
            get { return GetProperty(PrincipalIdProperty); }
        }

        public static readonly Csla.PropertyInfo<Guid?> EnvoyCertIdProperty = RegisterProperty<Guid?>(c => c.EnvoyCertId);
        public Guid? EnvoyCertId
        {
            get { return GetProperty(EnvoyCertIdProperty); }
        }

        public static readonly Csla.PropertyInfo<string> WrntCaptionProperty = RegisterProperty<string>(c => c.WrntCaption);
        public string WrntCaption
        {
            get { return GetProperty(WrntCaptionProperty); }
        }
        public static readonly Csla.PropertyInfo<string> WrntPrintCaptionProperty = RegisterProperty<string>(c => c.WrntPrintCaption);
        public string WrntPrintCaption
        {
            get { return GetProperty(WrntPrintCaptionProperty); }
        }

        public static readonly Csla.PropertyInfo<string> WrntGuidProperty = RegisterProperty<string>(c => c.WrntGuid);
        public string WrntGuid
        {
            get { return GetProperty(WrntGuidProperty); }
        }

        public static readonly Csla.PropertyInfo<DrasaVex.Domain.Subject.Info.SubjectInfo> SubjectProperty = RegisterProperty<DrasaVex.Domain.Subject.Info.SubjectInfo>(c => c.Subject);
        public DrasaVex.Domain.Subject.Info.SubjectInfo Subject
        {
            get { return GetProperty(SubjectProperty); }
        }
        public static readonly Csla.PropertyInfo<DrasaVex.Domain.PrivatePerson.Info.PrivatePersonInfo> PrivatePersonProperty = RegisterProperty<DrasaVex.Domain.PrivatePerson.Info.PrivatePersonInfo>(c => c.PrivatePerson);

        public DrasaVex.Domain.PrivatePerson.Info.PrivatePersonInfo PrivatePerson
        {
            get { return GetProperty(PrivatePersonProperty); }
        }

        public static readonly Csla.PropertyInfo<bool> IsLegalProperty = RegisterProperty<bool>(c => c.IsLegal);

        public bool IsLegal
        {
            get { return GetProperty(IsLegalProperty); }
        }

        public static readonly Csla.PropertyInfo<DrasaVex.Domain.PrivatePerson.Info.PrivatePersonInfo> EnvoyPrivatePersonProperty = RegisterProperty<DrasaVex.Domain.PrivatePerson.Info.PrivatePersonInfo>(c => c.EnvoyPrivatePerson);

        public DrasaVex.Domain.PrivatePerson.Info.PrivatePersonInfo EnvoyPrivatePerson
        {
            get { return GetProperty(EnvoyPrivatePersonProperty); }
        }

        public static readonly Csla.PropertyInfo<Guid?> ActiveWarantIdProperty = RegisterProperty<Guid?>(c => c.ActiveWarantId);

        public Guid? ActiveWarantId
        {
            get { return GetProperty(ActiveWarantIdProperty); }
            private set { LoadProperty(ActiveWarantIdProperty, value); }
        }
        public static readonly Csla.PropertyInfo<string> PositionProperty = RegisterProperty<string>(c => c.Position);

        public string Position
        {
            get { return GetProperty(PositionProperty); }
            private set { LoadProperty(PositionProperty, value); }
        }
        public static readonly Csla.PropertyInfo<Guid> EmployeIdProperty = RegisterProperty<Guid>(c => c.EmployeId);

        public Guid EmployeId
        {
            get { return GetProperty(EmployeIdProperty); }
            private set { LoadProperty(EmployeIdProperty, value); }
        }
        #endregion
    }
}
