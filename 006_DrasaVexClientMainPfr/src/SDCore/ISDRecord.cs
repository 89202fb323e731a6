/*
 * Subdocument records that read and write themselves to a cell storage, addressed by a key offset
 * and five indexes: table, line, mini, micro and nano. Record types are root, child or list. A
 * root record carries its document slot, subdocument type and id, and linked person id, reads and
 * writes from the root, and keeps old cells and express fields. It also has hooks to calculate
 * after loading and before saving, given a shared calculation cache.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal enum SDRecordType
	{
		None,
		Root,
		Child,
		List
	}

	internal interface ISDRecord
	{
		SDRecordType RecordType { get; }
		bool IsUnleashed { get;set; }

		void InternalReadFromStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset);
		void InternalWriteToStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset);
		/// <summary>
		/// List variants also take the key holding the item count and the dimension along which
		/// items are laid out.
		/// </summary>
		void ReadListFromStorage(PfrKey aItemsCountKey, ListDimension aDimension, ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset);
		void WriteListToStorage(PfrKey aItemsCountKey, ListDimension aDimension, ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset);
	}

	internal enum ListDimension
	{
		None,
		Tables,
		Lines,
		Minis,
		Micros,
		Nanos
	}

	internal interface ISDRootRecord : ISDRecord
	{
		DocSlot Doc { get;set; }
		PfrSubDocType SubDocType { get;set; }
		long SubDocID { get;set; }
		Guid PfrPersonID { get;set; }

		void ReadRootFromStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields);
		void WriteRootToStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields);

		ISdCellsStorage OldCells { get;set; }
		IPfrSubDocExpressFields OldExFields { get;set; }
		void CalculateAfterLoading(IPfrCalcCacheStorage aCachedData);
		void CalculateBeforeSaving(IPfrCalcCacheStorage aCachedData);

	}
}
