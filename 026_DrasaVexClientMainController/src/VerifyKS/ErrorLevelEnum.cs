/*
 * Severity levels for verification results, some names aliasing others.
 */
namespace DrasaVex.Client.Main.Controller.VerifyKS
{
    public enum ErrorLevelEnum
    {
        Message,
        Warning,
        Error,
        FatalError,
        Unknown,
        /// <summary>
        /// Ok and NoError equal Message; CritIgnored equals Unknown.
        /// </summary>
        Ok = Message, NoError = Message, CritIgnored = Unknown
    }
}
