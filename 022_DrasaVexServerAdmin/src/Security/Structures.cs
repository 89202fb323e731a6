using System;
using DrasaVex.Server.Admin.Data;
using System.Security.Principal;
using DevExpress.XtraEditors.Controls;

namespace DrasaVex.Server.Admin.Security
{
    /// <summary>
    /// Структура с параметрами событий
    /// </summary>
    public class EventSettingInfo
    {
        /// <summary>
        /// Необходим ли лог
        /// </summary>
        public bool NeedLog { get; set; }

        /// <summary>
        /// Период хранения лога в на клиентской рабочей станции
        /// </summary>
        public short ClearPeriod { get; set; }
    }

    /// <summary>
    /// Структура, описывающая пару Domain+UserName, для которой есть флаг разрешения/запрета входа
    /// </summary>
    public class PermConnectInfo
    {
        /// <summary>
        /// A fresh Guid is assigned at construction, so a new permission already has the key that
        /// B2N_PERM_CONNECT needs. The ID column is configured as not database-generated.
        /// </summary>
        public PermConnectInfo()
        {
            Id = Guid.NewGuid();
        }
        /// <summary>
        /// Setting Id to an existing row's ID makes this object refer to that row instead of a new
        /// one.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// На вход доменной учетной записи возможен?
        /// </summary>
        public bool GrantConnect { get; set; }

        /// <summary>
        /// Имя домена доменной учетной записи
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Имя доменной учетной записи
        /// </summary>
        public string UserName { get; set; }
    }
}
