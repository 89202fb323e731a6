/*
 * Holds the fields of one order record as a child record, with each value in a private field that
 * is read and written through a registered property descriptor. A static constructor turns those
 * descriptors into a list of property-to-cell rules, so each property is bound to one PfrKey cell.
 * AssignFrom copies every backing field from another record. The explicit hashing method feeds the
 * same ten values to a FieldsHasher in a fixed sequence. Read-only V* properties project the
 * stored values for display, and an empty root box type is declared after the class.
 */
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023 {
    /// <summary>
    /// IFieldsHasheable is implemented explicitly, so AddToHasher can only be reached through a
    /// reference typed as that interface, not through a DsvOrderRec variable.
    /// </summary>
    internal class DsvOrderRec : SDChildRecord<DsvOrderRec>, DrasaVex.CoreLib.Crypto.IFieldsHasheable {

        #region OrderID Property

        private string fOrderID; // Внутренний GUID ПП для ссылок из персональных сведений
        /// <summary>
        /// Static field initializers run in textual order before the static constructor body, so
        /// every P* descriptor already exists when GetCellRules reads it.
        /// </summary>
        public static OiPropertyInfo<string> POrderID = RegisterProperty<string>(x => x.OrderID, "Внутренний GUID ПП для ссылок из персональных сведений");
        public string OrderID {
            get { return GetProperty(POrderID, ref fOrderID); }
            set { SetProperty(POrderID, ref fOrderID, value); }
        }
        #endregion

        #region Date Property

        private DateTime? fDate; // Дата ПП
        public static OiPropertyInfo<DateTime?> PDate = RegisterProperty<DateTime?>(x => x.Date, "Дата ПП");
        public DateTime? Date {
            get { return GetProperty(PDate, ref fDate); }
            set { SetProperty(PDate, ref fDate, value); }
        }
        #endregion

        #region Number Property

        private string fNumber; // Номер ПП
        public static OiPropertyInfo<string> PNumber = RegisterProperty<string>(x => x.Number, "Номер ПП");
        public string Number {
            get { return GetProperty(PNumber, ref fNumber); }
            set { SetProperty(PNumber, ref fNumber, value); }
        }
        #endregion

        #region ExecDate Property

        private DateTime? fExecDate; // Дата исполнения
        public static OiPropertyInfo<DateTime?> PExecDate = RegisterProperty<DateTime?>(x => x.ExecDate, "Дата исполнения");
        public DateTime? ExecDate {
            get { return GetProperty(PExecDate, ref fExecDate); }
            set { SetProperty(PExecDate, ref fExecDate, value); }
        }
        #endregion

        #region Sum Property

        private decimal? fSum; // Сумма итого ПП
        public static OiPropertyInfo<decimal?> PSum = RegisterProperty<decimal?>(x => x.Sum, "Сумма итого ПП");
        public decimal? Sum {
            get { return GetProperty(PSum, ref fSum); }
            set { SetProperty(PSum, ref fSum, value); }
        }
        #endregion

        #region PeriodYear Property

        private int? fPeriodYear; // Отчетный период
        public static OiPropertyInfo<int?> PPeriodYear = RegisterProperty<int?>(x => x.PeriodYear, "Отчетный период");
        public int? PeriodYear {
            get { return GetProperty(PPeriodYear, ref fPeriodYear); }
            set { SetProperty(PPeriodYear, ref fPeriodYear, value); }
        }
        #endregion

        #region ReestrNumber Property

        private string fReestrNumber; // Номер реестра
        public static OiPropertyInfo<string> PReestrNumber = RegisterProperty<string>(x => x.ReestrNumber, "Номер реестра");
        public string ReestrNumber {
            get { return GetProperty(PReestrNumber, ref fReestrNumber); }
            set { SetProperty(PReestrNumber, ref fReestrNumber, value); }
        }
        #endregion

        #region WorkerSum Property

        private decimal? fWorkerSum; // Сумма ДСВ работника, всего
        public static OiPropertyInfo<decimal?> PWorkerSum = RegisterProperty<decimal?>(x => x.WorkerSum, "Сумма ДСВ работника, всего");
        public decimal? WorkerSum {
            get { return GetProperty(PWorkerSum, ref fWorkerSum); }
            set { SetProperty(PWorkerSum, ref fWorkerSum, value); }
        }
        #endregion

        #region EmployerSum Property

        private decimal? fEmployerSum; // Сумма взносов работодателя, всего
        public static OiPropertyInfo<decimal?> PEmployerSum = RegisterProperty<decimal?>(x => x.EmployerSum, "Сумма взносов работодателя, всего");
        public decimal? EmployerSum {
            get { return GetProperty(PEmployerSum, ref fEmployerSum); }
            set { SetProperty(PEmployerSum, ref fEmployerSum, value); }
        }
        #endregion

        #region PersonsCount Property

        /// <summary>
        /// Unlike the other numeric fields this one is a plain int, so a new record holds 0 rather
        /// than null.
        /// </summary>
        private int fPersonsCount; // Количество ЗЛ в реестре
        public static OiPropertyInfo<int> PPersonsCount = RegisterProperty<int>(x => x.PersonsCount, "Количество ЗЛ в реестре");
        public int PersonsCount {
            get { return GetProperty(PPersonsCount, ref fPersonsCount); }
            set { SetProperty(PPersonsCount, ref fPersonsCount, value); }
        }
        #endregion

        #region Cells Rules

        /// <summary>
        /// Runs once, before the type is first used and after all P* initializers. This means the
        /// cell rules are in place before any instance reads or writes a property.
        /// </summary>
        static DsvOrderRec() {
            SetCellRules(GetCellRules());
        }

        /// <summary>
        /// The new modifier hides the base static GetCellRules, so this list and not the base one
        /// is passed to SetCellRules. Nullable decimal and int properties get
        /// CellRuleOptions.Nullable, while PersonsCount, being a non-nullable int, gets None.
        /// String and date rules take no option. A property added to the class needs a rule here to
        /// be bound to a cell.
        /// </summary>
        protected static new List<PropertyToCellRule> GetCellRules() {
            return new List<PropertyToCellRule> {
                Rule_String(POrderID,         PfrKey.EfDOrdOrderID),
                Rule_Date(PDate,              PfrKey.EfDOrdDate),
                Rule_String(PNumber,          PfrKey.EfDOrdNumber),
                Rule_Date(PExecDate,          PfrKey.EfDOrdExecDate),
                Rule_Decimal(PSum,            PfrKey.EfDOrdSum, CellRuleOptions.Nullable),
                Rule_Int(PPeriodYear,         PfrKey.EfDOrdPeriodYear, CellRuleOptions.Nullable),
                Rule_String(PReestrNumber,    PfrKey.EfDOrdReestrNumber),
                Rule_Decimal(PWorkerSum,      PfrKey.EfDOrdWorkerSum, CellRuleOptions.Nullable),
                Rule_Decimal(PEmployerSum,    PfrKey.EfDOrdEmployerSum, CellRuleOptions.Nullable),
                Rule_Int(PPersonsCount,       PfrKey.EfDOrdPersonsCount, CellRuleOptions.None)
            };
        }
        #endregion

        #region From Source

        /// <summary>
        /// Calls the base copy first, then assigns the backing fields directly, so no SetProperty
        /// logic runs for these values. A null source throws when its fields are read. Any new
        /// field must be added here, in GetCellRules and in AddToHasher, or copies and hashes will
        /// silently leave it out.
        /// </summary>
        public override void AssignFrom(DsvOrderRec aSrc) {
            base.AssignFrom(aSrc);

            fOrderID = aSrc.fOrderID;
            fDate = aSrc.fDate;
            fNumber = aSrc.fNumber;
            fExecDate = aSrc.fExecDate;
            fSum = aSrc.fSum;
            fPeriodYear = aSrc.fPeriodYear;
            fReestrNumber = aSrc.fReestrNumber;
            fWorkerSum = aSrc.fWorkerSum;
            fEmployerSum = aSrc.fEmployerSum;
            fPersonsCount = aSrc.fPersonsCount;
        } 

        /// <summary>
        /// Reads each value through its property getter, so the value passes through GetProperty.
        /// The sequence of Add calls defines what the hasher receives, so reordering the lines
        /// changes the input. PersonsCount goes in as an int, while the other numbers go in as
        /// nullable values.
        /// </summary>
        void DrasaVex.CoreLib.Crypto.IFieldsHasheable.AddToHasher(DrasaVex.CoreLib.Crypto.FieldsHasher aHasher) {
            aHasher.Add(OrderID);
            aHasher.Add(Date);
            aHasher.Add(Number);
            aHasher.Add(ExecDate);
            aHasher.Add(Sum);
            aHasher.Add(PeriodYear);
            aHasher.Add(ReestrNumber);
            aHasher.Add(WorkerSum);
            aHasher.Add(EmployerSum);
            aHasher.Add(PersonsCount);
        }
        #endregion

        #region View Fields
        /// <summary>
        /// Display projections that do no formatting of their own, apart from VReportPeriod.
        /// VPersonsCount widens the int to int?, so it is never null.
        /// </summary>
        public string VOrderNum             { get { return Number; } }
        public DateTime? VOrderDate  { get { return Date; } }
        public DateTime? VExecDate     { get { return ExecDate; } }
        public decimal? VSum           { get { return Sum; } }
        /// <summary>
        /// The year is turned into text through CoreLib.Stuff.SafeToString instead of ToString on
        /// the nullable value.
        /// </summary>
        public string VReportPeriod         { get { return CoreLib.Stuff.SafeToString(PeriodYear); } }
        public decimal? VWorkerSum     { get { return WorkerSum; } }
        public decimal? VEmployerSum   { get { return EmployerSum; } }
        public int? VPersonsCount      { get { return PersonsCount; } }
        public string VReestrNumber         { get { return ReestrNumber; } }
        #endregion

        /// <summary>
        /// Produces a fresh identifier in the default hyphenated form, 36 characters such as
        /// 8-4-4-4-12 hex groups. It is forced to lower case with the invariant culture, so the
        /// casing is the same on every machine.
        /// </summary>
        public static string CreateNewID() {
            return Guid.NewGuid().ToString().ToLowerInvariant();
        }
    }

    #region RootBox

    /// <summary>
    /// Binds the root box to DsvOrdersRootRec and adds no members of its own.
    /// </summary>
    internal class DsvOrdersRootBox_Base : SDRootBox<DsvOrdersRootRec> {
    }

    #endregion
}
