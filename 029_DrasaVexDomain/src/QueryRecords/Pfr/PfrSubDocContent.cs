using System;

using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.QueryRecords.Pfr
{

/// <summary>
/// Full content of one sub-document: header id, type, person link, quick-access fields and cell
/// values.
/// </summary>
[Serializable] public class PfrSubDocContent
	{
	public long SubDocID; // ID of subdoc data within a database
	public PfrSubDocType SubDocType; // type of subdoc record
	public Guid PfrPersonID; // PFR person record ID
	public PfrSubDocExpressFields ExFields; // values of fields that are duplicated in header for quick access
	public OiDataTable Cells; // cell values to be saved (combined from column relative tables)
	}

}
