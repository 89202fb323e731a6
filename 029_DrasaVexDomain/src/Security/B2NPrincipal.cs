using System.Security.Principal;
using System;
using Csla.Security;

namespace DrasaVex.Domain.Security
{
    /// <summary>
    /// Класс, описывающий текущего авторизовавшегося пользователя в ПЗ. 
    /// Может содержать одну или более ролей для данного класса.
    /// </summary>
    [Serializable]
    public class B2NPrincipal : CslaPrincipal
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор задает представление пользователя для 
        /// потока отчетности.
        /// </summary>
        /// <param name="identity">Интерфейс, определяющий свойства и методы 
        /// для потока отчетности.</param>
        public B2NPrincipal(IIdentity identity) : base(identity) { }
        
        #endregion Конструкторы

        #region Методы

        /// <summary>
        /// Создание экземпляра класса на клиенте. 
        /// Класс описывает не авторизованного пользователя.
        /// </summary>
        /// <returns>Представление пользователя для потока отчетности.</returns>
        public static B2NPrincipal CreateEmpty()
        {
            var emptyIdentity = new B2NIdentity(false, Guid.Empty, String.Empty, Enum.UserType.User, new System.Collections.Generic.List<Guid>());
            return new B2NPrincipal(emptyIdentity);
        }

        #endregion Методы
    }
}
