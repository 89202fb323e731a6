using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Лицензии
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NLicenses
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Тип лицензии
        /// </summary>
        public int MainType { get; set; } // MainType

        /// <summary>
        /// Срок лицензии
        /// </summary>
        public int SubType { get; set; } // SubType

        /// <summary>
        /// Срок действия лицензии в годах
        /// </summary>
        public int TermYear { get; set; } // TermYear

        /// <summary>
        /// Срок действия лицензии в месяцах
        /// </summary>
        public int TermMonth { get; set; } // TermMonth

        /// <summary>
        /// ИНН
        /// </summary>
        public string Inn { get; set; } // Inn

        /// <summary>
        /// КПП
        /// </summary>
        public string Kpp { get; set; } // Kpp

        /// <summary>
        /// Id секурити (машинный номер)
        /// </summary>
        public string Sid { get; set; } // SID

        /// <summary>
        /// Количество пользователей в лицензии
        /// </summary>
        public int UsersCount { get; set; } // UsersCount

        /// <summary>
        /// Количество филлиалов в лицензии
        /// </summary>
        public int BranchesCount { get; set; } // BranchesCount

        /// <summary>
        /// Количество элементов в лицензии
        /// </summary>
        public int ItemsCount { get; set; } // ItemsCount

        /// <summary>
        /// ЭЦП(якорь) лицензии
        /// </summary>
        public string Anchor { get; set; } // Anchor

        /// <summary>
        /// 0 - УЦ SCSP, 1 - УЦ СКБ Контур, 2 - УЦ ЭЛЕКС
        /// </summary>
        public int KeyNum { get; set; } // KeyNum

        /// <summary>
        /// ЭЦП для лицензии
        /// </summary>
        public string Signature { get; set; } // Signature

        /// <summary>
        /// Не напоминать (этот параметр не используется в фактическом механизме лицензирования и отключен в клиенте- остался для совместимости)
        /// </summary>
        public int DontRemindLater { get; set; } // DontRemindLater

        /// <summary>
        /// Хеш, описывающий уникальное оборудование и не позволяющий воспользоваться одну лицензию на одном ПК в разных программных продуктах (один хеш - одна лицензия)
        /// </summary>
        public string UniqueHash { get; set; } // UniqueHash

        /// <summary>
        /// Тип привязки лицензии: 0 - к программному продукту, 1 - к отдельному компоненту
        /// </summary>
        public int BindType { get; set; } // BindType
        public B2NLicenses()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
