/*
 * A write-only sink that discards data while counting the bytes written. Reads return nothing, and
 * seeking and length changes are ignored.
 */
using System.IO;

namespace DrasaVex.CoreLib
{
	#region Null Stream

	public class NullStream : Stream
	{
		private long fPosition;

		public override bool CanRead
		{ get { return true; } }
		public override bool CanSeek
		{ get { return false; } }
		public override bool CanWrite
		{ get { return true; } }
		public override void Flush()
		{ }
		public override long Length
		{ get { return fPosition; } }
		/// <summary>
		/// The setter ignores its value, so Position always equals the total byte count written.
		/// </summary>
		public override long Position
		{
			get { return fPosition; }
			set { }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return 0;
		}

		/// <summary>
		/// Ignores offset and origin and reports the current count, although CanSeek is false.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			return fPosition;
		}

		public override void SetLength(long value)
		{ }

		/// <summary>
		/// Adds count without looking at buffer or offset, so Length becomes the sum of all write
		/// counts.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			fPosition += count;
		}
	}
	#endregion
}
