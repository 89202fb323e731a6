using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Разрешения на вход в приложение
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPermConnect
    {
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string UserName { get; set; } // UserName

        /// <summary>
        /// Имя домена
        /// </summary>
        public string DomainName { get; set; } // DomainName

        /// <summary>
        /// Resolution to log on to the application (False for default)
        /// </summary>
        public bool GrantConnect { get; set; } // GrantConnect
        public B2NPermConnect()
        {
            GrantConnect = false;
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
