/*
 * Provides a base user control that binds its own BindingSource to itself, so bound controls can
 * react to its IsLoaded and IsReadOnly state. IsReadOnly changes are pushed to registered child
 * boxes, and the bindings are refreshed once the box is loaded. CorrectDataBindingMode walks the
 * control tree so each EditValue binding writes to its source on every property change.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DevExpress.XtraBars.Docking;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
  [System.ComponentModel.ToolboxItem(false)]
  class BindableRecordBoxBase : XtraUserControl, IBindableRecordBoxBase
  {
    #region Свойства, поля класса и инициализация

    protected bool fIsLoaded = false;
    protected bool fIsReadOnly = false;

    protected BindingSource fControlBS = null;

    #region Дочерние подтип-боксы

    /// <summary>
    /// Pairs a child box with whether it should follow this box's read-only state.
    /// </summary>
    protected class ChildInfo
    {
      public IBindableRecordBox Box;
      public bool BindIsReadOnlyToParent = true;
    }
    
    /// <summary>
    /// Created lazily by RegisterChildBox; null means no children, which the IsReadOnly setter
    /// checks.
    /// </summary>
    protected List<ChildInfo> fChildBoxes = null;
    
    #endregion
    
    #region Конструкторы и методы регистрации

    public BindableRecordBoxBase()
    {
    }

    // Регистрирует источник привязки контролов. Вызывается в конструкторе класса.
    protected void IntRegisterControlBS(BindingSource aControlBS)
    {
      fControlBS = aControlBS;

      // With no BindingSource registered, IsReadOnly changes skip the binding refresh and
      // OnIsReadOnlyChanged.
      if (fControlBS != null)
        // Стартовая привязка "сам в себя" свойствами IsLoaded и IsReadonly
        fControlBS.DataSource = this;
    }

    protected void RegisterChildBox(IBindableRecordBox aChild, bool aBindIsReadOnlyToParent)
    {
      if (fChildBoxes == null)
        fChildBoxes = new List<ChildInfo>();

      fChildBoxes.Add(new ChildInfo() { Box = aChild, BindIsReadOnlyToParent = aBindIsReadOnlyToParent });
    }

    #endregion

    public bool IsReadOnly
    {
      get
      {
        return fIsReadOnly;
      }
      set
      {
        // Refresh and the override run only on an actual change of an already loaded box with a
        // BindingSource; e.g. setting true twice refreshes once.
        bool lChanged = fIsReadOnly != value;
        fIsReadOnly = value;

        if (lChanged && fIsLoaded && fControlBS != null)
        {
          fControlBS.ResetBindings(false);
          OnIsReadOnlyChanged();
        }

        // Children follow the new value even when it is unchanged, unless registered with
        // aBindIsReadOnlyToParent false.
        if (fChildBoxes != null)
        {
          foreach (ChildInfo lC in fChildBoxes)
            if (lC.BindIsReadOnlyToParent)
              lC.Box.IsReadOnly = value;
        }
      }
    }

    // Устанавливает доступность контролов на форме
    // Переопределяется внутри собственно подтипа
    protected virtual void OnIsReadOnlyChanged()
    {
      ;
    }
    #endregion

    #region Реализация ACE-SPFR-5.6

    protected void CorrectDataBindingMode()
    {
      CorrectDataBindingModeForAllChilds(this);
    }

    private static void CorrectDataBindingModeForAllChilds(Control aControl)
    {
      foreach (Control lChild in aControl.Controls)
        if (lChild != null)
        {
          // Looks up the binding by property name; controls without an EditValue binding are
          // skipped, but their children are still visited.
          Binding lB = lChild.DataBindings["EditValue"];

          if (lB != null)
            lB.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

          CorrectDataBindingModeForAllChilds(lChild);
        }
    }

    #endregion

  }
}
