/*
 * Collects items and passes them to PhysicalWrite in batches. A full batch is written only when
 * the next Save arrives, and leftover items only on Flush, so Flush must follow the last Save.
 */
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Data
{
	public abstract class BufferedEntityWriterBase<T>
	{
		protected readonly List<T> fBufferedItems;
		protected int fChunkSize;

		public BufferedEntityWriterBase()
		{
			fBufferedItems = new List<T>();
			this.fChunkSize = 0;
		}
		public BufferedEntityWriterBase(int aChunkSize)
		{
			fBufferedItems = new List<T>();
			this.fChunkSize = aChunkSize;
		}


		protected virtual int DefaultChunkSize() { return 20; }


		/// <summary>
		/// Receives the live buffer, which is cleared right after the call, so the list must not be
		/// kept.
		/// </summary>
		protected abstract void PhysicalWrite(List<T> aItems);


		public void Save(T aItem)
		{
			if (this.fChunkSize <= 0) { this.fChunkSize = DefaultChunkSize(); }

			if (this.fBufferedItems.Count >= this.fChunkSize)
			{
				this.PhysicalWrite(this.fBufferedItems);
				this.fBufferedItems.Clear();
			}
			this.fBufferedItems.Add(aItem);
		}

		public void Flush()
		{
			if (this.fBufferedItems.Count > 0)
			{
				this.PhysicalWrite(this.fBufferedItems);
				this.fBufferedItems.Clear();
			}
		}
	}
}
