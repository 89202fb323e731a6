using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

	//
	// Значения YearDocFamilyHead.SheetNum и PfrRsvSheet.CorrNum для его подчиненного листа - записи сведений ПФР.
	//
[Serializable] public class PfrRsvSheetAndCorrNumInfo
	{
	/// <summary>
	/// Sheet number from the family head.
	/// </summary>
	public int SheetNum;

	public int CorrNum;

	/// <summary>
	/// The Src fields locate the source sub-document: document, store, volume, type and id.
	/// </summary>
	public Guid SrcDocID;

	public string SrcDbName;

	public int SrcVolumeID;

	public PfrSubDocType SrcSubDocType;

	public long SrcSubDocID;
	}

}
