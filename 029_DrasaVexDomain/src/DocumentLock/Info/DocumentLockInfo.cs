/*
 * Describes one document lock as a read-only CSLA object: who holds it (user name, domain, IP
 * address, computer name), when it was taken, which document it covers, its lock type and a
 * display name for that type. The ObjectFactory attribute makes the CSLA data portal send fetches
 * to the named server factory type, not to data portal methods in this class. Each property has a
 * registered PropertyInfo field and a private setter that writes through LoadProperty, so no
 * public member changes a value. DocumentLockInfoList is a read-only list of these items.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.DocumentLock.Command;

namespace DrasaVex.Domain.DocumentLock.Info
{
    /// <summary>
    /// Информация о блокировке
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Info.DocumentLockInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentLockInfo : ReadOnlyBase<DocumentLockInfo>
    {
        /// <summary>
        /// Первичный ключ
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get
            {
                // GetProperty runs CSLA's read-authorization check for the property before it
                // returns the stored value, unlike the ReadProperty calls used by DocumentId and
                // LockType.
                return GetProperty(IdProperty);
            }
            private set
            {
                // LoadProperty stores the value without authorization, business rules or change
                // notification, which suits a read-only object whose data is set once when it is
                // loaded.
                LoadProperty(IdProperty, value);
            }
        }

        /// <summary>
        /// Дата блокировки
        /// </summary>
        public static readonly PropertyInfo<DateTime?> LockDateTimeProperty = RegisterProperty<DateTime?>(c => c.LockDateTime);

        /// <summary>
        /// Nullable, so a missing lock time is held as null rather than as a default DateTime.
        /// </summary>
        public DateTime? LockDateTime
        {
            get
            {
                return GetProperty(LockDateTimeProperty);
            }
            private set
            {
                LoadProperty(LockDateTimeProperty, value);
            }
        }

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public static readonly PropertyInfo<string> ComputerUserNameProperty = RegisterProperty<string>(c => c.ComputerUserName);
        public string ComputerUserName
        {
            get
            {
                return GetProperty(ComputerUserNameProperty);
            }
            private set
            {
                LoadProperty(ComputerUserNameProperty, value);
            }
        }

        /// <summary>
        /// Домен
        /// </summary>
        public static readonly PropertyInfo<string> DomainProperty = RegisterProperty<string>(c => c.Domain);
        public string Domain
        {
            get
            {
                return GetProperty(DomainProperty);
            }
            private set
            {
                LoadProperty(DomainProperty, value);
            }
        }

        /// <summary>
        /// IP адрес
        /// </summary>
        public static readonly PropertyInfo<string> IpAddressProperty = RegisterProperty<string>(c => c.IpAddress);
        public string IpAddress
        {
            get
            {
                return GetProperty(IpAddressProperty);
            }
            private set
            {
                LoadProperty(IpAddressProperty, value);
            }
        }

        /// <summary>
        /// Имя компьютера
        /// </summary>
        public static readonly PropertyInfo<string> ComputerNameProperty = RegisterProperty<string>(c => c.ComputerName);
        public string ComputerName
        {
            get
            {
                return GetProperty(ComputerNameProperty);
            }
            private set
            {
                LoadProperty(ComputerNameProperty, value);
            }
        }

        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get
            {
                // ReadProperty skips the read-authorization check, so DocumentId and LockType stay
                // readable even where a rule would deny reading them through GetProperty.
                return ReadProperty(DocumentIdProperty);
            }
            private set
            {
                LoadProperty(DocumentIdProperty, value);
            }
        }

        /// <summary>
        /// Тип блокировки
        /// </summary>
        public static readonly PropertyInfo<LockDocumentCommand.LockDocumentType> LockTypeProperty = RegisterProperty<LockDocumentCommand.LockDocumentType>(c => c.LockType);
        /// <summary>
        /// Uses the enum nested in LockDocumentCommand, so this class depends on that command type
        /// for its lock type values.
        /// </summary>
        public LockDocumentCommand.LockDocumentType LockType
        {
            get
            {
                return ReadProperty(LockTypeProperty);
            }
            private set
            {
                LoadProperty(LockTypeProperty, value);
            }
        }

        /// <summary>
        /// Отображаемое название типа блокировки
        /// </summary>
        public static readonly PropertyInfo<string> LockTypeNameProperty = RegisterProperty<string>(c => c.LockTypeName);
        /// <summary>
        /// Stored as loaded, not derived from LockType here, so this text matches LockType only if
        /// whatever loads the object sets both consistently.
        /// </summary>
        public string LockTypeName
        {
            get
            {
                return GetProperty(LockTypeNameProperty);
            }
            private set
            {
                LoadProperty(LockTypeNameProperty, value);
            }
        }
    }
}
