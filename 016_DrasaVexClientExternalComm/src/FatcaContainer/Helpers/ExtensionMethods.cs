/*
 * Provides two extension helpers for the WinForms UI: one runs an OpenFileDialog with a given
 * filter and returns the chosen path, and the other turns an exception into a logged, user-facing
 * error box. For cryptographic and not-supported exceptions, the innermost exception's message is
 * matched against known Russian and English phrasings and gets a friendlier explanation in front.
 * Other exceptions show the base message as it is. Text wrapping in XtraMessageBox is switched on
 * only while the error is shown.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using NLog;
using System.Security.Cryptography;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Helpers
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Any filter set earlier on the same dialog is replaced. The selected path is returned on
        /// OK, and an empty string on Cancel or any other result, so callers should test for empty
        /// rather than null.
        /// </summary>
        public static string ShowDialogWithFilter(this OpenFileDialog dialog, string filter)
        {
            dialog.Filter = filter;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                return dialog.FileName;

            return string.Empty;
        }

        /// <summary>
        /// Отображает ошибку ex
        /// c использованием обертки над XtraMessageBox.Show и
        /// логированием ошибок
        /// </summary>
        public static void DisplayException(this Exception ex, string messageBoxTitle, Logger logger, string prefix)
        {
            // The finally block sets SmartTextWrap to false even if logging or the box throws; the
            // setting is global to XtraMessageBox and is left off afterwards, whatever it was
            // before the call.
            try
            {
                // Позволяет делать перенос в тексте сообщений
                XtraMessageBox.SmartTextWrap = true;

                // GetBaseException walks to the innermost exception, so the text comes from the
                // innermost exception while the type checks below look at the outer exception.
                var exceptionMessage = ex.GetBaseException().Message;

                string result;

                // The tests run top to bottom and the first match wins; for example, a message
                // with both "bad data" and "parameter is incorrect" gets the bad-data text. Every
                // branch keeps the original message after a newline.
                if (ex is CryptographicException)
                {
                    // This test compares the message as it stands, while the tests after it
                    // lower-case the message first.
                    if (exceptionMessage.Contains("password") || exceptionMessage.Contains("пароль"))
                        result = "Ошибка криптопровайдера: неверный пароль для сертификата.\n" + exceptionMessage;

                    else if (exceptionMessage.ToLower().Contains("недостаточно памяти для обработки команды") || exceptionMessage.ToLower().Contains("not enough storage is available to process this command"))
                        result = "Ошибка криптопровайдера: проверьте правильность используемого сертификата.\n" + exceptionMessage;

                    else if (exceptionMessage.ToLower().Contains("плохие данные") || exceptionMessage.ToLower().Contains("bad data"))
                        result = "Ошибка криптопровайдера: проверьте правильность используемого сертификата.\n" + exceptionMessage;

                    else if (exceptionMessage.ToLower().Contains("вектор инициализации") || exceptionMessage.ToLower().Contains("initialization vector"))
                        result = "Ошибка криптопровайдера: данный режим шифрования не поддерживается.\n" + exceptionMessage;

                    else if (exceptionMessage.ToLower().Contains("указанный ключ имеет недопустимый размер для этого алгоритма") || exceptionMessage.ToLower().Contains("specified key is not a valid size for this algorithm"))
                        result = "Ошибка криптопровайдера: данный режим шифрования не поддерживается.\n" + exceptionMessage;

                    else if (exceptionMessage.ToLower().Contains("ключ подписи не загружен") || exceptionMessage.ToLower().Contains("signing key is not loaded"))
                        result = "Ошибка криптопровайдера: убедитесь, что для подписания выбран сертификат с алгоритмом подписи RSA.\n" + exceptionMessage;

                    else if (exceptionMessage.ToLower().Contains("неправильный параметр") || exceptionMessage.ToLower().Contains("parameter is incorrect"))
                        result = "Ошибка криптопровайдера: проверьте правильность используемого сертификата.\n" + exceptionMessage;

                    else result = "Ошибка криптопровайдера.\n" + exceptionMessage;
                }
                else if (ex is NotSupportedException)
                {
                    if (exceptionMessage.ToLower().Contains("aлгоритм ключа сертификата не поддерживается")
                        || exceptionMessage.ToLower().Contains("the certificate key algorithm is not supported")) result = "Ошибка криптопровайдера: проверьте правильность используемого сертификата.\n" + exceptionMessage;
                    else result = exceptionMessage;
                }
                else result = exceptionMessage;

                // The error is logged before the box appears, because XtraMessageBox.Show blocks
                // until the user closes it.
                logger.Error(ex, result);
                
                // The caller's prefix goes on the first line and the classified text follows it,
                // for example "Signing failed\nОшибка криптопровайдера...".
                XtraMessageBox.Show(prefix + "\n" + result, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Отменяем перенос в тексте сообщений
                XtraMessageBox.SmartTextWrap = false;
            }
        }
    }
}
