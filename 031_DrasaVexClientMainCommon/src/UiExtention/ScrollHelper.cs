/*
 * Makes mouse-wheel scrolling work over a DevExpress scrollable panel. It attaches one handler to
 * the MouseWheel event of every nested child and moves the panel's vertical scroll by three small
 * steps per wheel event. EnableScrollOnMouseWheel hooks only the controls present when it runs,
 * and DisableScrollOnMouseWheel detaches them and drops the panel reference.
 */
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Common.UiExtention {
	public class ScrollHelper {
		private XtraScrollableControl scrollableControl;

		public ScrollHelper(XtraScrollableControl scrollableControl) {
			this.scrollableControl = scrollableControl;
		}

		public void EnableScrollOnMouseWheel() {
			SubscribeToMouseWheel(scrollableControl.Controls);
		}

		void OnVisibleChanged(object sender, System.EventArgs e) {
			scrollableControl.Select();
			UnsubscribeFromMouseWheel(scrollableControl.Controls);
			SubscribeToMouseWheel(scrollableControl.Controls);
		}

		/// <summary>
		/// Recurses into each child's Controls, so controls nested at any depth get the handler.
		/// </summary>
		void SubscribeToMouseWheel(System.Windows.Forms.Control.ControlCollection controls) {
			foreach(System.Windows.Forms.Control control in controls) {
				control.MouseWheel += OnMouseWheel;
				SubscribeToMouseWheel(control.Controls);
			}
		}

		void UnsubscribeFromMouseWheel(System.Windows.Forms.Control.ControlCollection controls) {
			foreach(System.Windows.Forms.Control control in controls) {
				control.MouseWheel -= OnMouseWheel;
				UnsubscribeFromMouseWheel(control.Controls);
			}
		}

		void OnMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Marks the event handled so the child's own wheel processing does not also act on it.
			DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
			int currentValue = scrollableControl.VerticalScroll.Value;
			int step = scrollableControl.VerticalScroll.SmallChange * 3;
			
			// Negative Delta scrolls down. Upward moves clamp at 0: with SmallChange 10 the step
			// is 30, so a current value of 20 goes to 0 rather than -10.
			if(e.Delta < 0)
				scrollableControl.VerticalScroll.Value += step;
			else {
				if(currentValue < step)
					scrollableControl.VerticalScroll.Value = 0;
				else
					scrollableControl.VerticalScroll.Value -= step;
			}
		}

		public void DisableScrollOnMouseWheel() {
			UnsubscribeFromMouseWheel(scrollableControl.Controls);
			// With the reference cleared, the helper cannot be enabled again afterwards.
			scrollableControl = null;
		}
	}
}
