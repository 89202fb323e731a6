using System;
using System.Collections.Generic;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Utils;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020
{
	///<summary>
	///Запись сведений об уплате страховых взносов страхователем (за исключением КДС)
	///</summary>
	internal class MainRec : SDChildRecord<MainRec>, IFieldsHasheable
	{
		#region Поля

		#region Код тарифа
		/// <summary>
		/// The tariff code selects the rate in RecalcTax. An unknown code leads to a zero rate
		/// there.
		/// </summary>
		private String fCode;
		///<summary>
		///Код тарифа
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<String> PCode = RegisterProperty(c => c.Code, "Код тарифа");
		///<summary>
		///Код тарифа
		///</summary>
		public String Code
		{
			get
			{
				return GetProperty(PCode, ref fCode);
			}
			set
			{
				SetProperty(PCode, ref fCode, value);
			}
		}
		#endregion

		#region Сумма выплат, 1-й месяц
		private Decimal fFees1;
		///<summary>
		///Сумма выплат, 1-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PFees1 = RegisterProperty(c => c.Fees1, "Сумма выплат, 1-й месяц");
		///<summary>
		///Сумма выплат, 1-й месяц
		///</summary>
		public Decimal Fees1
		{
			get
			{
				return GetProperty(PFees1, ref fFees1);
			}
			set
			{
				SetProperty(PFees1, ref fFees1, value);
			}
		}
		#endregion

		#region Сумма выплат, 2-й месяц
		private Decimal fFees2;
		///<summary>
		///Сумма выплат, 2-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PFees2 = RegisterProperty(c => c.Fees2, "Сумма выплат, 2-й месяц");
		///<summary>
		///Сумма выплат, 2-й месяц
		///</summary>
		public Decimal Fees2
		{
			get
			{
				return GetProperty(PFees2, ref fFees2);
			}
			set
			{
				SetProperty(PFees2, ref fFees2, value);
			}
		}
		#endregion

		#region Сумма выплат, 3-й месяц
		private Decimal fFees3;
		///<summary>
		///Сумма выплат, 3-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PFees3 = RegisterProperty(c => c.Fees3, "Сумма выплат, 3-й месяц");
		///<summary>
		///Сумма выплат, 3-й месяц
		///</summary>
		public Decimal Fees3
		{
			get
			{
				return GetProperty(PFees3, ref fFees3);
			}
			set
			{
				SetProperty(PFees3, ref fFees3, value);
			}
		}
		#endregion

		#region База для исчисления ОПС, всего, 1-й месяц
		private Decimal fBase1;
		///<summary>
		///База для исчисления ОПС, всего, 1-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PBase1 = RegisterProperty(c => c.Base1, "База для исчисления ОПС, всего, 1-й месяц");
		///<summary>
		///База для исчисления ОПС, всего, 1-й месяц
		///</summary>
		public Decimal Base1
		{
			get
			{
				return GetProperty(PBase1, ref fBase1);
			}
			set
			{
				SetProperty(PBase1, ref fBase1, value);
			}
		}
		#endregion

		#region База для исчисления ОПС, всего, 2-й месяц
		private Decimal fBase2;
		///<summary>
		///База для исчисления ОПС, всего, 2-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PBase2 = RegisterProperty(c => c.Base2, "База для исчисления ОПС, всего, 2-й месяц");
		///<summary>
		///База для исчисления ОПС, всего, 2-й месяц
		///</summary>
		public Decimal Base2
		{
			get
			{
				return GetProperty(PBase2, ref fBase2);
			}
			set
			{
				SetProperty(PBase2, ref fBase2, value);
			}
		}
		#endregion

		#region База для исчисления ОПС, всего, 3-й месяц
		private Decimal fBase3;
		///<summary>
		///База для исчисления ОПС, всего, 3-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PBase3 = RegisterProperty(c => c.Base3, "База для исчисления ОПС, всего, 3-й месяц");
		///<summary>
		///База для исчисления ОПС, всего, 3-й месяц
		///</summary>
		public Decimal Base3
		{
			get
			{
				return GetProperty(PBase3, ref fBase3);
			}
			set
			{
				SetProperty(PBase3, ref fBase3, value);
			}
		}
		#endregion

		#region в т.ч. по гражданско-правовым договорам, 1-й месяц
		private Decimal fCivilBase1;
		///<summary>
		///в т.ч. по гражданско-правовым договорам, 1-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PCivilBase1 = RegisterProperty(c => c.CivilBase1, "в т.ч. по гражданско-правовым договорам, 1-й месяц");
		///<summary>
		///в т.ч. по гражданско-правовым договорам, 1-й месяц
		///</summary>
		public Decimal CivilBase1
		{
			get
			{
				return GetProperty(PCivilBase1, ref fCivilBase1);
			}
			set
			{
				SetProperty(PCivilBase1, ref fCivilBase1, value);
			}
		}
		#endregion

		#region в т.ч. по гражданско-правовым договорам, 2-й месяц
		private Decimal fCivilBase2;
		///<summary>
		///в т.ч. по гражданско-правовым договорам, 2-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PCivilBase2 = RegisterProperty(c => c.CivilBase2, "в т.ч. по гражданско-правовым договорам, 2-й месяц");
		///<summary>
		///в т.ч. по гражданско-правовым договорам, 2-й месяц
		///</summary>
		public Decimal CivilBase2
		{
			get
			{
				return GetProperty(PCivilBase2, ref fCivilBase2);
			}
			set
			{
				SetProperty(PCivilBase2, ref fCivilBase2, value);
			}
		}
		#endregion

		#region в т.ч. по гражданско-правовым договорам, 3-й месяц
		private Decimal fCivilBase3;
		///<summary>
		///в т.ч. по гражданско-правовым договорам, 3-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PCivilBase3 = RegisterProperty(c => c.CivilBase3, "в т.ч. по гражданско-правовым договорам, 3-й месяц");
		///<summary>
		///в т.ч. по гражданско-правовым договорам, 3-й месяц
		///</summary>
		public Decimal CivilBase3
		{
			get
			{
				return GetProperty(PCivilBase3, ref fCivilBase3);
			}
			set
			{
				SetProperty(PCivilBase3, ref fCivilBase3, value);
			}
		}
		#endregion

		#region Сумма исчисленных страховых взносов, 1-й месяц
		private Decimal fTax1;
		///<summary>
		///Сумма исчисленных страховых взносов, 1-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PTax1 = RegisterProperty(c => c.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");
		///<summary>
		///Сумма исчисленных страховых взносов, 1-й месяц
		///</summary>
		public Decimal Tax1
		{
			get
			{
				return GetProperty(PTax1, ref fTax1);
			}
			set
			{
				SetProperty(PTax1, ref fTax1, value);
			}
		}
		#endregion

		#region Сумма исчисленных страховых взносов, 2-й месяц
		private Decimal fTax2;
		///<summary>
		///Сумма исчисленных страховых взносов, 2-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PTax2 = RegisterProperty(c => c.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");
		///<summary>
		///Сумма исчисленных страховых взносов, 2-й месяц
		///</summary>
		public Decimal Tax2
		{
			get
			{
				return GetProperty(PTax2, ref fTax2);
			}
			set
			{
				SetProperty(PTax2, ref fTax2, value);
			}
		}
		#endregion

		#region Сумма исчисленных страховых взносов, 3-й месяц
		private Decimal fTax3;
		///<summary>
		///Сумма исчисленных страховых взносов, 3-й месяц
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PTax3 = RegisterProperty(c => c.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");
		///<summary>
		///Сумма исчисленных страховых взносов, 3-й месяц
		///</summary>
		public Decimal Tax3
		{
			get
			{
				return GetProperty(PTax3, ref fTax3);
			}
			set
			{
				SetProperty(PTax3, ref fTax3, value);
			}
		}
		#endregion

		#region Сумма выплат, всего за прошлые периоды
		/// <summary>
		/// The property for this field is declared further down, next to the year-to-date totals.
		/// It is still registered here, so it has a cell rule and is copied.
		/// </summary>
		private Decimal fFeesPast;
		///<summary>
		///Сумма выплат, всего за прошлые периоды
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PFeesPast = RegisterProperty(c => c.FeesPast, "Сумма выплат, всего за прошлые периоды");
		#endregion

		#region База для исчисления ОПС, всего за прошлые периоды
		private Decimal fBasePast;
		///<summary>
		///База для исчисления ОПС, всего за прошлые периоды
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PBasePast = RegisterProperty(c => c.BasePast, "База для исчисления ОПС, всего за прошлые периоды");
		#endregion

		#region в т.ч. по гражданско-правовым договорам, всего за прошлые периоды
		private Decimal fCivilBasePast;
		///<summary>
		///в т.ч. по гражданско-правовым договорам, всего за прошлые периоды
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PCivilBasePast = RegisterProperty(c => c.CivilBasePast, "в т.ч. по гражданско-правовым договорам, всего за прошлые периоды");
		#endregion

		#region Сумма исчисленных страховых взносов, всего за прошлые периоды
		private Decimal fTaxPast;
		///<summary>
		///Сумма исчисленных страховых взносов, всего за прошлые периоды
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PTaxPast = RegisterProperty(c => c.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");
		#endregion

		#region Сумма выплат, всего с начала года

		///<summary>
		///Сумма выплат, всего с начала года
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PAllYearFees = RegisterProperty(c => c.AllYearFees, "Сумма выплат, всего с начала года");
		#endregion

		#region База для исчисления ОПС, всего с начала года

		///<summary>
		///База для исчисления ОПС, всего с начала года
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PAllYearBase = RegisterProperty(c => c.AllYearBase, "База для исчисления ОПС, всего с начала года");
		#endregion

		#region в т.ч. по гражданско-правовым договорам, всего с начала года

		///<summary>
		///в т.ч. по гражданско-правовым договорам, всего с начала года
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PAllYearCivilBase = RegisterProperty(c => c.AllYearCivilBase, "в т.ч. по гражданско-правовым договорам, всего с начала года");
		#endregion

		#region Сумма исчисленных страховых взносов, всего с начала года

		///<summary>
		///Сумма исчисленных страховых взносов, всего с начала года
		///</summary>
		public static OiBindableRecord<MainRec>.OiPropertyInfo<Decimal> PAllYearTax = RegisterProperty(c => c.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");
		#endregion

		#endregion

		#region Конструкторы
		public MainRec()
			: base()
		{
		}
		#endregion

		#region Правила сопоставления с разделами Excel
		/// <summary>
		/// Static field initializers run before this body, so every registered property exists when
		/// the cell rules and dependencies are built. Rules are set before dependencies.
		/// </summary>
		static MainRec()
		{
			//Правила сопоставления свойств с ячейками разделов Excel
			SetCellRules(GetCellRules());

			//Задать зависимости
			BuildDependencies();
		}

		///<summary>
		///Правила сопоставления свойств с ячейками разделов Excel
		///</summary>
		protected static List<PropertyToCellRule> GetCellRules()
		{
			// One rule per stored value, with the code read as a string and the rest as decimals.
			// The past-period values map to the Total keys. The year-to-date totals have no cell
			// rule, because they are not stored.
			var rules = new List<PropertyToCellRule>()
			{
				Rule_String(PCode, PfrKey.RsvMainCode),
				Rule_Decimal(PFees1, PfrKey.RsvMainFees1),
				Rule_Decimal(PFees2, PfrKey.RsvMainFees2),
				Rule_Decimal(PFees3, PfrKey.RsvMainFees3),
				Rule_Decimal(PBase1, PfrKey.RsvMainBase1),
				Rule_Decimal(PBase2, PfrKey.RsvMainBase2),
				Rule_Decimal(PBase3, PfrKey.RsvMainBase3),
				Rule_Decimal(PCivilBase1, PfrKey.RsvMainCivilBase1),
				Rule_Decimal(PCivilBase2, PfrKey.RsvMainCivilBase2),
				Rule_Decimal(PCivilBase3, PfrKey.RsvMainCivilBase3),
				Rule_Decimal(PTax1, PfrKey.RsvMainTax1),
				Rule_Decimal(PTax2, PfrKey.RsvMainTax2),
				Rule_Decimal(PTax3, PfrKey.RsvMainTax3),
				Rule_Decimal(PFeesPast, PfrKey.RsvMainFeesPast),
				Rule_Decimal(PBasePast, PfrKey.RsvMainBasePast),
				Rule_Decimal(PCivilBasePast, PfrKey.RsvMainCivilBasePast),
				Rule_Decimal(PTaxPast, PfrKey.RsvMainTaxPast)
			};

			return rules;
		}
		#endregion

		#region Копирование

		///<summary>
		///Копировать данные.
		///</summary>
		public override void AssignFrom(MainRec aSrc)
		{
			// Copies only the stored values. Backing fields are assigned directly rather than
			// through the property setters. The year-to-date totals are not copied, because they
			// are derived from these fields.
			base.AssignFrom(aSrc);

			fCode = aSrc.fCode;

			fFees1 = aSrc.fFees1;
			fFees2 = aSrc.fFees2;
			fFees3 = aSrc.fFees3;

			fBase1 = aSrc.fBase1;
			fBase2 = aSrc.fBase2;
			fBase3 = aSrc.fBase3;

			fCivilBase1 = aSrc.fCivilBase1;
			fCivilBase2 = aSrc.fCivilBase2;
			fCivilBase3 = aSrc.fCivilBase3;

			fTax1 = aSrc.fTax1;
			fTax2 = aSrc.fTax2;
			fTax3 = aSrc.fTax3;

			fFeesPast = aSrc.fFeesPast;
			fBasePast = aSrc.fBasePast;
			fCivilBasePast = aSrc.fCivilBasePast;
			fTaxPast = aSrc.fTaxPast;
		}
		#endregion

		#region Зависимости свойств

		///<summary>
		///Задать зависимости
		///</summary>
		protected static void BuildDependencies()
		{
			// Each year-to-date total is registered against the four values its getter sums. A
			// term added to a getter below needs a matching registration here, or changes to it
			// will not reach the total.
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);

			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase1);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase2);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase3);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBasePast);

			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase1);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase2);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase3);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBasePast);

			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
		}
		#endregion

		#region Вычисляемые свойства

		///<summary>
		///Возвращает корневую запись,
		///которая, в частности, содержит информацию о периоде отчета.
		///</summary>
		public RootRec GetRootRec()
		{
			// Assumes this record sits two levels below the root record. Without a parent, the
			// result is null. If the grandparent is not a RootRec, the cast throws.
			if (Parent != null)
				return (RootRec)Parent.Parent;

			return null;
		}

		///<summary>
		///Начало отчетного периода, год и месяц.
		///</summary>
		public DateTime ReportBegDate
		{
			get
			{
				var rootRec = GetRootRec();

				if (rootRec != null)
					return rootRec.ReportBegDate;

				// A record not yet attached to a report falls back to today's date, so
				// period-dependent logic still gets a value.
				return DateTime.Today;
			}
		}

		#region Прошлые периоды
		///<summary>
		///Сумма выплат, всего за прошлые периоды
		///</summary>
		public Decimal FeesPast
		{
			get
			{
				return GetProperty(PFeesPast, ref fFeesPast);
			}
			set
			{
				SetProperty(PFeesPast, ref fFeesPast, value);
			}
		}

		///<summary>
		///База для исчисления ОПС, всего за прошлые периоды
		///</summary>
		public Decimal BasePast
		{
			get
			{
				return GetProperty(PBasePast, ref fBasePast);
			}
			set
			{
				SetProperty(PBasePast, ref fBasePast, value);
			}
		}

		///<summary>
		///в т.ч. по гражданско-правовым договорам, всего за прошлые периоды
		///</summary>
		public Decimal CivilBasePast
		{
			get
			{
				return GetProperty(PCivilBasePast, ref fCivilBasePast);
			}
			set
			{
				SetProperty(PCivilBasePast, ref fCivilBasePast, value);
			}
		}

		///<summary>
		///Сумма исчисленных страховых взносов, всего за прошлые периоды
		///</summary>
		public Decimal TaxPast
		{
			get
			{
				return GetProperty(PTaxPast, ref fTaxPast);
			}
			set
			{
				SetProperty(PTaxPast, ref fTaxPast, value);
			}
		}
		#endregion

		#region Всего с начала года
		///<summary>
		///Сумма выплат, всего с начала года
		///</summary>
		public Decimal AllYearFees
		{
			get
			{
                // Computed on every read, with no backing field. For example, 100 + 200 + 300 for
                // the three months plus 50 for past periods gives 650. The same pattern holds for
                // the other three totals.
                return Fees1 + Fees2 + Fees3 + FeesPast;
			}
		}

		///<summary>
		///База для исчисления ОПС, всего с начала года
		///</summary>
		public Decimal AllYearBase
		{
			get
			{
                return Base1 + Base2 + Base3 + BasePast;
			}
		}

		///<summary>
		///в т.ч. по гражданско-правовым договорам, всего с начала года
		///</summary>
		public Decimal AllYearCivilBase
		{
			get
			{
                return CivilBase1 + CivilBase2 + CivilBase3 + CivilBasePast;
			}
		}

		///<summary>
		///Сумма исчисленных страховых взносов, всего с начала года
		///</summary>
		public Decimal AllYearTax
		{
			get
			{
                return Tax1 + Tax2 + Tax3 + TaxPast;
			}
		}
		#endregion

		#endregion

		#region По месяцам

		///<summary>
		///Сумма выплат, за заданный месяц
		///</summary>
		public Decimal GetFees(Int32 aMonth)
		{
			// Months are numbered 1 to 3 within the quarter. Any other value yields 0 rather than
			// an error.
			switch (aMonth)
			{
				case 1: return this.Fees1;
				case 2: return this.Fees2;
				case 3: return this.Fees3;
			}
			return 0;
		}

		///<summary>
		///Сумма выплат, за заданный месяц
		///</summary>
		public void SetFees(Int32 aMonth, Decimal aValue)
		{
			// A month outside 1 to 3 is ignored without notice and nothing is changed. The same
			// rule applies to the other monthly setters.
			switch (aMonth)
			{
				case 1: this.Fees1 = aValue; return;
				case 2: this.Fees2 = aValue; return;
				case 3: this.Fees3 = aValue; return;
			}
		}

		///<summary>
		///База для исчисления ОПС, всего, за заданный месяц
		///</summary>
		public Decimal GetBase(Int32 aMonth)
		{
			// Same month rule as GetFees: 1 to 3, otherwise 0.
			switch (aMonth)
			{
				case 1: return this.Base1;
				case 2: return this.Base2;
				case 3: return this.Base3;
			}
			return 0;
		}

		///<summary>
		///База для исчисления ОПС, всего, за заданный месяц
		///</summary>
		public void SetBase(Int32 aMonth, Decimal aValue)
		{
			switch (aMonth)
			{
				case 1: this.Base1 = aValue; return;
				case 2: this.Base2 = aValue; return;
				case 3: this.Base3 = aValue; return;
			}
		}

		///<summary>
		///в т.ч. по гражданско-правовым договорам, за заданный месяц
		///</summary>
		public Decimal GetCivilBase(Int32 aMonth)
		{
			// Same month rule as GetFees: 1 to 3, otherwise 0.
			switch (aMonth)
			{
				case 1: return this.CivilBase1;
				case 2: return this.CivilBase2;
				case 3: return this.CivilBase3;
			}
			return 0;
		}

		///<summary>
		///в т.ч. по гражданско-правовым договорам, за заданный месяц
		///</summary>
		public void SetCivilBase(Int32 aMonth, Decimal aValue)
		{
			switch (aMonth)
			{
				case 1: this.CivilBase1 = aValue; return;
				case 2: this.CivilBase2 = aValue; return;
				case 3: this.CivilBase3 = aValue; return;
			}
		}

		///<summary>
		///Сумма исчисленных страховых взносов, за заданный месяц
		///</summary>
		public Decimal GetTax(Int32 aMonth)
		{
			// Same month rule as GetFees: 1 to 3, otherwise 0.
			switch (aMonth)
			{
				case 1: return this.Tax1;
				case 2: return this.Tax2;
				case 3: return this.Tax3;
			}
			return 0;
		}

		///<summary>
		///Сумма исчисленных страховых взносов, за заданный месяц
		///</summary>
		public void SetTax(Int32 aMonth, Decimal aValue)
		{
			switch (aMonth)
			{
				case 1: this.Tax1 = aValue; return;
				case 2: this.Tax2 = aValue; return;
				case 3: this.Tax3 = aValue; return;
			}
		}
		#endregion

		#region Сервисные методы

		///<summary>
		///True если все суммы за заданный месяц равны нулю
		///</summary>
		public Boolean IsMonthContainsOnlyZeroSums(Int32 aMonth)
		{
			// Months outside 1 to 3 are reported as all-zero. A caller skipping empty months will
			// skip such a month rather than fail.
			switch (aMonth)
			{
				case 1:
					return (Fees1 == 0 && Base1 == 0 && CivilBase1 == 0 && Tax1 == 0);

				case 2:
					return (Fees2 == 0 && Base2 == 0 && CivilBase2 == 0 && Tax2 == 0);

				case 3:
					return (Fees3 == 0 && Base3 == 0 && CivilBase3 == 0 && Tax3 == 0);
			}
			//Ошибка или аварийная ситуация
			return true;
		}

		/// <summary>
		/// Recalculates the three monthly contributions and the past-period contribution from the
		/// current bases. The monthly and past-period contribution values are always overwritten,
		/// even when no tariff is found.
		/// </summary>
		public void RecalcTax(Int32 aYear)
		{
			decimal aSumPart = 0;

			// Looks up the tariff by this record's code and the given year. If the code has no
			// tariff for that year, the combined rate stays 0 and is still passed on.
			PfrRatesDicts.MainTariffInfo iTariff = PfrRatesDicts.GetMainTariff(this.Code, aYear);

			if (iTariff != null)
			{
				// The rate applied is the sum of both tariff parts.
				aSumPart = iTariff.EnsurPart + iTariff.CumulPart;
			}

		    Decimal aTax1; Decimal aTax2; Decimal aTax3; Decimal aTaxPast;
		    // Only the bases are used as input. Payments and the civil-contract part do not affect
		    // the result.
		    PfrUtils.CalculateMonthCharges(Base1, Base2, Base3, BasePast, aSumPart, 
		        out aTax1, out aTax2, out aTax3, out aTaxPast);
		    // Each result goes through its property setter, so the year-to-date contribution total
		    // sees every change.
		    Tax1 = aTax1;
		    Tax2 = aTax2;
		    Tax3 = aTax3;
		    TaxPast = aTaxPast;
		}
		#endregion

		#region Хэширование

		/// <summary>
		/// The tariff code and the twelve monthly values feed the hash in this fixed order.
		/// Reordering, adding or removing a call changes the hash for the same data. The
		/// past-period and year-to-date values do not take part.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			aHasher.Add(this.Code);
			aHasher.Add(this.Fees1);
			aHasher.Add(this.Fees2);
			aHasher.Add(this.Fees3);
			aHasher.Add(this.Base1);
			aHasher.Add(this.Base2);
			aHasher.Add(this.Base3);
			aHasher.Add(this.CivilBase1);
			aHasher.Add(this.CivilBase2);
			aHasher.Add(this.CivilBase3);
			aHasher.Add(this.Tax1);
			aHasher.Add(this.Tax2);
			aHasher.Add(this.Tax3);
		}
		#endregion
	}
}
