/*
 * Process exit codes: 0 for success, then 20000, 20001 and 20002 counting up from UnknownError.
 */
namespace DrasaVex.BeforeSetup
{
    public class ExitCodes
    {
        public const int Success = 0;

        public const int UnknownError = 20000;

        public const int AbortSetup = UnknownError + 1;

        public const int ErrorExecCmd = AbortSetup + 1;
    }
}
