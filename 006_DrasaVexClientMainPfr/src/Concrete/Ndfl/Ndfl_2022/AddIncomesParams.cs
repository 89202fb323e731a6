using System;
using System.Collections.Generic;
using System.ComponentModel;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
	/// <summary>
	/// Выходные параметры диалога добавления новых доходов
	/// </summary>
	class AddIncomesParams
	{
		#region Вычет
		internal class TDeduct
		{
			/// <summary>
			/// Код вычета
			/// </summary>
			public int ID { get; set; }


			/// <summary>
			/// Сумма вычета
			/// </summary>
			public decimal Sum { get; set; }
		}
		#endregion

		public PfrResidentStatus Residentship;
		public decimal Rate;
		public DateTime Date;
		public EnAddIncomeAbigutyActionForIncome AmbigIncome;
		public EnAddIncomeAbigutyActionForDeduct AmbigDeduct;


		/// <summary>
		/// Код дохода из справочника NDFL_INCOMECODE
		/// </summary>
		public int IncomeID { get; set; }


		/// <summary>
		/// Суммы дохода
		/// </summary>
		public decimal IncomeSum { get; set; }


		/// <summary>
		/// Вычеты
		/// </summary>
		public BindingList<TDeduct> Deducts { get; private set; }


		/// <summary>
		/// id месяца дохода
		/// </summary>
		public List<int> Months { get; private set; }
		/// <summary>
		/// Gives 0 when no month is selected, so callers cannot tell that case apart from a month
		/// ID of 0. When there are several months, only the first is returned.
		/// </summary>
		public int OneMonth { get { return   Months.Count > 0 ? Months[0] : 0; } }


		#region Initialization
		/// <summary>
		/// Конструктор
		/// </summary>
		public AddIncomesParams()
		{
			// Both collections are created here and have private setters, so they are never null.
			// Callers fill them rather than replace them.
			Deducts = new BindingList<TDeduct>();
			Months = new List<int>();
		}
		#endregion
	}
}
