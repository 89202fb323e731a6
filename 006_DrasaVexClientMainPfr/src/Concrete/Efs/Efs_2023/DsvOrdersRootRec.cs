/*
 * Keeps a root record holding a list of DsvOrderRec orders. The static constructor registers that
 * list and then the rule tying it to the order-count cell. RecalcTotalSumsByPersonalEntries
 * queries per-order totals and writes each order's worker sum, employer sum and person count back,
 * deriving Sum from the two sums.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	using System;
	using System.Collections.Generic;
	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Crypto;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.Queries;
	using Pfr.SDCore;


	internal class DsvOrdersRootRec : SDRootRecord<DsvOrdersRootRec>
			, IFieldsHasheable
	{
		/// <summary>
		/// POrders must be registered before GetCellRules runs, since the rule it builds reads that
		/// static field.
		/// </summary>
		static DsvOrdersRootRec()
		{
			POrders
					= RegisterList(x => x.Orders, "Список платёжных поручений ДСВ");

			SetCellRules(GetCellRules());
		}

		private SDList<DsvOrderRec> fOrders;
		public SDList<DsvOrderRec> Orders
				=> GetList(POrders, ref fOrders);
		public static OiPropertyInfo<SDList<DsvOrderRec>> POrders;



		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
					{
						Rule_List(POrders, PfrKey.EfsOrdOrdersCount, ListDimension.Tables),
					};
		}



		///<summary>Присваивает всем свойствам этого объекта значения из другого объекта того же типа</summary>
		public override void AssignFrom(DsvOrdersRootRec aSrc)
		{
			base.AssignFrom(aSrc);

			this.fOrders = aSrc.fOrders.Duplicate();
		}

		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			aHasher.Add(Orders);
		}



		public void RecalcTotalSumsByPersonalEntries(Guid aDocID, string aDbName)
		{
			var dOrderTotals = WcfPfrFormQueries.Efs2023_GetDsvOrdersTotalSums(
					aDocID
					, aDbName);

			// No result (the document's main volume is not found) leaves every order as it is; an
			// empty one (no personal entries) resets every order below.
			if (dOrderTotals != null)
			{
				foreach (var dOrder in this.Orders)
				{
					// An order with no matching total goes to the else branch and is cleared.
					var dOrderTotal = dOrderTotals.Find(x => x.OrderID == dOrder.OrderID);
					if (dOrderTotal != null)
					{
						dOrder.WorkerSum = dOrderTotal.WorkerSum.ZeroToNull();
						dOrder.EmployerSum = dOrderTotal.EmployerSum.ZeroToNull();
						dOrder.PersonsCount = dOrderTotal.EntriesCount;

						// Sum adds both parts after Denull, since ZeroToNull above may have set
						// either part to null.
						dOrder.Sum = (dOrder.WorkerSum.Denull()
								+ dOrder.EmployerSum.Denull());
					}
					else
					{
						dOrder.WorkerSum = null;
						dOrder.EmployerSum = null;
						dOrder.PersonsCount = 0;

						dOrder.Sum = 0;
					}
				}
			}
		}
	}
}
