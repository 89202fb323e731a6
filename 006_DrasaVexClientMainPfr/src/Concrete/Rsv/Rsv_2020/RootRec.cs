/*
 * Holds one person's individual record for the Rsv_2020 form. Each identity field and option pairs
 * a static OiPropertyInfo descriptor with a backing field, and the two child lists of payment
 * rows, MainRecs and AddRecs, are built the same way. The static constructor maps these
 * descriptors to storage cells and registers the one property dependency. After loading, the
 * record fetches the year's corrections through a shared cache. It then recomputes past-period
 * totals from a query and pushes them into child rows with the same Code, and recalculates taxes
 * only when AutoCalc allows. Current-period totals are summed from the lists on every read, and
 * child-list changes raise change notifications for them. Before saving, a cancelling record in a
 * correction document has its lists emptied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Client.Main.Common.Records.Core;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020 {
    /// <summary>
    /// Индивидуальные сведения персонифицированного учета.
    /// </summary>
    internal class RootRec : SDRootRecord<RootRec>,
                             IFieldsHasheable
    {
        #region .Сведения о лице, на которое представлены сведения

        #region ..СНИЛС

        /// <summary>
        /// Each field follows one pattern: a static descriptor from RegisterProperty, a private
        /// backing field, and a property whose getter and setter pass both to GetProperty or
        /// SetProperty, with the field passed by ref. The descriptor is also what GetCellRules,
        /// BuildDependencies and OnChildPropertyChanged refer to. Any new field must follow this
        /// pattern and get a rule in GetCellRules, or it will not be mapped to a cell.
        /// </summary>
        public static readonly OiPropertyInfo<string> PSnils = RegisterProperty( (RootRec x) => x.Snils, "СНИЛС" );
        private string fSnils = default(string);

        public string Snils
        {
            get { return GetProperty( PSnils, ref fSnils ); }
            set { SetProperty( PSnils, ref fSnils, value ); }
        }

        #endregion ..СНИЛС


        #region ..ИНН

        public static readonly OiPropertyInfo<string> PInn = RegisterProperty( (RootRec x) => x.Inn, "ИНН" );
        private string fInn = default(string);

        public string Inn
        {
            get { return GetProperty( PInn, ref fInn ); }
            set { SetProperty( PInn, ref fInn, value ); }
        }

        #endregion ..ИНН


        #region ..Дата рождения

        public static readonly OiPropertyInfo<DateTime?> PBirthDate = RegisterProperty( (RootRec x) => x.BirthDate, "Дата рождения" );
        private DateTime? fBirthDate = default(DateTime?);

        public DateTime? BirthDate
        {
            get { return GetProperty( PBirthDate, ref fBirthDate ); }
            set { SetProperty( PBirthDate, ref fBirthDate, value ); }
        }

        #endregion ..Дата рождения


        #region ..Гражданство (код страны)

        /// <summary>
        /// CitizenshipID is nullable. It is registered in GetCellRules with
        /// CellRuleOptions.Nullable, as is CertType, so null remains a distinct value from 0 on
        /// this record.
        /// </summary>
        public static readonly OiPropertyInfo<int?> PCitizenshipID = RegisterProperty( (RootRec x) => x.CitizenshipID, "Гражданство" );
        private int? fCitizenshipID = default(int?);

        public int? CitizenshipID
        {
            get { return GetProperty( PCitizenshipID, ref fCitizenshipID ); }
            set { SetProperty( PCitizenshipID, ref fCitizenshipID, value ); }
        }

        #endregion ..Гражданство (код страны)


        #region ..Пол

        /// <summary>
        /// Gender is a non-nullable enum, so an unset record holds the default BioGender value.
        /// AddToHasher adds it through AddEnum rather than Add.
        /// </summary>
        public static readonly OiPropertyInfo<DrasaVex.Domain.Enums.BioGender> PGender = RegisterProperty( (RootRec x) => x.Gender, "Пол" );
        private DrasaVex.Domain.Enums.BioGender fGender = default(DrasaVex.Domain.Enums.BioGender);

        public DrasaVex.Domain.Enums.BioGender Gender
        {
            get { return GetProperty( PGender, ref fGender ); }
            set { SetProperty( PGender, ref fGender, value ); }
        }

        #endregion ..Пол


        #region ..Тип документа (код)

        public static readonly OiPropertyInfo<int?> PCertType = RegisterProperty( (RootRec x) => x.CertType, "Тип документа" );
        private int? fCertType = default(int?);

        public int? CertType
        {
            get { return GetProperty( PCertType, ref fCertType ); }
            set { SetProperty( PCertType, ref fCertType, value ); }
        }

        #endregion ..Тип документа (код)


        #region ..Серия и номер

        /// <summary>
        /// The display name asks for series and number separated by a space. The class stores the
        /// whole text as one string and never splits it.
        /// </summary>
        public static readonly OiPropertyInfo<string> PSeriesNumber = RegisterProperty( (RootRec x) => x.SeriesNumber, "Серия, номер (через пробел)" );
        private string fSeriesNumber = default(string);

        public string SeriesNumber
        {
            get { return GetProperty( PSeriesNumber, ref fSeriesNumber ); }
            set { SetProperty( PSeriesNumber, ref fSeriesNumber, value ); }
        }

        #endregion ..Серия и номер

        #endregion .Сведения о лице, на которое представлены сведения


        #region .Сведения о сведениях, которые представлены о лице

        /// <summary>
        /// Тип сведений. Исходная, аннулирующая или корректирующая форма.
        /// </summary>
        public PfrCorrType CorrType
        {
            // CorrType is not among the cell rules. It is read and written through
            // ReadExpressFieldsFromStorage and WriteExpressFieldsToStorage, which convert it to
            // and from an int.
            get { return GetProperty( PCorrType, ref fCorrType ); }
            set { SetProperty( PCorrType, ref fCorrType, value ); }
        }

        /// <summary>
        /// PCorrType is declared after the property that uses it. This works because all static
        /// field initializers run before the static constructor body, and property getters only run
        /// after that.
        /// </summary>
        public static readonly OiPropertyInfo<DrasaVex.Domain.Enums.PfrCorrType> PCorrType = RegisterProperty( (RootRec x) => x.CorrType, "Тип справки" );
        PfrCorrType fCorrType = default(DrasaVex.Domain.Enums.PfrCorrType);

        /// <summary>
        /// IsCancelling has no backing field of its own; it reads and writes fCorrType through
        /// PCorrType. Setting it to true stores Cancelling. Setting it to false stores Source, so
        /// setting false on a correcting record turns it into a source record.
        /// </summary>
        public bool IsCancelling
        {
            get { return GetProperty( PCorrType, ref fCorrType ) == PfrCorrType.Cancelling; }
            set { SetProperty( PCorrType, ref fCorrType, value ? PfrCorrType.Cancelling : PfrCorrType.Source ); }
        }

        /// <summary>
        /// The descriptor exists so BuildDependencies can tie IsCancelling to PCorrType. It has no
        /// cell rule and is never stored separately.
        /// </summary>
        public static readonly OiPropertyInfo<bool> PIsCancelling = RegisterProperty( (RootRec x) => x.IsCancelling, "Справка является аннулирующей" );

        /// <summary>
        /// AutoCalc gates RecalcTaxes. OnCalculateAfterLoading checks it together with IsUnleashed,
        /// and RecalcOnLoad checks it together with the read-only flag.
        /// </summary>
        public bool AutoCalc
        {
            get { return GetProperty( PAutoCalc, ref fAutoCalc ); }
            set { SetProperty( PAutoCalc, ref fAutoCalc, value ); }
        }

        public static readonly OiPropertyInfo<bool> PAutoCalc = RegisterProperty( (RootRec x) => x.AutoCalc, "Авторасчет сумм исчисленных взносов" );
        bool fAutoCalc;

        #endregion .Сведения о сведениях, которые представлены о лице


        #region .Сведения о сумме выплат и иных вознаграждений и начисленных страховых взносах

        /// <summary>
        /// Registered with RegisterList instead of RegisterProperty. The field starts null and is
        /// passed by ref to GetList on every read. OnChildPropertyChanged compares incoming
        /// descriptors with this exact instance by reference.
        /// </summary>
        public static readonly OiPropertyInfo<SDList<MainRec>> PMainRecs = RegisterList( (RootRec x) => x.MainRecs, "Сведения о сумме выплат" );
        SDList<MainRec> fMainRecs = null;

        /// <summary>
        /// Сведения о сумме выплат и иных вознаграждений и начисленных страховых взносах на обязательное пенсионное страхование и обязательное социальное страхование на случай временной нетрудоспособности и в связи с материнством
        /// </summary>
        public SDList<MainRec> MainRecs
        {
            get
            {
                return GetList( PMainRecs, ref fMainRecs );
            }
        }

        #endregion .Сведения о сумме выплат и иных вознаграждений и начисленных страховых взносах


        #region .Сведения о выплатах физическому лицу по дополнительным тарифам

        public static readonly OiPropertyInfo<SDList<AddRec>> PAddRecs = RegisterList( (RootRec x) => x.AddRecs, "Сведения о выплатах по дополнительному тарифу" );
        SDList<AddRec> fAddRecs = null;

        /// <summary>
        /// Сведения о выплатах физическому лицу по дополнительным тарифам
        /// </summary>
        public SDList<AddRec> AddRecs
        {
            get
            {
                return GetList( PAddRecs, ref fAddRecs );
            }
        }

        #endregion .Сведения о выплатах физическому лицу по дополнительным тарифам


        #region .Опции

        /// <summary>
        /// This option is stored, copied in AssignFrom and mapped to a cell. It is not used in any
        /// calculation here and is not part of the hash.
        /// </summary>
        public static readonly OiPropertyInfo<bool> PCopyCorrOrigin = RegisterProperty( (RootRec x) => x.CopyCorrOrigin, "При добавлении корректирующих сведений заполнять их исходными (Настройки)" );
        bool fCopyCorrOrigin = false;

        public bool CopyCorrOrigin
        {
            get { return GetProperty( PCopyCorrOrigin, ref fCopyCorrOrigin ); }
            set { SetProperty( PCopyCorrOrigin, ref fCopyCorrOrigin, value ); }
        }

        /// <summary>
        /// Like CopyCorrOrigin, this option is only stored, copied and mapped in this class, and
        /// AddToHasher leaves it out.
        /// </summary>
        public static readonly OiPropertyInfo<bool> PExportAllMonths = RegisterProperty( (RootRec x) => x.ExportAllMonths, "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы (Настройки)" );
        bool fExportAllMonths;

        public bool ExportAllMonths
        {
            get { return GetProperty( PExportAllMonths, ref fExportAllMonths ); }
            set { SetProperty( PExportAllMonths, ref fExportAllMonths, value ); }
        }

        #endregion .Опции


        #region .Общие методы

        /// <summary>
        /// Static field initializers, including every RegisterProperty and RegisterList call above,
        /// have already run when this body starts. SetCellRules and BuildDependencies can therefore
        /// safely reference all the descriptors.
        /// </summary>
        static RootRec()
        {
            SetCellRules(GetCellRules());
            BuildDependencies();
        }

        /// <summary>
        /// A parameterless construction creates an actual form record, not an options record.
        /// </summary>
        public RootRec() : this(false)
        {
        }

        /// <summary>
        /// Pass true when the instance only carries default options for building records. IsOptions
        /// can be changed afterwards only by this class or derived classes.
        /// </summary>
        public RootRec(bool aIsOptions)
        {
            IsOptions = aIsOptions;
        }

        /// <summary>
        /// Признак того, что данная запись используется для представления опций по умолчанию для формирования сведений. То есть это не фактическая форма СЗВ.
        /// </summary>
        public bool IsOptions { get; protected set; } = false;

        #endregion .Общие методы


        #region .Ячейки

        /// <summary>
        /// Each rule binds one descriptor to a PfrKey cell, with a converter chosen by type
        /// (string, date, int, enum, bool). Both lists are mapped to count keys with
        /// ListDimension.Tables. CorrType and IsCancelling have no rule here, and the name fields
        /// come from the base record.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            return new List<PropertyToCellRule>()
            {
                Rule_String   (PSnils               ,PfrKey.RsvSnils            ),
                Rule_String   (PInn                 ,PfrKey.RsvInn              ),
                Rule_Date     (PBirthDate           ,PfrKey.RsvBirthDate        ),
                Rule_Int      (PCitizenshipID       ,PfrKey.RsvCitizenshipID      ,CellRuleOptions.Nullable),
                Rule_Enum<BioGender>(PGender        ,PfrKey.RsvGender           ),
                Rule_Int      (PCertType            ,PfrKey.RsvCertType         ,CellRuleOptions.Nullable),
                Rule_String   (PSeriesNumber        ,PfrKey.RsvSeriesNumber     ),
                Rule_Bool     (PAutoCalc            ,PfrKey.RsvAutoCalc          ),
                Rule_List<SDList<MainRec>>(PMainRecs ,PfrKey.RsvMainRecsCount                ,ListDimension.Tables),
                Rule_List<SDList<AddRec>>(PAddRecs   ,PfrKey.RsvAddRecsCount                 ,ListDimension.Tables),
                Rule_Bool     (PCopyCorrOrigin      ,PfrKey.RsvCopyCorrOrigin        ),
                Rule_Bool     (PExportAllMonths     ,PfrKey.RsvExportAllMonths   ),
            };
        }

        #endregion .Ячейки


        #region .Методы для взаимодействия с шаблоном по умолчанию (для "b2nx express")

        /// <summary>
        /// The name fields are read by the base helper. CorrType arrives as an int and is cast
        /// directly; the cast does not check that the int is a defined PfrCorrType value.
        /// </summary>
        protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
        {
            ReadFioFieldsFromStorage(aExFields);
            CorrType = (PfrCorrType)aExFields.CorrType;
        }

        /// <summary>
        /// This is the mirror of ReadExpressFieldsFromStorage: it writes the name fields and then
        /// CorrType as its underlying int.
        /// </summary>
        protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
        {
            WriteFioFieldsToStorage(aExFields);
            aExFields.CorrType = (int)CorrType;
        }


        #endregion .Методы для взаимодействия с шаблоном по умолчанию (для "b2nx express")


        #region .Алгоритмы

        /// <summary>
        /// Backing fields are copied directly, bypassing SetProperty, so no per-property setter
        /// logic runs for the copied values. CorrType is read through its getter. Both lists are
        /// copied with Duplicate, so the target does not share child rows with the source.
        /// </summary>
        public override void AssignFrom( RootRec aSrc )
        {
            base.AssignFrom(aSrc);
            fCorrType = aSrc.CorrType;
            this.fSnils      = aSrc.fSnils     ;
            this.fInn        = aSrc.fInn       ;
            this.fBirthDate  = aSrc.fBirthDate ;
            this.fCitizenshipID = aSrc.fCitizenshipID;
            this.fGender     = aSrc.fGender    ;
            this.fCertType   = aSrc.fCertType  ;
            this.fSeriesNumber = aSrc.fSeriesNumber;
            this.fAutoCalc     = aSrc.fAutoCalc;
            this.fMainRecs   = aSrc.fMainRecs.Duplicate();
            this.fAddRecs    = aSrc.fAddRecs .Duplicate();
            this.fCopyCorrOrigin   = aSrc.fCopyCorrOrigin;
            this.fExportAllMonths  = aSrc.fExportAllMonths;
        }

        /// <summary>
        /// IsCancelling is derived entirely from CorrType, so it is registered as a dependent of
        /// PCorrType as the master property. A change to CorrType is thereby also treated as a
        /// change to IsCancelling.
        /// </summary>
        protected static void BuildDependencies()
        {
            RegisterDependency_OnChangeMasterProperty( PIsCancelling, PCorrType );
        }

        #endregion .Алгоритмы

        #region .Специальные методы обработки

        /// <summary>
        /// The lists are cleared only when all three conditions hold: the record is cancelling, a
        /// Doc is attached, and that Doc is a correction. For example, a cancelling record with no
        /// Doc, or a source record in a correction document, keeps its rows. Clearing happens
        /// before the base write, so the emptied lists are what get saved.
        /// </summary>
        protected override void BeforeWriteToStorage()
        {
            //
            // Для аннулирующей справки очищаем все ДСВ в таблицах!
            //
            if (IsCancelling && (Doc != null) && Doc.IsCorrection())
            {
                if (MainRecs.Count > 0) MainRecs.Clear();
                if (AddRecs.Count > 0) AddRecs.Clear();
            }

            base.BeforeWriteToStorage();
        }

        #endregion .Специальные методы обработки


        #region .Методы внешнего интерфейса AdoDoc

        /// <summary>
        /// Returns the stored value as is, which may be null or empty.
        /// </summary>
        public override string GetInn()
        {
            return Inn;
        }

        public override string GetSnils()
        {
            return Snils;
        }

        #endregion .Методы внешнего интерфейса AdoDoc


        #region .Итоговые суммы по всей справке (рассчитываются в методе CalculateAfterLoading)
        //
        //  2010-10-01 Дополнительные вычисляемые поля
        //

        /// <summary>
        /// Сумма взносов на обязательное пенсионное страхование, начисленных за отчетные периоды предшествующие календарному году, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainPastFees
        {
            // There is no setter. The value is whatever IntRecalcPastSums last stored, and it is 0
            // until that method runs with a Doc and a non-empty PfrPersonID.
            get { return fAllMainPastFees; }
        }
        decimal fAllMainPastFees = 0M;

        /// <summary>
        /// Event-argument instances are created once per class and reused for every notification.
        /// Each name string must match its property name exactly, or bound views will not refresh.
        /// </summary>
        private static PropertyChangedEventArgs fAllMainPastFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainPastFees");

        /// <summary>
        /// База для начисления взносов на обязательное пенсионное страхование, начисленных за отчетные периоды предшествующие календарному году, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainPastBase
        {
            get { return fAllMainPastBase; }
        }
        decimal fAllMainPastBase = 0M;

        private static PropertyChangedEventArgs fAllMainPastBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainPastBase");

        /// <summary>
        /// База для начисления взносов на обязательное пенсионное страхование, начисленных за отчетные периоды предшествующие календарному году, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainPastCivilBase
        {
            get { return fAllMainPastCivilBase; }
        }
        decimal fAllMainPastCivilBase = 0M;

        private static PropertyChangedEventArgs fAllMainPastCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainPastCivilBase");

        /// <summary>
        /// Сумма начисленных взносов на обязательное пенсионное страхование, начисленных за отчетные периоды предшествующие календарному году, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainPastTax
        {
            get { return fAllMainPastTax; }
        }
        decimal fAllMainPastTax = 0M;

        private static PropertyChangedEventArgs fAllMainPastTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainPastTax");

        /// <summary>
        /// Сумма выплат и иных вознаграждений, начисленных за отчетные периоды предшествующие календарному году, в котором составляются сведения, по ДОПОЛНИТЕЛЬНОМУ ТАРИФУ, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllAddPastFees
        {
            get { return fAllAddPastFees; }
        }
        decimal fAllAddPastFees = 0M;

        private static PropertyChangedEventArgs fAllAddPastFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddPastFees");

        /// <summary>
        /// Сумма начисленных страховых взносов, начисленных за отчетные периоды предшествующие календарному году, в котором составляются сведения по ДОПОЛНИТЕЛЬНОМУ ТАРИФУ, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllAddPastTax
        {
            get { return fAllAddPastTax; }
        }
        decimal fAllAddPastTax = 0M;

        private static PropertyChangedEventArgs fAllAddPastTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddPastTax");

        /// <summary>
        /// Сумма выплат и иных вознаграждений, начисленных за календарный год, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainCurrentFees
        {
            // Recomputed on every read by summing fields 1 to 3 over all rows; an empty list gives
            // 0. For example, rows with fees 100, 200, 0 and 50, 0, 0 give 350.
            get { return MainRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); }
        }
        private static PropertyChangedEventArgs fAllMainCurrentFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentFees");

        /// <summary>
        /// База для начисления взносов на обязательное пенсионное страхование, начисленных за календарный год, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainCurrentBase
        {
            get { return MainRecs.Sum(x => x.Base1 + x.Base2 + x.Base3); }
        }
        private static PropertyChangedEventArgs fAllMainCurrentBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentBase");

        /// <summary>
        /// Cумма выплат и иных вознаграждений, не превышающих предельную величину базы для начисления страховых взносов на обязательное пенсионное страхование, начисленных за календарный год, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainCurrentCivilBase
        {
            get { return MainRecs.Sum(x => x.CivilBase1 + x.CivilBase2 + x.CivilBase3); }
        }
        private static PropertyChangedEventArgs fAllMainCurrentCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentCivilBase");

        /// <summary>
        /// Сумма начисленных страховых взносов на обязательное пенсионное страхование, начисленных за календарный год, в котором составляются сведения, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainCurrentTax
        {
            get { return MainRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); }
        }
        private static PropertyChangedEventArgs fAllMainCurrentTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentTax");

        /// <summary>
        /// Сумма выплат и иных вознаграждений, начисленных за календарный год, в котором составляются сведения, по ДОПОЛНИТЕЛЬНОМУ ТАРИФУ, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllAddCurrentFees
        {
            // Additional-tariff rows expose only fees and tax here, so there are no base totals
            // for AddRecs.
            get { return AddRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); }
        }
        private static PropertyChangedEventArgs fAllAddCurrentFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddCurrentFees");

        /// <summary>
        /// Сумма начисленных страховых взносов, начисленных за календарный год, в котором составляются сведения, по ДОПОЛНИТЕЛЬНОМУ ТАРИФУ, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllAddCurrentTax
        {
            get { return AddRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); }
        }
        private static PropertyChangedEventArgs fAllAddCurrentTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddCurrentTax");

        /// <summary>
        /// Сумма выплат и иных вознаграждений за все периоды, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainTotalFees
        {
            // Total totals mix a stored past value with a live current sum. They are correct only
            // after IntRecalcPastSums has run for the current data.
            get { return AllMainPastFees + AllMainCurrentFees; }
        }
        private static PropertyChangedEventArgs fAllMainTotalFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalFees");

        /// <summary>
        /// База для начисления взносов на обязательное пенсионное страхование за все периоды, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainTotalBase
        {
            get { return AllMainPastBase + AllMainCurrentBase; }
        }
        private static PropertyChangedEventArgs fAllMainTotalBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalBase");

        /// <summary>
        /// База для начисления взносов на обязательное пенсионное страхование за все периоды, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainTotalCivilBase
        {
            get { return AllMainPastCivilBase + AllMainCurrentCivilBase; }
        }
        private static PropertyChangedEventArgs fAllMainTotalCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalCivilBase");

        /// <summary>
        /// Сумма страховых взносов за все периоды, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllMainTotalTax
        {
            get { return AllMainPastTax + AllMainCurrentTax; }
        }
        private static PropertyChangedEventArgs fAllMainTotalTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalTax");

        /// <summary>
        /// Сумма выплат и иных вознаграждений по ДОПОЛНИТЕЛЬНОМУ ТАРИФУ за все периоды, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllAddTotalFees
        {
            get { return AllAddPastFees + AllAddCurrentFees; }
        }
        private static PropertyChangedEventArgs fAllAddTotalFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddTotalFees");

        /// <summary>
        /// Сумма страховых взносов по ДОПОЛНИТЕЛЬНОМУ ТАРИФУ за все периоды, всего по ПОЛЯМ 1, 2, 3
        /// </summary>
        public decimal AllAddTotalTax
        {
            get { return AllAddPastTax + AllAddCurrentTax; }
        }
        private static PropertyChangedEventArgs fAllAddTotalTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddTotalTax");

        /// <summary>
        /// Both current and total values depend on the MainRecs contents, so both are announced.
        /// Past totals do not depend on the list and are not raised here.
        /// </summary>
        private void NotifyCurrentPeriodMainChanged()
        {
            RaisePropertyChanged(fAllMainCurrentFeesChangedEventArgs);
            RaisePropertyChanged(fAllMainCurrentBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainCurrentCivilBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainCurrentTaxChangedEventArgs);
            RaisePropertyChanged(fAllMainTotalFeesChangedEventArgs);
            RaisePropertyChanged(fAllMainTotalBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainTotalCivilBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainTotalTaxChangedEventArgs);
        }

        /// <summary>
        /// Raises the same kind of notifications as the main version, covering only the fee and tax
        /// totals that exist for AddRecs.
        /// </summary>
        private void NotifyCurrentPeriodAddChanged()
        {
            RaisePropertyChanged(fAllAddCurrentFeesChangedEventArgs);
            RaisePropertyChanged(fAllAddCurrentTaxChangedEventArgs);
            RaisePropertyChanged(fAllAddTotalFeesChangedEventArgs);
            RaisePropertyChanged(fAllAddTotalTaxChangedEventArgs);
        }

        /// <summary>
        /// Child changes arrive tagged with a list descriptor and are matched by reference, not by
        /// name. A null descriptor skips the refresh, and the base handler is called in every case.
        /// </summary>
        protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
        {
            if (aPropInfo != null)
            {
                if (ReferenceEquals(aPropInfo,PMainRecs))
                {
                    NotifyCurrentPeriodMainChanged();
                }
                else if (ReferenceEquals(aPropInfo,PAddRecs))
                {
                    NotifyCurrentPeriodAddChanged();
                }
            }

            base.OnChildPropertyChanged( aPropInfo );
        }

        #endregion .Итоговые суммы по всей справке (рассчитываются в методе CalculateAfterLoading)

        #region .Запрос на доп. данные для расчетов

        /// <summary>
        /// Начало отчетного периода
        /// </summary>
        public DateTime    ReportBegDate { get { return Doc==null ? DateTime.Today : Doc.Period.BeginDate.Denull(); } }

        /// <summary>
        /// The steps run in order: base processing, then fetching the corrections, then past sums,
        /// and finally taxes only when both IsUnleashed and AutoCalc are set.
        /// </summary>
        protected override void OnCalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
        {
            base.OnCalculateAfterLoading(aCachedData);
            //
            var lDocCorrs = GetDocCorrectionsForCalculation(aCachedData);
            
            IntRecalcPastSums(lDocCorrs);
            //
            if (IsUnleashed && AutoCalc)
            {
                RecalcTaxes();
            }
        }

        /// <summary>
        /// The corrections are stored under the key "rsv.corrs" in the shared calculation storage,
        /// so records that share one storage reuse a single query result. The query runs only while
        /// DocCorrections is still null and a Doc is attached. Without a Doc, the method returns
        /// null or whatever another record already cached.
        /// </summary>
        private YearDocCorrections GetDocCorrectionsForCalculation(IPfrCalcCacheStorage aCachedData)
        {
            var lCacheRec = aCachedData["rsv.corrs"] as TCalcCache;
            if (lCacheRec == null)
            {
                lCacheRec = new TCalcCache();
                aCachedData["rsv.corrs"] = lCacheRec;
            }
            if ((lCacheRec.DocCorrections == null) && (Doc != null))
            {
                lCacheRec.DocCorrections = WcfDocQueries.CollectYearCorrections_Solo( Doc.Stream.ID, Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false );
            }
            return lCacheRec.DocCorrections;
        }

        //
        //  Помощник для подготовки массового пересчета всего отчета (читает документы уже в формате карт обсчета)
        //
        public static YearDocCorrections PrepareMassive_RecalcOnLoad( DocSlot aDoc )
        {
            // Runs the same query as GetDocCorrectionsForCalculation without a cache. The result
            // can then be handed to RecalcOnLoad for many records, so the query runs once. aDoc
            // must not be null.
            return WcfDocQueries.CollectYearCorrections_Solo( aDoc.Stream.ID, aDoc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false );
        }

        /// <summary>
        /// Метод, который выполняется при загрузке карты обсчета, при наличии установленного флага IsUnleashed
        /// </summary>
        /// <param name="aCachedDocCorrs">Данные предыдущих документов для данной звписи (служебный параметр)</param>
        public void RecalcOnLoad(bool aIsReadOnly, YearDocCorrections aCachedDocCorrs = null)
        {
            // When aCachedDocCorrs is null (the default), that null is passed straight into the
            // past-sums query.
            IntRecalcPastSums( aCachedDocCorrs );

            // Taxes are recalculated only for editable records with AutoCalc set. Past sums are
            // refreshed in every case.
            if (this.AutoCalc && !aIsReadOnly)
            {
                unchecked
                {
                    RecalcTaxes();
                }
            }
        }

        //
        //  Пересчет суммы из предыдущих периов (по умолчанию подграбка из всех корректировок базового документа)
        //
        public void RecalcPastSums(IPfrCalcCacheStorage aCachedData)
        {
            // Public entry point for refreshing past sums through the shared cache, without
            // touching taxes.
            var lDocCorrs = GetDocCorrectionsForCalculation(aCachedData);
            IntRecalcPastSums(lDocCorrs);
        }

        //
        //  Внутренняя, для благоприятного расчета сразу при инициализации
        //
        private void IntRecalcPastSums(YearDocCorrections aCachedDocCorrs)
        {
            // Both early exits leave the previous past totals and the rows' past values unchanged;
            // nothing is reset.
            if (this.Doc == null) return;

            //
            //  Не пересчитываем для незаполненных данных
            //
            if (Stuff.IsEmpty(this.PfrPersonID)) return;
            //
            //  Расчитываем траты по ранее выпущенным документам!
            //
            var lInfo = WcfPfrFormQueries.Rsv2020_CalcPersonPastSums_Solo( Doc.Stream.ID, Doc.Period.ID, this.PfrPersonID, "*", "*", aCachedDocCorrs );

            // Totals are reset only after the query has returned, so each successful call rebuilds
            // them from scratch instead of adding to old values.
            fAllMainPastFees = 0M;
            fAllMainPastBase = 0M;
            fAllMainPastCivilBase = 0M;
            fAllMainPastTax = 0M;

            fAllAddPastFees = 0M;
            fAllAddPastTax = 0M;

            // Each past item updates the first row with the same Code, if such a row exists. The
            // totals include every item whether or not a row matched. For example, past items НР
            // with fees 1000 and ВЖНР with fees 500, with only an НР row present, set that row's
            // FeesPast to 1000 and fAllMainPastFees to 1500. Rows whose Code is absent from the
            // result keep their old past values.
            foreach (var lPastItem in lInfo.MainItems)
            {
                var lMainRec = (from x in this.MainRecs where x.Code == lPastItem.Code select x).FirstOrDefault();
                if (lMainRec != null)
                {
                    lMainRec.FeesPast = lPastItem.Fees;
                    lMainRec.BasePast = lPastItem.Base;
                    lMainRec.CivilBasePast = lPastItem.CivilBase;
                    lMainRec.TaxPast = lPastItem.Tax;
                }
                fAllMainPastFees += lPastItem.Fees;
                fAllMainPastBase += lPastItem.Base;
                fAllMainPastCivilBase += lPastItem.CivilBase;
                fAllMainPastTax += lPastItem.Tax;
            }
            //
            foreach (var lPastItem in lInfo.AddItems)
            {
                // Additional-tariff rows receive only past fees and tax. Matching by Code and
                // unconditional totalling work as in the main loop.
                var lAddRec = (from x in this.AddRecs  where x.Code == lPastItem .Code select x).FirstOrDefault();
                if (lAddRec != null)
                {
                    lAddRec .FeesPast = lPastItem.Fees;
                    lAddRec.TaxPast = lPastItem.Tax;
                }
                fAllAddPastFees += lPastItem.Fees;
                fAllAddPastTax  += lPastItem.Tax;
            }

        }

        /// <summary>
        /// The year comes from ReportBegDate, which falls back to today's date when no Doc is
        /// attached. Every row in both lists is recalculated for that year.
        /// </summary>
        public void RecalcTaxes()
        {
            var lYear = this.ReportBegDate.Year;

            foreach (var lMainRec in this.MainRecs)
            {
                lMainRec.RecalcTax(lYear);
            }
            foreach (var lAddRec in this.AddRecs)
            {
                lAddRec.RecalcTax(lYear);
            }
        }

        /// <summary>
        /// Distributes the yearly income limit across rows as base values. Field 1 of all rows is
        /// filled before field 2, and field 2 before field 3.
        /// </summary>
        public void RecalcMainBases()
        {
            int lYear = ReportBegDate.Year;
            //
            //  Кидаем в небытие все, что выше предельной величины базы
            //
            decimal IMCOME_LIMIT = PfrRatesDicts.GetPfrImcomeLimit(lYear);
            decimal Base = 0M;
            // The running total starts at the past base, so current amounts only fill what is left
            // under the limit.
            Base = fAllMainPastBase;
            //
            // Выбираем сначала только "нормальные" записи, без определения спецстажей и сумм сверх установленных максимумов
            // Потом - собственно, сверхнормативные
            //
            decimal lFees, lBase;
            for (int i = 1; i <= 3; ++i)
            {
                // Within each field, rows with the codes НР, ВЖНР or ВПНР are served in the first
                // pass and all other rows, including those with an empty code, in the second. The
                // first group therefore claims the remaining limit first.
                for (int e = 1; e <= 2; ++e)
                {
                    foreach (var lRec in this.MainRecs)
                    {
                        bool lObtainable = false;
                        var lCode = lRec.Code;
                        if (e == 1)
                        {
                            lObtainable = lCode.NotNullOrEmpty() && (lCode == "НР" || lCode == "ВЖНР" || lCode == "ВПНР");
                        }
                        else
                        {
                            lObtainable = lCode.IsNullOrEmpty() || (lCode != "НР" && lCode != "ВЖНР" && lCode != "ВПНР");
                        }
                        //
                        if (lObtainable)
                        {
                            lFees = lRec.GetFees(i);
                            //
                            if (Base + lFees <= IMCOME_LIMIT)
                            {
                                lBase = lFees;
                            }
                            else if (Base >= IMCOME_LIMIT)
                            {
                                lBase = 0M;
                            }
                            else
                            {
                                lBase = IMCOME_LIMIT - Base;
                            }

                            lRec.SetBase(i, lBase);
                            Base += lBase;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty or null code returns null even when creation is requested. Otherwise the first
        /// row with that code is returned. When creation is requested and no row matches, a new row
        /// with only Code set is appended to MainRecs.
        /// </summary>
        public MainRec FindMainRec(string aCode, bool aCreateIfNotExists = false)
        {
            if (aCode.IsNullOrEmpty()) return null;
            var rec = (from x in this.MainRecs where x.Code == aCode select x).FirstOrDefault();
            if (rec == null)
            {
                if (aCreateIfNotExists)
                {
                    rec = new MainRec();
                    rec.Code = aCode;
                    this.MainRecs.Add(rec);
                }
            }
            return rec;
        }

        /// <summary>
        /// Works the same way as FindMainRec, but on AddRecs.
        /// </summary>
        public AddRec FindAddRec(string aCode, bool aCreateIfNotExists = false)
        {
            if (aCode.IsNullOrEmpty()) return null;
            var rec = (from x in this.AddRecs where x.Code == aCode select x).FirstOrDefault();
            if (rec == null)
            {
                if (aCreateIfNotExists)
                {
                    rec = new AddRec();
                    rec.Code = aCode;
                    this.AddRecs.Add(rec);
                }
            }
            return rec;
        }

        #endregion .Запрос на доп. данные для расчетов


        #region .Хэширование

        /// <summary>
        /// The hash covers the base record's name fields, the identity fields, the cancelling flag
        /// and both lists. It does not include AutoCalc, the two option flags or the full CorrType,
        /// so a source record and a correcting record with equal data hash alike.
        /// </summary>
        void IFieldsHasheable.AddToHasher( FieldsHasher aHasher )
        {
            aHasher.Add(this.Surname                );
            aHasher.Add(this.Name                   );
            aHasher.Add(this.Patronymic             );
            aHasher.Add(this.Snils                  );
            aHasher.Add(this.Inn                    );
            aHasher.Add(this.BirthDate              );
            aHasher.Add(this.CitizenshipID          );
            aHasher.AddEnum(this.Gender             );
            aHasher.Add(this.CertType               );
            aHasher.Add(this.SeriesNumber           );
            aHasher.Add(this.IsCancelling           );
            aHasher.Add(this.MainRecs               );
            aHasher.Add(this.AddRecs                );
        }

        #endregion .Хэширование


        #region .Вложенные

        /// <summary>
        /// This mutable holder is stored in the shared calculation storage, so DocCorrections can
        /// be filled once by the first record and read by later ones. A null value means the
        /// corrections have not been fetched yet.
        /// </summary>
        private class TCalcCache
        {
            public YearDocCorrections DocCorrections = null;

            public TCalcCache()
            {
            }
        }

        #endregion .Вложенные
    }
}
