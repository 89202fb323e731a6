/*
 * Lazily reads the rows of one subdocument type from a table through each row's document context,
 * found in a PfrDocInfoCache. Only results of the requested record type are yielded; the unleashed
 * flag for each read comes from an optional per-document callback, else from DefaultIsUnleashed.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Check
	{
	internal class PfrActualSubDocsIterator
		{
		private PfrDocInfoCache fDocInfoCache;


		public Func<Guid, bool> GetIsUnleashedByDocID;
		public bool DefaultIsUnleashed;


		/// <summary>
		/// Without a cache argument a private cache is created, so document info is shared only by
		/// iterators given the same instance.
		/// </summary>
		public PfrActualSubDocsIterator(PfrDocInfoCache aCache=null)
			{
			if (aCache==null)
				fDocInfoCache=new PfrDocInfoCache();
			else
				fDocInfoCache=aCache;
			}




		public IEnumerable<TRootRec> EnumerateActualSubDocsTable<TRootRec>(OiDataTable aTable, PfrSubDocType aSubDocType) where TRootRec: SDRootRecord<TRootRec>, new()
			{
			OiDataColumn lCol_ID=aTable.FindColumn("ID");
			OiDataColumn lCol_SubdocType=aTable.FindColumn("SubdocType");
			OiDataColumn lCol_DocID=aTable.FindColumn("DocID");

			foreach (OiDataRow lRow in aTable.Rows)
				{

				Int64 lID=lRow.GetInt64(lCol_ID);
				PfrSubDocType lSubdocType=(PfrSubDocType)lRow.GetInt32(lCol_SubdocType);
				Guid lDocID=lRow.GetGuid(lCol_DocID);

				if (lSubdocType!=aSubDocType)
					continue;

				PfrDocInfo lDocInfo=fDocInfoCache.GetDocInfo(lDocID);
				bool lIsUnleashed=DefaultIsUnleashed;
				if (GetIsUnleashedByDocID!=null)
					lIsUnleashed=GetIsUnleashedByDocID(lDocID);

				// Results that are not a TRootRec, including null, are skipped silently.
				TRootRec lRootRec=lDocInfo.DocContext.ReadSubDoc(lID, lIsUnleashed) as TRootRec;
				if (lRootRec==null)
					continue;

				yield return lRootRec;
				}
			}

		}
	}
