/*
 * Flags for SQL command parameters; the two zero options are separate bits, so a value may hold
 * both of them or neither.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSql.Util
{
  [Flags]
  public enum SqlCmdParamOptions
  {
    None = 0,
    ConvertZeroToNull = 0x1,
    DontConvertZeroToNull = 0x2
  }
}
