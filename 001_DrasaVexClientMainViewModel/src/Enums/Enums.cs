namespace DrasaVex.Client.Main.ViewModel.Enums
{
    /// <summary>
    /// Kind of form control; IB2Control.Type returns one of these so callers can branch on it.
    /// </summary>
    public enum ControlTypeEnum
    {
        /// <summary>
        /// Default value when no control kind is set.
        /// </summary>
        None,
        DataGrid,
        LayoutGroup,
        ButtonEdit,
        ReportPartGroup,
        ReportPart,
        DictionaryGrid,
        Label,
        PatternInput,
        WizardStep,
        Report,
        ReportBigPart,
        BigDataGrid,
        DateEdit,
        ReportPfrPart,
        PfrVolume,
        PfrSingleSubdoc,
        HtmlBox,
        PfrCustomBox,
        CrsPart,
        CrsAccountGroup,
        PatternGrid,
        PatternRow,
        Cell,
        DynamicReportPart,
        // names the controller (026) uses
        Grid = DataGrid, B2Grid = DataGrid, GRID = DataGrid, Table = DataGrid, TypeGrid = DataGrid, GridControl = DataGrid,
        BigGrid = BigDataGrid, B2BigGrid = BigDataGrid, B2NextBigGrid = BigDataGrid, BIGGRID = BigDataGrid,
        siBigGrid = BigDataGrid, CtrlBigGrid = BigDataGrid, TableBD = BigDataGrid, BigData = BigDataGrid,
        BigPart = ReportBigPart, PopupContainerEdit = ButtonEdit, B2ButtonEdit = ButtonEdit, B2Edit = ButtonEdit,
        View = ButtonEdit, Expander = ButtonEdit, B2MarkButton = ButtonEdit, LIST = ButtonEdit,
        Xml = DateEdit, B2Comment = DateEdit, SCROLLING_TABLE = DateEdit, DateTimeEdit = DateEdit,
        CheckEdit = ReportPart, B2ReportPart = ReportPart, CatalogEdit = ReportPfrPart,
        CrsAccountGroupUc = CrsAccountGroup, Account = CrsAccountGroup, CrsRow = CrsPart,
        PartReportGroup = ReportPartGroup, B2ReportPartGroup = ReportPartGroup, CollectionPart = ReportPartGroup,
        B2PatternGrid = PatternGrid, PatternGridInput = PatternGrid,
        PfrSubDoc = PfrSingleSubdoc, PfrHtmlBox = HtmlBox, LabelControl = Label,
        Other = Cell, Value = Cell, GridControlCell = Cell, TableBoxCell = Cell,
        Group = ReportPartGroup, Layout = LayoutGroup, TreeView = 100, Command = 101
    }

    /// <summary>
    /// Identifiers of report data fields; None is the default value.
    /// </summary>
    public enum BDFieldDict
    {
        None,
        System,
        SprNo,
        SprDate,
        Type,
        InnRf,
        InnIno,
        Familiya,
        Name,
        Otchestvo,
        Status,
        BirthDay,
        CitizenshipCountryCode,
        DocumentCode,
        DocumentSerieNo,
        Index,
        RegionCode,
        District,
        City,
        Locality,
        Street,
        HausNumber,
        HousingNumber,
        ApartmentNumber,
        HostCountryCode,
        AddressIno,
        TaxRate,
        TotalIncome,
        TotalDeductions,
        TaxBase,
        TaxCalculated,
        TaxWithheld,
        TaxPaid,
        TaxExcessivelyWithheld,
        TaxNotRetained,
        GrCodeDeduction,
        GrStandardDeduction,
        ChildIncomeCode,
        ChildAmountIncome,
        ChildResidueCode,
        ChildAmountDeduction,
        ChildCodeStandardDeduction,
        ChildAmountStandardDeduction,
        NdsOrderNo,
        NdsGrVidOper,
        NdsChildVidOper,
        NdsGrVidTovar,
        NdsChildVidTovar,
        NdsInvoiceNumber,
        NdsInvoiceDate,
        NdsEditInvoiceNumber,
        NdsEditInvoiceDate,
        NdsCorrectionInvoiceNumber,
        NdsCorrectionInvoiceDate,
        NdsEditCorrectionInvoiceNumber,
        NdsEditCorrectionInvoiceDate,
        NdsGrConfirmationDoc,
        NdsChildConfirmationDocNumber,
        NdsChildConfirmationDocDate,
        NdsGrRegistrationDate,
        NdsChildRegistrationDate,
        NdsGrSeller,
        NdsChildSellerInn,
        NdsChildSellerKpp,
        NdsMiddlemanInn,
        NdsMiddlemanKpp,
        NdsGrCustomsDeclarationNumber,
        NdsChildCustomsDeclarationNumber,
        NdsCustomsDeclarationNumber,
        NdsCurrencyCode,
        NdsCostPurchasesCurrencyInvoice,
        NdsAmountTaxRubles,
        NdsGrBuyer,
        NdsChildBuyerInn,
        NdsChildBuyerKpp,
        NdsAmountBuyerCurrency,
        NdsAmountBuyerRubles,
        /// <summary>
        /// The numeric suffixes on these Amount and TaxAmount members follow a matching pattern for
        /// each rate, so related members are kept in pairs.
        /// </summary>
        NdsAmountBuyer20,
        NdsAmountBuyer18,
        NdsAmountBuyer10,
        NdsAmountBuyer0,
        NdsTaxAmountBuyer20,
        NdsTaxAmountBuyer18,
        NdsTaxAmountBuyer10,
        NdsTaxAmountFree,
        NdsBuyerInn,
        NdsBuyerKpp,
        NdsAmountWithoutTax,
        NdsAmountTax,
        NdsAmountIncludeTax,
        NdsDateOfReceiving,
        NdsSellerInn,
        NdsSellerKpp,
        NdsTypeOfTransaction,
        NdsAmountAll,
        NdsIncludingTax,
        NdsDiffAmoutDecrease,
        NdsDiffAmoutIncrease,
        NdsDiffTaxDecrease,
        NdsDiffTaxIncrease,
        NdsChildInvoiceNumber,
        NdsChildInvoiceDate,
        NdsChildCurrencyCode,
        NdsChildAmountAll,
        NdsChildIncludingTax,
        NdsChildDiffAmoutDecrease,
        NdsChildDiffAmoutIncrease,
        NdsChildDiffTaxDecrease,
        NdsChildDiffTaxIncrease,
        NdsDateOfIssue,
        NdsTrace,
        NdsTraceNum,
        NdsTraceOkei,
        NdsTraceCount,
        NdsTraceAmount,
        NdsAmountBuyer7,
        NdsTaxAmountBuyer7,
        NdsAmountBuyer5,
        NdsTaxAmountBuyer5,
        NdsSfPrevDoc,
        NdsSfPrevDocNumber,
        NdsSfPrevDocDate,
        InoOrderNum,
        InoUniqueNum,
        InoKvd,
        InoSymVd,
        InoDirtyAmount,
        /// <summary>
        /// This name contains a non-Latin letter that looks like a Latin one, so typing InoCurrCode
        /// in Latin letters will not find or match it.
        /// </summary>
        InоCurrCode,
        InoPayDate,
        InoStavkaNal,
        InoDateNal,
        InoAmountRepo,
        InoAmountNal,
        InoNeedPayDate,
        InoCurs,
        InoCursOneRub,
        InoPayBudgetDate,
        InoAmountNalRub,
        InoKodFpnd,
        InoOsnovanie,
        InoOrgName,
        InoInn,
        InoKpp,
        InoKpl,
        InoMessageDate,
        InoMessageNo,
        InoDocDateRez,
        InoDocNoRez,
        InoDocCntryCodeRez,
        InoJlName,
        InoJlCntryCode,
        InoJlInn,
        InoJlKpp,
        InoJlSwift,
        InoJlInoAddr,
        InoJlInoPhone,
        InoFlFam,
        InoFlName,
        InoFlOtch,
        InoFlPol,
        InoFlBirthDate,
        InoFlCntryCitizen,
        InoFlBirthPlace,
        InoFlInoCode,
        InoFlInn,
        InoFlDocCode,
        InoFlDocCerNum,
        InoFlDocDate,
        InoFlAddress,
        InoFlCntryAddr,
        InoFlPhone,
        InoYnBankControl,
        InoNumVedBankControl,
        InoAmountDohRub,
        InoRegNumSecurity,
        InoOsnovanieFreeTax,
        InoOsnovanieOthers,
        InoOrderNumCorr,
        InoUniqueNumCorr
    }

    public enum CellAlignmentEnum
    {
        Left,
        Right,
        Center,
        Justify,
        PNL_ALIGNMENT_LEFT = Left, AlignLeft = Left, AlignRight = Right, AlignCenter = Center,
        None = 4,
        left = Left,
    }

    /// <summary>
    /// Value type of a grid cell; the Money members differ in how many fractional digits they
    /// carry.
    /// </summary>
    public enum CellTypeEnum
    {
        String,
        Integer,
        UnsignedInteger,
        Double,
        Date,
        MoneyIntegerPart,
        MoneyWithFraction,
        MoneyWithDoubleFraction,
        MoneyWithQuatroFraction,
        /// <summary>No value type: a label or an empty cell.</summary>
        NOTHING = -1,
        PNL_CELLTYPE_Label = NOTHING,
        // names the Excel exchange (013) uses
        Text = String, Common = String, TextCell = String, Int = Integer, DateTime = Date,
        Currency = MoneyWithFraction, Fm = MoneyWithDoubleFraction, FmCurr = MoneyWithQuatroFraction,
        Combo = 10, BitMapCombo = 11, TextCurrency = 12,
        // names the controller (026) uses
        Amount = MoneyWithFraction, DoubleAmount = MoneyWithDoubleFraction, QuatroAmount = MoneyWithQuatroFraction,
        CurrencyDec = MoneyWithFraction, Number = Double, Percent = Double, Date3 = Date,
        Short = 13, Long = 14, Decimal = 15, BooleanValue = 16, Money = MoneyWithFraction, MONEY = MoneyWithFraction,
        DateValue = Date, IntegerValue = Integer, MoneyValue = MoneyWithFraction
    }

    /// <summary>
    /// Editor used for a cell; None is the default value.
    /// </summary>
    public enum CellEditorTypeEnum
    {
        None,
        String,
        Spin,
        Combobox,
        Dialog,
        DateTime,
        Numeric,
        Calc,
        Memo,
        Mask,
        File,
        // names the controller (026) uses
        ReadOnly = None, Label = None, Text = String, Entry = String, EditText = String, SpecialText = String, Shared = String,
        Integer = Spin, ComboBox = Combobox, ButtonEdit = Dialog, Dictionary = Dialog, SetDictionary = Dialog,
        Date = DateTime, Date3 = DateTime, DateEdit = DateTime, DateText = DateTime, DateTimeEditor = DateTime, RepositoryItemDateEdit = DateTime,
        Float = Numeric, TextInteger = Numeric, NumbedText = Numeric, NumericEditor = Numeric,
        Money = Calc, TextNegativeBr = Calc, RepositoryItemCalcEdit = Calc, Note = Memo, MemoText = Memo,
        MaskedEditText = Mask, MaskTextEditor = Mask, NumericMask = Mask, FileEditor = File,
    }

    /// <summary>
    /// Kind of XML file; IB2XmlFileType.FileType returns one of these.
    /// </summary>
    public enum XmlFileEnum
    {
        B2WMain,
        B2NAdd
    }

    /// <summary>
    /// Outcome of saving a document; Success is the default value.
    /// </summary>
    public enum SaveDocumentResult
    {
        Success,
        IsOutChanged,
        UserCancelSave,
        Locked,
        SaveResult_Successfully = Success, Concurrency = IsOutChanged, Cancel = UserCancelSave,
        OK = Success, DocumentLocked = Locked, SaveError,
    }

    /// <summary>
    /// Engine kind behind a report part, returned by IB2ReportPart.PartType; None is the default
    /// value.
    /// </summary>
    public enum PartEngineType
    {
        None,
        Std,
        Big,
        Pfr,
        Crs,
        DynamicGrid,
        ExecuteEngine,
        WorkSheet = Std, LargeWorkSheet = Big, CalcFormCRS = Crs,
        B2 = Std, BigData = Big,
        DataComplex = Std, DTT = Big, GraphPart = 100, Template = 101, Report = 102
    }
}
