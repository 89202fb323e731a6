using System;

using DrasaVex.CoreLib.Data;

namespace DrasaVex.Domain.QueryRecords.Pfr
{

/// <summary>
/// Batch form: quick-access fields and cells for many sub-documents as tables.
/// </summary>
[Serializable] public class PfrSubDocsLightContent
	{
	public OiDataTable ExFields; // values of fields that are duplicated in header for quick access
	public OiDataTable Cells; // cell values
	}

}
