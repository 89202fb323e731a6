/*
 * Serializable item describing one sub-document to save: its identity, person link, express fields
 * and cell table, and the IsNew flag.
 */
using System;

using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PfrBufferedSaveSubDocItem
	{
	public bool IsNew;
	public int VolumeID;
	public Guid PfrPersonID;
	public PfrSubDocType SubDocType;
	public string DbName;
	public long SubDocID;
	public PfrSubDocExpressFields ExpressFields;
	public OiDataTable Cells;
	public int InternalID;
	}

}
