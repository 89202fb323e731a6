using System;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Security.ReportStream.Info
{
    /// <summary>
    /// Read-only report stream row. It carries owner names for display and a flag for use by a
    /// role.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.ReportStream.Info.ReportStreamInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamInfo : ReadOnlyBase<ReportStreamInfo>
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Имя объекта
        /// </summary>
        public static readonly PropertyInfo<String> NameProperty = RegisterProperty<String>(c => c.Name);

        /// <summary>
        /// Имя объекта
        /// </summary>
        public string Name
        {
            // Declared as String in RegisterProperty but string here, which is the same type.
            get { return GetProperty(NameProperty); }
        }

        /// <summary>
        /// Имя организации-владельца
        /// </summary>
        public static readonly PropertyInfo<string> OwnerNameProperty = RegisterProperty<string>(c => c.OwnerName);

        /// <summary>
        /// Имя организации-владельца
        /// </summary>
        public string OwnerName
        {
            get { return GetProperty(OwnerNameProperty); }
        }

        /// <summary>
        /// Имя головной организации-владельца
        /// </summary>
        public static readonly PropertyInfo<string> HeadOwnerNameProperty = RegisterProperty<string>(c => c.HeadOwnerName);

        /// <summary>
        /// Имя головной организации-владельца
        /// </summary>
        public string HeadOwnerName
        {
            // Name of the head organization owning the stream, kept separate from the direct
            // owner.
            get { return GetProperty(HeadOwnerNameProperty); }
        }

        /// <summary>
        /// Используется для роли
        /// </summary>
        public static readonly PropertyInfo<bool> IsUseInRoleProperty = RegisterProperty<bool>(c => c.IsUseInRole);

        /// <summary>
        /// Используется для роли
        /// </summary>
        public bool IsUseInRole
        {
            // True when the stream is used in the role given by the fetch criteria.
            get { return GetProperty(IsUseInRoleProperty); }
        }
    }
}
