/*
 * Minimal subdocument identity: a numeric id, the linked person's Guid and the subdocument type.
 */
using System;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal interface ISubDocBaseItem
	{
		long ID { get; }
		Guid PersonID { get; }
		PfrSubDocType SubDocType { get; }
	}
}
