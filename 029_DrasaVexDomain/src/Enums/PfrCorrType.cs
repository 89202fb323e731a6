namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Типы корректирующих отчетов для документов ПФР
    /// </summary>
    public enum PfrCorrType
    {
        /// <summary>
        /// Не является корректирующим (первоначальный отчет)
        /// </summary>
        None = default(int),
        
        /// <summary>
        /// Исходный отчет
        /// </summary>
        Source = 1,
        
        /// <summary>
        /// Корректирующий отчет
        /// </summary>
        Correcting = 2,
        
        /// <summary>
        /// Аннулирование
        /// Документ считается учтенным, замененным или отмененным
        /// </summary>
        Cancelling = 3,
        
        /// <summary>
        /// Дополняющий (ПФР говорит, что это тоже корректирующий)
        /// </summary>
        Additional = 4,
        
        /// <summary>
        /// Назначение пенсии
        /// </summary>
        PensionSetting = 5,
        
        /// <summary>
        /// Предварительно корректирующий отчет
        /// Для подразделений ПФР в субъектах РФ
        /// </summary>
        Especial = 6,

        /// <summary>
        /// Для сведений об удержании и уплате страховых взносов, начисленных на суммы выплат и иных вознаграждений в пользу физических лиц в отношении периодов, с которых обязанность по уплате страховых взносов на обязательное пенсионное страхование исполняется Фондом социального страхования Российской Федерации, а также возмещения за счет бюджетных ассигнований федерального бюджета расходов страхователей на выплату государственных пособий
        /// </summary>
        OssPayment = 7,
        // names the personified-form editors (006) use
        Undefined = None, eUnknown = None, Unknown = None, Null = None, NONE = None, cctUnknown = None,
        SourceDoc = Source, corNo = Source, ctFirst = Source, eOriginal = Source, Standard = Source, Original = Source, FirstTime = Source, First = Source, Initial = Source, New = Source, Primary = Source, Isxodnye = Source, Основные = Source, Init = Source, Normal = Source, Ordinary = Source, Norm = Source, cctInit = Source, Df = Source, InitialDocument = Source, Main = Source, Источник = Source, Исходный = Source, Origin = Source, ReportIsOriginal = Source, ptcOrigin = Source, Исходная = Source,
        Correction = Correcting, ctCorrect = Correcting, eCorrection = Correcting, Correct = Correcting, Korrect = Correcting, Adjusting = Correcting, Corr = Correcting, CorrNotPens = Correcting, Cr = Correcting, AdjustmentDocument = Correcting, Corrective = Correcting, Adjust = Correcting, Корректирующая = Correcting, Num = Correcting, Numbered = Correcting, InitCorr = Correcting, ПоНомеру = Correcting,
        Annulation = Cancelling, ctCanceling = Cancelling, eCancel = Cancelling, Sabstituting = Cancelling, Cancel = Cancelling, Annul = Cancelling, cutcanceling = Cancelling, Cancellative = Cancelling, Annulling = Cancelling, Cancellation = Cancelling, CancelNotPens = Cancelling, Cd = Cancelling, CancelingDocument = Cancelling, Negating = Cancelling, Annulment = Cancelling, zap = Cancelling, AnnulledWithoutReplacement = Cancelling, AnnulByDisableSL = Cancelling, AnnulErr = Cancelling, Аннулирующая = Cancelling, CancelCorr = Cancelling, CanceledByNext = Cancelling, Otm = Cancelling, IsCancellingCorrection = Cancelling, От99 = Cancelling,
        Supplement = Additional, eAdditional = Additional, AdditionalInf = Additional, Addendum = Additional, Addition = Additional, AddingNotPens = Additional, Дополняющие = Additional, Dopolnjauuschie = Additional, ptcSupplement = Additional, Replace = Additional,
        PensionWorksOnly = PensionSetting, PensionAssigned = PensionSetting, eInitiation = PensionSetting, FinalInfo = PensionSetting, PensionMaintenance = PensionSetting, Pension = PensionSetting, PensionSource = PensionSetting, Naznachenie_pensii = PensionSetting, Assignment = PensionSetting, StrahPens = PensionSetting, ptcPension = PensionSetting,
        SpecArg = Especial, eCommon = Especial, Special = Especial,
        OssChargesEmployer = OssPayment, eAssignOSS = OssPayment, OssPay = OssPayment, CancelBy140 = OssPayment, Oss = OssPayment,
        // the monthly report (2016) checker's names: a supplementing and a cancelling form name a period, an original does not
        PFR_CT_CORRINHIBITED = Additional, PFR_CT_CORRALLOWED = Cancelling, PFR_CT_CORRNOTAPPLICABLE = Source, PFR_CT_CORRPROHIBITED = None,
        // the income-tax (NDFL) forms' names of their three kinds: original (number 00), correction (01..98), cancelling (99), as their checks, exports, mass edits and imports treat them
        RegularCorr = Source, SkCorrNum = Source, Actual = Source, SD = Source, SDPerson = Source, Pril1 = Source,
        ExtraCorr = Correcting, CorrNum = Correcting, KD = Correcting, cctNotNeeded = Correcting, Increment = Correcting,
        Clarification = Source, dsctCorrection = Source, Adjustment = Correcting, FixSection1 = Correcting, dsctNewCorrection = Correcting,
        CancellingCorr = Cancelling, Removal = Cancelling, CancelCorrectionSK = Cancelling, clarification = Cancelling, CorrNumber = Cancelling, CS = Cancelling, NotifRefusal = Cancelling, RevokeOriginal = Cancelling, CorrNumeric = Cancelling, Corr18 = Cancelling,
        // the pension families' names: RSV registers, SZV-M 2016 (1 source, 2 supplementing, 3 cancelling), SZV-STAGE 2017 (pension subdocs take the pension kind), EFS-1 2023
        Default = Source, FirstChannel = Source, Import = Source, Donation = Source, Local = Source, StartPaket = Additional, Clarify = Additional, Preliminar = Cancelling,
        Edit = Correcting, Revoke = Cancelling, Base = PensionSetting,
        // the EFS-1 stage-block type codes 2 and 5 (pension, social-insurance payments), as the editor lists the kinds: 1 source, 2 pension, 3 correcting, 4 cancelling, 5 OSS
        Final = PensionSetting, Cancel7 = OssPayment, Cf = PensionSetting, Cx = OssPayment,
        // the SZV-STAGE 2017 sheaf's file types, as its import reads them back: 0 source, 1 supplementing (of CorrYear), 2 pension
        corCorrect = Additional, corAddInfo = PensionSetting,
    }
}
