/*
 * Serializable per-order totals: worker and employer sums and an entries count.
 */
using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PfrEfsDsvOrderTotal
	{
	public string OrderID;
	public decimal WorkerSum;
	public decimal EmployerSum;
	public int EntriesCount;
	}

}
