using System;
using System.ComponentModel;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
	/// <summary>
	/// Выходные параметры диалога редактирования дохода
	/// </summary>
	class EditIncomeParams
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

		
		/// <summary>
		/// Editing covers one income, so only a single month is kept, unlike the month list used
		/// when adding.
		/// </summary>
		public int Month { get; set; }

		public StructuredIncomes AllIncomes;
		public PfrResidentStatus Residentship;
		public decimal Rate;
		public DateTime Date;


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


		#region Initialization
		/// <summary>
		/// Конструктор
		/// </summary>
		public EditIncomeParams()
		{
			// Created once here with a private setter. Deductions are added to this list, which is
			// never null.
			Deducts = new BindingList<TDeduct>();
		}
		#endregion
	}
}
