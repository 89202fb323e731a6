using System;

namespace DrasaVex.Client.Main.Common
{
    /// <summary>
    /// Базовый класс для исключений в процессе загрузки данных
    /// </summary>
    public class OiProcessingException : InvalidOperationException
    {
        public OiProcessingException() { }

        public OiProcessingException(string aMessage) : base(aMessage) { }

        public OiProcessingException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }
    }

    /// <summary>
    /// Класс, что описывает исключение, из которого нельзя восстановиться и обработку данных продолжать нельзя.
    /// </summary>
    public class OiCriticalErrorException : OiProcessingException
    {
        public OiCriticalErrorException(string aMessage) : base(aMessage) { }

        public OiCriticalErrorException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }
    }

    /// <summary>
    /// Класс, что описывает исключение с просьбой к обработчику текущего документа - остановить работу.
    /// </summary>
    public class OiBreakCurrentDocException : OiProcessingException
    {
        /// <summary>
        /// Carries no message: it is a control signal to stop the current document, not an error
        /// report.
        /// </summary>
        public OiBreakCurrentDocException() : base() { }
    }

    /// <summary>
    /// Класс, что описывает исключение фатальной ошибки, что тоже приводит к остановке обработки файла.
    /// </summary>
    public class OiFatalErrorException : OiProcessingException
    {
        public OiFatalErrorException(string aMessage) : base(aMessage) { }

        public OiFatalErrorException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }
    }

    /// <summary>
    /// Класс, что описывает исключение с просьбой к обработчику пака документов - остановить работу.
    /// </summary>
    public class OiBreakAllDocsException : OiProcessingException
    {
        /// <summary>
        /// Carries no message; it stops the whole batch rather than one document.
        /// </summary>
        public OiBreakAllDocsException() : base() { }
    }

    /// <summary>
    /// Signals a stop requested by the user; shares the base class so handlers catching
    /// OiProcessingException also see it.
    /// </summary>
    public class OiUserBreakException : OiProcessingException
    {
        public OiUserBreakException() : base() { }
    }}
