/*
 * Forces a WinForms control's data bindings to move values on demand: reading refreshes every
 * binding from its source, while writing pushes back only the bindings on the named control
 * property. A null control is ignored.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.UserInterface.Dx
{
	public static class DxOtherUtils
	{

		public static void BindingsReadValue( this Control aControl )
		{
			if( aControl != null && aControl.DataBindings != null )
			{
				foreach( Binding lBinding in aControl.DataBindings )
				{
					lBinding.ReadValue();
				}
			}
		}

		public static void BindingsWriteValue( this Control aControl, string aControlPropertyName )
		{
			if( aControl != null && aControl.DataBindings != null )
			{
				foreach( Binding lBinding in aControl.DataBindings )
				{
					if( lBinding.PropertyName == aControlPropertyName )
					{
						lBinding.WriteValue();
					}
				}
			}
		}

	}
}
