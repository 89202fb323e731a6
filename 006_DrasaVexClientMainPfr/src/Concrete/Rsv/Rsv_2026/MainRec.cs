/*
 * Holds one row of a report keyed by a tariff Code: five kinds of amount (Fees, CivilFees, Base,
 * CivilBase, Tax) for each of three months, a disabled flag per month, and a past-period amount
 * per kind. Each stored value sits behind a static OiPropertyInfo descriptor, and the static
 * constructor registers every descriptor before binding stored ones to PfrKey cells and listing
 * which inputs feed each computed all-year total. Month-indexed accessors map 1 to 3 onto the
 * numbered properties, and the Ef accessors read a disabled month as zero. RecalcTax rebuilds the
 * Tax values from the effective bases and a tariff looked up by Code and year, and
 * NormalizeBeforeWriting clears disabled months.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026 {
	/// <summary>
	/// A child record whose descriptor fields are static, so every instance shares them; each
	/// instance keeps its values only in the private f-prefixed backing fields.
	/// </summary>
	internal class MainRec : SDChildRecord<MainRec>, IFieldsHasheable {
		#region Свойства класса

		/// <summary>
		/// Each stored value follows the same pattern: a static descriptor assigned in the static
		/// constructor, a private backing field, and a property whose accessors pass both to
		/// GetProperty and SetProperty. Until the static constructor has run, the descriptor is
		/// null.
		/// </summary>
		public static OiPropertyInfo<string /*!*/> PCode;
		/// <summary>
		/// Backing field read and written through GetProperty and SetProperty, except in
		/// AssignFrom, which copies it directly.
		/// </summary>
		private string /*!*/ fCode;
		/// <summary>Код тарифа</summary>
		public string /*!*/ Code {
			get { return GetProperty(PCode, ref fCode); }
			set { SetProperty(PCode, ref fCode, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PFees1;
		private decimal /*!*/ fFees1;
		/// <summary>Сумма выплат, 1-й месяц</summary>
		public decimal /*!*/ Fees1 {
			get { return GetProperty<decimal>(PFees1, ref fFees1); }
			set { SetProperty<decimal>(PFees1, ref fFees1, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PFees2;
		private decimal /*!*/ fFees2;
		/// <summary>Сумма выплат, 2-й месяц</summary>
		public decimal /*!*/ Fees2 {
			get { return GetProperty<decimal>(PFees2, ref fFees2); }
			set { SetProperty<decimal>(PFees2, ref fFees2, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PFees3;
		private decimal /*!*/ fFees3;
		/// <summary>Сумма выплат, 3-й месяц</summary>
		public decimal /*!*/ Fees3 {
			get { return GetProperty<decimal>(PFees3, ref fFees3); }
			set { SetProperty<decimal>(PFees3, ref fFees3, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilFees1;
		private decimal /*!*/ fCivilFees1;
		/// <summary>Сумма выплат, ГПХ, 1-й месяц</summary>
		public decimal /*!*/ CivilFees1 {
			get { return GetProperty<decimal>(PCivilFees1, ref fCivilFees1); }
			set { SetProperty<decimal>(PCivilFees1, ref fCivilFees1, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilFees2;
		private decimal /*!*/ fCivilFees2;
		/// <summary>Сумма выплат, ГПХ, 2-й месяц</summary>
		public decimal /*!*/ CivilFees2 {
			get { return GetProperty<decimal>(PCivilFees2, ref fCivilFees2); }
			set { SetProperty<decimal>(PCivilFees2, ref fCivilFees2, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilFees3;
		private decimal /*!*/ fCivilFees3;
		/// <summary>Сумма выплат, ГПХ, 3-й месяц</summary>
		public decimal /*!*/ CivilFees3 {
			get { return GetProperty<decimal>(PCivilFees3, ref fCivilFees3); }
			set { SetProperty<decimal>(PCivilFees3, ref fCivilFees3, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PBase1;
		private decimal /*!*/ fBase1;
		/// <summary>База для исчисления ОПС, всего, 1-й месяц</summary>
		public decimal /*!*/ Base1 {
			get { return GetProperty<decimal>(PBase1, ref fBase1); }
			set { SetProperty<decimal>(PBase1, ref fBase1, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PBase2;
		private decimal /*!*/ fBase2;
		/// <summary>База для исчисления ОПС, всего, 2-й месяц</summary>
		public decimal /*!*/ Base2 {
			get { return GetProperty<decimal>(PBase2, ref fBase2); }
			set { SetProperty<decimal>(PBase2, ref fBase2, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PBase3;
		private decimal /*!*/ fBase3;
		/// <summary>База для исчисления ОПС, всего, 3-й месяц</summary>
		public decimal /*!*/ Base3 {
			get { return GetProperty<decimal>(PBase3, ref fBase3); }
			set { SetProperty<decimal>(PBase3, ref fBase3, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilBase1;
		private decimal /*!*/ fCivilBase1;
		/// <summary>База для исчисления ОПС, ГПХ, 1-й месяц</summary>
		public decimal /*!*/ CivilBase1 {
			get { return GetProperty<decimal>(PCivilBase1, ref fCivilBase1); }
			set { SetProperty<decimal>(PCivilBase1, ref fCivilBase1, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilBase2;
		private decimal /*!*/ fCivilBase2;
		/// <summary>База для исчисления ОПС, ГПХ, 2-й месяц</summary>
		public decimal /*!*/ CivilBase2 {
			get { return GetProperty<decimal>(PCivilBase2, ref fCivilBase2); }
			set { SetProperty<decimal>(PCivilBase2, ref fCivilBase2, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilBase3;
		private decimal /*!*/ fCivilBase3;
		/// <summary>База для исчисления ОПС, ГПХ, 3-й месяц</summary>
		public decimal /*!*/ CivilBase3 {
			get { return GetProperty<decimal>(PCivilBase3, ref fCivilBase3); }
			set { SetProperty<decimal>(PCivilBase3, ref fCivilBase3, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PTax1;
		private decimal /*!*/ fTax1;
		/// <summary>Сумма исчисленных страховых взносов, 1-й месяц</summary>
		public decimal /*!*/ Tax1 {
			get { return GetProperty<decimal>(PTax1, ref fTax1); }
			set { SetProperty<decimal>(PTax1, ref fTax1, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PTax2;
		private decimal /*!*/ fTax2;
		/// <summary>Сумма исчисленных страховых взносов, 2-й месяц</summary>
		public decimal /*!*/ Tax2 {
			get { return GetProperty<decimal>(PTax2, ref fTax2); }
			set { SetProperty<decimal>(PTax2, ref fTax2, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PTax3;
		private decimal /*!*/ fTax3;
		/// <summary>Сумма исчисленных страховых взносов, 3-й месяц</summary>
		public decimal /*!*/ Tax3 {
			get { return GetProperty<decimal>(PTax3, ref fTax3); }
			set { SetProperty<decimal>(PTax3, ref fTax3, value); }
		}

		/// <summary>
		/// When a month's flag is set, the Ef accessors, the all-year totals and RecalcTax treat
		/// that month as zero, but the month's stored amounts are kept until NormalizeBeforeWriting
		/// clears them.
		/// </summary>
		public static OiPropertyInfo<bool /*!*/> PIsDisabled1;
		private bool /*!*/ fIsDisabled1;
		/// <summary>Строка отсутствует в отчете, 1-й месяц</summary>
		public bool /*!*/ IsDisabled1 {
			get { return GetProperty<bool>(PIsDisabled1, ref fIsDisabled1); }
			set { SetProperty<bool>(PIsDisabled1, ref fIsDisabled1, value); }
		}

		public static OiPropertyInfo<bool /*!*/> PIsDisabled2;
		private bool /*!*/ fIsDisabled2;
		/// <summary>Строка отсутствует в отчете, 2-й месяц</summary>
		public bool /*!*/ IsDisabled2 {
			get { return GetProperty<bool>(PIsDisabled2, ref fIsDisabled2); }
			set { SetProperty<bool>(PIsDisabled2, ref fIsDisabled2, value); }
		}

		public static OiPropertyInfo<bool /*!*/> PIsDisabled3;
		private bool /*!*/ fIsDisabled3;
		/// <summary>Строка отсутствует в отчете, 3-й месяц</summary>
		public bool /*!*/ IsDisabled3 {
			get { return GetProperty<bool>(PIsDisabled3, ref fIsDisabled3); }
			set { SetProperty<bool>(PIsDisabled3, ref fIsDisabled3, value); }
		}

		#endregion

		#region Конструктор статический

		/// <summary>
		/// Order matters here: every descriptor, including the past-period and all-year ones
		/// declared further down, must be assigned before SetCellRules and BuildDependencies run,
		/// because both read these static fields and would otherwise get null.
		/// </summary>
		static MainRec() {
			PCode = RegisterProperty(x => x.Code, "Код тарифа");
			PFees1 = RegisterProperty(x => x.Fees1, "Сумма выплат, 1-й месяц");
			PFees2 = RegisterProperty(x => x.Fees2, "Сумма выплат, 2-й месяц");
			PFees3 = RegisterProperty(x => x.Fees3, "Сумма выплат, 3-й месяц");
			PCivilFees1 = RegisterProperty(x => x.CivilFees1, "Сумма выплат, ГПХ, 1-й месяц");
			PCivilFees2 = RegisterProperty(x => x.CivilFees2, "Сумма выплат, ГПХ, 2-й месяц");
			PCivilFees3 = RegisterProperty(x => x.CivilFees3, "Сумма выплат, ГПХ, 3-й месяц");
			PBase1 = RegisterProperty(x => x.Base1, "База для исчисления ОПС, всего, 1-й месяц");
			PBase2 = RegisterProperty(x => x.Base2, "База для исчисления ОПС, всего, 2-й месяц");
			PBase3 = RegisterProperty(x => x.Base3, "База для исчисления ОПС, всего, 3-й месяц");
			PCivilBase1 = RegisterProperty(x => x.CivilBase1, "База для исчисления ОПС, ГПХ, 1-й месяц");
			PCivilBase2 = RegisterProperty(x => x.CivilBase2, "База для исчисления ОПС, ГПХ, 2-й месяц");
			PCivilBase3 = RegisterProperty(x => x.CivilBase3, "База для исчисления ОПС, ГПХ, 3-й месяц");
			PTax1 = RegisterProperty(x => x.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");
			PTax2 = RegisterProperty(x => x.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");
			PTax3 = RegisterProperty(x => x.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");
			PIsDisabled1 = RegisterProperty(x => x.IsDisabled1, "Строка отсутствует в отчете, 1-й месяц");
			PIsDisabled2 = RegisterProperty(x => x.IsDisabled2, "Строка отсутствует в отчете, 2-й месяц");
			PIsDisabled3 = RegisterProperty(x => x.IsDisabled3, "Строка отсутствует в отчете, 3-й месяц");

			// The past-period and all-year descriptors are registered together with the monthly
			// ones so that GetCellRules and BuildDependencies below can refer to them.
			PFeesPast = RegisterProperty(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");
			PCivilFeesPast = RegisterProperty(x => x.CivilFeesPast, "Сумма выплат, ГПХ, за прошлые периоды");
			PBasePast = RegisterProperty(x => x.BasePast, "База для исчисления ОПС, всего за прошлые периоды");
			PCivilBasePast = RegisterProperty(x => x.CivilBasePast, "в т.ч. по гражданско-правовым договорам, всего за прошлые периоды");
			PTaxPast = RegisterProperty(x => x.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");
			PAllYearFees = RegisterProperty(x => x.AllYearFees, "Сумма выплат, всего с начала года");
			PAllYearCivilFees = RegisterProperty(x => x.AllYearCivilFees, "Сумма выплат, ГПХ, с начала года");
			PAllYearBase = RegisterProperty(x => x.AllYearBase, "База для исчисления ОПС, всего с начала года");
			PAllYearCivilBase = RegisterProperty(x => x.AllYearCivilBase, "в т.ч. по гражданско-правовым договорам, всего с начала года");
			PAllYearTax = RegisterProperty(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");

			// Cell bindings go in first and dependencies second; both depend only on the
			// registrations above, not on each other.
			SetCellRules(GetCellRules());
			BuildDependencies();
		}

		#endregion

		#region Привязка полей к ячейкам (Cell)

		/// <summary>
		/// Builds the property-to-cell bindings: Code with Rule_String, the 15 monthly amounts and
		/// 5 past-period amounts with Rule_Decimal, and the 3 flags with Rule_Bool, 24 rules in
		/// all. The all-year totals get no rule because they have no backing field or setter.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules() {
			var res = new List<PropertyToCellRule>();

			res.Add(Rule_String(PCode, PfrKey.RsvMainCode));
			res.Add(Rule_Decimal(PFees1, PfrKey.RsvMainFees1));
			res.Add(Rule_Decimal(PFees2, PfrKey.RsvMainFees2));
			res.Add(Rule_Decimal(PFees3, PfrKey.RsvMainFees3));
			res.Add(Rule_Decimal(PCivilFees1, PfrKey.RsvMainCivilFees1));
			res.Add(Rule_Decimal(PCivilFees2, PfrKey.RsvMainCivilFees2));
			res.Add(Rule_Decimal(PCivilFees3, PfrKey.RsvMainCivilFees3));
			res.Add(Rule_Decimal(PBase1, PfrKey.RsvMainBase1));
			res.Add(Rule_Decimal(PBase2, PfrKey.RsvMainBase2));
			res.Add(Rule_Decimal(PBase3, PfrKey.RsvMainBase3));
			res.Add(Rule_Decimal(PCivilBase1, PfrKey.RsvMainCivilBase1));
			res.Add(Rule_Decimal(PCivilBase2, PfrKey.RsvMainCivilBase2));
			res.Add(Rule_Decimal(PCivilBase3, PfrKey.RsvMainCivilBase3));
			res.Add(Rule_Decimal(PTax1, PfrKey.RsvMainTax1));
			res.Add(Rule_Decimal(PTax2, PfrKey.RsvMainTax2));
			res.Add(Rule_Decimal(PTax3, PfrKey.RsvMainTax3));
			res.Add(Rule_Bool(PIsDisabled1, PfrKey.RsvMainIsDisabled1));
			res.Add(Rule_Bool(PIsDisabled2, PfrKey.RsvMainIsDisabled2));
			res.Add(Rule_Bool(PIsDisabled3, PfrKey.RsvMainIsDisabled3));

			// Past-period amounts are bound to cells just like the monthly ones, so they are read
			// and written with the row even though AddToHasher leaves them out.
			res.Add(Rule_Decimal(PFeesPast, PfrKey.RsvMainFeesPast));
			res.Add(Rule_Decimal(PCivilFeesPast, PfrKey.RsvMainCivilFeesPast));
			res.Add(Rule_Decimal(PBasePast, PfrKey.RsvMainBasePast));
			res.Add(Rule_Decimal(PCivilBasePast, PfrKey.RsvMainCivilBasePast));
			res.Add(Rule_Decimal(PTaxPast, PfrKey.RsvMainTaxPast));

			return res;
		}

		#endregion

		#region Поиск корневой записи

		/// <summary>
		/// Walks two levels up, from this record to its Parent and then that one's Parent. Returns
		/// null when the record has no parent, and also when the grandparent is null. If the
		/// grandparent is not a RootRec, the cast throws InvalidCastException.
		/// </summary>
		public RootRec GetRootRec() {
			if (Parent != null) {
				return (RootRec)(object)Parent.Parent;
			}
			return null;
		}

		/// <summary>
		/// Falls back to DateTime.Today when GetRootRec returns null, so a record that is not yet
		/// attached still yields a date. In that case the value can change from one call to the
		/// next across midnight.
		/// </summary>
		public DateTime ReportBegDate {
			get {
				RootRec root = GetRootRec();
				return root != null ? root.ReportBegDate : DateTime.Today;
			}
		}

		#endregion

		/// <summary>
		/// Copies every backing field from aSrc after the base copy, writing the fields directly,
		/// so SetProperty is not called for any of them. The all-year totals are not copied because
		/// they are computed on read. A new stored property needs a line here, or copies will
		/// silently keep the old value.
		/// </summary>
		public override void AssignFrom(MainRec aSrc) {
			base.AssignFrom(aSrc);
			fCode = aSrc.fCode;
			fFees1 = aSrc.fFees1;
			fFees2 = aSrc.fFees2;
			fFees3 = aSrc.fFees3;
			fCivilFees1 = aSrc.fCivilFees1;
			fCivilFees2 = aSrc.fCivilFees2;
			fCivilFees3 = aSrc.fCivilFees3;
			fBase1 = aSrc.fBase1;
			fBase2 = aSrc.fBase2;
			fBase3 = aSrc.fBase3;
			fCivilBase1 = aSrc.fCivilBase1;
			fCivilBase2 = aSrc.fCivilBase2;
			fCivilBase3 = aSrc.fCivilBase3;
			fTax1 = aSrc.fTax1;
			fTax2 = aSrc.fTax2;
			fTax3 = aSrc.fTax3;
			fIsDisabled1 = aSrc.fIsDisabled1;
			fIsDisabled2 = aSrc.fIsDisabled2;
			fIsDisabled3 = aSrc.fIsDisabled3;
			fFeesPast = aSrc.fFeesPast;
			fCivilFeesPast = aSrc.fCivilFeesPast;
			fBasePast = aSrc.fBasePast;
			fCivilBasePast = aSrc.fCivilBasePast;
			fTaxPast = aSrc.fTaxPast;
		}

		#region Зависимости (Dependencies)

		/// <summary>
		/// Pairs each all-year total with every stored property its getter reads: the three monthly
		/// values of that kind, the matching past-period value and all three flags, which decide
		/// whether a month counts. A new input added to one of the AllYear getters needs a matching
		/// registration here.
		/// </summary>
		protected static void BuildDependencies() {
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PIsDisabled1);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PIsDisabled2);
			RegisterDependency_OnChangeMasterProperty(PAllYearFees, PIsDisabled3);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFees1);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFees2);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFees3);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFeesPast);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PIsDisabled1);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PIsDisabled2);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PIsDisabled3);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase1);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase2);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase3);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBasePast);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PIsDisabled1);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PIsDisabled2);
			RegisterDependency_OnChangeMasterProperty(PAllYearBase, PIsDisabled3);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase1);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase2);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase3);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBasePast);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PIsDisabled1);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PIsDisabled2);
			RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PIsDisabled3);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PIsDisabled1);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PIsDisabled2);
			RegisterDependency_OnChangeMasterProperty(PAllYearTax, PIsDisabled3);
		}

		#endregion

		#region Доп. поля

		public static OiPropertyInfo<decimal /*!*/> PFeesPast;
		private decimal /*!*/ fFeesPast;
		/// <summary>Сумма выплат, всего за прошлые периоды</summary>
		public decimal /*!*/ FeesPast {
			get { return GetProperty<decimal>(PFeesPast, ref fFeesPast); }
			set { SetProperty<decimal>(PFeesPast, ref fFeesPast, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilFeesPast;
		private decimal /*!*/ fCivilFeesPast;
		/// <summary>Сумма выплат, ГПХ, за прошлые периоды</summary>
		public decimal /*!*/ CivilFeesPast {
			get { return GetProperty<decimal>(PCivilFeesPast, ref fCivilFeesPast); }
			set { SetProperty<decimal>(PCivilFeesPast, ref fCivilFeesPast, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PBasePast;
		private decimal /*!*/ fBasePast;
		/// <summary>База для исчисления ОПС, всего за прошлые периоды</summary>
		public decimal /*!*/ BasePast {
			get { return GetProperty<decimal>(PBasePast, ref fBasePast); }
			set { SetProperty<decimal>(PBasePast, ref fBasePast, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PCivilBasePast;
		private decimal /*!*/ fCivilBasePast;
		/// <summary>в т.ч. по гражданско-правовым договорам, всего за прошлые периоды</summary>
		public decimal /*!*/ CivilBasePast {
			get { return GetProperty<decimal>(PCivilBasePast, ref fCivilBasePast); }
			set { SetProperty<decimal>(PCivilBasePast, ref fCivilBasePast, value); }
		}

		public static OiPropertyInfo<decimal /*!*/> PTaxPast;
		private decimal /*!*/ fTaxPast;
		/// <summary>Сумма исчисленных страховых взносов, всего за прошлые периоды</summary>
		public decimal /*!*/ TaxPast {
			get { return GetProperty<decimal>(PTaxPast, ref fTaxPast); }
			set { SetProperty<decimal>(PTaxPast, ref fTaxPast, value); }
		}

		/// <summary>
		/// Descriptors for the five computed totals. They have no backing field, and they are
		/// registered only so that dependencies can name them.
		/// </summary>
		public static OiPropertyInfo<decimal /*!*/> PAllYearFees;
		public static OiPropertyInfo<decimal /*!*/> PAllYearCivilFees;
		public static OiPropertyInfo<decimal /*!*/> PAllYearBase;
		public static OiPropertyInfo<decimal /*!*/> PAllYearCivilBase;
		public static OiPropertyInfo<decimal /*!*/> PAllYearTax;

		/// <summary>
		/// Sums the three effective months and the past-period value. Example: Fees1=100, Fees2=200
		/// with IsDisabled2 set, Fees3=50 and FeesPast=1000 give 100+0+50+1000=1150.
		/// </summary>
		public decimal AllYearFees { get { return EfFees1 + EfFees2 + EfFees3 + FeesPast; } }
		public decimal AllYearCivilFees { get { return EfCivilFees1 + EfCivilFees2 + EfCivilFees3 + CivilFeesPast; } }
		public decimal AllYearBase { get { return EfBase1 + EfBase2 + EfBase3 + BasePast; } }
		public decimal AllYearCivilBase { get { return EfCivilBase1 + EfCivilBase2 + EfCivilBase3 + CivilBasePast; } }
		public decimal AllYearTax { get { return EfTax1 + EfTax2 + EfTax3 + TaxPast; } }

		/// <summary>
		/// Maps a month number 1 to 3 onto the numbered property. Any other number returns 0 rather
		/// than throwing, so GetFees(4) is 0.
		/// </summary>
		public decimal GetFees(int aMonth) {
			switch (aMonth) {
				case 1: return Fees1;
				case 2: return Fees2;
				case 3: return Fees3;
				default: return 0;
			}
		}

		/// <summary>
		/// Months outside 1 to 3 are ignored silently, so SetFees(0, 500) changes nothing.
		/// </summary>
		public void SetFees(int aMonth, decimal aValue) {
			switch (aMonth) {
				case 1: Fees1 = aValue; break;
				case 2: Fees2 = aValue; break;
				case 3: Fees3 = aValue; break;
			}
		}

		public decimal GetCivilFees(int aMonth) {
			switch (aMonth) {
				case 1: return CivilFees1;
				case 2: return CivilFees2;
				case 3: return CivilFees3;
				default: return 0;
			}
		}

		public void SetCivilFees(int aMonth, decimal aValue) {
			switch (aMonth) {
				case 1: CivilFees1 = aValue; break;
				case 2: CivilFees2 = aValue; break;
				case 3: CivilFees3 = aValue; break;
			}
		}

		public decimal GetBase(int aMonth) {
			switch (aMonth) {
				case 1: return Base1;
				case 2: return Base2;
				case 3: return Base3;
				default: return 0;
			}
		}

		public void SetBase(int aMonth, decimal aValue) {
			switch (aMonth) {
				case 1: Base1 = aValue; break;
				case 2: Base2 = aValue; break;
				case 3: Base3 = aValue; break;
			}
		}

		public decimal GetCivilBase(int aMonth) {
			switch (aMonth) {
				case 1: return CivilBase1;
				case 2: return CivilBase2;
				case 3: return CivilBase3;
				default: return 0;
			}
		}

		public void SetCivilBase(int aMonth, decimal aValue) {
			switch (aMonth) {
				case 1: CivilBase1 = aValue; break;
				case 2: CivilBase2 = aValue; break;
				case 3: CivilBase3 = aValue; break;
			}
		}

		public decimal GetTax(int aMonth) {
			switch (aMonth) {
				case 1: return Tax1;
				case 2: return Tax2;
				case 3: return Tax3;
				default: return 0;
			}
		}

		public void SetTax(int aMonth, decimal aValue) {
			switch (aMonth) {
				case 1: Tax1 = aValue; break;
				case 2: Tax2 = aValue; break;
				case 3: Tax3 = aValue; break;
			}
		}

		/// <summary>
		/// An out-of-range month reads as not disabled, returning false.
		/// </summary>
		public bool GetIsDisabled(int aMonth) {
			switch (aMonth) {
				case 1: return IsDisabled1;
				case 2: return IsDisabled2;
				case 3: return IsDisabled3;
				default: return false;
			}
		}

		public void SetIsDisabled(int aMonth, bool aValue) {
			switch (aMonth) {
				case 1: IsDisabled1 = aValue; break;
				case 2: IsDisabled2 = aValue; break;
				case 3: IsDisabled3 = aValue; break;
			}
		}

		/// <summary>
		/// A month counts as empty when it is disabled, whatever its stored amounts, or when all
		/// five amounts are exactly zero. Example: Fees2=0, CivilFees2=0, Base2=0, CivilBase2=0,
		/// Tax2=0.01 with the flag clear gives false. An out-of-range month returns true.
		/// </summary>
		public bool IsMonthContainsOnlyZeroSums(int aMonth) {
			switch (aMonth) {
				case 1: return IsDisabled1 || (Fees1 == 0 && CivilFees1 == 0 && Base1 == 0 && CivilBase1 == 0 && Tax1 == 0);
				case 2: return IsDisabled2 || (Fees2 == 0 && CivilFees2 == 0 && Base2 == 0 && CivilBase2 == 0 && Tax2 == 0);
				case 3: return IsDisabled3 || (Fees3 == 0 && CivilFees3 == 0 && Base3 == 0 && CivilBase3 == 0 && Tax3 == 0);
				default: return true;
			}
		}

		/// <summary>
		/// Effective values: the stored amount, or 0 when that month's flag is set. The stored
		/// amount is kept, so clearing the flag brings it back.
		/// </summary>
		public decimal EfFees1 { get { return IsDisabled1 ? 0 : Fees1; } }
		public decimal EfFees2 { get { return IsDisabled2 ? 0 : Fees2; } }
		public decimal EfFees3 { get { return IsDisabled3 ? 0 : Fees3; } }
		public decimal EfCivilFees1 { get { return IsDisabled1 ? 0 : CivilFees1; } }
		public decimal EfCivilFees2 { get { return IsDisabled2 ? 0 : CivilFees2; } }
		public decimal EfCivilFees3 { get { return IsDisabled3 ? 0 : CivilFees3; } }
		public decimal EfBase1 { get { return IsDisabled1 ? 0 : Base1; } }
		public decimal EfBase2 { get { return IsDisabled2 ? 0 : Base2; } }
		public decimal EfBase3 { get { return IsDisabled3 ? 0 : Base3; } }
		public decimal EfCivilBase1 { get { return IsDisabled1 ? 0 : CivilBase1; } }
		public decimal EfCivilBase2 { get { return IsDisabled2 ? 0 : CivilBase2; } }
		public decimal EfCivilBase3 { get { return IsDisabled3 ? 0 : CivilBase3; } }
		public decimal EfTax1 { get { return IsDisabled1 ? 0 : Tax1; } }
		public decimal EfTax2 { get { return IsDisabled2 ? 0 : Tax2; } }
		public decimal EfTax3 { get { return IsDisabled3 ? 0 : Tax3; } }

		/// <summary>
		/// Inverse views of the disabled flags. The setter goes through the IsDisabled property, so
		/// the change passes through SetProperty like a direct write.
		/// </summary>
		public bool IsEnabled1 { get { return !IsDisabled1; } set { IsDisabled1 = !value; } }
		public bool IsEnabled2 { get { return !IsDisabled2; } set { IsDisabled2 = !value; } }
		public bool IsEnabled3 { get { return !IsDisabled3; } set { IsDisabled3 = !value; } }

		/// <summary>
		/// Month-indexed form of the Ef properties, with the same flag test written inline. An
		/// out-of-range month returns 0.
		/// </summary>
		public decimal GetEfFees(int aMonth) {
			switch (aMonth) {
				case 1: return IsDisabled1 ? 0 : Fees1;
				case 2: return IsDisabled2 ? 0 : Fees2;
				case 3: return IsDisabled3 ? 0 : Fees3;
				default: return 0;
			}
		}

		public decimal GetEfCivilFees(int aMonth) {
			switch (aMonth) {
				case 1: return IsDisabled1 ? 0 : CivilFees1;
				case 2: return IsDisabled2 ? 0 : CivilFees2;
				case 3: return IsDisabled3 ? 0 : CivilFees3;
				default: return 0;
			}
		}

		public decimal GetEfBase(int aMonth) {
			switch (aMonth) {
				case 1: return IsDisabled1 ? 0 : Base1;
				case 2: return IsDisabled2 ? 0 : Base2;
				case 3: return IsDisabled3 ? 0 : Base3;
				default: return 0;
			}
		}

		public decimal GetEfCivilBase(int aMonth) {
			switch (aMonth) {
				case 1: return IsDisabled1 ? 0 : CivilBase1;
				case 2: return IsDisabled2 ? 0 : CivilBase2;
				case 3: return IsDisabled3 ? 0 : CivilBase3;
				default: return 0;
			}
		}

		public decimal GetEfTax(int aMonth) {
			switch (aMonth) {
				case 1: return IsDisabled1 ? 0 : Tax1;
				case 2: return IsDisabled2 ? 0 : Tax2;
				case 3: return IsDisabled3 ? 0 : Tax3;
				default: return 0;
			}
		}

		/// <summary>Пересчитать значения исчисленных страховых взносов</summary>
		public void RecalcTax(int aYear) {
			// Defaults used when GetMainTariff returns null: the rates are then 0 and 1, and the
			// calculation still runs with them.
			decimal lowRate = 0;
			decimal finalOpsRate = 1;
			PfrRatesDicts.MainTariffInfo tariff = PfrRatesDicts.GetMainTariff(Code, aYear);
			if (tariff != null) {
				lowRate = tariff.LowRate;
				finalOpsRate = tariff.FinalOpsRate;
			}
			decimal mTax1, mTax2, mTax3, mYtdTax;
			// Disabled months reach the helper as a base of zero through the Ef properties, while
			// BasePast is passed as stored.
			PfrUtils.CalculateMonthChargesTwoply(EfBase1, EfBase2, EfBase3, BasePast, lowRate, finalOpsRate, out mTax1, out mTax2, out mTax3, out mYtdTax);
			// A disabled month's Tax is written as 0 whatever the helper returned for it, so its
			// stored Tax matches its effective Tax afterwards.
			Tax1 = IsDisabled1 ? 0 : mTax1;
			Tax2 = IsDisabled2 ? 0 : mTax2;
			Tax3 = IsDisabled3 ? 0 : mTax3;
			// TaxPast is replaced by the helper's fourth output, so any value entered for it
			// before this call is lost.
			TaxPast = mYtdTax;
		}

		/// <summary>
		/// Zeroes all five stored amounts of each disabled month, so afterwards each stored monthly
		/// amount equals its Ef counterpart. The flags themselves and the past-period amounts are
		/// left unchanged. Each assignment goes through the property setters.
		/// </summary>
		internal void NormalizeBeforeWriting() {
			if (IsDisabled1) {
				Fees1 = 0;
				CivilFees1 = 0;
				Base1 = 0;
				CivilBase1 = 0;
				Tax1 = 0;
			}
			if (IsDisabled2) {
				Fees2 = 0;
				CivilFees2 = 0;
				Base2 = 0;
				CivilBase2 = 0;
				Tax2 = 0;
			}
			if (IsDisabled3) {
				Fees3 = 0;
				CivilFees3 = 0;
				Base3 = 0;
				CivilBase3 = 0;
				Tax3 = 0;
			}
		}

		#endregion

		#region IFieldsHasheable Members

		/// <summary>
		/// Feeds the hasher Code, then the 15 monthly amounts and the 3 flags, in a fixed order: 19
		/// values. Past-period amounts and all-year totals are not added, so a change only to
		/// FeesPast leaves this input unchanged. Reordering or adding lines changes every resulting
		/// hash.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
			aHasher.Add(Code);
			aHasher.Add(Fees1);
			aHasher.Add(Fees2);
			aHasher.Add(Fees3);
			aHasher.Add(CivilFees1);
			aHasher.Add(CivilFees2);
			aHasher.Add(CivilFees3);
			aHasher.Add(Base1);
			aHasher.Add(Base2);
			aHasher.Add(Base3);
			aHasher.Add(CivilBase1);
			aHasher.Add(CivilBase2);
			aHasher.Add(CivilBase3);
			aHasher.Add(Tax1);
			aHasher.Add(Tax2);
			aHasher.Add(Tax3);
			// Flags are hashed as stored. A disabled month whose amounts have not yet been cleared
			// by NormalizeBeforeWriting therefore hashes differently from the same month after
			// normalization.
			aHasher.Add(IsDisabled1);
			aHasher.Add(IsDisabled2);
			aHasher.Add(IsDisabled3);
		}

		#endregion
	}
}
