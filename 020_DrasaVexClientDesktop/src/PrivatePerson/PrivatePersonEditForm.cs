/*
 * Shows one PrivatePersonEdit in a PrivatePersonControl inside a dialog and runs its
 * apply-and-save or cancel cycle. The form's BindingSource is bound to the form itself, so the OK
 * and Edit buttons take their Enabled state from IsOkButtonEnabled and IsEditButtonEnabled. OK
 * first checks the control's business rules. RebindUi then unbinds every source, applies the edit
 * and saves, and the dialog closes only if the save did not fail. Cancel unbinds the same way and
 * rolls the object back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using NLog;
using DrasaVex.Domain.PrivatePerson.Edit;

namespace DrasaVex.Client.Desktop.PrivatePerson
{
  public partial class PrivatePersonEditForm : XtraForm
  {
    private readonly Logger _logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// After a successful save this holds the instance returned by Save, so later code sees the
    /// saved object.
    /// </summary>
    private PrivatePersonEdit _privatePersonEdit;

    private bool _isReadOnly;
    /// <summary>
    /// RebindUi sets this when Save throws. btnApply_Click clears it before the call and reads it
    /// afterwards, which keeps the dialog open after a failed save.
    /// </summary>
    private bool _saveFailed;
    private readonly bool _isEditable;

    public PrivatePersonEditForm(PrivatePersonEdit privatePersonEdit, bool isReadonly, bool isEditable)
    {
      InitializeComponent();

      this._privatePersonEdit = privatePersonEdit;
      this._isReadOnly = isReadonly;
      _isEditable = isEditable;

    }

    /// <summary>
    /// OK is enabled only when the form is editable and not read-only. Edit is enabled only when it
    /// is editable and read-only, so at most one of the two is ever enabled.
    /// </summary>
    public bool IsOkButtonEnabled
    {
      get { return !_isReadOnly && _isEditable; }
    }

    public bool IsEditButtonEnabled
    {
      get { return _isReadOnly && _isEditable; }
    }

    public ValidationFailedEventArgs ValidationFailedEventArgs { get; set; }

    private void PrivatePersonEditForm_Load(object sender, EventArgs e)
    {
      PrivatePersonControl privatePersonControl = new PrivatePersonControl(_privatePersonEdit, _isReadOnly);
      panelControl1.Controls.Clear();
      panelControl1.Controls.Add(privatePersonControl);
      panelControl1.Controls[0].Dock = DockStyle.Fill;

      BindUi();
    }

    private void BindUi()
    {
      privatePersonEditFormBindingSource.DataSource = this;
    }

    private void RebindUi(bool saveObject, bool rebind)
    {
      var privatePersonEditControl = ((PrivatePersonControl)panelControl1.Controls[0]);

      // Events stay off while the sources are unbound. The finally block turns them back on even
      // if apply or save throws.
      privatePersonEditFormBindingSource.RaiseListChangedEvents = false;
      privatePersonEditControl.BindingSetRaiseEvents(false);
      try
      {
        // The form's own source and the child control's secondary sources are ended or cancelled
        // first. The child's root source goes last, and its data is detached before its current
        // item is ended or cancelled.
        UnbindBindingSource(privatePersonEditFormBindingSource, saveObject, false);
        privatePersonEditControl.UnbindingSources(saveObject);
        UnbindBindingSource(privatePersonEditControl.PrivatePersonBindingSource, saveObject, true);

        if (saveObject)
        {
          //Applying changes
          _privatePersonEdit.ApplyEdit();

          //Saving data
          try
          {
            // Save returns a new instance, so the field must be replaced. If Save throws, the
            // error is logged and shown, the UI is rebound, and the field keeps the unsaved object.
            _privatePersonEdit = _privatePersonEdit.Save();
          }
          catch (Csla.DataPortalException ex)
          {
            string message = "Ошибка при сохранении должностного лица.";
            _logger.Error(ex.BusinessException, message);
            XtraMessageBox.Show(message + "\n" + ex.BusinessException.ToString(), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            _saveFailed = true;
            // Forcing a rebind reattaches the controls to the unsaved object, so the user can
            // correct it and retry. After a successful save no rebind happens, because the dialog
            // then closes.
            rebind = true;
          }
          catch (Exception ex)
          {
            string message = "Ошибка при сохранении должностного лица.";
            _logger.Error(ex, message);
            XtraMessageBox.Show(message + "\n" + ex.ToString(), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            _saveFailed = true;
            rebind = true;
          }            
        }
        else
        {
          //Canceling changes
          _privatePersonEdit.CancelEdit();
        }
      }
      finally
      {
        //Rebinding data
        if (rebind)
        {
          BindUi();
          privatePersonEditControl.BindUi();
        }
        privatePersonEditControl.BindingSetRaiseEvents(true);
        privatePersonEditFormBindingSource.RaiseListChangedEvents = true;
        if (rebind)
        {
          privatePersonEditFormBindingSource.ResetBindings(false);
          privatePersonEditControl.ResetBindings(false);
        }
      }
    }
    protected void UnbindBindingSource(BindingSource source, bool apply, bool isRoot)
    {
      // Current is read before a root source loses its DataSource, because it is no longer
      // available once DataSource is null.
      IEditableObject ie = source.Current as IEditableObject;
      if (isRoot)
        source.DataSource = null;
      if (ie != null)
        if (apply)
          ie.EndEdit();
        else
          ie.CancelEdit();
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
      PrivatePersonControl privatePersonControl = (PrivatePersonControl)panelControl1.Controls[0];
      if (!privatePersonControl.CheckBusinessRules())
        return;
      
      
      _saveFailed = false;
      RebindUi(true, false);
      if (_saveFailed)
        return;

      this.DialogResult = DialogResult.OK;
    }
    
    private void ValidationProviderOnValidationFailed(object sender, ValidationFailedEventArgs e)
    {
      // Если еще нет ошибок, устанавливаем новую
      if (ValidationFailedEventArgs == null)
      {
        ValidationFailedEventArgs = e;
        return;
      }

      // A later error of type Default replaces a stored warning, and every other later failure is
      // ignored. The stored value is therefore the first failure of the highest severity seen.
      if (ValidationFailedEventArgs.ErrorType == ErrorType.Warning && e.ErrorType == ErrorType.Default)
      {
        ValidationFailedEventArgs = e;
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      RebindUi(false, false);

      this.DialogResult = DialogResult.Cancel;
    }

  private void EditBtn_Click(object sender, EventArgs e)
  {
      // Acts once: it sets _isReadOnly to false and swaps in an editable control, then
      // ResetBindings re-reads the button properties so OK turns on and Edit turns off.
      if (_isReadOnly)
      {
          _isReadOnly = false;
          PrivatePersonControl privatePersonControl = new PrivatePersonControl(_privatePersonEdit, _isReadOnly);
          panelControl1.Controls.Clear();
          panelControl1.Controls.Add(privatePersonControl);
          panelControl1.Controls[0].Dock = DockStyle.Fill;
          privatePersonEditFormBindingSource.ResetBindings(false);
      }
  }
  }
}
