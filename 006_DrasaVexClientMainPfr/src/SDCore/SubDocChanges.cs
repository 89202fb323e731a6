/*
 * Kinds of subdocument change, a struct pairing a saved subdocument id with its express fields,
 * and the change-event delegate.
 */
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal enum SubDocChangeType
	{
		Created,
		Modified,
		Deleted
	}

	internal struct TSavedSubdocInfo
	{
		public long SubDocID;
		public PfrSubDocExpressFields ExFields;
	}

	internal delegate void SubDocChangedEventHandler(object sender, SubDocChangedEventArgs e);
}
