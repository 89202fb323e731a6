using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Controls;


namespace DrasaVex.Client.Main.Export.MergeImport {
  //
  // Окно настроек командного обработчика "Массовая загрузка"
  //
  internal partial class MergingOptionsForm : XtraForm {
    /// <summary>
    /// Suspended while the constructor builds controls so that events raised during
    /// InitializeComponent do not run IntRefreshControls against half-built controls.
    /// </summary>
    private readonly SuspendableAction fRefreshing;  // Отложенное обновление состояния элементов окна
    private Data fData;  // Здесь будем хранить вводимый пользователем набор данных
  
    private const string cFormName = "MergingImportOptionsForm"; // Имя, под которым будут сохранены настройки окна при закрытии

    //
    //  Передать в функцию результат с параметрами для использования в коде
    //
    internal class Data {
      public List<string>      FileNames;           // Имена загружаемых файлов
      public bool              IsAppendingImport;   // Включен ли режим "Дозагрузка" - по умолчанию, выкл.
    }

    //
    // Метод для запуска окна показа параметров
    //
    public static Data Execute() {
      using (MergingOptionsForm theForm = new MergingOptionsForm()) {
        return theForm.IntExecute();
      }
    }

    //
    // Код показа и возврата результата
    //
    private Data IntExecute() {
      fData = new Data();
      PopulateDicts();
      
      // Must run before DistributeValues, which copies fData into the checkbox; the restored flag
      // would otherwise never reach the window.
      RestorePersistent(); // Считаем сохранённые ранее параметры окна (на момент до первичной раскладки данных)
      DistributeValues();  // Распределить fData по элементам
      RefreshControls();

      // Closing with Cancel or the window button gives a result other than OK, so the method
      // returns null and nothing is stored.
      DialogResult lResult = ShowDialog();

      if (lResult == DialogResult.OK) {
        AssembleValues();  // Собрать значения в fData
        // Stored only on OK and after AssembleValues, so the saved flag is the one the user
        // confirmed, not the one restored at start.
        StorePersistent(); // Сохраним настройки параметров окна (после способа распределения данных, т.е. уже после сбора данных)
        return fData;
      } else {
        return null;
      }
    }


    //
    // Основная инициализация окна
    //
    private MergingOptionsForm() {
      fRefreshing = new SuspendableAction(IntRefreshControls);
      fRefreshing.Suspend();

      InitializeComponent();

      fRefreshing.Unsuspend();
    }

    private void PopulateDicts() {
    }

    private void StorePersistent() {
      using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName)) {
        lSettings.SetValue("IsAppendingImport", fData.IsAppendingImport);
      }
    }

    private void RestorePersistent() {
      fRefreshing.Suspend();
      using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName)) {
        fData.IsAppendingImport = lSettings.GetBool("IsAppendingImport", false);
      }
      fRefreshing.Unsuspend();
    }

    //
    // Распределения значений переменной данных (эскиза режима) по элементам управления окна
    //
    private void DistributeValues() {
      // Setting Checked would otherwise trigger a refresh through the suspended action while
      // values are still being distributed.
      fRefreshing.Suspend();
      theIsAppendingImport.Checked = fData.IsAppendingImport;
      fRefreshing.Unsuspend();
    }

    //
    //  Собрать значения элементов управления окна в переменную интерфейсного эскиза параметров задания
    //
    private void AssembleValues() {
      // FileNames stays null until OK; callers get a list only from a confirmed dialog.
      fData.FileNames = theFiles.GetFiles();
      fData.IsAppendingImport = theIsAppendingImport.Checked;
    }

    //
    // Подтянуть визуальное состояние элементов окна в соответствие с логикой
    //
    private void RefreshControls() {
      fRefreshing.DoAction();
    }

    //
    // Основной код обновления логики
    //
    private void IntRefreshControls() {
      theIsAppendingImport.Enabled = true;

      // OK is kept disabled while the list is empty; ValidateForm repeats the check for the Enter
      // key path through AcceptButton.
      theOK.Enabled = theFiles.HasAnyFiles();
    }

    //
    // Обработчик кнопки OK
    //
    private void theOK_Click(object sender, EventArgs e) {
      // DialogResult is set only after validation, because theOK has no DialogResult of its own in
      // the designer.
      if (ValidateForm()) {
        this.DialogResult = DialogResult.OK;
        Close();
      }
    }


    //
    // Проверить правильность заполнения окна. 
    //
    private bool ValidateForm() {
      if (!theFiles.HasAnyFiles()) {
        Client.UserInterface.OiDialogs.ErrorMsgBox("Необходимо указать файлы для загрузки.", this.Text);
        return false;
      }

      return true;
    }

    //
    // Обработчик изменения набора файлов списка
    //
    private void theFiles_FilesListChanged(object sender, EventArgs e) {
      RefreshControls();
    }

  }
}
