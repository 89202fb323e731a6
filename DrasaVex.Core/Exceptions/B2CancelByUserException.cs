using System;

namespace DrasaVex.Core.Exceptions
{
    /// <summary>Thrown when the user pressed Cancel on the wait form (B2LocalContext.WaitFormLocker).</summary>
    [Serializable]
    public class B2CancelByUserException : Exception
    {
        public B2CancelByUserException() : base("Операция прервана пользователем.") { }
    }
}
