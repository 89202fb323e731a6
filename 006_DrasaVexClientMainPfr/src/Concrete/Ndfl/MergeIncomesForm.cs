using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
  // Возможные варианты
  enum EnMergeIncomesAction
  {
    All,         // Весь счет
    OneRelim,    // Только указанный реестр
    OneMonth,    // Только указанный месяц
    MergeSameRates,         // слияние справок с равными ставками
    MergeDuplicatePersons,  // слияние справок одного лица
  }

  /// <summary>Данные для объединения доходов</summary>
  class MergeIncomesParams
  {
    /// <summary>
    /// The default merges the whole account, and all three merge options below are on unless the
    /// caller turns them off.
    /// </summary>
    public EnMergeIncomesAction Action = EnMergeIncomesAction.All;

    // Объединить записи с равными ставками
    public bool MergeSameRates = true;

    // Суммировать одинаковые записи
    public bool MergeIncomes = true;

    // Укрупнить методики
    public bool MergeMDeducts = true;
  }
}
