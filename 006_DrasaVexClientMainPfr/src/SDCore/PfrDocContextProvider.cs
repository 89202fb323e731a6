/*
 * Keeps one PfrDocContext per document ID, created on first request and never removed here. Both
 * overloads share one dictionary, so a context created from a Guid is returned for a DocSlot with
 * the same ID and vice versa. Which constructor builds it depends on which overload is called
 * first.
 */
using System;
using System.Collections.Generic;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	/// <summary>
	/// Провайдер контекста документов ПФР по идентификатору документа
	/// </summary>
	internal static class PfrDocContextProvider
	{
		private static Dictionary<Guid, PfrDocContext> fItems;
		private static Dictionary<Guid, PfrDocContext> Items { get { return Stuff.EnsureCreated(ref fItems); } }

		public static PfrDocContext GetDocContext(Guid aDocId)
		{
			PfrDocContext res = Items.GetValueDef(aDocId);
			if (res == null)
			{
				res = new PfrDocContext(aDocId);
				Items.Add(aDocId, res);
			}
			return res;
		}

		public static PfrDocContext GetDocContext(DocSlot aDoc)
		{
			// The ID is read through the RecordBase view so that it matches the Guid key used by
			// the other overload.
			Guid docId = ((RecordBase<DocSlot, Guid>)aDoc).ID;
			PfrDocContext res = Items.GetValueDef(docId);
			if (res == null)
			{
				res = new PfrDocContext(aDoc);
				Items.Add(docId, res);
			}
			return res;
		}
	}
}
