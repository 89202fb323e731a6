/*
 * Password is 0, so an unset LoginMode means password login; Native, None and Classic share that
 * value, and Domain is 1.
 */
namespace DrasaVex.Domain.Security.Enum
{
    /// <summary>
    /// Тип аутентификации пользователя: доменный или парольный
    /// </summary>
    public enum LoginMode
    {
        /// <summary>
        /// Использовать пароль для аутентификации 
        /// </summary>
        Password = 0,
        Native = Password,
        None = Password,
        Classic = Password,

        /// <summary>
        /// Использовать доменную аутентификацию
        /// </summary>
        Domain = 1
    }
}
