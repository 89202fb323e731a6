/*
 * Shows a modal list of main or additional rates valid on a given date and returns the code the
 * user picks, or null. Execute creates the form, and IntExecute stores the parameters and builds
 * the list from PfrRatesDicts without the excluded codes. If nothing is left to choose, it shows a
 * message and returns null; otherwise it fills the controls and shows the dialog. A null or empty
 * current code means adding, while a non-empty one is preselected when it is still listed. OK, or
 * a double click on a row, returns the focused row's code only after checking that a row is
 * focused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Pfr.Dicts;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common
{
  /// <summary>Форма Основной/Дополнительный тариф</summary>
  public partial class RateSelectForm : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Main uses the main rates list and Add uses the additional rates list. The choice also sets
    /// the window caption and the prompt text.
    /// </summary>
    public enum EnDict { Main, Add }

    // Имя формы
    private const string cFormName = "RateSelectForm";

    // Параметры
    private EnDict fDictType;
    private DateTime fDate;
    private string fCurrCode;
    private IList<string> fCodesToExclude;
    private bool fIsAdding;

    /// <summary>
    /// Wraps IntRefreshControls so refreshing can be held off while controls are set up. The
    /// constructor and DistributeValues suspend it around their work.
    /// </summary>
    readonly SuspendableAction fRefreshing;

    // Показать форму
    public static string Execute(EnDict aDictType, DateTime aDate, string aCurrCode, IList<string> aCodesToExclude)
    {
      // The using block disposes the form after the dialog closes, on every return path of
      // IntExecute.
      using (RateSelectForm form = new RateSelectForm())
        return form.IntExecute(aDictType, aDate, aCurrCode, aCodesToExclude);
    }

    // Собственно показ формы
    private string IntExecute(EnDict aDictType, DateTime aDate, string aCurrCode, IList<string> aCodesToExclude)
    {
      fDictType = aDictType;
      fDate = aDate;
      fCurrCode = aCurrCode;
      fCodesToExclude = aCodesToExclude;
      // An empty current code counts as adding. This flag picks the wording of the messages and
      // the prompt.
      fIsAdding = fCurrCode.IsNullOrEmpty();

      fList = BuildList();
      // There is nothing to choose when the list is empty or holds only the current code. For
      // example, editing code X with the list {X} shows the "change" message and returns null
      // without opening the dialog.
      if (fList.Count == 0 || (fList.Count == 1 && fCurrCode == fList[0].Code))
      {
        if (fIsAdding)
          OiDialogs.InfoMsgBox("В справочнике отсутствуют элементы, пригодные к добавлению.", "Добавление тарифа");
        else
          OiDialogs.InfoMsgBox("В справочнике отсутствуют элементы, на которые можно поменять текущий тариф.", "Смена тарифа");
        return null;
      }

      DistributeValues();
      RefreshControls();

      // Cancel carries DialogResult.Cancel, so only theOK_Click can produce OK here.
      DialogResult dr = ShowDialog();
      if (dr == DialogResult.OK)
        return GetSelectedCode();

      return null;
    }

    // Конструктор
    private RateSelectForm()
    {
      fRefreshing = new SuspendableAction(IntRefreshControls);
      fRefreshing.Suspend();

      InitializeComponent();

      fRefreshing.Unsuspend();
    }

    // Тип записей грида
    private class TListItem
    {
      public string Code { get; set; }
      public string Name { get; set; }
    }

    // Список
    private List<TListItem> fList;

    // Формирует список записей
    private List<TListItem> BuildList()
    {
      List<TListItem> list = new List<TListItem>();

      bool ok = false;

      // An EnDict value other than Main or Add leaves the list empty, which IntExecute treats as
      // nothing to choose.
      if (fDictType == EnDict.Main)
      {
        var items = PfrRatesDicts.GetMainRates(fDate);
        foreach (var item in items)
        {
          ok = true;
          // A null exclusion list keeps every rate. Otherwise a rate is dropped when its code
          // matches an excluded code exactly.
          if (fCodesToExclude != null && fCodesToExclude.IndexOf(item.Code) >= 0)
            ok = false;

          if (ok)
            list.Add(new TListItem
            {
              Code = item.Code,
              Name = item.Name,
            });
        }
      }
      else if (fDictType == EnDict.Add)
      {
        var items = PfrRatesDicts.GetAddRates(fDate);
        foreach (var item in items)
        {
          ok = true;
          if (fCodesToExclude != null && fCodesToExclude.IndexOf(item.Code) >= 0)
            ok = false;

          if (ok)
            list.Add(new TListItem
            {
              Code = item.Code,
              Name = item.Name,
            });
        }
      }

      return list;
    }

    // Распределить по контролам результирующий объект
    private void DistributeValues()
    {
      fRefreshing.Suspend();

      switch (fDictType)
      {
        case EnDict.Main:
          Text = "Категория застрахованного лица";
          theInfo.Text = (fIsAdding) ? "Укажите категорию застрахованного лица для добавления:" : "Укажите категорию застрахованного лица для изменения:";
          break;

        case EnDict.Add:
          Text = "Дополнительный тариф";
          theInfo.Text = (fIsAdding) ? "Укажите дополнительный тариф для добавления:" : "Укажите дополнительный тариф для изменения:";
          break;
      }

      theList.DataSource = fList;

      if (fCurrCode.NotNullOrEmpty())
      {
        // The current code is preselected only if it survived BuildList, meaning it is valid on
        // the date and not excluded.
        int newIndex = fList.FindIndex(x => x.Code == fCurrCode);
        if (newIndex >= 0)
          theListView.SetSelectedRowDataSourceIndex(newIndex);
      }

      fRefreshing.Unsuspend();
    }

    // Возвращает код выбранного тарифа
    private string GetSelectedCode()
    {
      // Reads the focused row rather than the selection, and returns null when the grid has no
      // focused row.
      var item = (TListItem)theListView.GetFocusedRow();
      if (item != null)
        return item.Code;

      return null;
    }

    // Синхронизация контролов с данными
    private void RefreshControls()
    {
      fRefreshing.DoAction();
    }

    private void IntRefreshControls()
    {
    }

    private void theOK_Click(object sender, EventArgs e)
    {
      if (ValidateForm())
      {
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    private bool ValidateForm()
    {
      string code = GetSelectedCode();
      // An empty code fails the same way as no focused row, so the dialog stays open.
      if (code.IsNullOrEmpty())
      {
        OiDialogs.ErrorMsgBox("Необходимо указать строку с тарифом.", "Список тарифов");
        return false;
      }
      return true;
    }

    private void theListView_RowClick(object sender, RowClickEventArgs e)
    {
      // A double click acts like OK, including the validation.
      if (e.Clicks > 1)
        theOK_Click(sender, e);
    }
  }
}
