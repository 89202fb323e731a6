/*
 * Holds one form's settings as a bindable root record with ten properties: whether the
 * organisation is being reorganised, the form of reorganisation, and the name, ИНН, КПП and ОКТМО
 * of the reorganised organisation, plus four tax-calculation flags. The static constructor
 * registers one descriptor per property, then builds rules that tie each descriptor to a PfrKey
 * and hands them to SetCellRules. Each property reads and writes through GetProperty/SetProperty
 * with its descriptor and its backing field passed by reference, rather than touching the field
 * directly.
 */
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017
{
    /// <summary>
    /// The class passes itself as the generic argument, so the registered descriptors are typed to
    /// RootRec, as in OiBindableRecord&lt;RootRec&gt;.OiPropertyInfo&lt;T&gt; on the fields below.
    /// </summary>
    internal class RootRec : SDRootRecord<RootRec>
    {
        public RootRec() : base()
        {
        }

        /// <summary>
        /// Runs once, before the type is first used, so every descriptor and cell rule exists
        /// before any instance reads or writes a property.
        /// </summary>
        static RootRec()
        {
            // Each call links a property lambda to its display text, which repeats the property's
            // summary, and stores the returned descriptor in the matching static field.
            PIsReorg = RegisterProperty(ss => ss.IsReorg, "Организация реорганизуется (ликвидируется)");
            PReorgType = RegisterProperty(ss => ss.ReorgType, "Форма реорганизации");
            PReorgName = RegisterProperty(ss => ss.ReorgName, "Наименование реорганизованной организации");
            PReorgInn = RegisterProperty(ss => ss.ReorgInn, "ИНН реорганизованной организации");
            PReorgKpp = RegisterProperty(ss => ss.ReorgKpp, "КПП реорганизованной организации");
            PReorgOktmo = RegisterProperty(ss => ss.ReorgOktmo, "ОКТМО реорганизованной организации");
            // The remaining four registrations are the bool tax flags, which have no
            // reorganisation counterpart.
            PAutoCalcTax = RegisterProperty(ss => ss.AutoCalcTax, "Флаг \"Авторасчет\"");
            PTakenTaxSameAsCalc = RegisterProperty(ss => ss.TakenTaxSameAsCalc, "Флаг \"Удержанный налог равен начисленному\"");
            PTransferredTaxSameAsTaken = RegisterProperty(ss => ss.TransferredTaxSameAsTaken, "Флаг \"Перечисленный налог равен удержанному\"");
            PAddOneRate = RegisterProperty(ss => ss.AddOneRate, "Добавлять одну ставку с наиболее частым значением");

            // Must come after all registrations, because GetCellRules reads the static descriptor
            // fields. If this line ran first, every rule would capture a null descriptor.
            SetCellRules(GetCellRules());
        }

        #region Поле: IsReorg

        /// <summary>
        /// Public static descriptor that is assigned only in the static constructor. It identifies
        /// this property in the GetProperty/SetProperty calls and in the cell rule.
        /// </summary>
        public static OiBindableRecord<RootRec>.OiPropertyInfo<bool> PIsReorg;
        private bool fIsReorg;

        /// <summary>
        /// Организация реорганизуется (ликвидируется)
        /// </summary>
        public bool IsReorg
        {
            // Passing the field by reference lets the base record read or update the stored value
            // under this descriptor.
            get { return GetProperty(PIsReorg, ref fIsReorg); }
            set { SetProperty(PIsReorg, ref fIsReorg, value); }
        }

        #endregion //Поле: IsReorg

        #region Поле: ReorgType

        /// <summary>
        /// Enum-typed property, so its cell rule uses Rule_Enum instead of Rule_String or
        /// Rule_Bool.
        /// </summary>
        public static OiBindableRecord<RootRec>.OiPropertyInfo<EnReorgType> PReorgType;
        private EnReorgType fReorgType;

        /// <summary>
        /// Форма реорганизации
        /// </summary>
        public EnReorgType ReorgType
        {
            get { return GetProperty(PReorgType, ref fReorgType); }
            set { SetProperty(PReorgType, ref fReorgType, value); }
        }

        #endregion //Поле: ReorgType

        #region Поле: ReorgName

        /// <summary>
        /// The backing field starts as null until a value is set; ReorgInn, ReorgKpp and ReorgOktmo
        /// follow the same pattern.
        /// </summary>
        public static OiBindableRecord<RootRec>.OiPropertyInfo<string> PReorgName;
        private string fReorgName;

        /// <summary>
        /// Наименование реорганизованной организации
        /// </summary>
        public string ReorgName
        {
            get { return GetProperty(PReorgName, ref fReorgName); }
            set { SetProperty(PReorgName, ref fReorgName, value); }
        }

        #endregion //Поле: ReorgName

        #region Поле: ReorgInn

        public static OiBindableRecord<RootRec>.OiPropertyInfo<string> PReorgInn;
        private string fReorgInn;

        /// <summary>
        /// ИНН реорганизованной организации
        /// </summary>
        public string ReorgInn
        {
            get { return GetProperty(PReorgInn, ref fReorgInn); }
            set { SetProperty(PReorgInn, ref fReorgInn, value); }
        }

        #endregion //Поле: ReorgInn

        #region Поле: ReorgKpp

        public static OiBindableRecord<RootRec>.OiPropertyInfo<string> PReorgKpp;
        private string fReorgKpp;

        /// <summary>
        /// КПП реорганизованной организации
        /// </summary>
        public string ReorgKpp
        {
            get { return GetProperty(PReorgKpp, ref fReorgKpp); }
            set { SetProperty(PReorgKpp, ref fReorgKpp, value); }
        }

        #endregion //Поле: ReorgKpp

        #region Поле: ReorgOktmo

        public static OiBindableRecord<RootRec>.OiPropertyInfo<string> PReorgOktmo;
        private string fReorgOktmo;

        /// <summary>
        /// ОКТМО реорганизованной организации
        /// </summary>
        public string ReorgOktmo
        {
            get { return GetProperty(PReorgOktmo, ref fReorgOktmo); }
            set { SetProperty(PReorgOktmo, ref fReorgOktmo, value); }
        }

        #endregion //Поле: ReorgOktmo

        #region Поле: AutoCalcTax

        /// <summary>
        /// Bool flags start as false until set.
        /// </summary>
        public static OiBindableRecord<RootRec>.OiPropertyInfo<bool> PAutoCalcTax;
        private bool fAutoCalcTax;

        /// <summary>
        /// Флаг "Авторасчет"
        /// </summary>
        public bool AutoCalcTax
        {
            get { return GetProperty(PAutoCalcTax, ref fAutoCalcTax); }
            set { SetProperty(PAutoCalcTax, ref fAutoCalcTax, value); }
        }

        #endregion //Поле: AutoCalcTax

        #region Поле: TakenTaxSameAsCalc

        public static OiBindableRecord<RootRec>.OiPropertyInfo<bool> PTakenTaxSameAsCalc;
        private bool fTakenTaxSameAsCalc;

        /// <summary>
        /// Флаг "Удержанный налог равен начисленному"
        /// </summary>
        public bool TakenTaxSameAsCalc
        {
            get { return GetProperty(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc); }
            set { SetProperty(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc, value); }
        }

        #endregion //Поле: TakenTaxSameAsCalc

        #region Поле: TransferredTaxSameAsTaken

        public static OiBindableRecord<RootRec>.OiPropertyInfo<bool> PTransferredTaxSameAsTaken;
        private bool fTransferredTaxSameAsTaken;

        /// <summary>
        /// Флаг "Перечисленный налог равен удержанному"
        /// </summary>
        public bool TransferredTaxSameAsTaken
        {
            get { return GetProperty(PTransferredTaxSameAsTaken, ref fTransferredTaxSameAsTaken); }
            set { SetProperty(PTransferredTaxSameAsTaken, ref fTransferredTaxSameAsTaken, value); }
        }

        #endregion //Поле: TransferredTaxSameAsTaken

        #region Поле: AddOneRate

        public static OiBindableRecord<RootRec>.OiPropertyInfo<bool> PAddOneRate;
        private bool fAddOneRate;

        /// <summary>
        /// Добавлять одну ставку с наиболее частым значением
        /// </summary>
        public bool AddOneRate
        {
            get { return GetProperty(PAddOneRate, ref fAddOneRate); }
            set { SetProperty(PAddOneRate, ref fAddOneRate, value); }
        }

        #endregion //Поле: AddOneRate


        /// <summary>
        /// Builds a new list on each call, one entry per registered property, using the helper that
        /// matches the property's type (bool, enum or string) together with its PfrKey. A new
        /// property needs both a RegisterProperty call above and an entry here.
        /// </summary>
        protected static System.Collections.Generic.List<PropertyToCellRule> GetCellRules()
        {
            return new System.Collections.Generic.List<PropertyToCellRule>
            {
                Rule_Bool(PIsReorg, PfrKey.NdflOptIsReorg),
                Rule_Enum(PReorgType, PfrKey.NdflOptReorgType),
                Rule_String(PReorgName, PfrKey.NdflOptReorgName),
                Rule_String(PReorgInn, PfrKey.NdflOptReorgInn),
                Rule_String(PReorgKpp, PfrKey.NdflOptReorgKpp),
                Rule_String(PReorgOktmo, PfrKey.NdflOptReorgOktmo),

                Rule_Bool(PAutoCalcTax, PfrKey.NdflOptAutoCalcTax),
                Rule_Bool(PTakenTaxSameAsCalc, PfrKey.NdflOptTakenTaxSameAsCalc),
                Rule_Bool(PTransferredTaxSameAsTaken, PfrKey.NdflOptTransferredTaxSameAsTaken),
                Rule_Bool(PAddOneRate, PfrKey.NdflOptAddOneRate)
            };
        }
    }
}
