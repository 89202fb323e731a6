using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    ///<summary>
    /// Активный клиент сессии
    ///</summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NActiveClient
    {
        ///<summary>
        /// Id SysGuid
        ///</summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        ///<summary>
        /// Id пользователя SysGuid
        ///</summary>
        public System.Guid? B2NUserId { get; set; } // B2NUserId

        ///<summary>
        /// Логин пользователя SysName
        ///</summary>
        public string UserName { get; set; } // UserName (length: 50)

        ///<summary>
        /// Адрес для соединения с сервером инфо-ра (например 192.168.3.21) SysLongName Да
        ///</summary>
        public string IpAddress { get; set; } // IpAddress (length: 500)

        ///<summary>
        /// Имя компьютера SysName
        ///</summary>
        public string CompName { get; set; } // CompName (length: 500)

        ///<summary>
        /// Домен компьютера SysName
        ///</summary>
        public string CompDomain { get; set; } // CompDomain (length: 500)

        ///<summary>
        /// Время последней активности клиента SysDateTime
        ///</summary>
        public System.DateTime LastActiveTime { get; set; } // LastActiveTime

        ///<summary>
        /// токен SysNote Да
        ///</summary>
        public string Token { get; set; } // Token (length: 2147483647)

        // Reverse navigation

        /// <summary>
        /// Child B2NUser where [B2NActiveClient].[B2NUserId] point to this entity (FK_B2NActiveClient_B2NUser)
        /// </summary>
        public virtual B2NUser B2NUser { get; set; } // FK_B2NActiveClient_B2NUser

        public B2NActiveClient()
        {
        }
    }

}
// </auto-generated>
