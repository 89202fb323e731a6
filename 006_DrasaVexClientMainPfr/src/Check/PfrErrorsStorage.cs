using System.Collections.Generic;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Pfr.Check
  {
  /// <summary>
  /// Объект для хранения ошибок проверки.
  /// Хранит результаты проверки документов ПФР.
  /// Одна ошибка хранится в PfrError.
  /// </summary>
  public class PfrErrorsStorage
    {
    /// <summary>
    /// Errors grouped by subdocument key; one key can hold several errors.
    /// </summary>
    private readonly MultiMap<long, PfrError> fErrorsOfSubDocs = new MultiMap<long, PfrError>();
    /// <summary>
    /// Highest error level recorded for each subdocument key.
    /// </summary>
    private readonly Dictionary<long, int> fMaxErrLevelsOfSubDocs = new Dictionary<long, int>();
    /// <summary>
    /// Errors that belong to no subdocument.
    /// </summary>
    private readonly List<PfrError> fOtherErrors = new List<PfrError>();
    }
  }
