/*
 * Parses an error-level name into ErrorLevelEnum and gives Unknown for any text that doesn't
 * parse, null included.
 */
using System;


namespace DrasaVex.Client.Main.Controller.VerifyKS
{
    public static class ConvertToEnum
    {
        public static ErrorLevelEnum FromString(string val)
        {
            ErrorLevelEnum retEnum;
            if (Enum.TryParse(val, out retEnum)) return retEnum;
            return ErrorLevelEnum.Unknown;
        }
    }
}
