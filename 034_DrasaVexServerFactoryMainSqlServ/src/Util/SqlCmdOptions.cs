/*
 * Flag enums for SQL command options: whether zero becomes null for a parameter, and which SQL
 * date type to use and whether to keep the time.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Util {
    using System;

    [Flags]
    public enum SqlCmdParamOptions {
        None = 0x00000000,

        ConvertZeroToNull = 0x00000001,
        DontConvertZeroToNull = 0x00000002
    };

    [Flags]
    public enum SqlCmdDateOptions {
        None = 0x00000000,

        AsSqlDate = 0x00000001,
        AsSqlDateTime = 0x00000002,
        AsSqlDateTime2 = 0x00000004,
        /// <summary>
        /// Covers the low byte, where the SQL date type flags sit, so KeepTime lies outside it.
        /// </summary>
        __zAsSqlTypeMask = 0x000000FF,

        KeepTime = 0x00000100,
    };
}
