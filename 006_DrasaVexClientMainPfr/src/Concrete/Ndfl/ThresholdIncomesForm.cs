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
    // ставки-КБК перерасчета превышения (2024), флаги
    None = 0,
    Regular_13to15 = 0x04,
    Regular_15to18 = 0x08,
    Regular_18to20 = 0x10,
    Regular_20to22 = 0x20,
    Divs_13to15 = 0x40,
    Lhota61_13to15 = 0x80,
    Lhota62_13to15 = 0x100,
    All = Regular_13to15 | Regular_15to18 | Regular_18to20 | Regular_20to22 | Divs_13to15 | Lhota61_13to15 | Lhota62_13to15,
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
