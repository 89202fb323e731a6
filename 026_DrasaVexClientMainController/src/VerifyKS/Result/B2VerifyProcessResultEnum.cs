namespace DrasaVex.Client.Main.Controller.VerifyKS.Result
{
    /// <summary>
    /// Default value is RcSucces, since it is zero; an unset result therefore reads as success.
    /// Members are implicitly numbered in listed order, so reordering shifts stored or compared
    /// values.
    /// </summary>
    public enum B2VerifyProcessResultEnum
    {
        /// <summary>
        /// беск. ошибок
        /// </summary>
        RcSucces,
        Ok = RcSucces,

        /// <summary>
        /// отмена при ошибках
        /// </summary>
        RcCancel,

        /// <summary>
        /// фатальная ошибка, прерывание
        /// </summary>
        RcFatalError,

        /// <summary>
        /// выполнение с предупрждением
        /// </summary>
        RcWarning,

        /// <summary>
        /// выполнение с ошибками
        /// </summary>
        RcError,
        Success = RcSucces, Warning = RcWarning, NoValid = RcError, Error = RcFatalError, UserBreak = RcCancel, Break = RcCancel
    }
}
