using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Export
{
  /// <summary>
  /// Корневая запись и её бескэшевый персонаж. Передаётся из БД в модуль вывода
  /// </summary>
  internal class TPfrPersonAndRootRecord
  {
    /// <summary>
    /// Персонаж
    /// </summary>
    public PfrBufferedPerson PfrPerson;

    /// <summary>
    /// Корневая запись
    /// </summary>
    public ISDRootRecord Record;
  }
}
