/*
 * Read-only CSLA item holding an Id, a Windows user name, domain, IP address, machine name, last
 * activity time and an optional user id; ActiveUserInfoList is a list of these items. Its user,
 * machine and time fields match the ones UserKeepaliveCommand captures. No property has a setter,
 * so callers can only read values.
 */
using Csla;
using DrasaVex.Core;
using System;

namespace DrasaVex.Domain.User.Info
{
    [Serializable]
    public class ActiveUserInfo : ReadOnlyBase<ActiveUserInfo>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            // Id and UserId use GetProperty, which applies CSLA read-authorization rules. The
            // other getters use ReadProperty, which does not.
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> ComputerUserNameProperty = RegisterProperty<string>(c => c.ComputerUserName);
        public string ComputerUserName
        {
            get { return ReadProperty(ComputerUserNameProperty); }
        }

        public static readonly PropertyInfo<string> DomainProperty = RegisterProperty<string>(c => c.Domain);
        public string Domain
        {
            get { return ReadProperty(DomainProperty); }
        }

        public static readonly PropertyInfo<string> IpAddressProperty = RegisterProperty<string>(c => c.IpAddress);
        public string IpAddress
        {
            get { return ReadProperty(IpAddressProperty); }
        }

        public static readonly PropertyInfo<string> ComputerNameProperty = RegisterProperty<string>(c => c.ComputerName);
        public string ComputerName
        {
            get { return ReadProperty(ComputerNameProperty); }
        }

        public static readonly PropertyInfo<DateTime> LastActiveTimeProperty = RegisterProperty<DateTime>(c => c.LastActiveTime);
        public DateTime LastActiveTime
        {
            get { return ReadProperty(LastActiveTimeProperty); }
        }

        public static readonly PropertyInfo<DateTime> LocalLastActiveTimeProperty = RegisterProperty<DateTime>(c => c.LocalLastActiveTime);
        /// <summary>
        /// Время последней активности в локальном времени
        /// </summary>
        public DateTime LocalLastActiveTime
        {
            // The value is computed on every read from LastActiveTime, using the reading machine's
            // time zone, rather than read from LocalLastActiveTimeProperty. ToLocalTime treats an
            // Unspecified-kind value as UTC, so 12:00 on a machine at UTC+3 returns 15:00.
            get { return this.LastActiveTime.ToLocalTime(); }
        }

        public static readonly PropertyInfo<Guid?> UserIdProperty = RegisterProperty<Guid?>(c => c.UserId);
        public Guid? UserId
        {
            // Nullable, so an entry can carry no user id at all.
            get { return GetProperty(UserIdProperty); }
        }

        #endregion Свойства
    }
}
