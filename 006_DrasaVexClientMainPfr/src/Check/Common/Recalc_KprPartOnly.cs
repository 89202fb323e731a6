/*
 * Recalculates the KPR report part by running only the standard steps: a break check, the
 * manual-override question and then the standard calculation, moving progress from 0 to 1.
 */
namespace DrasaVex.Client.Main.Pfr.Check.Common
  {
  /// <summary>
  /// Пересчет. Приложение 2/3 КПР отчета
  /// </summary>
  internal class Recalc_KprPartOnly : PfrRecalcBase
    {
    #region Impl

    protected override void DoRecalc()
      {
      fProgress.StopEnabled = true;
      fProgress.Position = 0;

      CheckForUserBreak();
      CheckForManualOverrideInStdRecalc();
      StdRecalcDocument();

      fProgress.Position = 1.0;
      }
    #endregion
    }
  }
