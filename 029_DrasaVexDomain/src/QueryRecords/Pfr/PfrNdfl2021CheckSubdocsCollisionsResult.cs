/*
 * Serializable result holding four flags, two for current and two for previous sub-documents, plus
 * a correction number.
 */
using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PfrNdfl2021CheckSubdocsCollisionsResult
	{
	public bool HasNonLinkedInCurrent;
	public bool HasDuplicatesInCurrent;
	public bool HasNonLinkedInPrevious;
	public bool HasDuplicatesInPrevious;
	public int CorrectionNum;
	}

}
