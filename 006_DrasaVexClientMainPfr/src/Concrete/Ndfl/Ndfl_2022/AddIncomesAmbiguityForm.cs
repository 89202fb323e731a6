/*
 * Shows a modal dialog that asks how to handle added income and deduction records that collide
 * with records already entered, and writes the chosen income and deduction actions back into the
 * shared AddIncomesParams object. The static Execute creates the form. IntExecute caches the
 * collision flags and params, restores the last stored choice, checks the matching radios,
 * recalculates which radios are enabled and shows the dialog. Only when OK passes validation are
 * the radio states read back into the params and stored for the next opening. Which deduction
 * actions are enabled depends on the income action currently checked, and a nesting lock counter
 * suppresses repeated refreshes while radios are set from code.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
  using System;
  using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
  using DrasaVex.Client.Main.Pfr.Dicts;
  using DrasaVex.Client.UserInterface;
  using DrasaVex.CoreLib;

  /// <summary>
  /// Форма уточнения, что программа должна делать в случае добавления доходов, которые накладываются на уже введенные
  /// </summary>
  public class AddIncomesAmbiguityForm : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Доступные действия с доходом
    /// </summary>
    private static readonly EnAddIncomeAbigutyActionForIncome[] cAllIncomeActions = new EnAddIncomeAbigutyActionForIncome[]
    {
      EnAddIncomeAbigutyActionForIncome.Cancel,
      EnAddIncomeAbigutyActionForIncome.ForceAppend,
      EnAddIncomeAbigutyActionForIncome.AddSum,
      EnAddIncomeAbigutyActionForIncome.ReplaceSum,
      EnAddIncomeAbigutyActionForIncome.DontChangeSum,
      EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList,
    };

    /// <summary>
    /// Доступные действия с вычетами
    /// </summary>
    private static readonly EnAddIncomeAbigutyActionForDeduct[] cAllDeductActions = new EnAddIncomeAbigutyActionForDeduct[]
    {
      EnAddIncomeAbigutyActionForDeduct.Cancel,
      EnAddIncomeAbigutyActionForDeduct.ForceAppend,
      EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList,
      EnAddIncomeAbigutyActionForDeduct.AddSum,
      EnAddIncomeAbigutyActionForDeduct.ReplaceSum,
      EnAddIncomeAbigutyActionForDeduct.DontChangeSum,
      EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList,
    };

    /// <summary>
    /// Имя формы для записи и чтения настроек
    /// </summary>
    private const string cFormName = "NdflAddIncomesAmbiguityForm";

    /// <summary>
    /// счетчик блокировок метода обновления визуальных элементов формы RefreshControls
    /// служит для ограничения "мерцания" формы при обработке большого кол-ва событий
    /// </summary>
    private Int32 fRefreshLocksCount;

    /// <summary>
    /// Главная параметров мастера добавления доходов
    /// </summary>
    private AddIncomesParams fParams;

    /// <summary>
    /// В добавляемых доходах есть пересекающиеся записии об доходе
    /// </summary>
    private Boolean fHasIncomeCollision;

    /// <summary>
    /// В добавляемых доходах есть пересекающиеся записии о вычетах из доходов
    /// </summary>
    private Boolean fHasDeductCollision;

    /// <summary>
    /// Разрешена физическая возможность продолжения добавления с добавлением записи об уже присутствующем доходе
    /// </summary>
    private Boolean fIsIncomingCollisionsAllowed;

    /// <summary>
    /// Вычетов по доходу не задано
    /// </summary>
    private Boolean fIsDeductsEmpty;

    /// <summary>
    /// Проверка наложения доходов
    /// </summary>
    /// <param name="aParams">Параметры добавления</param>
    /// <param name="aHasIncomeCollision">Во всех добавляемых доходах есть записи, которые пересекаются с уже введенными доходами</param>
    /// <param name="aHasDeductCollision">Во всех добавляемых доходах есть записи о вычетах из дохода, которые пересекаются с уже введенными</param>
    /// <returns>Продолжать добавление с обработкой</returns>
    internal static Boolean Execute(AddIncomesParams aParams, Boolean aHasIncomeCollision, Boolean aHasDeductCollision)
    {
      // A new instance is made for each call, and the using block disposes it once IntExecute
      // returns, whatever the dialog result.
      using (AddIncomesAmbiguityForm x = new AddIncomesAmbiguityForm())
      {
        return x.IntExecute(aParams, aHasIncomeCollision, aHasDeductCollision);
      }
    }

    /// <summary>
    /// Вызов формы
    /// </summary>
    /// <param name="aParams">Параметры добавления</param>
    /// <param name="aHasIncomeCollision">Во всех добавляемых доходах есть записи, которые пересекаются с уже введенными доходами</param>
    /// <param name="aHasDeductCollision">Во всех добавляемых доходах есть записи о вычетах из дохода, которые пересекаются с уже введенными</param>
    /// <returns>Продолжать добавление с обработкой</returns>
    private Boolean IntExecute(AddIncomesParams aParams, Boolean aHasIncomeCollision, Boolean aHasDeductCollision)
    {
      // The flags and params must be set before RestorePersistent, because the allowed-action
      // checks it calls read fHasDeductCollision and fIsIncomingCollisionsAllowed.
      fHasIncomeCollision = aHasIncomeCollision;
      fHasDeductCollision = aHasDeductCollision;
      fParams = aParams;
      // This stays fixed for the life of the dialog, and of all income actions only ForceAppend
      // depends on it (see IsIncomeActionAllowed).
      fIsIncomingCollisionsAllowed = NdflDicts.IsIncomingCollisionsAllowed(fParams.Residentship, fParams.Rate);
      // When there is no deduct collision, DistributeValues uses this flag to choose the caption
      // of the deduct ForceAppend radio.
      fIsDeductsEmpty = fParams.Deducts.Count == 0;


      // Order matters: RestorePersistent corrects the params values, DistributeValues checks the
      // matching radios, and the explicit RefreshControls then sets Enabled from the income radio
      // that is now checked.
      RestorePersistent();
      DistributeValues();
      RefreshControls();
      // Blocks until the form closes; OK comes only from theOK_Click after ValidateForm passes,
      // and Cancel comes from theCancel's DialogResult or any other close.
      System.Windows.Forms.DialogResult _DialogResult = base.ShowDialog();
      if (_DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        // The radios are read back before storing, so the stored values are the user's final
        // choice.
        AssembleValues();
        StorePersistent();
        return true;
      }

      // On cancel nothing is stored, but fParams.AmbigIncome and AmbigDeduct still hold the values
      // RestorePersistent wrote before the dialog opened.
      return false;
    }

    /// <summary>
    /// Конструктор формы (приватный - вызывать форму через метод Execute)
    /// </summary>
    private AddIncomesAmbiguityForm()
    {
      // While the counter is above zero, RefreshControls does nothing during designer code; it is
      // decremented directly rather than through UnlockRefresh, so no refresh happens here and the
      // counter leaves the constructor at zero.
      fRefreshLocksCount++;
      InitializeComponent();
      fRefreshLocksCount--;
    }

    /// <summary>
    /// Запись в хранилище введенных значений на форме
    /// Вызывается после нажатия Ок, когда окно закрывается, но объект фрма не освобожден.
    /// При очередном открытии формыReStorePersistent заполнит поля на форме сохраненными в хранилище значениями (если они там имеются)
    /// </summary>
    private void StorePersistent()
    {
      // Both enums are stored as integers under fixed keys in the dialog settings section named by
      // cFormName, and RestorePersistent reads the same keys.
      using (SettingsStorage _Storage = SettingsStorage.DialogSettings(cFormName))
      {
        _Storage.SetValue("AmbigIncome", (Int32)fParams.AmbigIncome);
        _Storage.SetValue("AmbigDeduct", (Int32)fParams.AmbigDeduct);
      }
    }

    /// <summary>
    /// Восстановление из хранилища сохраненных значений (если они там имеются)
    /// </summary>
    private void RestorePersistent()
    {
      // The lock makes the UnlockRefresh at the end perform a single refresh once the counter
      // returns to zero.
      LockRefresh();
      using (SettingsStorage _Storage = SettingsStorage.DialogSettings(cFormName))
      {
        #region Решение по получению данных о доходе
        // The current params value is the default when nothing is stored; the cast does no range
        // check, and the checks below reject a value only when IsIncomeActionAllowed returns
        // false, which happens for ForceAppend alone.
        EnAddIncomeAbigutyActionForIncome _AI = (EnAddIncomeAbigutyActionForIncome)_Storage.GetInt("AmbigIncome", (Int32)fParams.AmbigIncome);
        // The fallback chain is: stored value, then the caller's value, then the first allowed
        // action. Example: stored ForceAppend, params ForceAppend and collisions not allowed give
        // Cancel, since Cancel is first in cAllIncomeActions and always allowed.
        if (!IsIncomeActionAllowed(_AI))
        {
          _AI = fParams.AmbigIncome;
        }
        if (!IsIncomeActionAllowed(_AI))
        {
          _AI = GetFirstAllowedIncomeAction();
        }
        #endregion

        #region Решение по получению данных о вычетах
        // Deductions use the same chain, but with aConsiderIncomeAction false because the income
        // radios are not set yet, so the check depends only on fHasDeductCollision.
        EnAddIncomeAbigutyActionForDeduct _AD = (EnAddIncomeAbigutyActionForDeduct)_Storage.GetInt("AmbigDeduct", (Int32)fParams.AmbigDeduct);
        if (!IsDeductActionAllowed(_AD, false))
        {
          _AD = fParams.AmbigDeduct;
        }
        if (!IsDeductActionAllowed(_AD, false))
        {
          // Reached only without a deduct collision, where every action except ForceAppend and
          // ReplaceDeductsList fails; ForceAppend comes first of those in cAllDeductActions, so
          // the result is ForceAppend.
          _AD = GetFirstAllowedDeductAction(false);
        }
        #endregion

        // The corrected values go into the shared params even before the dialog is shown.
        fParams.AmbigIncome = _AI;
        fParams.AmbigDeduct = _AD;
      }
      UnlockRefresh();
    }

    /// <summary>
    /// Отображение значений объекта параметров на визуальных компонентах
    /// </summary>
    private void DistributeValues()
    {
      // Setting the radios below fires their CheckedChanged handlers, and the lock turns the
      // RefreshControls calls they make into no-ops until UnlockRefresh.
      LockRefresh();

      // Уточнение текста вопроса
      if (fHasDeductCollision)
      {
        // With deduct collisions the title mentions both codes, and the ForceAppend radio gets the
        // caption about appending despite matching deduct codes.
        const String cDedText = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода и вычета. Что делать с такими записями?";
        const String cHeader = "Добавить указанные вычеты в список; при совпадении кодов вычетов - добавлять вычеты, несмотря на совпадение";
        theTitle.Text = cDedText;
        theDedForceAppend.Text = cHeader;
      }
      else
      {
        const String cIncText = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода. Что делать с такими записями?";
        theTitle.Text = cIncText;

        const String cIncHeader = "Не изменять имеющийся список вычетов в этом доходе";
        const String cDedHeader = "Добавить указанные вычеты в список";
        // Without deduct collisions, ForceAppend is one of only two deduct actions allowed, so its
        // caption is reworded: with no deductions given it means keeping the existing list,
        // otherwise it means adding the given deductions.
        if (fIsDeductsEmpty)
        {
          theDedForceAppend.Text = cIncHeader;
        }
        else
        {
          theDedForceAppend.Text = cDedHeader;
        }
      }
     
      // Выбор в поле "Что делать если код дохода уже есть в списке приватных доходов этого же месяца"
      SetIncomeAction(EnsureAllowed(fParams.AmbigIncome));

      // Выбор в поле "Что делать если код дохода уже есть в списке приватных доходов этого же месяца"
      SetDeductAction(EnsureAllowed(fParams.AmbigDeduct, true));

      // The income radio was set before the deduct one because EnsureAllowed for deductions,
      // called with true, reads the checked income action. If that action is Cancel or
      // DontChangeIncomesList, no deduct action is allowed and the deduct radio falls back to
      // Cancel.
      UnlockRefresh();
    }

    /// <summary>
    /// Запись в объект параметры значений визуальных компонентов 
    /// </summary>
    private void AssembleValues()
    {
      // Only the radio state is read here; validation already happened in theOK_Click.
      fParams.AmbigIncome = GetIncomeAction();
      fParams.AmbigDeduct = GetDeductAction();
    }

    /// <summary>
    /// Проверка доступности действий
    /// </summary>
    private void RefreshControls()
    {
      // Skipped while any lock is held; UnlockRefresh calls it again when the counter reaches
      // zero. Among the income radios only ForceAppend can be disabled, following
      // fIsIncomingCollisionsAllowed.
      if (!IsRefreshLocked())
      {
        // Доступность действий с доходом
        theIncForceAppend.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ForceAppend);
        theIncAddSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.AddSum);
        theIncCancel.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.Cancel);
        theIncReplaceSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ReplaceSum);
        theIncDontChangeIncomesList.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList);
        theIncDontChangeSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeSum);

        // Доступность действий с вычетами
        theDedAddSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.AddSum, true);
        // The deduct lines pass true, so they read the checked income radio. When it is Cancel or
        // DontChangeIncomesList, all seven deduct radios are disabled; otherwise all are enabled
        // with a deduct collision, and only ForceAppend and ReplaceAllList are enabled without
        // one.
        theDedCancel.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.Cancel, true);
        theDedDontChangeSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeSum, true);
        theDedForceAppend.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ForceAppend, true);
        theDedReplaceAllList.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList, true);
        theDedReplaceSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceSum, true);
        theDedSkipAllList.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList, true);

      }
    }

    /// <summary>
    /// Блокировка обновления признаков доступности элементов в обработчиках событий
    /// </summary>
    private void LockRefresh()
    {
      // Calls may nest, and each LockRefresh needs a matching UnlockRefresh.
      fRefreshLocksCount++;
    }

    /// <summary>
    /// Снятие блокировки обновления признаков доступности элементов и обновление этих признаков при нулевом значении счетчика
    /// </summary>
    private void UnlockRefresh()
    {
      fRefreshLocksCount--;
      // Only the outermost unlock refreshes: with the counter at 2, the first unlock leaves 1 and
      // does nothing, and the second reaches 0 and refreshes.
      if (fRefreshLocksCount == 0)
      {
        RefreshControls();
      }
    }

    /// <summary>
    /// Функция отслеживания блокировки обновления признаков доступности элементов управления
    /// </summary>
    /// <returns>Блокировка обновления имеет место : обновлять не нужно</returns>
    private Boolean IsRefreshLocked()
    {
      return fRefreshLocksCount > 0;
    }

    /// <summary>
    /// When validation fails the form stays open so the user can change the choice; ValidateForm
    /// has already shown the error box.
    /// </summary>
    private void theOK_Click(object sender, EventArgs e)
    {
      if (ValidateForm())
      {
        base.DialogResult = System.Windows.Forms.DialogResult.OK;
        // Setting DialogResult before Close makes ShowDialog in IntExecute return OK.
        base.Close();
      }
    }

    /// <summary>
    /// Проверка ввода перед закрытием форм
    /// </summary>
    /// <returns>истина - можно закрывать</returns>
    private bool ValidateForm()
    {
      // The checked income radio can be disallowed only when it is ForceAppend and
      // fIsIncomingCollisionsAllowed is false.
      if (!IsIncomeActionAllowed(GetIncomeAction()))
      {
        OiDialogs.ErrorMsgBox("Выбранное действие с записью о доходах не является допустимым.", this.Text);
        return false;
      }

      // A disallowed deduct choice is an error only if some deduct action is allowed. When the
      // income action is Cancel or DontChangeIncomesList, every deduct action is disallowed, so
      // the deduct choice does not matter and OK proceeds.
      if (!IsDeductActionAllowed(GetDeductAction(), true))
      {
        if (IsAnyDeductActionAllowed(true))
        {
          OiDialogs.ErrorMsgBox("Выбранное действие с записями о вычетах не является допустимым.", this.Text);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Получение состояния переключателей в поле "Если код дохода уже есть в списке этого же месяца"
    /// </summary>
    /// <returns>Есть дополнительная обработка</returns>
    private EnAddIncomeAbigutyActionForIncome GetIncomeAction()
    {
      // The first checked radio in this order wins; if none is checked, for example after
      // SetIncomeAction received a value outside these six, the result is Cancel.
      if (theIncForceAppend.Checked)
      {
        return EnAddIncomeAbigutyActionForIncome.ForceAppend;
      }
      if (theIncAddSum.Checked)
      {
        return EnAddIncomeAbigutyActionForIncome.AddSum;
      }
      if (theIncCancel.Checked)
      {
        return EnAddIncomeAbigutyActionForIncome.Cancel;
      }
      if (theIncReplaceSum.Checked)
      {
        return EnAddIncomeAbigutyActionForIncome.ReplaceSum;
      }
      if (theIncDontChangeIncomesList.Checked)
      {
        return EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList;
      }
      if (theIncDontChangeSum.Checked)
      {
        return EnAddIncomeAbigutyActionForIncome.DontChangeSum;
      }
      return EnAddIncomeAbigutyActionForIncome.Cancel;
    }

    /// <summary>
    /// Установка состояния переключателей в поле "Если код дохода уже есть в списке этого же месяца"
    /// </summary>
    private void SetIncomeAction(EnAddIncomeAbigutyActionForIncome aValue)
    {
      // Each radio gets the result of its own comparison, so exactly one ends up checked when
      // aValue is one of the six listed actions, and none otherwise.
      theIncAddSum.Checked = aValue == EnAddIncomeAbigutyActionForIncome.AddSum;
      theIncCancel.Checked = aValue == EnAddIncomeAbigutyActionForIncome.Cancel;
      theIncDontChangeIncomesList.Checked = aValue == EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList;
      theIncDontChangeSum.Checked = aValue == EnAddIncomeAbigutyActionForIncome.DontChangeSum;
      theIncForceAppend.Checked = aValue == EnAddIncomeAbigutyActionForIncome.ForceAppend;
      theIncReplaceSum.Checked = aValue == EnAddIncomeAbigutyActionForIncome.ReplaceSum;
    }

    /// <summary>
    /// Получение состояния переключателей в поле "Что делать если код дохода и код вычета уже есть в списке приватных доходов этого же месяца"
    /// </summary>
    /// <returns>Есть дополнительная обработка</returns>
    private EnAddIncomeAbigutyActionForDeduct GetDeductAction()
    {
      // theDedReplaceAllList maps to ReplaceDeductsList and theDedSkipAllList to
      // DontChangeDeductsList; if no radio is checked the result is Cancel.
      if (theDedAddSum.Checked)
      {
        return EnAddIncomeAbigutyActionForDeduct.AddSum;
      }
      if (theDedCancel.Checked)
      {
        return EnAddIncomeAbigutyActionForDeduct.Cancel;
      }
      if (theDedDontChangeSum.Checked)
      {
        return EnAddIncomeAbigutyActionForDeduct.DontChangeSum;
      }
      if (theDedForceAppend.Checked)
      {
        return EnAddIncomeAbigutyActionForDeduct.ForceAppend;
      }
      if (theDedReplaceAllList.Checked)
      {
        return EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList;
      }
      if (theDedReplaceSum.Checked)
      {
        return EnAddIncomeAbigutyActionForDeduct.ReplaceSum;
      }
      if (theDedSkipAllList.Checked)
      {
        return EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList;
      }

      return EnAddIncomeAbigutyActionForDeduct.Cancel;
    }

    /// <summary>
    /// Установка состояния переключателей в поле "Что делать если код дохода и код вычета уже есть в списке приватных доходов этого же месяца"
    /// </summary>
    private void SetDeductAction(EnAddIncomeAbigutyActionForDeduct aValue)
    {
      // Uses the same control-to-action mapping as GetDeductAction, so a value set here is read
      // back unchanged for each of the seven actions.
      theDedAddSum.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.AddSum;
      theDedCancel.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.Cancel;
      theDedDontChangeSum.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeSum;
      theDedForceAppend.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.ForceAppend;
      theDedReplaceAllList.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList;
      theDedReplaceSum.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceSum;
      theDedSkipAllList.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList;
    }

    /// <summary>
    /// Проверка доступности определенного действия с добавлением дохода
    /// </summary>
    /// <param name="aAction">проверяемое действие</param>
    /// <returns>доступность действия</returns>
    private Boolean IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome aAction)
    {
      // Only ForceAppend depends on the dialog state; every other value, Cancel included, is
      // allowed.
      switch (aAction)
      {
        case EnAddIncomeAbigutyActionForIncome.ForceAppend: // запись всеравно будет пересекающейся
          return fIsIncomingCollisionsAllowed;
        default:
          return true;
      }
    }

    /// <summary>
    /// Получение первого по иерархии доступного действия с добавлением дохода
    /// Всегда есть отмена, поэтому метод что-нибудь вернет
    /// </summary>
    /// <returns>первое доступное действие</returns>
    private EnAddIncomeAbigutyActionForIncome GetFirstAllowedIncomeAction()
    {
      // Cancel is first in cAllIncomeActions and always allowed, so with the current list and
      // rules the loop returns on its first pass.
      foreach (EnAddIncomeAbigutyActionForIncome _IA in cAllIncomeActions)
      {
        if (IsIncomeActionAllowed(_IA))
        {
          return _IA;
        }
      }
      return EnAddIncomeAbigutyActionForIncome.Cancel;
    }

    /// <summary>
    /// Коррекция определенного действия с добавлением дохода - если такое действие не разрешено, возвращается первое по иерархии доступное действие
    /// </summary>
    /// <param name="aAction">проверяемое действие</param>
    /// <returns>доступное действие</returns>
    private EnAddIncomeAbigutyActionForIncome EnsureAllowed(EnAddIncomeAbigutyActionForIncome aAction)
    {
      if (IsIncomeActionAllowed(aAction))
      {
        return aAction;
      }
      return GetFirstAllowedIncomeAction();
    }

    /// <summary>
    /// Проверка доступности определенного действия с вычетам
    /// </summary>
    /// <param name="aAction">проверяемое действие</param>
    /// <param name="aConsiderIncomeAction">DO True - больше будет доступных действий, хотя какого-то действия потом можно не добиться</param>
    /// <returns>доступность действия</returns>
    private Boolean IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct aAction, Boolean aConsiderIncomeAction)
    {
      // With aConsiderIncomeAction false the income radios are not read, so the check also works
      // before they are set, as RestorePersistent needs.
      EnAddIncomeAbigutyActionForIncome _IncAct = EnAddIncomeAbigutyActionForIncome.Cancel;
      if(aConsiderIncomeAction)
      {
        _IncAct = GetIncomeAction();
      }

      if (aConsiderIncomeAction)
      {
        // A blocked income action disables every deduct action, whatever aAction is.
        switch (_IncAct)
        {
          case EnAddIncomeAbigutyActionForIncome.Cancel:
          case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList:
            return false;
        }
      }

      // With a deduct collision every deduct action passes; without one, only ForceAppend and
      // ReplaceDeductsList are allowed.
      if (fHasDeductCollision)
      {
        return true;
      }

      switch (aAction)
      {
        case EnAddIncomeAbigutyActionForDeduct.ForceAppend:
        case EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList:
          return true;
        default:
          return false; // да хрен с тобой - наложений же нет!!!
      }
    }

    /// <summary>
    /// Проверка наличия хоть одного допустимого действия с добавлением вычетов из дохода
    /// </summary>
    /// <param name="aConsiderIncomeAction">DO True - больше будет доступных действий, хотя какого-то действия потом можно не добиться</param>
    /// <returns>наличие одного или более досуому действия</returns>
    private Boolean IsAnyDeductActionAllowed(Boolean aConsiderIncomeAction)
    {
      // ForceAppend passes both with and without a collision, so this is true unless
      // aConsiderIncomeAction is true and the income action is Cancel or DontChangeIncomesList.
      foreach (EnAddIncomeAbigutyActionForDeduct _DA in cAllDeductActions)
      {
        if (IsDeductActionAllowed(_DA, aConsiderIncomeAction))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Получение первого по иерархии доступного действия с добавлением вычетов из дохода
    /// Может ничего не найти - тогда вернет Cancel
    /// </summary>
    /// <returns>первое доступное действие</returns>
    private EnAddIncomeAbigutyActionForDeduct GetFirstAllowedDeductAction(Boolean aConsiderIncomeAction)
    {
      // Trace with true: income AddSum with a deduct collision gives Cancel, the first entry;
      // income AddSum without a collision gives ForceAppend; income Cancel disallows all and gives
      // the fallback Cancel.
      foreach (EnAddIncomeAbigutyActionForDeduct _DA in cAllDeductActions)
      {
        if (IsDeductActionAllowed(_DA, aConsiderIncomeAction))
        {
          return _DA;
        }
      }
      return EnAddIncomeAbigutyActionForDeduct.Cancel;
    }

    /// <summary>
    /// Коррекция определенного действия с ведением вычетов из дохода - если такое действие не разрешено, возвращается первое по иерархии доступное действие
    /// </summary>
    /// <param name="aAction">проверяемое действие</param>
    /// <param name="aConsiderIncomeAction">DO True - больше будет доступных действий, хотя какого-то действия потом можно не добиться</param>
    /// <returns>доступное действие</returns>
    private EnAddIncomeAbigutyActionForDeduct EnsureAllowed(EnAddIncomeAbigutyActionForDeduct aAction, Boolean aConsiderIncomeAction)
    {
      // DistributeValues calls this with true, after the income radio has been set, so the check
      // sees the current income choice.
      if (IsDeductActionAllowed(aAction, aConsiderIncomeAction))
      {
        return aAction;
      }
      return GetFirstAllowedDeductAction(aConsiderIncomeAction);
    }

    /// <summary>
    /// Отслеживание изменения доступности/не доступности переключателей доступных действий
    /// с введением/удалением доходов
    /// </summary>
    private void IncomesCheckedChanged(object sender, EventArgs e)
    {
      // Reacts only when a radio becomes checked, so switching radios refreshes once rather than
      // also for the radio being unchecked; a new income choice changes which deduct radios are
      // enabled.
      if (sender is DevExpress.XtraEditors.CheckEdit)
      {
        if (((DevExpress.XtraEditors.CheckEdit)sender).Checked)
        {
          RefreshControls();
        }
      }

    }

    /// <summary>
    /// Переключатель состояния доступных действий с введением/удалением вычетов с совпадающими кодами дохода
    /// </summary>
    private void DeductsCheckedChanged(object sender, EventArgs e)
    {
      // Uses the same filter as IncomesCheckedChanged, and while the form is locked the refresh
      // does nothing.
      if (sender is DevExpress.XtraEditors.CheckEdit)
      {
        if (((DevExpress.XtraEditors.CheckEdit)sender).Checked)
        {
          RefreshControls();
        }
      }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Контейнер компонентов формы
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraEditors.PanelControl theBottomPanel;
    private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    private DevExpress.XtraEditors.SimpleButton theCancel;
    private DevExpress.XtraEditors.SimpleButton theOK;
    private DevExpress.XtraEditors.LabelControl theTitle;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    /// <summary>
    /// Income radios, one for each EnAddIncomeAbigutyActionForIncome value, mapped by
    /// GetIncomeAction and SetIncomeAction.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit theIncForceAppend;
    private DevExpress.XtraEditors.CheckEdit theIncReplaceSum;
    private DevExpress.XtraEditors.CheckEdit theIncAddSum;
    private DevExpress.XtraEditors.CheckEdit theIncCancel;
    private DevExpress.XtraEditors.CheckEdit theIncDontChangeIncomesList;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    /// <summary>
    /// Deduct radios, one for each EnAddIncomeAbigutyActionForDeduct value; theDedSkipAllList
    /// stands for DontChangeDeductsList and theDedReplaceAllList for ReplaceDeductsList.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit theDedCancel;
    private DevExpress.XtraEditors.CheckEdit theDedSkipAllList;
    private DevExpress.XtraEditors.CheckEdit theDedDontChangeSum;
    private DevExpress.XtraEditors.CheckEdit theDedReplaceSum;
    private DevExpress.XtraEditors.CheckEdit theDedAddSum;
    private DevExpress.XtraEditors.CheckEdit theDedForceAppend;
    private DevExpress.XtraEditors.CheckEdit theDedReplaceAllList;
    private DevExpress.XtraEditors.CheckEdit theIncDontChangeSum;

    /// <summary>
    /// Освобождение ресурсов формы
    /// </summary>
    /// <param name="disposing">освобождать управляемые ресурсы</param>
    protected override void Dispose(bool disposing)
    {
      // components starts as null, so it is disposed only when set; the child controls are
      // released through base.Dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Создание и размещение элементов управления формы
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIncomesAmbiguityForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theTitle = new DevExpress.XtraEditors.LabelControl();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.theIncDontChangeSum = new DevExpress.XtraEditors.CheckEdit();
      this.theIncCancel = new DevExpress.XtraEditors.CheckEdit();
      this.theIncDontChangeIncomesList = new DevExpress.XtraEditors.CheckEdit();
      this.theIncReplaceSum = new DevExpress.XtraEditors.CheckEdit();
      this.theIncAddSum = new DevExpress.XtraEditors.CheckEdit();
      this.theIncForceAppend = new DevExpress.XtraEditors.CheckEdit();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.theDedCancel = new DevExpress.XtraEditors.CheckEdit();
      this.theDedSkipAllList = new DevExpress.XtraEditors.CheckEdit();
      this.theDedDontChangeSum = new DevExpress.XtraEditors.CheckEdit();
      this.theDedReplaceSum = new DevExpress.XtraEditors.CheckEdit();
      this.theDedAddSum = new DevExpress.XtraEditors.CheckEdit();
      this.theDedForceAppend = new DevExpress.XtraEditors.CheckEdit();
      this.theDedReplaceAllList = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncCancel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeIncomesList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncReplaceSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncAddSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncForceAppend.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theDedCancel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedSkipAllList.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedDontChangeSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedAddSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedForceAppend.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceAllList.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 637);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(744, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(617, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 13;
      this.theCancel.Text = "Отмена";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(487, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 12;
      this.theOK.Text = "OK";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(744, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theTitle
      // 
      this.theTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.theTitle.Appearance.Options.UseFont = true;
      this.theTitle.Appearance.Options.UseTextOptions = true;
      this.theTitle.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theTitle.Location = new System.Drawing.Point(12, 12);
      this.theTitle.Name = "theTitle";
      this.theTitle.Size = new System.Drawing.Size(720, 40);
      this.theTitle.TabIndex = 3;
      this.theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода. Что делать с такими записями?";
      // 
      // groupControl1
      // 
      this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl1.Controls.Add(this.theIncDontChangeSum);
      this.groupControl1.Controls.Add(this.theIncCancel);
      this.groupControl1.Controls.Add(this.theIncDontChangeIncomesList);
      this.groupControl1.Controls.Add(this.theIncReplaceSum);
      this.groupControl1.Controls.Add(this.theIncAddSum);
      this.groupControl1.Controls.Add(this.theIncForceAppend);
      this.groupControl1.Location = new System.Drawing.Point(12, 58);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(720, 257);
      this.groupControl1.TabIndex = 0;
      this.groupControl1.Text = "Если код дохода уже имеется в списке этого же месяца...";
      // 
      // theIncDontChangeSum
      // 
      this.theIncDontChangeSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncDontChangeSum.Location = new System.Drawing.Point(15, 145);
      this.theIncDontChangeSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncDontChangeSum.Name = "theIncDontChangeSum";
      this.theIncDontChangeSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncDontChangeSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncDontChangeSum.Properties.Caption = "Не менять сумму дохода";
      this.theIncDontChangeSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncDontChangeSum.Properties.RadioGroupIndex = 1;
      this.theIncDontChangeSum.Size = new System.Drawing.Size(691, 19);
      this.theIncDontChangeSum.TabIndex = 3;
      this.theIncDontChangeSum.TabStop = false;
      this.theIncDontChangeSum.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncCancel
      // 
      this.theIncCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncCancel.Location = new System.Drawing.Point(15, 215);
      this.theIncCancel.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncCancel.Name = "theIncCancel";
      this.theIncCancel.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncCancel.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncCancel.Properties.Caption = "Остановить добавление";
      this.theIncCancel.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncCancel.Properties.RadioGroupIndex = 1;
      this.theIncCancel.Size = new System.Drawing.Size(691, 19);
      this.theIncCancel.TabIndex = 5;
      this.theIncCancel.TabStop = false;
      this.theIncCancel.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncDontChangeIncomesList
      // 
      this.theIncDontChangeIncomesList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncDontChangeIncomesList.Location = new System.Drawing.Point(15, 180);
      this.theIncDontChangeIncomesList.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncDontChangeIncomesList.Name = "theIncDontChangeIncomesList";
      this.theIncDontChangeIncomesList.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncDontChangeIncomesList.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncDontChangeIncomesList.Properties.Caption = "Ничего не делать в месяцах с совпадением кода дохода";
      this.theIncDontChangeIncomesList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncDontChangeIncomesList.Properties.RadioGroupIndex = 1;
      this.theIncDontChangeIncomesList.Size = new System.Drawing.Size(691, 19);
      this.theIncDontChangeIncomesList.TabIndex = 4;
      this.theIncDontChangeIncomesList.TabStop = false;
      this.theIncDontChangeIncomesList.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncReplaceSum
      // 
      this.theIncReplaceSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncReplaceSum.Location = new System.Drawing.Point(15, 110);
      this.theIncReplaceSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncReplaceSum.Name = "theIncReplaceSum";
      this.theIncReplaceSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncReplaceSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncReplaceSum.Properties.Caption = "Заменить сумму дохода указанной";
      this.theIncReplaceSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncReplaceSum.Properties.RadioGroupIndex = 1;
      this.theIncReplaceSum.Size = new System.Drawing.Size(691, 19);
      this.theIncReplaceSum.TabIndex = 2;
      this.theIncReplaceSum.TabStop = false;
      this.theIncReplaceSum.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncAddSum
      // 
      this.theIncAddSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncAddSum.Location = new System.Drawing.Point(15, 75);
      this.theIncAddSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncAddSum.Name = "theIncAddSum";
      this.theIncAddSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncAddSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncAddSum.Properties.Caption = "Сложить сумму дохода с имеющейся";
      this.theIncAddSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncAddSum.Properties.RadioGroupIndex = 1;
      this.theIncAddSum.Size = new System.Drawing.Size(691, 19);
      this.theIncAddSum.TabIndex = 1;
      this.theIncAddSum.TabStop = false;
      this.theIncAddSum.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // theIncForceAppend
      // 
      this.theIncForceAppend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theIncForceAppend.Location = new System.Drawing.Point(15, 40);
      this.theIncForceAppend.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theIncForceAppend.Name = "theIncForceAppend";
      this.theIncForceAppend.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncForceAppend.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theIncForceAppend.Properties.Caption = "Добавить еще одну запись, несмотря на совпадение";
      this.theIncForceAppend.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theIncForceAppend.Properties.RadioGroupIndex = 1;
      this.theIncForceAppend.Size = new System.Drawing.Size(691, 19);
      this.theIncForceAppend.TabIndex = 0;
      this.theIncForceAppend.TabStop = false;
      this.theIncForceAppend.CheckedChanged += new System.EventHandler(this.IncomesCheckedChanged);
      // 
      // groupControl2
      // 
      this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl2.Controls.Add(this.theDedCancel);
      this.groupControl2.Controls.Add(this.theDedSkipAllList);
      this.groupControl2.Controls.Add(this.theDedDontChangeSum);
      this.groupControl2.Controls.Add(this.theDedReplaceSum);
      this.groupControl2.Controls.Add(this.theDedAddSum);
      this.groupControl2.Controls.Add(this.theDedForceAppend);
      this.groupControl2.Controls.Add(this.theDedReplaceAllList);
      this.groupControl2.Location = new System.Drawing.Point(12, 330);
      this.groupControl2.Name = "groupControl2";
      this.groupControl2.Size = new System.Drawing.Size(720, 299);
      this.groupControl2.TabIndex = 1;
      this.groupControl2.Text = "Что делать с вычетами в доходах с совпадающими кодами";
      // 
      // theDedCancel
      // 
      this.theDedCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedCancel.Location = new System.Drawing.Point(15, 250);
      this.theDedCancel.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedCancel.Name = "theDedCancel";
      this.theDedCancel.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedCancel.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedCancel.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - остановить добавление";
      this.theDedCancel.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedCancel.Properties.RadioGroupIndex = 1;
      this.theDedCancel.Size = new System.Drawing.Size(691, 19);
      this.theDedCancel.TabIndex = 11;
      this.theDedCancel.TabStop = false;
      this.theDedCancel.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedSkipAllList
      // 
      this.theDedSkipAllList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedSkipAllList.Location = new System.Drawing.Point(15, 215);
      this.theDedSkipAllList.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedSkipAllList.Name = "theDedSkipAllList";
      this.theDedSkipAllList.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedSkipAllList.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedSkipAllList.Properties.Caption = "Ничего не менять в списке вычетов в месяцах, где есть совпадение по коду дохода и вычета";
      this.theDedSkipAllList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedSkipAllList.Properties.RadioGroupIndex = 1;
      this.theDedSkipAllList.Size = new System.Drawing.Size(691, 19);
      this.theDedSkipAllList.TabIndex = 10;
      this.theDedSkipAllList.TabStop = false;
      this.theDedSkipAllList.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedDontChangeSum
      // 
      this.theDedDontChangeSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedDontChangeSum.Location = new System.Drawing.Point(15, 180);
      this.theDedDontChangeSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedDontChangeSum.Name = "theDedDontChangeSum";
      this.theDedDontChangeSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedDontChangeSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedDontChangeSum.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - сумму не менять";
      this.theDedDontChangeSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedDontChangeSum.Properties.RadioGroupIndex = 1;
      this.theDedDontChangeSum.Size = new System.Drawing.Size(691, 19);
      this.theDedDontChangeSum.TabIndex = 9;
      this.theDedDontChangeSum.TabStop = false;
      this.theDedDontChangeSum.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedReplaceSum
      // 
      this.theDedReplaceSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedReplaceSum.Location = new System.Drawing.Point(15, 145);
      this.theDedReplaceSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedReplaceSum.Name = "theDedReplaceSum";
      this.theDedReplaceSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedReplaceSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedReplaceSum.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - заменять суммы вычетов";
      this.theDedReplaceSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedReplaceSum.Properties.RadioGroupIndex = 1;
      this.theDedReplaceSum.Size = new System.Drawing.Size(691, 19);
      this.theDedReplaceSum.TabIndex = 8;
      this.theDedReplaceSum.TabStop = false;
      this.theDedReplaceSum.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedAddSum
      // 
      this.theDedAddSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedAddSum.Location = new System.Drawing.Point(15, 110);
      this.theDedAddSum.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedAddSum.Name = "theDedAddSum";
      this.theDedAddSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedAddSum.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedAddSum.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - суммировать суммы вычетов";
      this.theDedAddSum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedAddSum.Properties.RadioGroupIndex = 1;
      this.theDedAddSum.Size = new System.Drawing.Size(691, 19);
      this.theDedAddSum.TabIndex = 7;
      this.theDedAddSum.TabStop = false;
      this.theDedAddSum.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedForceAppend
      // 
      this.theDedForceAppend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedForceAppend.Location = new System.Drawing.Point(15, 75);
      this.theDedForceAppend.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedForceAppend.Name = "theDedForceAppend";
      this.theDedForceAppend.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedForceAppend.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedForceAppend.Properties.Caption = "Добавить указанные вычеты в список; при совпадении кодов вычетов - добавлять вычеты, несмотря на совпадение";
      this.theDedForceAppend.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedForceAppend.Properties.RadioGroupIndex = 1;
      this.theDedForceAppend.Size = new System.Drawing.Size(691, 19);
      this.theDedForceAppend.TabIndex = 6;
      this.theDedForceAppend.TabStop = false;
      this.theDedForceAppend.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // theDedReplaceAllList
      // 
      this.theDedReplaceAllList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDedReplaceAllList.Location = new System.Drawing.Point(15, 40);
      this.theDedReplaceAllList.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
      this.theDedReplaceAllList.Name = "theDedReplaceAllList";
      this.theDedReplaceAllList.Properties.Appearance.Options.UseTextOptions = true;
      this.theDedReplaceAllList.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDedReplaceAllList.Properties.Caption = "Полностью заменить список вычетов указанным";
      this.theDedReplaceAllList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theDedReplaceAllList.Properties.RadioGroupIndex = 1;
      this.theDedReplaceAllList.Size = new System.Drawing.Size(691, 19);
      this.theDedReplaceAllList.TabIndex = 5;
      this.theDedReplaceAllList.TabStop = false;
      this.theDedReplaceAllList.CheckedChanged += new System.EventHandler(this.DeductsCheckedChanged);
      // 
      // AddIncomesAmbiguityForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(744, 696);
      this.Controls.Add(this.groupControl2);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.theTitle);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddIncomesAmbiguityForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Добавление сведений о доходах";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncCancel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeIncomesList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncReplaceSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncAddSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncForceAppend.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theDedCancel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedSkipAllList.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedDontChangeSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedAddSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedForceAppend.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceAllList.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
