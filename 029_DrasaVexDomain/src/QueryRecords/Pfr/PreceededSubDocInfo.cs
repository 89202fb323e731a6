/*
 * Serializable reference to a sub-document by DocID, DbNo and SubDocID.
 */
using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PreceededSubDocInfo
	{
	public Guid DocID;
	public string DbNo;
	public long SubDocID;
	}

}
