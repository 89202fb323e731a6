/*
 * Moves values between a WinForms control and its bound sources on demand. BindingsReadValue
 * refreshes every binding from its source, and BindingsWriteValue writes back only the bindings on
 * the named control property. A null control is ignored.
 */
namespace DrasaVex.Client.Main.Common.DxUtils1
{
	using System.Windows.Forms;

	public static class DxOtherUtils {

		public static void BindingsReadValue( this Control aControl ) {
			if( aControl != null && aControl.DataBindings != null ) {
				foreach( Binding binding in aControl.DataBindings )
					binding.ReadValue();
			}
		}


		public static void BindingsWriteValue( this Control aControl, string aControlPropertyName ) {
			if( aControl != null && aControl.DataBindings != null ) {
				foreach( Binding binding in aControl.DataBindings ) {
					if( binding.PropertyName == aControlPropertyName )
						binding.WriteValue();
				}
			}
		}
	}
}
