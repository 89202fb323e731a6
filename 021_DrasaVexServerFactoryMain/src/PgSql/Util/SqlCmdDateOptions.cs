/*
 * Flags that describe how a date value is passed to a SQL command.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSql.Util
{
  [Flags]
  public enum SqlCmdDateOptions
  {
    None = 0,
    /// <summary>
    /// Covers the low byte, so value &amp; __zAsSqlTypeMask keeps AsSqlDate, AsSqlDateTime or
    /// AsSqlDateTime2 and drops KeepTime (256 &amp; 255 = 0).
    /// </summary>
    __zAsSqlTypeMask = 255, // 0x000000FF
    AsSqlDate = 1,
    AsSqlDateTime = 2,
    AsSqlDateTime2 = 4,
    KeepTime = 256, // 0x00000100
  }
}
