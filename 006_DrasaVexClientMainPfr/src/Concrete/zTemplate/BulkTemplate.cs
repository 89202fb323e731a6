/*
 * Defines a copyable template for a root box control that edits a RootRec. It consists of a
 * non-generic base over SDRootBox<RootRec> and a partial class whose designer half builds two
 * binding sources and a two-page tab pane. The constructor builds the controls, registers the
 * binding sources and turns on property-changed events. The overrides send control preparation and
 * record changes through RefreshControls.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.zTemplate {
	//**************************************************************************
	internal class RootBox_RenameMe_Base : SDRootBox<RootRec> {
	}

	/// <summary>
	/// Конкретный "корневой" бокс-контрол
	/// Его можно копировать и подправлять...
	/// </summary>
	//**************************************************************************
	internal partial class RootBox_RenameMe : RootBox_RenameMe_Base {

		//*******
		protected bool fIsOptions = false;

		//============================== we are in VisualStudio Designer ===========
		//----
		public RootBox_RenameMe() : this(false) { }
		//----
		public RootBox_RenameMe(bool aIsOptions) {
			fIsOptions = aIsOptions;
			InitializeComponent();

			CorrectDataBindingMode();
			// This must come after InitializeComponent, because that is what creates theControlBS
			// and theRecordBS; called earlier, both would still be null.
			RegisterBindSources(theControlBS, theRecordBS);
			NeedPropertyChangedEvent = true;
		}
		//----
		//==========================================================================

		//--------------------------------------------------------------------------
		protected override void Dispose(bool aDisposing) {
			// components is the designer container that was given both binding sources when they
			// were created, so disposing it disposes them as well.
			if(aDisposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		//--------------------------------------------------------------------------
		protected override void PrepareSelfControls() {
			PopulateCorrType();
			RefreshControls();
		}

		//--------------------------------------------------------------------------
		protected override void OnRecordChanged(RootRec aValue) {
			// The controls are refreshed for the new record before the base handler runs.
			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		//--------------------------------------------------------------------------
		protected override void OnIsReadOnlyChanged() {
			base.OnIsReadOnlyChanged();
		}

		//--------------------------------------------------------------------------
		private void PopulateCorrType() {

		}

		//--------------------------------------------------------------------------
		protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e) {
			base.OnRecordPropertyChanged(e);
		}

		//--------------------------------------------------------------------------
		private void RefreshControls() {
			var record = Record;
		}

	}

}
