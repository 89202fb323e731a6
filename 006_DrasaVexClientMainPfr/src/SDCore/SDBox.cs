/*
 * Exposes the inherited IsReadOnly flag as ReadOnly, reading and writing it directly.
 */
namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal class SDBox<TRecord> : BindableRecordBox<TRecord>, ISDBox
		where TRecord : SDRecordBase<TRecord>, new()
	{
		public bool ReadOnly { get { return this.IsReadOnly; } set { this.IsReadOnly = value; } }
	}
}
