/*
 * Root-level box that holds the root record together with its volume context. SetRecord and
 * UnsetRecord assign or clear both before calling their hooks. Activated and Deactivated simply
 * forward to overridable hooks.
 */
using System;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal class SDRootBox<TRecord> : SDBox<TRecord>, ISDRootBox
		where TRecord : SDRootRecord<TRecord>, new()
	{
		protected IVolumeContext Volume { get; set; }

		protected Guid PersonID { get { var r = base.Record; return (r != null) ? r.PfrPersonID : Guid.Empty; } }

		public void SetRecord(ISDRootRecord aRecord, IVolumeContext aVolume)
		{
			this.Volume = aVolume;
			// The as-cast leaves Record null when aRecord is not a TRecord.
			this.Record = aRecord as TRecord;
			// The hook runs after Volume and Record are assigned, so overrides see the new values.
			OnSetRecord();
		}
		public void UnsetRecord()
		{
			this.Volume = null;
			this.Record = null;
			OnUnsetRecord();
		}

		protected virtual void OnSetRecord() { }
		protected virtual void OnUnsetRecord() { }

		public void Activated()
		{
			OnActivated();
		}
		public void Deactivated()
		{
			OnDeactivated();
		}

		protected virtual void OnActivated() { }
		protected virtual void OnDeactivated() { }
	}
}
