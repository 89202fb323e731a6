/*
 * Defines a child record of preferential-service details with eighteen bindable properties. Each
 * property has a private backing field and a static descriptor made by RegisterProperty. The
 * static constructor hands GetCellRules to SetCellRules, which ties every descriptor to its own
 * PfrKey cell through a string, int or decimal rule. AssignFrom copies all eighteen backing fields
 * from another instance, and AddToHasher feeds all eighteen values to a FieldsHasher in one fixed
 * order. GetStageTimingEnablement works out which stage time-unit fields can be edited from
 * StageCond and SpecCond. A new property must be added in all four places to be stored, copied and
 * hashed.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
	/// <summary>
	/// Passes itself as the type argument to SDChildRecord, so the inherited RegisterProperty
	/// lambdas and the AssignFrom override work with LhotaRec directly. AddToHasher is implemented
	/// explicitly, so it can only be called through an IFieldsHasheable reference.
	/// </summary>
	class LhotaRec : SDChildRecord<LhotaRec>, IFieldsHasheable
	{
		static LhotaRec()
		{
			// Static field initializers run before this body, so every P* descriptor already
			// exists when GetCellRules builds rules from it. The rules are set once for the type,
			// not once per instance.
			SetCellRules(GetCellRules());
		}

		#region Свойства Территориальные условия

		/// <summary>
		/// Every property below follows one pattern: a private backing field, a public static
		/// descriptor that names the property through an expression and gives a Russian display
		/// caption, and accessors that pass both to the base class.
		/// </summary>
		string fTerrCond;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<String> PTerrCond = 
				RegisterProperty(x => x.TerrCond, "Территориальные условия");
		/// <summary> Территориальные условия </summary>
		public String TerrCond
		{ 
			// The backing field is passed by ref, so the base GetProperty and SetProperty work on
			// this instance's own storage through the shared static descriptor.
			get { return GetProperty(PTerrCond, ref fTerrCond); }
			set { SetProperty(PTerrCond, ref fTerrCond, value);}
		}

		#endregion

		#region Свойства Особые условия труда

		string fSpecCond;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<String> PSpecCond =
				RegisterProperty(x => x.SpecCond, "Особые условия труда");
		/// <summary> Особые условия труда </summary>
		public String SpecCond
		{
			get { return GetProperty(PSpecCond, ref fSpecCond); }
			set { SetProperty(PSpecCond, ref fSpecCond, value); }
		}

		#endregion

		#region Свойства Доля ставки (территориальных условий)

		/// <summary>
		/// This share is nullable, so a missing value stays null rather than becoming zero; its
		/// cell rule is marked Nullable to match.
		/// </summary>
		decimal? fTerrFactor;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<decimal?> PTerrFactor =
				RegisterProperty(x => x.TerrFactor, "Доля ставки (территориальных условий)");
		/// <summary> Доля ставки (территориальных условий) </summary>
		public decimal? TerrFactor
		{
			get { return GetProperty(PTerrFactor, ref fTerrFactor); }
			set { SetProperty(PTerrFactor, ref fTerrFactor, value); }
		}

		#endregion

		#region Свойства Позиция в списке

		string fListPos;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<String> PListPos =
				RegisterProperty(x => x.ListPos, "Позиция в списке");
		/// <summary> Позиция в списке </summary>
		public String ListPos
		{
			get { return GetProperty(PListPos, ref fListPos); }
			set { SetProperty(PListPos, ref fListPos, value); }
		}

		#endregion

		#region Свойства Исчисление льготного стажа

		#region Исчисление льготного стажа, основание

		string fStageCond;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<String> PStageCond =
				RegisterProperty(x => x.StageCond, "Исчисление стажа, основание");
		/// <summary> Исчисление льготного стажа, основание </summary>
		public String StageCond
		{
			get { return GetProperty(PStageCond, ref fStageCond); }
			set { SetProperty(PStageCond, ref fStageCond, value); }
		}

		#endregion

		#region Исчисление льготного стажа, дополнительные сведения

		string fStageAdd;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<String> PStageAdd =
				RegisterProperty(x => x.StageAdd, "Исчисление стажа, дополнительные сведения");
		/// <summary> Исчисление льготного стажа, дополнительные сведения </summary>
		public String StageAdd
		{
			get { return GetProperty(PStageAdd, ref fStageAdd); }
			set { SetProperty(PStageAdd, ref fStageAdd, value); }
		}

		#endregion

		#region Исчисление льготного стажа, месяцев

		/// <summary>
		/// The stage interval is split into four nullable parts, and GetStageTimingEnablement
		/// decides which of them can be edited.
		/// </summary>
		int? fStageMonths;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PStageMonths =
				RegisterProperty(x => x.StageMonths, "Исчисление стажа, месяцев");
		/// <summary> Исчисление льготного стажа, месяцев </summary>
		public int? StageMonths
		{
			get { return GetProperty(PStageMonths, ref fStageMonths); }
			set { SetProperty(PStageMonths, ref fStageMonths, value); }
		}

		#endregion

		#region Исчисление льготного стажа, дней

		int? fStageDays;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PStageDays =
				RegisterProperty(x => x.StageDays, "Исчисление стажа, дней");
		/// <summary> Исчисление льготного стажа, дней </summary>
		public int? StageDays
		{
			get { return GetProperty(PStageDays, ref fStageDays); }
			set { SetProperty(PStageDays, ref fStageDays, value); }
		}

		#endregion

		#region Исчисление льготного стажа, часов

		int? fStageHours;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PStageHours =
				RegisterProperty(x => x.StageHours, "Исчисление стажа, часов");
		/// <summary> Исчисление льготного стажа, часов </summary>
		public int? StageHours
		{
			get { return GetProperty(PStageHours, ref fStageHours); }
			set { SetProperty(PStageHours, ref fStageHours, value); }
		}

		#endregion

		#region Исчисление льготного стажа, минут

		int? fStageMins;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PStageMins =
				RegisterProperty(x => x.StageMins, "Исчисление стажа, минут");
		/// <summary> Исчисление льготного стажа, минут </summary>
		public int? StageMins
		{
			get { return GetProperty(PStageMins, ref fStageMins); }
			set { SetProperty(PStageMins, ref fStageMins, value); }
		}

		#endregion

		#endregion

		#region Свойства Досрочная пенсия

		#region Досрочная пенсия, основание

		string fEarlyCond;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<String> PEarlyCond =
				RegisterProperty(x => x.EarlyCond, "Досрочная пенсия, основание");
		/// <summary> Досрочная пенсия, основание </summary>
		public String EarlyCond
		{
			get { return GetProperty(PEarlyCond, ref fEarlyCond); }
			set { SetProperty(PEarlyCond, ref fEarlyCond, value); }
		}

		#endregion

		#region Досрочная пенсия, месяцев

		int? fEarlyMonths;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PEarlyMonths =
				RegisterProperty(x => x.EarlyMonths, "Досрочная пенсия, месяцев");
		/// <summary> Досрочная пенсия, месяцев </summary>
		public int? EarlyMonths
		{
			get { return GetProperty(PEarlyMonths, ref fEarlyMonths); }
			set { SetProperty(PEarlyMonths, ref fEarlyMonths, value); }
		}

		#endregion

		#region Досрочная пенсия, дней

		int? fEarlyDays;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PEarlyDays =
				RegisterProperty(x => x.EarlyDays, "Досрочная пенсия, дней");
		/// <summary> Досрочная пенсия, дней </summary>
		public int? EarlyDays
		{
			get { return GetProperty(PEarlyDays, ref fEarlyDays); }
			set { SetProperty(PEarlyDays, ref fEarlyDays, value); }
		}

		#endregion

		#region Досрочная пенсия, часов

		int? fEarlyHours;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PEarlyHours =
				RegisterProperty(x => x.EarlyHours, "Досрочная пенсия, часов");
		/// <summary> Досрочная пенсия, часов </summary>
		public int? EarlyHours
		{
			get { return GetProperty(PEarlyHours, ref fEarlyHours); }
			set { SetProperty(PEarlyHours, ref fEarlyHours, value); }
		}

		#endregion

		#region Досрочная пенсия, минут

		int? fEarlyMins;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PEarlyMins =
				RegisterProperty(x => x.EarlyMins, "Досрочная пенсия, минут");
		/// <summary> Досрочная пенсия, минут </summary>
		public int? EarlyMins
		{
			get { return GetProperty(PEarlyMins, ref fEarlyMins); }
			set { SetProperty(PEarlyMins, ref fEarlyMins, value); }
		}

		#endregion

		#region Досрочная пенсия, доля ставки

		decimal? fEarlyRate;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<decimal?> PEarlyRate =
				RegisterProperty(x => x.EarlyRate, "Досрочная пенсия, доля ставки");
		/// <summary> Досрочная пенсия, доля ставки </summary>
		public decimal? EarlyRate
		{
			get { return GetProperty(PEarlyRate, ref fEarlyRate); }
			set { SetProperty(PEarlyRate, ref fEarlyRate, value); }
		}

		#endregion

		#region Досрочная пенсия, прыжков

		/// <summary>
		/// These are counts rather than time units, but they are also nullable and are stored with
		/// a Nullable int rule.
		/// </summary>
		int? fEarlyJumps;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PEarlyJumps =
				RegisterProperty(x => x.EarlyJumps, "Досрочная пенсия, прыжков");
		/// <summary> Досрочная пенсия, прыжков </summary>
		public int? EarlyJumps
		{
			get { return GetProperty(PEarlyJumps, ref fEarlyJumps); }
			set { SetProperty(PEarlyJumps, ref fEarlyJumps, value); }
		}

		#endregion

		#region Досрочная пенсия, подъемов/спусков

		int? fEarlyDescents;
		public static SDCore.OiBindableRecord<LhotaRec>.OiPropertyInfo<int?> PEarlyDescents =
				RegisterProperty(x => x.EarlyDescents, "Досрочная пенсия, подъемов/спусков");
		/// <summary> Досрочная пенсия, подъемов/спусков </summary>
		public int? EarlyDescents
		{
			get { return GetProperty(PEarlyDescents, ref fEarlyDescents); }
			set { SetProperty(PEarlyDescents, ref fEarlyDescents, value); }
		}

		#endregion

		#endregion

		#region SDRUtils members

		#region Что сохраняем в ячейку

		/// <summary>
		/// Maps each descriptor to exactly one PfrKey cell, and the rule helper chosen sets the
		/// value type. Every int and decimal property carries CellRuleOptions.Nullable, while the
		/// six string properties have no option. Within this type, only the static constructor
		/// reads this list.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_String(PTerrCond, PfrKey.SzvStageLhTerrCond),
				Rule_String(PSpecCond, PfrKey.SzvStageLhSpecCond),
				Rule_Decimal(PTerrFactor, PfrKey.SzvStageLhTerrFactor, CellRuleOptions.Nullable),
				Rule_String(PListPos, PfrKey.SzvStageLhListPos),
				Rule_String(PStageCond, PfrKey.SzvStageLhStageCond),
				Rule_String(PStageAdd, PfrKey.SzvStageLhStageAdd),
				Rule_Int(PStageMonths, PfrKey.SzvStageLhStageMonths, CellRuleOptions.Nullable),
				Rule_Int(PStageDays, PfrKey.SzvStageLhStageDays, CellRuleOptions.Nullable),
				Rule_Int(PStageHours, PfrKey.SzvStageLhStageHours, CellRuleOptions.Nullable),
				Rule_Int(PStageMins, PfrKey.SzvStageLhStageMins, CellRuleOptions.Nullable),
				Rule_String(PEarlyCond, PfrKey.SzvStageLhEarlyCond),
				Rule_Int(PEarlyMonths, PfrKey.SzvStageLhEarlyMonths, CellRuleOptions.Nullable),
				Rule_Int(PEarlyDays, PfrKey.SzvStageLhEarlyDays, CellRuleOptions.Nullable),
				Rule_Int(PEarlyHours, PfrKey.SzvStageLhEarlyHours, CellRuleOptions.Nullable),
				Rule_Int(PEarlyMins, PfrKey.SzvStageLhEarlyMins, CellRuleOptions.Nullable),
				Rule_Decimal(PEarlyRate, PfrKey.SzvStageLhEarlyRate, CellRuleOptions.Nullable),
				Rule_Int(PEarlyJumps, PfrKey.SzvStageLhEarlyJumps, CellRuleOptions.Nullable),
				Rule_Int(PEarlyDescents, PfrKey.SzvStageLhEarlyDescents, CellRuleOptions.Nullable)
			};
		}


		#endregion

		#region Заполнение записи из существующего объекта

		/// <summary>
		/// Copies the backing fields directly instead of going through the setters, so SetProperty
		/// is not called for these eighteen values. base.AssignFrom runs first and handles the
		/// inherited state, and aSrc must not be null.
		/// </summary>
		public override void AssignFrom(LhotaRec /*!*/ aSrc)
		{
			base.AssignFrom(aSrc);
			this.fTerrCond = aSrc.fTerrCond;
			this.fSpecCond = aSrc.fSpecCond;
			this.fTerrFactor = aSrc.fTerrFactor;
			this.fListPos = aSrc.fListPos;
			this.fStageCond = aSrc.fStageCond;
			this.fStageAdd = aSrc.fStageAdd;
			this.fStageMonths = aSrc.fStageMonths;
			this.fStageDays = aSrc.fStageDays;
			this.fStageHours = aSrc.fStageHours;
			this.fStageMins = aSrc.fStageMins;
			this.fEarlyCond = aSrc.fEarlyCond;
			this.fEarlyMonths = aSrc.fEarlyMonths;
			this.fEarlyDays = aSrc.fEarlyDays;
			this.fEarlyHours = aSrc.fEarlyHours;
			this.fEarlyMins = aSrc.fEarlyMins;
			this.fEarlyRate = aSrc.fEarlyRate;
			this.fEarlyJumps = aSrc.fEarlyJumps;
			this.fEarlyDescents = aSrc.fEarlyDescents;
		}

		#endregion

		#endregion

		#region IFieldsHasheable members

		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			// Unlike AssignFrom, this reads through the public getters. It adds the values in the
			// same order as the cell rules, so keep that sequence intact when editing, because the
			// hasher receives the values one after another.
			aHasher.Add(this.TerrCond);
			aHasher.Add(this.SpecCond);
			aHasher.Add(this.TerrFactor);
			aHasher.Add(this.ListPos);
			aHasher.Add(this.StageCond);
			aHasher.Add(this.StageAdd);
			aHasher.Add(this.StageMonths);
			aHasher.Add(this.StageDays);
			aHasher.Add(this.StageHours);
			aHasher.Add(this.StageMins);
			aHasher.Add(this.EarlyCond);
			aHasher.Add(this.EarlyMonths);
			aHasher.Add(this.EarlyDays);
			aHasher.Add(this.EarlyHours);
			aHasher.Add(this.EarlyMins);
			aHasher.Add(this.EarlyRate);
			aHasher.Add(this.EarlyJumps);
			aHasher.Add(this.EarlyDescents);
		}

		#endregion

		/// <summary>
		/// Holds the result of GetStageTimingEnablement: one flag per stage time unit, true when
		/// that field can be edited.
		/// </summary>
		public struct TStageTimingEnablement
		{
			public bool IsMonths, IsDays, IsHours, IsMins;
		}

		/// <summary> Метод определяет редактируемость полей с интервалом стажа </summary>
		public TStageTimingEnablement GetStageTimingEnablement()
		{
			// A new struct starts with all four flags false, so any path that sets nothing leaves
			// every time field locked.
			var res = new TStageTimingEnablement();

			// Если код условия исчисления стажа равен "СЕЗОН", но не указана профессия (SPEC_COND, 602) - года, месяцы, дни становятся недоступными
			if (!(StageCond == "СЕЗОН" && SpecCond.IsNullOrEmpty()))
			{
				// Если код условия исчисления стажа равен "ВОДОЛАЗ" - лет, месяцев, дней становятся недоступными для редактирования (286896.59)
				if (StageCond == "ВОДОЛАЗ")
				{
					// Worked case: StageCond "ВОДОЛАЗ" with any SpecCond enables hours and minutes
					// and leaves months and days false.
					res.IsHours = true;
					res.IsMins = true;
				}
				// Для прочих случаев (В том числе и с указанием кода спец. условий - 602) - часы, минуты становятся недоступными для редактирования (286897.31)
				else if(StageCond.NotNullOrEmpty() && StageCond != "ВОДОЛАЗ" || SpecCond.NotNullOrEmpty())
				{
					// && binds tighter than ||, so this test means (StageCond is set and is not
					// "ВОДОЛАЗ") or SpecCond is set. For example, StageCond "СЕЗОН" with SpecCond
					// filled reaches this branch and enables months and days, and so does an empty
					// StageCond with SpecCond filled.
					res.IsMonths = true;
					res.IsDays = true;
				}
			}
			// When both codes are empty, or StageCond is "СЕЗОН" with no SpecCond, no branch runs
			// and all four flags stay false.
			return res;
		}
	}
}
