/*
 * Serializable row joining document header data (type, form, period, status, instance and
 * correction numbers) with one sub-document and its person link.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PfrTdRegistrySubDoc
	{
	public Guid DocID;
	public Guid TypeID;
	public Guid FormID;
	public Guid PeriodID;
	public int Status;
	public int InstanceNum;
	public int CorrectionNum;

	public string DbName;
	public long SubDocID;
	public PfrSubDocType SubDocType;
	public Guid PfrPersonID;
	}

}
