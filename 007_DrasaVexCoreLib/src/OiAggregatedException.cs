using System;

namespace DrasaVex.CoreLib
{
    /// <summary>
    /// Исключение, вызванное целой ситуацией, состоящей из нескольких исключений.
    /// </summary>
    public class OiAggregatedException : SystemException
    {

        #region Т В О Р Ц Ы   И   И Н Ъ Е К Т О Р Ы ################################

        /// <summary>
        /// Создаёт исключение на основе внутреннего.
        /// </summary>
        public OiAggregatedException(Exception aInnerException) : base(aInnerException.Message, aInnerException)
        {
        }

        /// <summary>
        /// Создаёт исключение с сообщением.
        /// </summary>
        public OiAggregatedException(string aMessage) : base(aMessage)
        {
        }

        /// <summary>
        /// Создаёт исключение с сообщением и внутренним исключением.
        /// </summary>
        public OiAggregatedException(string aMessage, Exception aInnerException) :
            base(aMessage, aInnerException)
        {
        }
        #endregion

    }
}
