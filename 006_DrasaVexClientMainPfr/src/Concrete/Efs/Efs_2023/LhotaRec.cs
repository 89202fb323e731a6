/*
 * Holds one record of special working conditions as string, decimal and integer values, each
 * registered as a property descriptor and mapped to a report cell key through rules installed once
 * in the static constructor. Property reads and writes go through the base class's GetProperty and
 * SetProperty, while AssignFrom copies the backing fields directly. AddToHasher feeds every value
 * to a FieldsHasher in declaration order. GetStageTimingEnablement derives from StageCond and
 * SpecCond which duration units of the length-of-service section apply: months and days, or hours
 * and minutes.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.PrintDoc;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023 {
	///<summary>Запись об особых условиях труда</summary>
	internal class LhotaRec : SDChildRecord<LhotaRec>, IFieldsHasheable {
		/// <summary>Территориальные условия</summary>
		private string fTerrCond;
		/// <summary>
		/// Each property pairs a private backing field with a static descriptor registered from a
		/// lambda and a caption. Adding a property takes a field, a descriptor, a rule in
		/// GetCellRules, a line in AssignFrom and a line in AddToHasher, because each of these
		/// lists the properties by hand.
		/// </summary>
		public static OiPropertyInfo<string> PTerrCond= RegisterProperty(x=>x.TerrCond, "Территориальные условия");
		/// <summary>Территориальные условия</summary>
		public string TerrCond { 
			// The getter passes the descriptor and the backing field by ref to the base
			// GetProperty, and the setter does the same with SetProperty; every property below
			// follows this pattern.
			get { return GetProperty(PTerrCond, ref fTerrCond); }
			set { SetProperty(PTerrCond, ref fTerrCond, value); }
		}

		/// <summary>Особые условия труда</summary>
		private string fSpecCond;
		public static OiPropertyInfo<string> PSpecCond= RegisterProperty(x=>x.SpecCond, "Особые условия труда");
		/// <summary>Особые условия труда</summary>
		public string SpecCond { 
			get { return GetProperty(PSpecCond, ref fSpecCond); }
			set { SetProperty(PSpecCond, ref fSpecCond, value); }
		}

		/// <summary>Доля ставки (территориальных условий)</summary>
		private decimal? fTerrFactor;
		/// <summary>
		/// TerrFactor and TerrRate carry the same caption, so only the property name and its cell
		/// key tell the two apart.
		/// </summary>
		public static OiPropertyInfo<decimal?> PTerrFactor= RegisterProperty(x=>x.TerrFactor, "Доля ставки (территориальных условий)");
		/// <summary>Доля ставки (территориальных условий)</summary>
		public decimal? TerrFactor { 
			get { return GetProperty(PTerrFactor, ref fTerrFactor); }
			set { SetProperty(PTerrFactor, ref fTerrFactor, value); }
		}

		/// <summary>Доля ставки (территориальных условий)</summary>
		private decimal? fTerrRate;
		/// <summary>
		/// Like TerrFactor, this is nullable and uses a Nullable decimal rule, so an absent value
		/// stays null instead of becoming zero.
		/// </summary>
		public static OiPropertyInfo<decimal?> PTerrRate= RegisterProperty(x=>x.TerrRate, "Доля ставки (территориальных условий)");
		/// <summary>Доля ставки (территориальных условий)</summary>
		public decimal? TerrRate { 
			get { return GetProperty(PTerrRate, ref fTerrRate); }
			set { SetProperty(PTerrRate, ref fTerrRate, value); }
		}

		/// <summary>Позиция в списке</summary>
		private string fListPos;
		public static OiPropertyInfo<string> PListPos= RegisterProperty(x=>x.ListPos, "Позиция в списке");
		/// <summary>Позиция в списке</summary>
		public string ListPos { 
			get { return GetProperty(PListPos, ref fListPos); }
			set { SetProperty(PListPos, ref fListPos, value); }
		}

		/// <summary>Исчисление стажа, основание</summary>
		private string fStageCond;
		public static OiPropertyInfo<string> PStageCond= RegisterProperty(x=>x.StageCond, "Исчисление стажа, основание");
		/// <summary>Исчисление стажа, основание</summary>
		public string StageCond { 
			get { return GetProperty(PStageCond, ref fStageCond); }
			set { SetProperty(PStageCond, ref fStageCond, value); }
		}

		/// <summary>Исчисление стажа, дополнительные сведения</summary>
		private string fStageAdd;
		public static OiPropertyInfo<string> PStageAdd= RegisterProperty(x=>x.StageAdd, "Исчисление стажа, дополнительные сведения");
		/// <summary>Исчисление стажа, дополнительные сведения</summary>
		public string StageAdd { 
			get { return GetProperty(PStageAdd, ref fStageAdd); }
			set { SetProperty(PStageAdd, ref fStageAdd, value); }
		}

		/// <summary>Исчисление стажа, месяцев</summary>
		private int? fStageMonths;
		/// <summary>
		/// The four Stage duration fields (months, days, hours, minutes) are stored regardless of
		/// StageCond; GetStageTimingEnablement only reports which of them apply.
		/// </summary>
		public static OiPropertyInfo<int?> PStageMonths= RegisterProperty(x=>x.StageMonths, "Исчисление стажа, месяцев");
		/// <summary>Исчисление стажа, месяцев</summary>
		public int? StageMonths { 
			get { return GetProperty(PStageMonths, ref fStageMonths); }
			set { SetProperty(PStageMonths, ref fStageMonths, value); }
		}

		/// <summary>Исчисление стажа, дней</summary>
		private int? fStageDays;
		public static OiPropertyInfo<int?> PStageDays= RegisterProperty(x=>x.StageDays, "Исчисление стажа, дней");
		/// <summary>Исчисление стажа, дней</summary>
		public int? StageDays { 
			get { return GetProperty(PStageDays, ref fStageDays); }
			set { SetProperty(PStageDays, ref fStageDays, value); }
		}

		/// <summary>Исчисление стажа, часов</summary>
		private int? fStageHours;
		public static OiPropertyInfo<int?> PStageHours= RegisterProperty(x=>x.StageHours, "Исчисление стажа, часов");
		/// <summary>Исчисление стажа, часов</summary>
		public int? StageHours { 
			get { return GetProperty(PStageHours, ref fStageHours); }
			set { SetProperty(PStageHours, ref fStageHours, value); }
		}

		/// <summary>Исчисление стажа, минут</summary>
		private int? fStageMins;
		public static OiPropertyInfo<int?> PStageMins= RegisterProperty(x=>x.StageMins, "Исчисление стажа, минут");
		/// <summary>Исчисление стажа, минут</summary>
		public int? StageMins { 
			get { return GetProperty(PStageMins, ref fStageMins); }
			set { SetProperty(PStageMins, ref fStageMins, value); }
		}

		/// <summary>Досрочная пенсия, основание</summary>
		private string fEarlyCond;
		public static OiPropertyInfo<string> PEarlyCond= RegisterProperty(x=>x.EarlyCond, "Досрочная пенсия, основание");
		/// <summary>Досрочная пенсия, основание</summary>
		public string EarlyCond { 
			get { return GetProperty(PEarlyCond, ref fEarlyCond); }
			set { SetProperty(PEarlyCond, ref fEarlyCond, value); }
		}

		/// <summary>Досрочная пенсия, месяцев</summary>
		private int? fEarlyMonths;
		/// <summary>
		/// The Early duration fields mirror the Stage ones, but GetStageTimingEnablement reads no
		/// Early value, so nothing in this class gates them.
		/// </summary>
		public static OiPropertyInfo<int?> PEarlyMonths= RegisterProperty(x=>x.EarlyMonths, "Досрочная пенсия, месяцев");
		/// <summary>Досрочная пенсия, месяцев</summary>
		public int? EarlyMonths { 
			get { return GetProperty(PEarlyMonths, ref fEarlyMonths); }
			set { SetProperty(PEarlyMonths, ref fEarlyMonths, value); }
		}

		/// <summary>Досрочная пенсия, дней</summary>
		private int? fEarlyDays;
		public static OiPropertyInfo<int?> PEarlyDays= RegisterProperty(x=>x.EarlyDays, "Досрочная пенсия, дней");
		/// <summary>Досрочная пенсия, дней</summary>
		public int? EarlyDays { 
			get { return GetProperty(PEarlyDays, ref fEarlyDays); }
			set { SetProperty(PEarlyDays, ref fEarlyDays, value); }
		}

		/// <summary>Досрочная пенсия, часов</summary>
		private int? fEarlyHours;
		public static OiPropertyInfo<int?> PEarlyHours= RegisterProperty(x=>x.EarlyHours, "Досрочная пенсия, часов");
		/// <summary>Досрочная пенсия, часов</summary>
		public int? EarlyHours { 
			get { return GetProperty(PEarlyHours, ref fEarlyHours); }
			set { SetProperty(PEarlyHours, ref fEarlyHours, value); }
		}

		/// <summary>Досрочная пенсия, минут</summary>
		private int? fEarlyMins;
		public static OiPropertyInfo<int?> PEarlyMins= RegisterProperty(x=>x.EarlyMins, "Досрочная пенсия, минут");
		/// <summary>Досрочная пенсия, минут</summary>
		public int? EarlyMins { 
			get { return GetProperty(PEarlyMins, ref fEarlyMins); }
			set { SetProperty(PEarlyMins, ref fEarlyMins, value); }
		}

		/// <summary>Досрочная пенсия, доля ставки</summary>
		private decimal? fEarlyRate;
		public static OiPropertyInfo<decimal?> PEarlyRate= RegisterProperty(x=>x.EarlyRate, "Досрочная пенсия, доля ставки");
		/// <summary>Досрочная пенсия, доля ставки</summary>
		public decimal? EarlyRate { 
			get { return GetProperty(PEarlyRate, ref fEarlyRate); }
			set { SetProperty(PEarlyRate, ref fEarlyRate, value); }
		}

		/// <summary>Досрочная пенсия, прыжков</summary>
		private int? fEarlyJumps;
		/// <summary>
		/// Jumps and descents are counts rather than durations and use the same nullable integer
		/// rule as the duration fields.
		/// </summary>
		public static OiPropertyInfo<int?> PEarlyJumps= RegisterProperty(x=>x.EarlyJumps, "Досрочная пенсия, прыжков");
		/// <summary>Досрочная пенсия, прыжков</summary>
		public int? EarlyJumps { 
			get { return GetProperty(PEarlyJumps, ref fEarlyJumps); }
			set { SetProperty(PEarlyJumps, ref fEarlyJumps, value); }
		}

		/// <summary>Досрочная пенсия, подъемов/спусков</summary>
		private int? fEarlyDescents;
		public static OiPropertyInfo<int?> PEarlyDescents= RegisterProperty(x=>x.EarlyDescents, "Досрочная пенсия, подъемов/спусков");
		/// <summary>Досрочная пенсия, подъемов/спусков</summary>
		public int? EarlyDescents { 
			get { return GetProperty(PEarlyDescents, ref fEarlyDescents); }
			set { SetProperty(PEarlyDescents, ref fEarlyDescents, value); }
		}

        ///<summary>Индивидуальный номер рабочего места</summary>
        private string fSoutNumber;
        /// <summary>
        /// The two Sout string fields come last in the rules, the copy and the hash sequence,
        /// matching their place in the declarations.
        /// </summary>
        public static OiPropertyInfo<string> PSoutNumber = RegisterProperty(x => x.SoutNumber, "Индивидуальный номер рабочего места");
        /// <summary>Индивидуальный номер рабочего места</summary>
        public string SoutNumber
        {
            get { return GetProperty(PSoutNumber, ref fSoutNumber); }
            set { SetProperty(PSoutNumber, ref fSoutNumber, value); }
        }

        ///<summary>Класс (подкласс) условий труда</summary>
        private string fSoutClassCode;
        public static OiPropertyInfo<string> PSoutClassCode = RegisterProperty(x => x.SoutClassCode, "Класс (подкласс) условий труда");
        /// <summary>Класс (подкласс) условий труда</summary>
        public string SoutClassCode
        {
            get { return GetProperty(PSoutClassCode, ref fSoutClassCode); }
            set { SetProperty(PSoutClassCode, ref fSoutClassCode, value); }
        }

		/// <summary>
		/// C# runs the static field initializers before the static constructor body, so every
		/// descriptor such as PTerrCond is already registered when GetCellRules refers to it. The
		/// rules are installed once per type, before the first instance is created or a static
		/// member is used.
		/// </summary>
		static LhotaRec() {
			SetCellRules(GetCellRules());
		}

		/// <summary>
		/// Builds a new list on each call, with one rule per property in declaration order. String
		/// rules take no options, while every decimal and integer rule is marked Nullable, matching
		/// the nullable property types.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules() {
			return new List<PropertyToCellRule>(){
				Rule_String(PTerrCond, PfrKey.EfStLhTerrCond),
				Rule_String(PSpecCond, PfrKey.EfStLhSpecCond),
				Rule_Decimal(PTerrFactor, PfrKey.EfStLhTerrFactor, CellRuleOptions.Nullable),
				Rule_Decimal(PTerrRate, PfrKey.EfStLhTerrRate, CellRuleOptions.Nullable),
				Rule_String(PListPos, PfrKey.EfStLhListPos),
				Rule_String(PStageCond, PfrKey.EfStLhStageCond),
				Rule_String(PStageAdd, PfrKey.EfStLhStageAdd),
				Rule_Int(PStageMonths, PfrKey.EfStLhStageMonths, CellRuleOptions.Nullable),
				Rule_Int(PStageDays, PfrKey.EfStLhStageDays, CellRuleOptions.Nullable),
				Rule_Int(PStageHours, PfrKey.EfStLhStageHours, CellRuleOptions.Nullable),
				Rule_Int(PStageMins, PfrKey.EfStLhStageMins, CellRuleOptions.Nullable),
				Rule_String(PEarlyCond, PfrKey.EfStLhEarlyCond),
				Rule_Int(PEarlyMonths, PfrKey.EfStLhEarlyMonths, CellRuleOptions.Nullable),
				Rule_Int(PEarlyDays, PfrKey.EfStLhEarlyDays, CellRuleOptions.Nullable),
				Rule_Int(PEarlyHours, PfrKey.EfStLhEarlyHours, CellRuleOptions.Nullable),
				Rule_Int(PEarlyMins, PfrKey.EfStLhEarlyMins, CellRuleOptions.Nullable),
				Rule_Decimal(PEarlyRate, PfrKey.EfStLhEarlyRate, CellRuleOptions.Nullable),
				Rule_Int(PEarlyJumps, PfrKey.EfStLhEarlyJumps, CellRuleOptions.Nullable),
				Rule_Int(PEarlyDescents, PfrKey.EfStLhEarlyDescents, CellRuleOptions.Nullable),
				Rule_String(PSoutNumber, PfrKey.EfStLhSoutNumber),
				Rule_String(PSoutClassCode, PfrKey.EfStLhSoutClassCode),
			};
		}
		/// <summary>
		/// Calls the base copy first, then assigns the backing fields directly, so SetProperty is
		/// not invoked for any of these values. A new field left out here would keep its old value
		/// on the target.
		/// </summary>
		public override void AssignFrom(LhotaRec aSrc) {
			base.AssignFrom(aSrc);
			fTerrCond = aSrc.fTerrCond;
			fSpecCond = aSrc.fSpecCond;
			fTerrFactor = aSrc.fTerrFactor;
			fTerrRate = aSrc.fTerrRate;
			fListPos = aSrc.fListPos;
			fStageCond = aSrc.fStageCond;
			fStageAdd = aSrc.fStageAdd;
			fStageMonths = aSrc.fStageMonths;
			fStageDays = aSrc.fStageDays;
			fStageHours = aSrc.fStageHours;
			fStageMins = aSrc.fStageMins;
			fEarlyCond = aSrc.fEarlyCond;
			fEarlyMonths = aSrc.fEarlyMonths;
			fEarlyDays = aSrc.fEarlyDays;
			fEarlyHours = aSrc.fEarlyHours;
			fEarlyMins = aSrc.fEarlyMins;
			fEarlyRate = aSrc.fEarlyRate;
			fEarlyJumps = aSrc.fEarlyJumps;
			fEarlyDescents = aSrc.fEarlyDescents;
			fSoutNumber = aSrc.fSoutNumber;
			fSoutClassCode = aSrc.fSoutClassCode;
		}
		/// <summary>
		/// Explicit interface implementation, reachable only through an IFieldsHasheable reference.
		/// It reads through the public getters, so values pass through GetProperty. Inserting or
		/// reordering a line changes the sequence the hasher receives.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
			aHasher.Add(TerrCond);
			aHasher.Add(SpecCond);
			aHasher.Add(TerrFactor);
			aHasher.Add(TerrRate);
			aHasher.Add(ListPos);
			aHasher.Add(StageCond);
			aHasher.Add(StageAdd);
			aHasher.Add(StageMonths);
			aHasher.Add(StageDays);
			aHasher.Add(StageHours);
			aHasher.Add(StageMins);
			aHasher.Add(EarlyCond);
			aHasher.Add(EarlyMonths);
			aHasher.Add(EarlyDays);
			aHasher.Add(EarlyHours);
			aHasher.Add(EarlyMins);
			aHasher.Add(EarlyRate);
			aHasher.Add(EarlyJumps);
			aHasher.Add(EarlyDescents);
			aHasher.Add(SoutNumber);
			aHasher.Add(SoutClassCode);
		}
		
		///<summary>Возвращает пары &lt;ключ&gt;/,&lt;задействован-ключ-или-нет&gt; для секции даты-и-время в соответствии с условиями РПФР</summary>
		public TStageTimingEnablement GetStageTimingEnablement() {
			// All four flags start false, so any unit not switched on below stays disabled in the
			// result.
			TStageTimingEnablement result = new TStageTimingEnablement { IsMonths = false, IsDays = false, IsHours = false, IsMins = false };
			// StageCond "СЕЗОН" with a null or empty SpecCond returns all four flags false at
			// once. With a non-empty SpecCond, "СЕЗОН" falls through to the last branch and gets
			// months and days.
			if(StageCond == "СЕЗОН" && Stuff.IsNullOrEmpty(SpecCond)) return result; // пустая секция
			// "ВОДОЛАЗ" enables only hours and minutes. Because the branches are exclusive, months
			// and days stay false here even when SpecCond is filled.
			if(StageCond == "ВОДОЛАЗ") result.IsHours = result.IsMins = true;
			else if ((Stuff.NotNullOrEmpty(StageCond) && StageCond != "ВОДОЛАЗ") || Stuff.NotNullOrEmpty(SpecCond))
				result.IsMonths = result.IsDays = true;
			// Worked cases: StageCond empty and SpecCond "X" gives months and days; StageCond "X"
			// gives months and days; StageCond and SpecCond both empty give all four false;
			// StageCond "ВОДОЛАЗ" gives hours and minutes only.
			return result;
		}

		/// <summary>
		/// A value type holding four public flags; callers receive a copy, so changing its fields
		/// does not affect this record.
		/// </summary>
		public struct TStageTimingEnablement { public bool IsMonths; public bool IsDays; public bool IsHours; public bool IsMins; }
		
	}
}
