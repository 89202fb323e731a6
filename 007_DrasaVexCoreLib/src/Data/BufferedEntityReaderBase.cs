/*
 * Exposes a list of ids as a read-only collection of entities that are loaded in chunks during
 * enumeration. A subclass supplies PhysicalReadChunk, and NewEnumerator picks the chunk size and
 * passes that method to an Enumerator that reuses one buffer. When the buffer runs out, MoveNext
 * clears it and asks for the next run of ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Data
{
	/// <summary>
	/// Read-only collection of entities identified by a list of ids.
	/// Entities are read physically in chunks while enumerating.
	/// </summary>
	/// <typeparam name="TId">Type of the entity id.</typeparam>
	/// <typeparam name="TEntity">Type of the entity.</typeparam>
	public abstract class BufferedEntityReaderBase<TId, TEntity> : IReadOnlyCollection<TEntity>
	{
		protected IReadOnlyList<TId> fIdItems;
		protected int fChunkSize;



		public BufferedEntityReaderBase(IReadOnlyList<TId> aIdItems)
		{
			this.fIdItems = aIdItems;
			this.fChunkSize = 0;
		}
		public BufferedEntityReaderBase(IReadOnlyList<TId> aIdItems,int aChunkSize)
		{
			this.fIdItems = aIdItems;
			this.fChunkSize = aChunkSize;
		}

		/// <summary>
		/// Must put the entity for fIdItems[aIdIndex + i] into aChunk[i] for i from 0 to aCount -
		/// 1; slots from aCount onward are never read.
		/// </summary>
		protected abstract void PhysicalReadChunk(int aIdIndex,int aCount,TEntity[] aChunk);

		protected virtual int DefaultChunkSize() { return 50; }


		int IReadOnlyCollection<TEntity>.Count => this.fIdItems == null ? 0 : this.fIdItems.Count;

		//------------------------------------------------------------------------------------------
		protected Enumerator NewEnumerator()
		{
			// A chunk size of zero or less falls back to DefaultChunkSize, which is 50 unless
			// overridden.
			int bChunkSize = this.fChunkSize > 0 ? this.fChunkSize : this.DefaultChunkSize();
			return new Enumerator(this.fIdItems,bChunkSize,this.PhysicalReadChunk);
		}

		IEnumerator<TEntity> IEnumerable<TEntity>.GetEnumerator() { return this.NewEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.NewEnumerator(); }
		//------------------------------------------------------------------------------------------



		public class Enumerator : IEnumerator<TEntity>
		{
			protected IReadOnlyList<TId> fIdItems;
			protected int fChunkSize;
			protected Action<int,int,TEntity[]> fReadAction;
			protected int fIndex;

			protected TEntity[] fBuffer;
			protected int fBufIndex;
			protected int fBufCount;


			public Enumerator(IReadOnlyList<TId> aIdItems,int aChunkSize,Action<int,int,TEntity[]> aReadAction)
			{
				this.fIdItems = aIdItems;
				this.fChunkSize = aChunkSize;
				this.fReadAction = aReadAction;
				this.fIndex = -1;
				this.fBuffer = new TEntity[this.fChunkSize];
				this.fBufIndex = -1;
				this.fBufCount = 0;
			}

			void IDisposable.Dispose() { }

			protected TEntity GetCurrent()
			{
				// Current is default(TEntity) before the first MoveNext and after the end, where
				// fBufIndex is -1.
				if (this.fBufIndex < 0  ||  this.fBufIndex >= this.fBufCount) { return default(TEntity); }
				return this.fBuffer[this.fBufIndex];
			}
			TEntity IEnumerator<TEntity>.Current => this.GetCurrent();
			object IEnumerator.Current => this.GetCurrent();

			/// <summary>
			/// Example with 120 ids and chunk size 50: the reads are (0, 50), (50, 50) and (100,
			/// 20), and the 121st call returns false.
			/// </summary>
			bool IEnumerator.MoveNext()
			{
				var bCount = this.fIdItems.Count;

				// Once past the end, fIndex stops growing, so later calls keep returning false.
				if (this.fIndex >= bCount) { return false; }
				this.fIndex++;
				if (this.fIndex >= bCount)
				{
					this.fBufIndex = -1;
					return false;
				}


				this.fBufIndex++;
				if (this.fBufIndex < this.fBufCount) { return true; }
				
				// Clearing drops the previous chunk's references, since the last read may fill
				// fewer slots than the buffer holds.
				this.ClearBuffer();
				this.fBufCount = this.fChunkSize;
				if (bCount - this.fIndex < this.fBufCount) { this.fBufCount = bCount - this.fIndex; }
				this.fReadAction(this.fIndex,this.fBufCount,this.fBuffer);
				this.fBufIndex = 0;
				return true;
			}

			void IEnumerator.Reset()
			{
				this.fIndex = -1;
				this.ClearBuffer();
				this.fBufIndex = -1;
				this.fBufCount = 0;
			}

			protected void ClearBuffer()
			{
				if (this.fBuffer == null) { this.fBuffer = new TEntity[this.fChunkSize]; }
				for (int bCount = 0;  bCount < this.fChunkSize;  bCount++)
				{
					this.fBuffer[bCount] = default(TEntity);
				}
			}
		}
	}
}
