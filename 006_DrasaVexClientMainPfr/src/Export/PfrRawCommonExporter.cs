namespace DrasaVex.Client.Main.Pfr.Export
{
  /// <summary>
  /// Универсальный экспортёр файлов выгрузки ПФР в B2Next
  /// </summary>
  internal class PfrRawCommonExporter : PfrRawExportBase
  {
  }
}
