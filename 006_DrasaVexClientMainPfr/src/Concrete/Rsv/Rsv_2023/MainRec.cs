/*
 * MainRec holds one tariff code and, for each of three months and for past periods, four amounts:
 * fees, base, civil-contract base and tax. Every stored value is read and written through
 * base-class GetProperty/SetProperty calls, keyed by a static descriptor registered once in the
 * static constructor. That constructor then installs the cell rules that map the stored properties
 * to PfrKey cells, and registers the four computed year totals as dependents of their components;
 * the descriptors must exist before either step. RecalcTax recomputes all four tax fields from the
 * base fields and a tariff looked up by Code and year. AddToHasher feeds a fixed subset of the
 * values to a FieldsHasher.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
    /// <summary>
    /// One record of the three-month form with a past-period column. It builds on SDChildRecord for
    /// its property plumbing and implements IFieldsHasheable through an explicit interface method,
    /// so hashing is reachable only through an interface reference.
    /// </summary>
    internal class MainRec : 
        DrasaVex.Client.Main.Pfr.SDCore.SDChildRecord<MainRec>, 
        DrasaVex.CoreLib.Crypto.IFieldsHasheable
    {
		/// <summary>
		/// Backing field for Code. It is never read directly by the public property; it is passed
		/// by reference to the base helpers together with PCode.
		/// </summary>
		private string fCode;
		/// <summary>
		/// Static descriptor for Code. It is assigned in the static constructor and then used by
		/// the accessors, the cell rules and AddToHasher via the property.
		/// </summary>
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<string> PCode;
		
		private decimal fFees1;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PFees1;
		
		private decimal fFees2;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PFees2;
		
		private decimal fFees3;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PFees3;
		
		private decimal fBase1;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PBase1;
		
		private decimal fBase2;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PBase2;
		
		private decimal fBase3;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PBase3;
		
		private decimal fCivilBase1;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PCivilBase1;
		
		private decimal fCivilBase2;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PCivilBase2;
		
		private decimal fCivilBase3;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PCivilBase3;
		
		private decimal fTax1;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PTax1;
		
		private decimal fTax2;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PTax2;
		
		private decimal fTax3;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PTax3;
		
		/// <summary>
		/// The past-period amounts are stored and copied like the monthly ones, but they are not
		/// reachable through the month-indexed helpers and are not added to the hash.
		/// </summary>
		private decimal fFeesPast;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PFeesPast;
		
		private decimal fBasePast;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PBasePast;
		
		private decimal fCivilBasePast;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PCivilBasePast;
		
		private decimal fTaxPast;
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PTaxPast;
		
		/// <summary>
		/// Descriptors for the four year totals have no backing field. Their getters compute the
		/// value, and BuildDependencies ties each one to its four components.
		/// </summary>
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PAllYearFees;
		
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PAllYearBase;
		
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PAllYearCivilBase;
		
		public static DrasaVex.Client.Main.Pfr.SDCore.OiBindableRecord<MainRec>.OiPropertyInfo<decimal> PAllYearTax;
    	
        /// <summary>
        /// Static constructor order matters: all 21 descriptors are assigned first, because
        /// GetCellRules and BuildDependencies read these static fields and would see null if they
        /// ran earlier.
        /// </summary>
        static MainRec()
        {
            // Each block builds the expression x => x.Code by looking the getter up by name. If a
            // property is renamed, GetMethod returns null, Expression.Property throws, and the
            // type initializer fails on first use of MainRec. The second argument to
            // RegisterProperty is the display label.
            System.Linq.Expressions.ParameterExpression param1 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PCode = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, string>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param1, typeof(MainRec).GetMethod("get_Code")), 
            	param1), "Код тарифа");
            
            // Every registration gets its own ParameterExpression, so each lambda is
            // self-contained; the same pattern repeats for every descriptor below.
            System.Linq.Expressions.ParameterExpression param2 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PFees1 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param2, typeof(MainRec).GetMethod("get_Fees1")), 
            	param2), "Сумма выплат, 1-й месяц");
            
            System.Linq.Expressions.ParameterExpression param3 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PFees2 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param3, typeof(MainRec).GetMethod("get_Fees2")), 
            	param3), "Сумма выплат, 2-й месяц");
            
            System.Linq.Expressions.ParameterExpression param4 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PFees3 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param4, typeof(MainRec).GetMethod("get_Fees3")), 
            	param4), "Сумма выплат, 3-й месяц");
            
            System.Linq.Expressions.ParameterExpression param5 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PBase1 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param5, typeof(MainRec).GetMethod("get_Base1")), 
            	param5), "База для исчисления ОПС, всего, 1-й месяц");
            
            System.Linq.Expressions.ParameterExpression param6 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PBase2 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param6, typeof(MainRec).GetMethod("get_Base2")), 
            	param6), "База для исчисления ОПС, всего, 2-й месяц");
            
            System.Linq.Expressions.ParameterExpression param7 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PBase3 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param7, typeof(MainRec).GetMethod("get_Base3")), 
            	param7), "База для исчисления ОПС, всего, 3-й месяц");
            
            System.Linq.Expressions.ParameterExpression param8 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PCivilBase1 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param8, typeof(MainRec).GetMethod("get_CivilBase1")), 
            	param8), "в т.ч. по гражданско-правовым договорам, 1-й месяц");
            
            System.Linq.Expressions.ParameterExpression param9 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PCivilBase2 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param9, typeof(MainRec).GetMethod("get_CivilBase2")), 
            	param9), "в т.ч. по гражданско-правовым договорам, 2-й месяц");
            
            System.Linq.Expressions.ParameterExpression param10 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PCivilBase3 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param10, typeof(MainRec).GetMethod("get_CivilBase3")), 
            	param10), "в т.ч. по гражданско-правовым договорам, 3-й месяц");
            
            System.Linq.Expressions.ParameterExpression param11 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PTax1 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param11, typeof(MainRec).GetMethod("get_Tax1")), 
            	param11), "Сумма исчисленных страховых взносов, 1-й месяц");
            
            System.Linq.Expressions.ParameterExpression param12 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PTax2 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param12, typeof(MainRec).GetMethod("get_Tax2")), 
            	param12), "Сумма исчисленных страховых взносов, 2-й месяц");
            
            System.Linq.Expressions.ParameterExpression param13 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PTax3 = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param13, typeof(MainRec).GetMethod("get_Tax3")), 
            	param13), "Сумма исчисленных страховых взносов, 3-й месяц");
            
            System.Linq.Expressions.ParameterExpression param14 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PFeesPast = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param14, typeof(MainRec).GetMethod("get_FeesPast")), 
            	param14), "Сумма выплат, всего за прошлые периоды");
            
            System.Linq.Expressions.ParameterExpression param15 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PBasePast = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param15, typeof(MainRec).GetMethod("get_BasePast")), 
            	param15), "База для исчисления ОПС, всего за прошлые периоды");
            
            System.Linq.Expressions.ParameterExpression param16 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PCivilBasePast = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param16, typeof(MainRec).GetMethod("get_CivilBasePast")), 
            	param16), "в т.ч. по гражданско-правовым договорам, всего за прошлые периоды");
            
            System.Linq.Expressions.ParameterExpression param17 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PTaxPast = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param17, typeof(MainRec).GetMethod("get_TaxPast")), 
            	param17), "Сумма исчисленных страховых взносов, всего за прошлые периоды");
            
			// The year totals are registered the same way even though their properties have only
			// getters. This lets them take part in the dependency registrations even though they
			// have no cell rule.
			System.Linq.Expressions.ParameterExpression param18 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PAllYearFees = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param18, typeof(MainRec).GetMethod("get_AllYearFees")), 
            	param18), "Сумма выплат, всего с начала года");
            
            System.Linq.Expressions.ParameterExpression param19 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PAllYearBase = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param19, typeof(MainRec).GetMethod("get_AllYearBase")), 
            	param19), "База для исчисления ОПС, всего с начала года");
            
            System.Linq.Expressions.ParameterExpression param20 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PAllYearCivilBase = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param20, typeof(MainRec).GetMethod("get_AllYearCivilBase")), 
            	param20), "в т.ч. по гражданско-правовым договорам, всего с начала года");
            
            System.Linq.Expressions.ParameterExpression param21 = System.Linq.Expressions.Expression.Parameter(typeof(MainRec), "x");
            PAllYearTax = RegisterProperty(
            (System.Linq.Expressions.Expression<System.Func<MainRec, decimal>>)
            System.Linq.Expressions.Expression.Lambda(
            	System.Linq.Expressions.Expression.Property(param21, typeof(MainRec).GetMethod("get_AllYearTax")), 
            	param21), "Сумма исчисленных страховых взносов, всего с начала года");
            
            // Cell rules are installed only after every descriptor above is non-null, since
            // GetCellRules builds its list from those static fields.
            SetCellRules(GetCellRules());
            // Dependencies are registered last. They link each year-total descriptor to the
            // component descriptors assigned above.
            BuildDependencies();
        }
        	
		/// <summary>
		/// The accessors pass the descriptor and the backing field by reference, so whatever
		/// handling the base class attaches to a descriptor applies to reads and writes alike. The
		/// other stored properties follow the same pattern.
		/// </summary>
		public string Code
        {
            get { return GetProperty(PCode, ref fCode); }
            set { SetProperty(PCode, ref fCode, value); }
        }
        public decimal Fees1
        {
            get { return GetProperty(PFees1,ref fFees1); }
            set { SetProperty(PFees1,ref fFees1, value); }
        }
        
        public decimal Fees2
        {
            get { return GetProperty(PFees2,ref fFees2); }
            set { SetProperty(PFees2,ref fFees2, value); }
        }
        
        public decimal Fees3
        {
            get { return GetProperty(PFees3,ref fFees3); }
            set { SetProperty(PFees3,ref fFees3, value); }
        }
        
        public decimal Base1
        {
            get { return GetProperty(PBase1,ref fBase1); }
            set { SetProperty(PBase1,ref fBase1, value); }
        }
        
        public decimal Base2
        {
            get { return GetProperty(PBase2,ref fBase2); }
            set { SetProperty(PBase2,ref fBase2, value); }
        }
        
        public decimal Base3
        {
            get { return GetProperty(PBase3,ref fBase3); }
            set { SetProperty(PBase3,ref fBase3, value); }
        }
        
        public decimal CivilBase1
        {
            get { return GetProperty(PCivilBase1,ref fCivilBase1); }
            set { SetProperty(PCivilBase1,ref fCivilBase1, value); }
        }
        
        public decimal CivilBase2
        {
            get { return GetProperty(PCivilBase2,ref fCivilBase2); }
            set { SetProperty(PCivilBase2,ref fCivilBase2, value); }
        }
        
        public decimal CivilBase3
        {
            get { return GetProperty(PCivilBase3,ref fCivilBase3); }
            set { SetProperty(PCivilBase3,ref fCivilBase3, value); }
        }
        
        public decimal Tax1
        {
            get { return GetProperty(PTax1,ref fTax1); }
            set { SetProperty(PTax1,ref fTax1, value); }
        }
        
        public decimal Tax2
        {
            get { return GetProperty(PTax2,ref fTax2); }
            set { SetProperty(PTax2,ref fTax2, value); }
        }
        
        public decimal Tax3
        {
            get { return GetProperty(PTax3,ref fTax3); }
            set { SetProperty(PTax3,ref fTax3, value); }
        }
                
        /// <summary>
        /// Returns 17 rules, one per stored property: Code as a string and the twelve monthly plus
        /// four past-period amounts as decimals, all with CellRuleOptions.None. The four year
        /// totals get no rule because they have no storage of their own.
        /// </summary>
        protected static System.Collections.Generic.List<DrasaVex.Client.Main.Pfr.SDCore.PropertyToCellRule> GetCellRules()
		{
		    return new System.Collections.Generic.List<DrasaVex.Client.Main.Pfr.SDCore.PropertyToCellRule>(new[]
            {
                Rule_String(PCode, DrasaVex.Domain.Enums.PfrKey.RsvMainCode),
                Rule_Decimal(PFees1, DrasaVex.Domain.Enums.PfrKey.RsvMainFees1, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PFees2, DrasaVex.Domain.Enums.PfrKey.RsvMainFees2, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PFees3, DrasaVex.Domain.Enums.PfrKey.RsvMainFees3, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PBase1, DrasaVex.Domain.Enums.PfrKey.RsvMainBase1, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PBase2, DrasaVex.Domain.Enums.PfrKey.RsvMainBase2, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PBase3, DrasaVex.Domain.Enums.PfrKey.RsvMainBase3, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PCivilBase1, DrasaVex.Domain.Enums.PfrKey.RsvMainCivilBase1, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PCivilBase2, DrasaVex.Domain.Enums.PfrKey.RsvMainCivilBase2, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PCivilBase3, DrasaVex.Domain.Enums.PfrKey.RsvMainCivilBase3, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PTax1, DrasaVex.Domain.Enums.PfrKey.RsvMainTax1, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PTax2, DrasaVex.Domain.Enums.PfrKey.RsvMainTax2, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PTax3, DrasaVex.Domain.Enums.PfrKey.RsvMainTax3, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PFeesPast, DrasaVex.Domain.Enums.PfrKey.RsvMainFeesPast, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PBasePast, DrasaVex.Domain.Enums.PfrKey.RsvMainBasePast, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PCivilBasePast, DrasaVex.Domain.Enums.PfrKey.RsvMainCivilBasePast, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None),
                Rule_Decimal(PTaxPast, DrasaVex.Domain.Enums.PfrKey.RsvMainTaxPast, DrasaVex.Client.Main.Pfr.SDCore.CellRuleOptions.None)
			});
        }

        /// <summary>
        /// Copies state from aSrc after the base class has copied its own part. The 17 backing
        /// fields are assigned directly instead of through the setters, so SetProperty is not
        /// invoked for these values. The year totals need no copying because they are recomputed
        /// from the copied components.
        /// </summary>
        public override void AssignFrom(MainRec aSrc)
        {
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

        /// <summary>
        /// Registers 16 links, four per year total: the total descriptor comes first and each of
        /// its components second. The components listed here must match the sums in the AllYear*
        /// getters, so a component added to a sum needs a registration here as well.
        /// </summary>
        protected static void BuildDependencies()
        {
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
        
        /// <summary>
        /// The grandparent is taken as the root, so this assumes the record sits two levels below a
        /// RootRec. If Parent is set but its Parent is null, the cast of null yields null. If the
        /// grandparent is some other type, the direct cast throws.
        /// </summary>
        public RootRec GetRootRec()
        {
            return (Parent != null) ? (RootRec)Parent.Parent : null;
        }
        
        /// <summary>
        /// Gives the report start date of the owning root record. It falls back to DateTime.Today
        /// when the record is not attached to a parent.
        /// </summary>
        public System.DateTime ReportBegDate
		{
			get 
			{
			    RootRec root = GetRootRec();
				return (root != null) ? root.ReportBegDate : System.DateTime.Today;
			}
		}
		
    	public decimal FeesPast
        {
            get { return GetProperty(PFeesPast,ref fFeesPast); }
            set { SetProperty(PFeesPast,ref fFeesPast, value); }
        }
        
        public decimal BasePast
        {
            get { return GetProperty(PBasePast,ref fBasePast); }
            set { SetProperty(PBasePast,ref fBasePast, value); }
        }
        
        public decimal CivilBasePast
        {
            get { return GetProperty(PCivilBasePast,ref fCivilBasePast); }
            set { SetProperty(PCivilBasePast,ref fCivilBasePast, value); }
        }
        
        public decimal TaxPast
        {
            get { return GetProperty(PTaxPast,ref fTaxPast); }
            set { SetProperty(PTaxPast,ref fTaxPast, value); }
        }
        
        /// <summary>
        /// Sums through the getters rather than the fields, so each part passes through
        /// GetProperty. Example: Fees1=100, Fees2=200, Fees3=300 and FeesPast=50 give 650.
        /// </summary>
        public decimal AllYearFees
        {
            get { return Fees1 + Fees2 + Fees3 + FeesPast; }
        }
        
        /// <summary>
        /// Same four-part sum for the base: months 1..3 plus BasePast. It is listed in
        /// BuildDependencies against exactly these four descriptors.
        /// </summary>
        public decimal AllYearBase
        {
            get { return Base1 + Base2 + Base3 + BasePast; }
        }
        
        /// <summary>
        /// The civil-contract base total is built the same way, from CivilBase1..3 plus
        /// CivilBasePast.
        /// </summary>
        public decimal AllYearCivilBase
        {
            get { return CivilBase1 + CivilBase2 + CivilBase3 + CivilBasePast; }
        }
        
        /// <summary>
        /// The tax total includes TaxPast, which RecalcTax overwrites along with the three monthly
        /// taxes.
        /// </summary>
        public decimal AllYearTax
        {
            get { return Tax1 + Tax2 + Tax3 + TaxPast; }
        }
        		
        /// <summary>
        /// Maps a month number to its fee field. Any value outside 1..3, including 0 and negative
        /// numbers, returns 0 instead of throwing, so the past-period amount cannot be read this
        /// way.
        /// </summary>
        public decimal GetFees(int aMonth)
        {
            switch (aMonth)
            {
            case 1:
                return Fees1;
            case 2:
                return Fees2;
            case 3:
                return Fees3;
            default:
                return 0;
            }
        }
        
        /// <summary>
        /// Writes through the property setter so SetProperty runs. A month outside 1..3 falls
        /// through the switch and the call silently does nothing.
        /// </summary>
        public void SetFees(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
            case 1:
                Fees1 = aValue;
                break;
            case 2:
                Fees2 = aValue;
                break;
            case 3:
                Fees3 = aValue;
                break;
            }
        }
        
        /// <summary>
        /// Same month mapping for the base. For example, GetBase(4) returns 0 even when BasePast is
        /// nonzero.
        /// </summary>
        public decimal GetBase(int aMonth)
        {
            switch (aMonth)
            {
            case 1:
                return Base1;
            case 2:
                return Base2;
            case 3:
                return Base3;
            default:
                return 0;
            }
        }
        
        /// <summary>
        /// Out-of-range months are ignored, matching SetFees.
        /// </summary>
        public void SetBase(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
            case 1:
                Base1 = aValue;
                break;
            case 2:
                Base2 = aValue;
                break;
            case 3:
                Base3 = aValue;
                break;
            }
        }
        
        /// <summary>
        /// Returns CivilBase1..3 for months 1..3, and 0 otherwise.
        /// </summary>
        public decimal GetCivilBase(int aMonth)
        {
            switch (aMonth)
            {
            case 1:
                return CivilBase1;
            case 2:
                return CivilBase2;
            case 3:
                return CivilBase3;
            default:
                return 0;
            }
        }
        
        /// <summary>
        /// Sets CivilBase1..3 through the setters; any other month leaves the record unchanged.
        /// </summary>
        public void SetCivilBase(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
            case 1:
                CivilBase1 = aValue;
                break;
            case 2:
                CivilBase2 = aValue;
                break;
            case 3:
                CivilBase3 = aValue;
                break;
            }
        }
        
        /// <summary>
        /// Returns Tax1..3 for months 1..3, and 0 for any other number.
        /// </summary>
        public decimal GetTax(int aMonth)
        {
            switch (aMonth)
            {
            case 1:
                return Tax1;
            case 2:
                return Tax2;
            case 3:
                return Tax3;
            default:
                return 0;
            }
        }
        
        /// <summary>
        /// Sets Tax1..3 through the setters. Values written here are replaced by the next RecalcTax
        /// call.
        /// </summary>
        public void SetTax(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
            case 1:
                Tax1 = aValue;
                break;
            case 2:
                Tax2 = aValue;
                break;
            case 3:
                Tax3 = aValue;
                break;
            }
        }
        
        /// <summary>
        /// Checks all four amounts of one month at once. A month outside 1..3 counts as all zero
        /// and returns true; for example, month 0 yields true whatever the fields hold. The
        /// past-period values are never considered.
        /// </summary>
        public bool IsMonthContainsOnlyZeroSums(int aMonth)
        {
            switch (aMonth)
            {
            case 1:
                return Fees1 == 0 && Base1 == 0 && CivilBase1 == 0 && Tax1 == 0;
            case 2:
                return Fees2 == 0 && Base2 == 0 && CivilBase2 == 0 && Tax2 == 0;
            case 3:
                return Fees3 == 0 && Base3 == 0 && CivilBase3 == 0 && Tax3 == 0;
            default:
            	return true;
            }
        }
        
        /// <summary>
        /// Recomputes all four tax values from the base amounts. The rates come from the main
        /// tariff for the current Code and aYear.
        /// </summary>
        public void RecalcTax(int aYear)
        {
            // Defaults used when no tariff matches the code and year: a low rate of 0 and a final
            // rate of 1. These are passed on unchanged to the calculation.
            decimal lowRate = 0;
            decimal finalOpsRate = 1;
            
            DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts.MainTariffInfo mainTariff = 
                DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts.GetMainTariff(Code, aYear);
            if (mainTariff != null)
            {
            	lowRate = mainTariff.LowRate;
            	finalOpsRate = mainTariff.FinalOpsRate;
            }

            decimal tax1;
            decimal tax2;
            decimal tax3;
            decimal taxPast; 
			// Only the base amounts and the two rates feed the calculation; fees and
			// civil-contract bases are not passed. The results come back through out parameters
			// before any property is touched.
			DrasaVex.Client.Main.Pfr.Utils.PfrUtils.CalculateMonthChargesTwoply(Base1, Base2, Base3, BasePast, 
			    lowRate, finalOpsRate, out tax1, out tax2, out tax3, out taxPast);
			    
			// The results are assigned through the setters, replacing every earlier tax value,
			// including TaxPast, even when the tariff lookup failed.
			Tax1 = tax1;
			Tax2 = tax2;
			Tax3 = tax3;
			TaxPast = taxPast;
        }

        /// <summary>
        /// Adds Code and the twelve monthly amounts in a fixed order. The four past-period fields
        /// and the year totals are not added, so changing only those values does not change the
        /// input given to the hasher. Reordering or adding calls changes what the hasher receives.
        /// </summary>
        void DrasaVex.CoreLib.Crypto.IFieldsHasheable.AddToHasher(DrasaVex.CoreLib.Crypto.FieldsHasher aHasher)
        {
            aHasher.Add(Code);
			aHasher.Add(Fees1);
			aHasher.Add(Fees2);
			aHasher.Add(Fees3);
			aHasher.Add(Base1);
			aHasher.Add(Base2);
			aHasher.Add(Base3);
			aHasher.Add(CivilBase1);
			aHasher.Add(CivilBase2);
			aHasher.Add(CivilBase3);
			aHasher.Add(Tax1);
			aHasher.Add(Tax2);
			aHasher.Add(Tax3);
        }
    }
}
