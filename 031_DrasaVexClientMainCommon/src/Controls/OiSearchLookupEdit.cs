/*
 * A search lookup editor that shows empty text for a null value and lets a released Delete key
 * clear it. Clearing needs a writable editor, AllowNullInput not False, and an EditValue binding
 * whose property can hold null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DrasaVex.Client.Main.Common.Controls
{
  [ToolboxItem(true)]
  public class OiSearchLookupEdit : SearchLookUpEdit
  {
    public OiSearchLookupEdit()
      : base()
    {
      InitializeComponent();
    }


    private void InitializeComponent()
    {
      this.Properties.NullText = "";
    }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

    /// <summary>
    /// Strings, Nullable&lt;T&gt; and class-typed bound properties get null, while other value
    /// types keep their value. The early returns for read-only or null-disallowed editors also skip
    /// base.OnKeyUp.
    /// </summary>
    protected override void OnKeyUp(KeyEventArgs e)
{
if (e.KeyCode == Keys.Delete)
{
if (ReadOnly) return;
if (Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.False) return;
Binding lEditValue_Binding = DataBindings["EditValue"];
if (lEditValue_Binding != null)
{
string lBindingField = lEditValue_Binding.BindingMemberInfo.BindingField;
if (lBindingField.NotNullOrEmpty())
{
System.ComponentModel.PropertyDescriptor lProperty = lEditValue_Binding.BindingManagerBase.GetItemProperties()
.Find(lBindingField, false);

if (lProperty != null)
{
if (lProperty.PropertyType.Equals(typeof(String)))
EditValue = null;
else
if (Nullable.GetUnderlyingType(lProperty.PropertyType) != null)
EditValue = null;
else
if (lProperty.PropertyType.IsClass)
EditValue = null;
}
}
}
}
base.OnKeyUp(e);
}
  }
}
