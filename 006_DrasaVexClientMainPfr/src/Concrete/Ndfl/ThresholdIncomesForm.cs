using System.Windows.Forms;

using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
  // Варианты шагов
  enum EnThresholdSteps
  {
    StartEnd,  // Лимит в начале и конце года
    Months,    // По месяцам
    Digits5,   // Лимит через 5 лет       
  }

  /// <summary>Данные для порога вычета</summary>
  class ThresholdIncomesParams
  {
    /// <summary>
    /// The default is a limit at the start and end of the year.
    /// </summary>
    public EnThresholdSteps Steps = EnThresholdSteps.StartEnd;
  }
}
