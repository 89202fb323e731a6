/*
 * Exception type for cell storage failures, derived from InvalidOperationException.
 * StorageIsReadOnlyError builds one that carries the read-only storage message.
 */
using System;

namespace DrasaVex.Client.Main.Export.Cells
{
	public class CellStorageException : InvalidOperationException
	{
		public CellStorageException()
		{}
		public CellStorageException(string aMessage) : base(aMessage)
		{}

        public static CellStorageException StorageIsReadOnlyError()
        {
            return new CellStorageException("Хранилище данных доступно только для чтения.");
        }
	}
}
