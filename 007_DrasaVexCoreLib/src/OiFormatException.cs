using System;
using System.Runtime.Serialization;

namespace DrasaVex.CoreLib
{
    /// <summary>
    /// Исключение, вызванное некорректным форматом аргумента метода.
    /// </summary>
    public class OiFormatException : FormatException
    {

        #region Т В О Р Ц Ы   И   И Н Ъ Е К Т О Р Ы ################################

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public OiFormatException()
        {
        }

        /// <summary>
        /// Создаёт исключение с сообщением.
        /// </summary>
        public OiFormatException(string aMessage) : base(aMessage)
        {
        }

        /// <summary>
        /// Конструктор сериализации.
        /// </summary>
        protected OiFormatException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }


        /// <summary>
        /// Создаёт исключение с сообщением и внутренним исключением.
        /// </summary>
        public OiFormatException(string aMessage, Exception aInnerException) :
            base(aMessage, aInnerException)
        {
        }
        #endregion

    }
}
