-- Tables of the SQL Server database, as the EF6 mappings of the server factories (034) read and write them.
CREATE TABLE [dbo].[B2NIcrsAddress] (
    [Id] int NOT NULL,
    [LegalPersonId] int NULL,
    [PrivatePersonId] int NULL,
    [AddressType] varchar(max) NULL,
    [AddressCountry] varchar(max) NULL,
    [AddressFix] varchar(max) NULL,
    [AddressFixFree] varchar(max) NULL,
    [AddressFree] varchar(max) NULL,
    CONSTRAINT [PK_B2NIcrsAddress] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NIcrsCitizenship] (
    [Id] int NOT NULL,
    [LegalPersonId] int NULL,
    [PrivatePersonId] int NULL,
    [CountryCode] varchar(max) NULL,
    [TinCode] varchar(max) NULL,
    [ReasonNoTin] varchar(max) NULL,
    [ReasonNoTinDesc] varchar(max) NULL,
    [IDType] varchar(max) NULL,
    [ResultCode] varchar(max) NULL,
    [ResultCodeOffshore] varchar(max) NULL,
    [ForeignStateConnection] tinyint NULL,
    CONSTRAINT [PK_B2NIcrsCitizenship] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NIcrsControlPerson] (
    [Id] int NOT NULL,
    [LegalPersonId] int NULL,
    [PrivatePersonId] int NULL,
    [PersonType] varchar(max) NULL,
    [CountryCode] varchar(max) NULL,
    [TinCode] varchar(max) NULL,
    [ReasonNoTin] varchar(max) NULL,
    [ReasonNoTinDesc] varchar(max) NULL,
    [NamePersonType] varchar(max) NULL,
    [NamePerson] varchar(max) NULL,
    [AddressType] varchar(max) NULL,
    [AddressCountry] varchar(max) NULL,
    [AddressFix] varchar(max) NULL,
    [AddressFixFree] varchar(max) NULL,
    [AddressFree] varchar(max) NULL,
    [BirthDatePlace] varchar(max) NULL,
    [ReasonNoBirthDatePlace] varchar(max) NULL,
    [Inn] varchar(max) NULL,
    [ReasonNoInn] varchar(max) NULL,
    [ConfirmDiffCountryCode] tinyint NULL,
    [LegalPersonAbsId] varchar(max) NULL,
    [ForeighPhone] varchar(max) NULL,
    [AddressPostRestante] varchar(max) NULL,
    [NamePersonCyr] varchar(max) NULL,
    [IDType] varchar(max) NULL,
    [DetectionCode] varchar(max) NULL,
    [ResultCode] varchar(max) NULL,
    [DUL] varchar(max) NULL,
    [TranslitType] tinyint NULL,
    [ResultCodeOffshore] varchar(max) NULL,
    CONSTRAINT [PK_B2NIcrsControlPerson] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NIcrsDul] (
    [Id] int NOT NULL,
    [PrivatePersonId] int NULL,
    [DUL] varchar(max) NULL,
    CONSTRAINT [PK_B2NIcrsDul] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NIcrsThirdparty] (
    [Id] int NOT NULL,
    [LegalPersonId] int NULL,
    [PrivatePersonId] int NULL,
    [Inn] varchar(max) NULL,
    [Kpp] varchar(max) NULL,
    [ShortName] varchar(max) NULL,
    CONSTRAINT [PK_B2NIcrsThirdparty] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NIfatcaCitizenship] (
    [Id] int NOT NULL,
    [SubjectID] int NULL,
    [CountryCode] varchar(max) NULL,
    CONSTRAINT [PK_B2NIfatcaCitizenship] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NIfatcaCountry] (
    [Id] int NOT NULL,
    [SubjectID] int NULL,
    [CountryCode] varchar(max) NULL,
    CONSTRAINT [PK_B2NIfatcaCountry] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NIfatcaOwner] (
    [Id] int NOT NULL,
    [SubjectID] int NULL,
    [OwnerType] varchar(max) NULL,
    [Name] varchar(max) NULL,
    [AddressCountry] varchar(max) NULL,
    [AddressFix] varchar(max) NULL,
    [AddressFixFree] varchar(max) NULL,
    [AddressFree] varchar(max) NULL,
    [Citizenship] varchar(max) NULL,
    [BirtDatePlace] varchar(max) NULL,
    [ITIN_SSN_EIN] varchar(max) NULL,
    [TaxCountryCode] varchar(max) NULL,
    CONSTRAINT [PK_B2NIfatcaOwner] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2NReportStreamOfrlictype] (
    [ID] int NOT NULL,
    [Code] varchar(15) NULL,
    [ShortName] varchar(1000) NULL,
    [FullName] varchar(1000) NULL,
    CONSTRAINT [PK_B2NReportStreamOfrlictype] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ACTIVE_CLIENT] (
    [ID] uniqueidentifier NOT NULL,
    [B2N_USER_ID] uniqueidentifier NULL,
    [USER_NAME] varchar(250) NOT NULL,
    [IP_ADDRESS] varchar(100) NULL,
    [COMP_NAME] varchar(250) NOT NULL,
    [COMP_DOMAIN] varchar(250) NULL,
    [LAST_ACTIVE_TIME] datetime NOT NULL,
    [TOKEN] varchar(50) NULL,
    CONSTRAINT [PK_B2N_ACTIVE_CLIENT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ADDRESS] (
    [ID] uniqueidentifier NOT NULL,
    [KLADR_CODE] varchar(25) NULL,
    [COUNTRY_ID] int NULL,
    [ZIP_CODE] varchar(6) NULL,
    [REGION_ID] int NULL,
    [AREA] varchar(50) NULL,
    [CITY] varchar(50) NULL,
    [LOCALITY] varchar(50) NULL,
    [STREET] varchar(50) NULL,
    [BUILDING] varchar(20) NULL,
    [BLOCK] varchar(20) NULL,
    [APARTMENT] varchar(20) NULL,
    [NON_STRUCT] varchar(255) NULL,
    CONSTRAINT [PK_B2N_ADDRESS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_BANK] (
    [ID] uniqueidentifier NOT NULL,
    [LEGAL_PERSON_ID] uniqueidentifier NOT NULL,
    [REG_NUMBER] varchar(10) NULL,
    [BIK] varchar(9) NULL,
    [MFO] varchar(10) NULL,
    [REPORT_RECEIVER] varchar(500) NULL,
    CONSTRAINT [PK_B2N_BANK] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_BIG_DATA_CELL] (
    [ID] bigint IDENTITY(1,1) NOT NULL,
    [ROW_ID] int NOT NULL,
    [COL_NUM] smallint NOT NULL,
    [CELL_VALUE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_BIG_DATA_CELL] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_BIG_DATA_PART] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CODE] varchar(max) NULL,
    [DOCUMENT_ID] uniqueidentifier NOT NULL,
    CONSTRAINT [PK_B2N_BIG_DATA_PART] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_BIG_DATA_ROW] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [PART_ID] int NOT NULL,
    [PARENT_CELL_ID] bigint NULL,
    CONSTRAINT [PK_B2N_BIG_DATA_ROW] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_BranchOffice] (
    [Id] uniqueidentifier NOT NULL,
    [ParentId] uniqueidentifier NOT NULL,
    [ChildId] uniqueidentifier NOT NULL,
    CONSTRAINT [PK_B2N_BranchOffice] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_BUDGET_ORG] (
    [ORG_ID] uniqueidentifier NOT NULL,
    [LE_ID] uniqueidentifier NOT NULL,
    [RBS_NAME] varchar(max) NULL,
    [RBS_CODE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_BUDGET_ORG] PRIMARY KEY ([ORG_ID])
);
CREATE TABLE [dbo].[B2N_Certificate] (
    [Id] uniqueidentifier NOT NULL,
    [TypeId] int NULL,
    [Series] varchar(max) NULL,
    [Number] varchar(max) NULL,
    [IssueDate] datetime NULL,
    [IssueOrgCode] varchar(max) NULL,
    [IssueOrg] varchar(max) NULL,
    [DocTypeName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_Certificate] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_CertificateGroup] (
    [Id] int NOT NULL,
    [Name] varchar(max) NULL,
    CONSTRAINT [PK_B2N_CertificateGroup] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_CertificateType] (
    [Id] int NOT NULL,
    [GroupId] int NULL,
    [Code] varchar(max) NULL,
    [SeriePatern] varchar(max) NULL,
    [NumberPattern] varchar(max) NULL,
    [Name] varchar(max) NULL,
    [OrderNum] int NULL,
    [AbbrevName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_CertificateType] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_CrsSheet] (
    [Id] int NOT NULL,
    [DocId] uniqueidentifier NULL,
    [DocRefId] varchar(max) NULL,
    [CorrDocRefId] varchar(max) NULL,
    [ModeWork] tinyint NULL,
    [PayerNo] varchar(max) NULL,
    [Caption] varchar(max) NULL,
    [FormVersion] varchar(max) NULL,
    [NumSheet] int NULL,
    [Excluded] bit NULL,
    CONSTRAINT [PK_B2N_CrsSheet] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_CrsSheetCell] (
    [CrsSheetId] int NOT NULL,
    [CellKey] varchar(max) NOT NULL,
    [CellValue] varchar(max) NULL,
    CONSTRAINT [PK_B2N_CrsSheetCell] PRIMARY KEY ([CrsSheetId], [CellKey])
);
CREATE TABLE [dbo].[B2N_DictAttachmentSet] (
    [Id] int NOT NULL,
    [Name] varchar(max) NULL,
    CONSTRAINT [PK_B2N_DictAttachmentSet] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_DICT_ATTACHMENT_TYPE] (
    [ID] int NOT NULL,
    [ATTACHMENT_SET] int NOT NULL,
    [FILE_TYPE_ID] int NULL,
    [NAME] varchar(500) NULL,
    [ORDER_NUM] int NULL,
    [ATTACHMENT_TYPE] int NULL,
    CONSTRAINT [PK_B2N_DICT_ATTACHMENT_TYPE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DOCUMENT] (
    [ID] uniqueidentifier NOT NULL,
    [DOC_TYPE_ID] uniqueidentifier NOT NULL,
    [STATUS] smallint NOT NULL,
    [TAX_PAYER_ID] uniqueidentifier NOT NULL,
    [DOC_NUMBER] int IDENTITY(1,1) NOT NULL,
    [IS_HEAD_SIGN] bit NOT NULL,
    [HEAD_SIGN_ID] uniqueidentifier NULL,
    [IS_ENVOY_SIGN] bit NOT NULL,
    [ENVOY_SIGN_ID] uniqueidentifier NULL,
    [IS_ACC_GENERAL_SIGN] bit NOT NULL,
    [ACC_GENERAL_SIGN_ID] uniqueidentifier NULL,
    [IS_EXECUTOR_SIGN] bit NOT NULL,
    [EXECUTOR_SIGN_ID] uniqueidentifier NULL,
    [SIGNING_DATE] date NULL,
    [KON_STATUS] smallint NOT NULL,
    [DOC_VERSION] timestamp NOT NULL,
    [KonDC_GUID] varchar(255) NOT NULL,
    [INSTANCE_NUMBER] int NOT NULL,
    [CORRECTION_NUMBER] int NOT NULL,
    [UNIT] tinyint NOT NULL,
    [REG_DATE] date NULL,
    [IS_CHECKED] bit NOT NULL,
    [FSS_STATUS] smallint NOT NULL,
    [DB_NO] varchar(20) NULL,
    [REPORT_PERIOD_ID] uniqueidentifier NULL,
    [DOC_FORM_ID] uniqueidentifier NULL,
    [REPORT_STREAM_ID] uniqueidentifier NULL,
    [DOC_NOTE] varchar(250) NULL,
    [ACC_GENERAL_WARRANT_ID] uniqueidentifier NULL,
    [ENVOY_WARRANT_ID] uniqueidentifier NULL,
    [OBSOLETE_FORM_NOTIFY] bit NOT NULL,
    [CALC_STATUS] tinyint NOT NULL,
    [CHECK_STATUS] tinyint NOT NULL,
    [XSD_CHECK_STATUS] tinyint NOT NULL,
    [TABLE_NO] varchar(20) NULL,
    [DOC_NUMBER_B2W] int NULL,
    [TKS_STATUS] smallint NULL,
    [TKS_STATUS_DATE] date NULL,
    [TKS_SERVICE] varchar(50) NULL,
    [TKS_COMMENT] varchar(100) NULL,
    CONSTRAINT [PK_B2N_DOCUMENT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DOCUMENT_LOCK] (
    [ID] uniqueidentifier NOT NULL,
    [B2N_USER_ID] uniqueidentifier NULL,
    [DOCUMENT_ID] uniqueidentifier NULL,
    [LOCK_KEY] varchar(100) NULL,
    [USER_NAME] varchar(250) NULL,
    [IP_ADDRESS] varchar(100) NULL,
    [COMP_NAME] varchar(250) NULL,
    [COMP_DOMAIN] varchar(250) NULL,
    [LOCK_DATETIME] datetime NULL,
    CONSTRAINT [PK_B2N_DOCUMENT_LOCK] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DOC_COLLAB] (
    [ID] uniqueidentifier NOT NULL,
    [B2N_USER_ID] uniqueidentifier NOT NULL,
    [DOCUMENT_ID] uniqueidentifier NOT NULL,
    [COLLAB_TYPE] varchar(32) NOT NULL,
    CONSTRAINT [PK_B2N_DOC_COLLAB] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DOC_FORM] (
    [ID] uniqueidentifier NOT NULL,
    [DOC_TYPE_ID] uniqueidentifier NOT NULL,
    [BEGIN_DATE] date NOT NULL,
    [END_DATE] date NULL,
    [DOC_FORM_NUM] varchar(100) NULL,
    [CAN_CORRECT] bit NOT NULL,
    [CAN_INSTANTIATE] bit NOT NULL,
    [EXPORT_FORMAT_TYPE] varchar(50) NULL,
    [ALT_NAME] varchar(500) NULL,
    [SCATTER_TO_DOC_TYPE_ID] uniqueidentifier NULL,
    [ATTACHMENTS_SET] tinyint NOT NULL,
    [DISABLED] bit NOT NULL,
    [SIGN_EXEC] bit NOT NULL,
    [XML_FORMAT_DATE] date NULL,
    [XML_FORMAT_SCHEME] varchar(250) NULL,
    [XML_FORMAT_VERSION] varchar(50) NULL,
    [DOC_FORM_RECEIVER_ID] int NULL,
    CONSTRAINT [PK_B2N_DOC_FORM] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DOC_FORM_PROFILE] (
    [DOC_FORM_ID] uniqueidentifier NOT NULL,
    [TAX_PAYER_TYPE] smallint NOT NULL,
    [ALLOWED_HEAD] bit NOT NULL,
    [ALLOWED_BRANCH] bit NOT NULL,
    [STATE_AGENCY_TYPE] smallint NOT NULL,
    CONSTRAINT [PK_B2N_DOC_FORM_PROFILE] PRIMARY KEY ([DOC_FORM_ID], [TAX_PAYER_TYPE], [STATE_AGENCY_TYPE])
);
CREATE TABLE [dbo].[B2N_DOC_FORM_RECEIVER] (
    [ID] int NOT NULL,
    [AGENCY] varchar(512) NULL,
    [OFFICE] varchar(512) NULL,
    CONSTRAINT [PK_B2N_DOC_FORM_RECEIVER] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DOC_KEY_VALUE] (
    [ID] uniqueidentifier NOT NULL,
    [DOC_ID] uniqueidentifier NOT NULL,
    [KEY_CELL] varchar(28) NOT NULL,
    [KEY_TEMPLATE] varchar(12) NULL,
    [VALUE] varchar(4000) NULL,
    [ISEDITED] bit NOT NULL,
    [OBJ_VALUE_LINK] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_DOC_KEY_VALUE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DOC_TYPE] (
    [ID] uniqueidentifier NOT NULL,
    [TYPE_NAME] varchar(100) NOT NULL,
    [DESCRIPTION] varchar(500) NOT NULL,
    [REGULAR_NAME] varchar(500) NULL,
    [KND] varchar(10) NULL,
    [ISACCUMULABLE] bit NULL,
    [SCALE_INDEX] tinyint NULL,
    [GROUP_NO] smallint NOT NULL,
    [ORDER_NUM] int NOT NULL,
    CONSTRAINT [PK_B2N_DOC_TYPE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DYNAMIC_ROW] (
    [ID] uniqueidentifier NOT NULL,
    [ROW_KEY] varchar(12) NOT NULL,
    [SHEET_NUM] int NOT NULL,
    [ROW_NUM] int NOT NULL,
    [ORDER_NUM] int NOT NULL,
    [DOC_ID] uniqueidentifier NOT NULL,
    CONSTRAINT [PK_B2N_DYNAMIC_ROW] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_DYNAMIC_SHEET] (
    [ID] uniqueidentifier NOT NULL,
    [REPORT_PART_KEY] varchar(12) NOT NULL,
    [SHEET_NUM] int NOT NULL,
    [DOC_ID] uniqueidentifier NOT NULL,
    [ORDER_NUM] int NOT NULL,
    [SHEET_NAME] varchar(100) NULL,
    CONSTRAINT [PK_B2N_DYNAMIC_SHEET] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EMPLOYEE] (
    [ID] uniqueidentifier NOT NULL,
    [POSITION_ID] uniqueidentifier NULL,
    [PRIVATE_PERSON_ID] uniqueidentifier NULL,
    [PHONE] varchar(100) NULL,
    [EMAIL] varchar(100) NULL,
    [FAX] varchar(100) NULL,
    [IS_CHIEF_EXECUTIVE] bit NOT NULL,
    [SHOW_IN_BRANCHES] bit NULL,
    [POSITION_NAME] varchar(100) NULL,
    [BEGIN_DATE] date NULL,
    [END_DATE] date NULL,
    [EMPLOYER_ID] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_EMPLOYEE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EMPLOYEE_POSITION] (
    [ID] uniqueidentifier NOT NULL,
    [SHORT_NAME] varchar(100) NULL,
    [FULL_NAME] varchar(500) NULL,
    [ORDER_NUM] int NOT NULL,
    CONSTRAINT [PK_B2N_EMPLOYEE_POSITION] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ENVOY] (
    [ID] uniqueidentifier NOT NULL,
    [ENVOY_CERT_ID] uniqueidentifier NULL,
    [SUBJECT_ID] uniqueidentifier NULL,
    [PRINCIPAL_ID] uniqueidentifier NULL,
    [SHOW_IN_BRANCHES] bit NULL,
    [EMPLOYEE_ID] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_ENVOY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EVENT_LOG] (
    [ID] uniqueidentifier NOT NULL,
    [EVENT_TIME] datetime2 NULL,
    [USER_ID] uniqueidentifier NULL,
    [USER_NAME] varchar(255) NULL,
    [HOST_INFO] varchar(255) NULL,
    [EVENT_TYPE] smallint NULL,
    [OBJECT_ID1] uniqueidentifier NULL,
    [OBJECT_ID4] uniqueidentifier NULL,
    [OBJECT_ID2] uniqueidentifier NULL,
    [OBJECT_ID3] uniqueidentifier NULL,
    [OBJECT_NAME4] varchar(1000) NULL,
    [OBJECT_NAME3] varchar(1000) NULL,
    [OBJECT_NAME1] varchar(1000) NULL,
    [OBJECT_NAME2] varchar(1000) NULL,
    [OTHERS_INFO] varchar(4000) NULL,
    CONSTRAINT [PK_B2N_EVENT_LOG] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EXTERNAL_ATTRIBUTE] (
    [ID] int NOT NULL,
    [EXT_TEMPLATE_ID] int NULL,
    [ATTR_TYPE] tinyint NULL,
    [XML_PATH] varchar(8000) NULL,
    [CELL_NUM] varchar(12) NULL,
    [PART_NUM] varchar(10) NULL,
    [COL_NUM] tinyint NULL,
    [CHILD_COL_NUM] tinyint NULL,
    [ATTR_DESCRIPTION] varchar(8000) NULL,
    [IS_DYNAMIC_SHEET] bit NULL,
    [IS_DYNAMIC_ROW] bit NULL,
    [IS_REQUIRED] tinyint NULL,
    CONSTRAINT [PK_B2N_EXTERNAL_ATTRIBUTE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EXTERNAL_LOAD_CELL] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [EXT_DOC_ID] int NOT NULL,
    [EXT_ATTR_ID] int NOT NULL,
    [CELL_SHEET] int NULL,
    [CELL_ROW] int NULL,
    [CELL_VALUE] varchar(8000) NULL,
    CONSTRAINT [PK_B2N_EXTERNAL_LOAD_CELL] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EXTERNAL_LOAD_DOC] (
    [ID] int NOT NULL,
    [EXT_TEMPLATE_ID] int NULL,
    [STATUS] tinyint NULL,
    [INN] varchar(12) NULL,
    [KPP] varchar(9) NULL,
    [PERIOD_TYPE] tinyint NULL,
    [PERIOD_NO] tinyint NULL,
    [PERIOD_YEAR] smallint NULL,
    [DOC_COMMENT] varchar(8000) NULL,
    [CORRECTION_NUMBER] smallint NOT NULL,
    CONSTRAINT [PK_B2N_EXTERNAL_LOAD_DOC] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EXTERNAL_TEMPLATE] (
    [ID] int NOT NULL,
    [TEMPLATE_NAME] varchar(500) NULL,
    [TEMPLATE_COMMENT] varchar(8000) NULL,
    [KND] varchar(10) NULL,
    [TEMPLATE_VERSION] varchar(10) NULL,
    [START_DATE] date NULL,
    [END_DATE] date NULL,
    CONSTRAINT [PK_B2N_EXTERNAL_TEMPLATE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EXTERNAL_UNLOAD_CELL] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [EXT_DOC_ID] int NOT NULL,
    [EXT_ATTR_ID] int NOT NULL,
    [CELL_SHEET] int NULL,
    [CELL_ROW] int NULL,
    [CELL_VALUE] varchar(8000) NULL,
    CONSTRAINT [PK_B2N_EXTERNAL_UNLOAD_CELL] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_EXTERNAL_UNLOAD_DOC] (
    [ID] int NOT NULL,
    [EXT_TEMPLATE_ID] int NULL,
    [STATUS] tinyint NULL,
    [INN] varchar(12) NULL,
    [KPP] varchar(9) NULL,
    [PERIOD_TYPE] tinyint NULL,
    [PERIOD_NO] tinyint NULL,
    [PERIOD_YEAR] smallint NULL,
    [DOC_COMMENT] varchar(8000) NULL,
    [CORRECTION_NUMBER] smallint NOT NULL,
    CONSTRAINT [PK_B2N_EXTERNAL_UNLOAD_DOC] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_FAVORITE] (
    [ID] uniqueidentifier NOT NULL,
    [ITEM_ID] uniqueidentifier NULL,
    [PARENT_ITEM_ID] uniqueidentifier NULL,
    [TAX_PAYER_ID] uniqueidentifier NULL,
    [NAVIGATOR_ITEM_TYPE] varchar(100) NULL,
    [PARENT_NAV_ITEM_TYPE] varchar(100) NULL,
    [ITEM_NAME] varchar(500) NULL,
    [ITEM_FULL_NAME] varchar(1000) NULL,
    [INS_DATE] datetime NULL,
    [IMAGE_INDEX] smallint NULL,
    [ITEM_HASH_CODE] int NULL,
    [DOCUMENT_ID] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_FAVORITE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_FILE] (
    [ID] uniqueidentifier NOT NULL,
    [FILE_NAME] varchar(500) NOT NULL,
    [FILE_DATA] varbinary(max) NULL,
    [DOCUMENT_ID] uniqueidentifier NULL,
    [FILE_TYPE] int NOT NULL,
    [ATTACHMENT_TYPE] int NOT NULL,
    [IS_ARCHIVED] tinyint NOT NULL,
    [MODIFIED] datetime NULL,
    [SUB_FOLDER] varchar(500) NULL,
    CONSTRAINT [PK_B2N_FILE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_FILE_TYPE] (
    [ID] int NOT NULL,
    [NAME] varchar(500) NOT NULL,
    CONSTRAINT [PK_B2N_FILE_TYPE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_FOREIGN_ORG_REP] (
    [ID] uniqueidentifier NOT NULL,
    [LEGAL_PERSON_ID] uniqueidentifier NOT NULL,
    [ORG_NAME] varchar(500) NULL,
    [FOREIGN_TP_CODE] varchar(100) NULL,
    [REG_COUNTRY_ID] int NULL,
    [REG_COUNTRY_ADDRESS] varchar(500) NULL,
    [LOCATION_COUNTRY_ID] int NULL,
    CONSTRAINT [PK_B2N_FOREIGN_ORG_REP] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_FSS_DOC_CIRCLES] (
    [ID] uniqueidentifier NOT NULL,
    [DOC_ID] uniqueidentifier NOT NULL,
    [SRV_FILE_ID] varchar(50) NOT NULL,
    [SEND_DATE] datetime NULL,
    [SERVER_ADDRESS] varchar(250) NOT NULL,
    [DOC_TEXT_FILE_ID] uniqueidentifier NULL,
    [LAST_HTML_FILE_ID] uniqueidentifier NULL,
    [LAST_HTML_DATE] datetime NULL,
    [TICKET_FILE_ID] uniqueidentifier NULL,
    [TICKET_DATE] datetime NULL,
    CONSTRAINT [PK_B2N_FSS_DOC_CIRCLES] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ICRS_LEGAL_PERSON] (
    [Id] int NOT NULL,
    [AccountType] varchar(max) NULL,
    [AccountNoType] varchar(max) NULL,
    [AccountNo] varchar(max) NULL,
    [ACCTCONTRACTTYPE] varchar(max) NULL,
    [OpenDate] datetime NULL,
    [Category] varchar(max) NULL,
    [AccountState] varchar(max) NULL,
    [EnforceAccountClosed] tinyint NULL,
    [AccountJoint] tinyint NULL,
    [AmountRest] decimal(18,4) NULL,
    [AmountRestCurr] varchar(max) NULL,
    [AmountDiv] decimal(18,4) NULL,
    [AmountDivCurr] varchar(max) NULL,
    [PayDateDiv] datetime NULL,
    [AmountInt] decimal(18,4) NULL,
    [AmountIntCurr] varchar(max) NULL,
    [PayDateInt] datetime NULL,
    [AmountTotal] decimal(18,4) NULL,
    [AmountTotalCurr] varchar(max) NULL,
    [PayDateTotal] datetime NULL,
    [AmountOthers] decimal(18,4) NULL,
    [AmountOthersCurr] varchar(max) NULL,
    [PayDateOthers] datetime NULL,
    [ThirdParty] tinyint NULL,
    [ClientType] tinyint NULL,
    [PBOJUL] tinyint NULL,
    [Inn] varchar(max) NULL,
    [ReasonNoInn] varchar(max) NULL,
    [Kpp] varchar(max) NULL,
    [OrganizationType] varchar(max) NULL,
    [NameOrgType] varchar(max) NULL,
    [TranslitType] tinyint NULL,
    [NameOrgLat] varchar(max) NULL,
    [TranslitNameOrgLat] varchar(max) NULL,
    [NameOrgCyr] varchar(max) NULL,
    [ConfirmDiffCountryCode] tinyint NULL,
    [AccountAbsId] varchar(max) NULL,
    [LegalPersonAbsId] varchar(max) NULL,
    [DocRefId] varchar(max) NULL,
    [CorrDocRefId] varchar(max) NULL,
    [ChangeSign] tinyint NULL,
    [QueryResult] varchar(max) NULL,
    [PlaceIncorporation] varchar(max) NULL,
    [MainOfficeAddress] varchar(max) NULL,
    [BossAddress] varchar(max) NULL,
    [JustForExclusion] varchar(max) NULL,
    [InclusionSign] tinyint NULL,
    [ClientNo] varchar(max) NULL,
    [ClientCurator] varchar(max) NULL,
    [ClientCategory] varchar(max) NULL,
    [CloseDate] datetime NULL,
    [AccountAbsIdOld] varchar(max) NULL,
    [AccountNoOld] varchar(max) NULL,
    [MigrationDate] datetime NULL,
    CONSTRAINT [PK_B2N_ICRS_LEGAL_PERSON] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_ICRS_PRIVATE_PERSON] (
    [Id] int NOT NULL,
    [AccountType] varchar(max) NULL,
    [AccountNoType] varchar(max) NULL,
    [AccountNo] varchar(max) NULL,
    [ACCTCONTRACTTYPE] varchar(max) NULL,
    [OpenDate] datetime NULL,
    [Category] varchar(max) NULL,
    [AccountState] varchar(max) NULL,
    [EnforceAccountClosed] tinyint NULL,
    [AccountJoint] tinyint NULL,
    [AmountRest] decimal(18,4) NULL,
    [AmountRestCurr] varchar(max) NULL,
    [AmountDiv] decimal(18,4) NULL,
    [AmountDivCurr] varchar(max) NULL,
    [PayDateDiv] datetime NULL,
    [AmountInt] decimal(18,4) NULL,
    [AmountIntCurr] varchar(max) NULL,
    [PayDateInt] datetime NULL,
    [AmountTotal] decimal(18,4) NULL,
    [AmountTotalCurr] varchar(max) NULL,
    [PayDateTotal] datetime NULL,
    [AmountOthers] decimal(18,4) NULL,
    [AmountOthersCurr] varchar(max) NULL,
    [PayDateOthers] datetime NULL,
    [ThirdParty] tinyint NULL,
    [ClientType] tinyint NULL,
    [Inn] varchar(max) NULL,
    [ReasonNoInn] varchar(max) NULL,
    [NamePersonType] varchar(max) NULL,
    [TranslitType] tinyint NULL,
    [NamePersonLat] varchar(max) NULL,
    [NamePersonCyr] varchar(max) NULL,
    [BirthDatePlace] varchar(max) NULL,
    [ReasonNoBirthDatePlace] varchar(max) NULL,
    [ConfirmDiffCountryCode] tinyint NULL,
    [AccountAbsId] varchar(max) NULL,
    [LegalPersonAbsId] varchar(max) NULL,
    [DocRefId] varchar(max) NULL,
    [CorrDocRefId] varchar(max) NULL,
    [ChangeSign] tinyint NULL,
    [QueryResult] varchar(max) NULL,
    [ReasonNoContractHolder] varchar(max) NULL,
    [IDType] varchar(max) NULL,
    [ForeighPhone] varchar(max) NULL,
    [StandingOrder] varchar(max) NULL,
    [Warrant] varchar(max) NULL,
    [AddressPostRestante] varchar(max) NULL,
    [JustForExclusion] varchar(max) NULL,
    [InclusionSign] tinyint NULL,
    [ClientNo] varchar(max) NULL,
    [ClientCurator] varchar(max) NULL,
    [ClientCategory] varchar(max) NULL,
    [CloseDate] datetime NULL,
    [AccountAbsIdOld] varchar(max) NULL,
    [AccountNoOld] varchar(max) NULL,
    [MigrationDate] datetime NULL,
    CONSTRAINT [PK_B2N_ICRS_PRIVATE_PERSON] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_IFATCA_SUBJECT] (
    [Id] int NOT NULL,
    [ReceiverType] varchar(max) NULL,
    [OrganizationType] varchar(max) NULL,
    [NameType] varchar(max) NULL,
    [ReceiverName] varchar(max) NULL,
    [BirtDatePlace] varchar(max) NULL,
    [AddressType] varchar(max) NULL,
    [AddressCountry] varchar(max) NULL,
    [AddressFix] varchar(max) NULL,
    [AddressFixFree] varchar(max) NULL,
    [AddressFree] varchar(max) NULL,
    [ClosedSign] tinyint NULL,
    [AccountNo] varchar(max) NULL,
    [AmountRest] decimal(18,4) NULL,
    [AmountDiv] decimal(18,4) NULL,
    [AmountInt] decimal(18,4) NULL,
    [AmountTotal] decimal(18,4) NULL,
    [AmountOthers] decimal(18,4) NULL,
    [CurrencyCode] varchar(max) NULL,
    [OpenDate] datetime NULL,
    [CloseDate] datetime NULL,
    [IdentificationReason] varchar(max) NULL,
    [DateConsent] datetime NULL,
    [ContractDetails] varchar(max) NULL,
    [ClientNo] varchar(max) NULL,
    [ClientCurator] varchar(max) NULL,
    [ClientCategory] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IFATCA_SUBJECT] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_IFATCA_TIN] (
    [Id] int NOT NULL,
    [SubjectId] int NULL,
    [TinCode] varchar(max) NULL,
    [TinCountry] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IFATCA_TIN] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_IMPORT_LINK_B2W] (
    [B2NId] uniqueidentifier NOT NULL,
    [B2WId] int NOT NULL,
    [ObjectType] tinyint NOT NULL,
    [ObjectContext] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IMPORT_LINK_B2W] PRIMARY KEY ([B2NId], [B2WId], [ObjectType])
);
CREATE TABLE [dbo].[B2N_INSURANCE] (
    [Id] uniqueidentifier NOT NULL,
    [LegalPersonId] uniqueidentifier NULL,
    [RegNumber] varchar(max) NULL,
    CONSTRAINT [PK_B2N_INSURANCE] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_KE_ACCOUNT] (
    [Id] uniqueidentifier NOT NULL,
    [AccName] varchar(max) NULL,
    [AccInn] varchar(max) NULL,
    [AccKpp] varchar(max) NULL,
    [CertificateSn] varchar(max) NULL,
    [KeAccId] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KE_ACCOUNT] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_KE_CERTIFICATES] (
    [Id] uniqueidentifier NOT NULL,
    [Owner] varchar(max) NULL,
    [DateFrom] datetime NULL,
    [DateTo] datetime NULL,
    [Fio] varchar(max) NULL,
    [Sn] varchar(max) NULL,
    [UlInn] varchar(max) NULL,
    [Issuer] varchar(max) NULL,
    [ServerType] smallint NULL,
    CONSTRAINT [PK_B2N_KE_CERTIFICATES] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_KE_ORGANIZATION] (
    [Id] uniqueidentifier NOT NULL,
    [OrgName] varchar(max) NULL,
    [OrgInn] varchar(max) NULL,
    [OrgKpp] varchar(max) NULL,
    [AccountId] varchar(max) NULL,
    [CertificateSn] varchar(max) NULL,
    [KeOrgId] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KE_ORGANIZATION] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_KLADR_ABBREVS] (
    [Id] smallint NOT NULL,
    [ShortName] varchar(max) NULL,
    [FullName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KLADR_ABBREVS] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_KLADR_OBJECTS] (
    [Id] int NOT NULL,
    [ObjectName] varchar(max) NULL,
    [AbbrevId] smallint NULL,
    [Level] tinyint NULL,
    [ParentId] int NULL,
    [PostIndex] varchar(max) NULL,
    [GniNum] varchar(max) NULL,
    [Okato] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KLADR_OBJECTS] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_LegalPerson] (
    [Id] uniqueidentifier NOT NULL,
    [SubjectId] uniqueidentifier NULL,
    [RegAddressId] uniqueidentifier NULL,
    [IsSameAddress] bit NULL,
    [PostAddressId] uniqueidentifier NULL,
    [Ogrn] varchar(max) NULL,
    [PfrNumber] varchar(max) NULL,
    [Okpo] varchar(max) NULL,
    [IndustryName] varchar(max) NULL,
    [Phone] varchar(max) NULL,
    [Fax] varchar(max) NULL,
    [Email] varchar(max) NULL,
    [LpCategory] int NOT NULL,
    [Ocogu] varchar(max) NULL,
    [Okato] varchar(max) NULL,
    [FssRegNumber] varchar(max) NULL,
    [FssAddCode] varchar(max) NULL,
    [Oktmo] varchar(max) NULL,
    [InnRegCertificateId] uniqueidentifier NULL,
    [OkvedCode] varchar(max) NULL,
    [OkvedName] varchar(max) NULL,
    [OkfsCode] varchar(max) NULL,
    [OkfsName] varchar(max) NULL,
    [OkopfCode] varchar(max) NULL,
    [OkopfName] varchar(max) NULL,
    [BookRegNum] varchar(max) NULL,
    [BookOrderNum] varchar(max) NULL,
    CONSTRAINT [PK_B2N_LegalPerson] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_LICENSES] (
    [Id] uniqueidentifier NOT NULL,
    [MainType] int NOT NULL,
    [SubType] int NOT NULL,
    [TermYear] int NOT NULL,
    [TermMonth] int NOT NULL,
    [Inn] varchar(max) NULL,
    [Kpp] varchar(max) NULL,
    [SID] varchar(max) NULL,
    [UsersCount] int NOT NULL,
    [BranchesCount] int NOT NULL,
    [ItemsCount] int NOT NULL,
    [Anchor] varchar(max) NULL,
    [KeyNum] int NOT NULL,
    [Signature] varchar(max) NULL,
    [DontRemindLater] int NOT NULL,
    [UniqueHash] varchar(max) NULL,
    [BindType] int NOT NULL,
    CONSTRAINT [PK_B2N_LICENSES] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_CBC] (
    [Id] uniqueidentifier NOT NULL,
    [IdB2W] int NULL,
    [Code] varchar(max) NULL,
    [FullName] varchar(max) NULL,
    [ShortName] varchar(max) NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    CONSTRAINT [PK_B2N_NSI_CBC] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_CBC_HISTORY] (
    [Id] uniqueidentifier NOT NULL,
    [IdCbc] uniqueidentifier NULL,
    [BQB2W_ID] int NULL,
    [BQCRB2W_ID] int NULL,
    [BQDSB2W_ID] int NULL,
    [BudgetCode] smallint NULL,
    CONSTRAINT [PK_B2N_NSI_CBC_HISTORY] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_COUNTRY] (
    [Id] int NOT NULL,
    [ShortName] varchar(max) NULL,
    [FullName] varchar(max) NULL,
    [NumberCode] varchar(max) NULL,
    [Alpha2] varchar(max) NULL,
    [Alpha3] varchar(max) NULL,
    [Visible] smallint NULL,
    [Comment] varchar(max) NULL,
    [OrderNum] int NOT NULL,
    [EngName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_COUNTRY] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_CURRENCY] (
    [Id] int NOT NULL,
    [NumberCode] varchar(max) NULL,
    [IsoCode] varchar(max) NULL,
    [CurrName] varchar(max) NULL,
    [EngCurrName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_CURRENCY] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_FATCA_COUNTRY_CURRENCY] (
    [Id] uniqueidentifier NOT NULL,
    [CurrencyId] int NULL,
    [CountryId] int NULL,
    [CrsInfoExchange] bit NOT NULL,
    CONSTRAINT [PK_B2N_NSI_FATCA_COUNTRY_CURRENCY] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_FATCA_FFI] (
    [GIIN] varchar(max) NOT NULL,
    [FIN] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_FATCA_FFI] PRIMARY KEY ([GIIN])
);
CREATE TABLE [dbo].[B2N_NSI_OKATO] (
    [Id] int NOT NULL,
    [Code] varchar(max) NULL,
    [Name] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKATO] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_OKEI] (
    [Id] int NOT NULL,
    [Code] varchar(max) NULL,
    [Name] varchar(max) NULL,
    [Category] int NULL,
    CONSTRAINT [PK_B2N_NSI_OKEI] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_OKFS] (
    [Id] int NOT NULL,
    [Pos] varchar(max) NULL,
    [Code] varchar(max) NULL,
    [Name] varchar(max) NULL,
    [CompileAlg] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKFS] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_OKOPF] (
    [Id] bigint NOT NULL,
    [Pos] varchar(max) NULL,
    [Code] varchar(max) NULL,
    [Name] varchar(max) NULL,
    [ShortName] varchar(max) NULL,
    [SoleName] varchar(max) NULL,
    [CompileAlg] varchar(max) NULL,
    [GNIVC_ID] bigint NULL,
    CONSTRAINT [PK_B2N_NSI_OKOPF] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_OKP] (
    [Code] varchar(max) NOT NULL,
    [ParentCode] varchar(max) NULL,
    [ContolNumber] tinyint NULL,
    [IsDown] tinyint NULL,
    [OkpName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKP] PRIMARY KEY ([Code])
);
CREATE TABLE [dbo].[B2N_NSI_OKPD2] (
    [Code] varchar(max) NOT NULL,
    [ParentCode] varchar(max) NULL,
    [IsDown] tinyint NULL,
    [OkpName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKPD2] PRIMARY KEY ([Code])
);
CREATE TABLE [dbo].[B2N_NSI_OKVED] (
    [Id] int NOT NULL,
    [DivCode] varchar(max) NULL,
    [SubdivCode] varchar(max) NULL,
    [Code] varchar(max) NULL,
    [Name] varchar(max) NULL,
    [Description] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKVED] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_REGION] (
    [Id] int NOT NULL,
    [Code] varchar(max) NULL,
    [FullName] varchar(max) NULL,
    [ShortName] varchar(max) NULL,
    [Abbrev] varchar(max) NULL,
    [OrderNum] int NOT NULL,
    CONSTRAINT [PK_B2N_NSI_REGION] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_NSI_TNVED] (
    [Id] int NOT NULL,
    [RowType] smallint NOT NULL,
    [Code] varchar(max) NULL,
    [Name] varchar(max) NULL,
    [ParentId] int NULL,
    CONSTRAINT [PK_B2N_NSI_TNVED] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_PermDocType] (
    [Id] uniqueidentifier NOT NULL,
    [PermMultiBlockId] uniqueidentifier NOT NULL,
    [DocTypeId] uniqueidentifier NOT NULL,
    CONSTRAINT [PK_B2N_PermDocType] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_PERM_BLOCK] (
    [Id] uniqueidentifier NOT NULL,
    [RoleId] uniqueidentifier NULL,
    [BlockType] int NULL,
    [AreaType] int NULL,
    [OrderNum] int NULL,
    [M1] int NULL,
    [V1] int NULL,
    [M2] int NULL,
    [V2] int NULL,
    [M3] int NULL,
    [V3] int NULL,
    [M4] int NULL,
    [V4] int NULL,
    [M5] int NULL,
    [V5] int NULL,
    CONSTRAINT [PK_B2N_PERM_BLOCK] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[B2N_PERM_CONNECT] (
    [ID] uniqueidentifier NOT NULL,
    [USER_NAME] varchar(512) NULL,
    [DOMAIN_NAME] varchar(512) NULL,
    [GRANT_CONNECT] bit NOT NULL,
    CONSTRAINT [PK_B2N_PERM_CONNECT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PERM_MULTI_BLOCK] (
    [ID] uniqueidentifier NOT NULL,
    [PERM_BLOCK_ID] uniqueidentifier NOT NULL,
    [ITEM_TYPE] int NOT NULL,
    [ORDER_NUM] int NOT NULL,
    [AREA_TYPE] int NOT NULL,
    [M] int NOT NULL,
    [V] int NOT NULL,
    CONSTRAINT [PK_B2N_PERM_MULTI_BLOCK] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PERM_OBJECT] (
    [ID] uniqueidentifier NOT NULL,
    [OBJECT_ID] uniqueidentifier NULL,
    [PERM_BLOCK_ID] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_PERM_OBJECT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PFR_ADDRESS] (
    [ID] uniqueidentifier NOT NULL,
    [ADDRESS_TYPE] tinyint NOT NULL,
    [KLADR_CODE] varchar(25) NULL,
    [COUNTRY_ID] int NULL,
    [ZIP_CODE] varchar(6) NULL,
    [REGION_ID] int NULL,
    [AREA] varchar(50) NULL,
    [CITY] varchar(50) NULL,
    [LOCALITY] varchar(50) NULL,
    [STREET] varchar(50) NULL,
    [HOUSE] varchar(20) NULL,
    [BUILD] varchar(20) NULL,
    [APARTMENT] varchar(20) NULL,
    [AB_AREA] varchar(50) NULL,
    [AB_CITY] varchar(10) NULL,
    [AB_LOCALITY] varchar(10) NULL,
    [AB_STREET] varchar(10) NULL,
    [AB_HOUSE] varchar(10) NULL,
    [AB_BUILD] varchar(10) NULL,
    [AB_APARTMENT] varchar(10) NULL,
    [NON_STRUCT] varchar(255) NULL,
    CONSTRAINT [PK_B2N_PFR_ADDRESS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PFR_CELL] (
    [SUBDOC_ID] bigint NOT NULL,
    [KEY] int NOT NULL,
    [TABLE_NUM] int NOT NULL,
    [LINE_NUM] int NOT NULL,
    [MINI_NUM] int NOT NULL,
    [MICRO_NUM] int NOT NULL,
    [NANO_NUM] int NOT NULL,
    [VALUE] varchar(1000) NULL,
    CONSTRAINT [PK_B2N_PFR_CELL] PRIMARY KEY ([SUBDOC_ID], [KEY], [TABLE_NUM], [LINE_NUM], [MINI_NUM], [MICRO_NUM], [NANO_NUM])
);
CREATE TABLE [dbo].[B2N_PFR_END_FORM_OPTIONS] (
    [END_FORM_ID] int NOT NULL,
    [PER_SHEAF_LIMIT] int NOT NULL,
    CONSTRAINT [PK_B2N_PFR_END_FORM_OPTIONS] PRIMARY KEY ([END_FORM_ID])
);
CREATE TABLE [dbo].[B2N_PFR_ERROR] (
    [ID] bigint NOT NULL,
    [SUBDOC_ID] bigint NOT NULL,
    [CODE] varchar(100) NULL,
    [PLACE] varchar(200) NULL,
    [LEVEL] tinyint NOT NULL,
    [TEXT] varchar(2000) NULL,
    CONSTRAINT [PK_B2N_PFR_ERROR] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PFR_PERSONS] (
    [ID] uniqueidentifier NOT NULL,
    [EmployerTpID] uniqueidentifier NOT NULL,
    [Surname] varchar(100) NULL,
    [Name] varchar(100) NULL,
    [Patronymic] varchar(100) NULL,
    [TabNumber] varchar(50) NULL,
    [SNILS] varchar(12) NULL,
    [INN] varchar(12) NULL,
    [IsDismissed] bit NOT NULL,
    [DismissDate] datetime NULL,
    [BirthDate] datetime NULL,
    [BirthPlaceType] tinyint NOT NULL,
    [BirthCountry] varchar(100) NULL,
    [BirthRegion] varchar(200) NULL,
    [BirthDistrict] varchar(100) NULL,
    [BirthCity] varchar(100) NULL,
    [Gender] tinyint NULL,
    [CitizenshipID] int NULL,
    [RegAddressID] uniqueidentifier NULL,
    [IsActualAddress] tinyint NOT NULL,
    [ActualAddressID] uniqueidentifier NULL,
    [HomePhone] varchar(100) NULL,
    [WorkPhone] varchar(100) NULL,
    [ResidentStatus] tinyint NULL,
    [ForeignCountryID] int NULL,
    [ForeignAddress] varchar(300) NULL,
    [INNForeign] varchar(50) NULL,
    [PassportID] uniqueidentifier NULL,
    [USurname] varchar(100) NULL,
    [UName] varchar(100) NULL,
    [UPatronymic] varchar(100) NULL,
    [CustomID] varchar(100) NULL,
    CONSTRAINT [PK_B2N_PFR_PERSONS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PFR_SUBDOC] (
    [ID] bigint NOT NULL,
    [VolumeID] int NOT NULL,
    [PfrPersonID] uniqueidentifier NULL,
    [SubdocType] smallint NOT NULL,
    [Surname] varchar(55) NULL,
    [Name] varchar(55) NULL,
    [Patronymic] varchar(55) NULL,
    [repyear] smallint NULL,
    [repmonth] tinyint NULL,
    [corrtype] tinyint NULL,
    [Num] int NULL,
    [data1] varchar(150) NULL,
    [data2] varchar(150) NULL,
    [data3] varchar(150) NULL,
    [SNILS] varchar(12) NULL,
    [INN] varchar(12) NULL,
    [birthdate] datetime NULL,
    [PaspType] int NULL,
    [PaspSeries] varchar(15) NULL,
    [PaspNumber] varchar(15) NULL,
    [CustomID] varchar(100) NULL,
    CONSTRAINT [PK_B2N_PFR_SUBDOC] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PFR_VOLUME] (
    [ID] int NOT NULL,
    [DocID] uniqueidentifier NOT NULL,
    [Code] varchar(255) NULL,
    CONSTRAINT [PK_B2N_PFR_VOLUME] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PrivatePerson] (
    [ID] uniqueidentifier NOT NULL,
    [FirstName] varchar(50) NULL,
    [PatrName] varchar(50) NULL,
    [LastName] varchar(50) NULL,
    [SubjectID] uniqueidentifier NOT NULL,
    [Gender] tinyint NOT NULL,
    [BirthDate] datetime NULL,
    [BirthPlace] varchar(100) NULL,
    [CitizenshipID] int NULL,
    [IdentityCardID] uniqueidentifier NULL,
    [HomeAdressID] uniqueidentifier NULL,
    [HomePhone] varchar(100) NULL,
    [WorkPhone] varchar(100) NULL,
    [ForeignAddress] varchar(300) NULL,
    [Email] varchar(100) NULL,
    [Snils] varchar(20) NULL,
    CONSTRAINT [PK_B2N_PrivatePerson] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REL_DOC_KEY_VALUE] (
    [CHILD_ID] uniqueidentifier NOT NULL,
    [PARENT_ID] uniqueidentifier NOT NULL,
    CONSTRAINT [PK_B2N_REL_DOC_KEY_VALUE] PRIMARY KEY ([CHILD_ID], [PARENT_ID])
);
CREATE TABLE [dbo].[B2N_REPORT_LEVEL] (
    [ID] uniqueidentifier NOT NULL,
    [NAME] varchar(500) NOT NULL,
    [ALT_NAME] varchar(500) NULL,
    [NAV_ORDER_NUM] int NULL,
    [PARENT_ID] uniqueidentifier NULL,
    [ALIAS] varchar(500) NOT NULL,
    [NAV_PARENT_ID] uniqueidentifier NULL,
    [VISIBLE] bit NOT NULL,
    [LEVEL_TYPE] varchar(100) NOT NULL,
    [B2W_LEVEL_ID] smallint NULL,
    CONSTRAINT [PK_B2N_REPORT_LEVEL] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_PERIOD] (
    [ID] uniqueidentifier NOT NULL,
    [REPORT_LEVEL_ID] uniqueidentifier NOT NULL,
    [PERIOD_INDEX] smallint NULL,
    [BEGIN_DATE] date NULL,
    [END_DATE] date NULL,
    [PERIOD_ALIAS] varchar(100) NULL,
    CONSTRAINT [PK_B2N_REPORT_PERIOD] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_PROFILE] (
    [ID] uniqueidentifier NOT NULL,
    [DOC_TYPE_ID] uniqueidentifier NOT NULL,
    [REPORT_LEVEL_ID] uniqueidentifier NOT NULL,
    [REPORT_STREAM_TYPE_ID] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_REPORT_PROFILE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_PROF_DETAILS] (
    [ID] uniqueidentifier NOT NULL,
    [REPORT_PROFILE_ID] uniqueidentifier NOT NULL,
    [DATE_OF_REPORT] date NULL,
    [REPORT_PERIOD_ID] uniqueidentifier NULL,
    [DOC_FORM_ID] uniqueidentifier NULL,
    [FULL_PATH] varchar(4000) NULL,
    [DATE_OF_REPORT_FL] date NULL,
    CONSTRAINT [PK_B2N_REPORT_PROF_DETAILS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_STREAM] (
    [ID] uniqueidentifier NOT NULL,
    [NAME] varchar(500) NOT NULL,
    [SENDER_ID] uniqueidentifier NOT NULL,
    [RECEIVER_ID] uniqueidentifier NOT NULL,
    [KPP] varchar(9) NOT NULL,
    [REPORT_STREAM_TYPE_ID] uniqueidentifier NOT NULL,
    [OKATO] varchar(11) NULL,
    [OKTMO] varchar(11) NULL,
    [FSS_SUBCODE] varchar(5) NULL,
    [TFOMS_NUMBER] varchar(15) NULL,
    [IS_HEAD_SIGN] bit NOT NULL,
    [HEAD_SIGN_ID] uniqueidentifier NULL,
    [IS_ENVOY_SIGN] bit NOT NULL,
    [ENVOY_SIGN_ID] uniqueidentifier NULL,
    [IS_ACC_GENERAL_SIGN] bit NOT NULL,
    [ACC_GENERAL_SIGN_ID] uniqueidentifier NULL,
    [IS_EXECUTOR_SIGN] bit NOT NULL,
    [EXECUTOR_SIGN_ID] uniqueidentifier NULL,
    [AUTO_NAME] bit NOT NULL,
    [OFR_ABONENT_CODE] varchar(50) NULL,
    [OFR_DECLARANT_TYPE] tinyint NULL,
    [SWIFT_CODE] varchar(50) NULL,
    [OFR_NATIONAL_BIC] varchar(50) NULL,
    [OFR_FOREIGN_TAX_CODE] varchar(50) NULL,
    [TFOMS_NUMBER_SELF] varchar(15) NULL,
    [OFR_FOREIGN_NAME] varchar(150) NULL,
    [ARCHIVED] bit NOT NULL,
    [RECEIVER2_ID] uniqueidentifier NULL,
    [ISSECONDRECEIVER] bit NOT NULL,
    [RFMIDENTIFIER] varchar(40) NULL,
    [LAST_YEAR] int NULL,
    [LAST_MONTH] int NULL,
    [FATCA_PASSWORD] varchar(500) NULL,
    [FATCA_MAIL] varchar(100) NULL,
    CONSTRAINT [PK_B2N_REPORT_STREAM] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_STREAM_LICENSE] (
    [ID] uniqueidentifier NOT NULL,
    [ReportStreamID] uniqueidentifier NULL,
    [LicenseNo] varchar(255) NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [LicenseIssuer] varchar(255) NULL,
    [ReportStreamOFRLICTYPEID] int NULL,
    CONSTRAINT [PK_B2N_REPORT_STREAM_LICENSE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_STREAM_TYPE] (
    [ID] uniqueidentifier NOT NULL,
    [TypeName] varchar(255) NULL,
    [code] int NOT NULL,
    CONSTRAINT [PK_B2N_REPORT_STREAM_TYPE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ROLE] (
    [ID] uniqueidentifier NOT NULL,
    [Name] varchar(255) NULL,
    [Comment] varchar(255) NULL,
    [RoleType] int NULL,
    [disabled] bit NULL,
    CONSTRAINT [PK_B2N_ROLE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_SELF_EMPLOYED] (
    [ID] uniqueidentifier NOT NULL,
    [OGRNIP] varchar(15) NULL,
    [PFR_Regnum] varchar(14) NULL,
    [PFR_Regnum_Self] varchar(6) NULL,
    [FSS_Regnum] varchar(10) NULL,
    [FSS_Regnum_Self] varchar(5) NULL,
    [OKVED_Code] varchar(10) NULL,
    [OKVED_Name] varchar(400) NULL,
    [OKPO] varchar(10) NULL,
    [PrivatePersonID] uniqueidentifier NULL,
    [OKFS_Code] varchar(2) NULL,
    [OKFS_Name] varchar(255) NULL,
    [OKOPF_Code] varchar(5) NULL,
    [OKOPF_Name] varchar(255) NULL,
    [BookRegNum] varchar(1000) NULL,
    [BookOrderNum] varchar(1000) NULL,
    [OKTMO] varchar(11) NULL,
    CONSTRAINT [PK_B2N_SELF_EMPLOYED] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_SETTINGS] (
    [KEY] varchar(100) NOT NULL,
    [VALUE] varchar(500) NULL,
    [DISPLAY_NAME] varchar(500) NULL,
    CONSTRAINT [PK_B2N_SETTINGS] PRIMARY KEY ([KEY])
);
CREATE TABLE [dbo].[B2N_SLOB_OBJECT] (
    [ID] uniqueidentifier NOT NULL,
    [S_OBJ_CODE] varchar(64) NULL,
    [S_OBJ_COMMENT] varchar(2000) NULL,
    [S_OBJ_VALUE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_SLOB_OBJECT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_STATE_AGENCY] (
    [ID] uniqueidentifier NOT NULL,
    [Code] varchar(20) NULL,
    [SubjectID] uniqueidentifier NOT NULL,
    [Type] int NOT NULL,
    [Alias] varchar(250) NULL,
    CONSTRAINT [PK_B2N_STATE_AGENCY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_STATE_AGENCY_OFFICE] (
    [ID] uniqueidentifier NOT NULL,
    [StateAgencyID] uniqueidentifier NOT NULL,
    [Code] varchar(20) NULL,
    [SubjectID] uniqueidentifier NOT NULL,
    [Address] varchar(250) NULL,
    [Phone] varchar(250) NULL,
    [Email] varchar(250) NULL,
    [EndDate] datetime NULL,
    [ShowOrder] int NULL,
    [islocal] bit NOT NULL,
    CONSTRAINT [PK_B2N_STATE_AGENCY_OFFICE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_STATE_DC] (
    [ID] uniqueidentifier NOT NULL,
    [SubdocID] bigint NOT NULL,
    [DCCookie] varchar(40) NULL,
    [DCType] int NOT NULL,
    [DCState] int NOT NULL,
    [Flag_Pfr_Legacy] int NOT NULL,
    CONSTRAINT [PK_B2N_STATE_DC] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_SUBJECT] (
    [ID] uniqueidentifier NOT NULL,
    [INN] varchar(12) NULL,
    [KPP] varchar(9) NULL,
    [SHORT_NAME] varchar(500) NOT NULL,
    [TYPE] smallint NOT NULL,
    [FULL_NAME] varchar(500) NULL,
    CONSTRAINT [PK_B2N_SUBJECT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_TAX_PAYER] (
    [ID] uniqueidentifier NOT NULL,
    [SUBJECT_ID] uniqueidentifier NOT NULL,
    [TAX_PAYER_TYPE] smallint NULL,
    [ARCHIVED] bit NOT NULL,
    CONSTRAINT [PK_B2N_TAX_PAYER] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_TEXT_PARTS] (
    [ID] uniqueidentifier NOT NULL,
    [REPORT_STREAM_ID] uniqueidentifier NOT NULL,
    [PYEAR] int NOT NULL,
    [MONTH_ID] int NOT NULL,
    [GRP] int NOT NULL,
    [UTOKEN] varchar(50) NOT NULL,
    [LAST_TIME] datetime2 NOT NULL,
    [ORIGINAL_TOKEN] varchar(50) NOT NULL,
    CONSTRAINT [PK_B2N_TEXT_PARTS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_USER] (
    [ID] uniqueidentifier NOT NULL,
    [USER_NAME] varchar(255) NOT NULL,
    [USER_PASSWORD] varchar(500) NULL,
    [FIRST_NAME] varchar(255) NULL,
    [PATR_NAME] varchar(255) NULL,
    [LAST_NAME] varchar(255) NULL,
    [COMMENT] varchar(500) NULL,
    [USER_TYPE] int NULL,
    [DISABLED] bit NULL,
    [DOMAIN_USER] bit NOT NULL,
    CONSTRAINT [PK_B2N_USER] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_USER_ROLE] (
    [ROLE_ID] uniqueidentifier NOT NULL,
    [USER_ID] uniqueidentifier NOT NULL,
    [ORDER_NUM] int NULL,
    CONSTRAINT [PK_B2N_USER_ROLE] PRIMARY KEY ([ROLE_ID], [USER_ID])
);
CREATE TABLE [dbo].[B2N_VALUES] (
    [DATA_KEY] varchar(32) NOT NULL,
    [DATA_VALUE] varchar(4000) NULL,
    CONSTRAINT [PK_B2N_VALUES] PRIMARY KEY ([DATA_KEY])
);
CREATE TABLE [dbo].[B2N_VERSION] (
    [VERSION_NUMBER] varchar(50) NOT NULL,
    [ACTUAL] bit NOT NULL,
    CONSTRAINT [PK_B2N_VERSION] PRIMARY KEY ([VERSION_NUMBER], [ACTUAL])
);
CREATE TABLE [dbo].[B2N_VLIC] (
    [ID] uniqueidentifier NOT NULL,
    [CONTEX] varchar(max) NULL,
    [LTYPE] smallint NOT NULL,
    [LSUBTYPE] int NOT NULL,
    [INN] varchar(max) NULL,
    [KPP] varchar(max) NULL,
    [TAX_PAYER_TYPE] int NULL,
    [LYEAR] int NOT NULL,
    [LMONTH] int NOT NULL,
    [LKEY] varchar(max) NULL,
    [WORKER_COUNT] int NOT NULL,
    [USER_COUNT] int NOT NULL,
    [KPP_COUNT] int NOT NULL,
    [STREAM_COUNT] int NOT NULL,
    [LSID] varchar(max) NULL,
    CONSTRAINT [PK_B2N_VLIC] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_WARRANT] (
    [ID] uniqueidentifier NOT NULL,
    [SubjectID] uniqueidentifier NOT NULL,
    [CAPTION] varchar(250) NULL,
    [SHOW_IN_BRANCH] bit NOT NULL,
    [IS_ACTIVE] bit NOT NULL,
    [WRNT_NUMBER] varchar(250) NULL,
    [DATE_BEGIN] date NULL,
    [DATE_END] date NULL,
    [ORIGIN_SUBJECT_ID] uniqueidentifier NULL,
    [PRINCIPAL_LEGAL_ID] uniqueidentifier NULL,
    [PRINCIPAL_PRIVATE_ID] uniqueidentifier NULL,
    [LAgent_SubjectID] uniqueidentifier NULL,
    [NAgent_SubjectID] uniqueidentifier NULL,
    [LWitness_SubjectID] uniqueidentifier NULL,
    [NWitness_SubjectID] uniqueidentifier NULL,
    [AUTO_CAPTION] bit NOT NULL,
    [WRNT_SERIES] varchar(250) NULL,
    [SMART_BRANCH_DATA] bit NOT NULL,
    [SMART_KPP_SUSBST] bit NOT NULL,
    [WARRANT_TYPE] smallint NOT NULL,
    [PRINCIPAL_TYPE] smallint NOT NULL,
    [AGENT_TYPE] smallint NOT NULL,
    [WITNESS_TYPE] smallint NOT NULL,
    [REPRESENT_PRIVATE_ID] uniqueidentifier NULL,
    [REPRESENT_LEGAL_ID] uniqueidentifier NULL,
    [EMPLOYEE_ID] uniqueidentifier NULL,
    [WARRANT_GUID] varchar(250) NULL,
    [CONTORA_TYPE] tinyint NOT NULL,
    [FORMAT_VERSION] smallint NULL,
    CONSTRAINT [PK_B2N_WARRANT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_Warrant_Subject] (
    [ID] uniqueidentifier NOT NULL,
    [PersonType] int NULL,
    [FullName] varchar(max) NULL,
    [INN] varchar(max) NULL,
    [KPP] varchar(max) NULL,
    [OGRN] varchar(max) NULL,
    [AddressId] uniqueidentifier NULL,
    [LeaderSurname] varchar(max) NULL,
    [LeaderName] varchar(max) NULL,
    [LeaderPatronymic] varchar(max) NULL,
    [LeaderInn] varchar(max) NULL,
    [LeaderPost] varchar(max) NULL,
    [SURNAME] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [PATRONYMIC] varchar(max) NULL,
    [CitizenshipId] int NULL,
    [BirthDate] datetime NULL,
    [PassportId] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_Warrant_Subject] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_WORKFLOW_DOCUMENT] (
    [ID] uniqueidentifier NOT NULL,
    [WORKFLOW_CODE] char(2) NULL,
    [DOCUMENT_CODE] char(2) NULL,
    [DOCUMENT_NAME] varchar(max) NOT NULL,
    [DOC_ID] uniqueidentifier NULL,
    [PARENT_WORKFLOW_DOC_ID] uniqueidentifier NULL,
    [LINK_TYPE] tinyint NULL,
    [DOC_FILE_ID] uniqueidentifier NULL,
    [RECEIVER_DATE] datetime NULL,
    [KND] varchar(20) NULL,
    CONSTRAINT [PK_B2N_WORKFLOW_DOCUMENT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_WRNT_POWER] (
    [ID] uniqueidentifier NOT NULL,
    [WRNT_POWER_TYPE_ID] int NOT NULL,
    [WRNT_POWER_PLACE_ID] uniqueidentifier NULL,
    CONSTRAINT [PK_B2N_WRNT_POWER] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_WRNT_POWER_PLACE] (
    [ID] uniqueidentifier NOT NULL,
    [WARRANT_ID] uniqueidentifier NULL,
    [INN] varchar(12) NULL,
    [KPP] varchar(9) NULL,
    [OKATO] varchar(11) NULL,
    CONSTRAINT [PK_B2N_WRNT_POWER_PLACE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_WRNT_POWER_TYPE] (
    [ID] int NOT NULL,
    [CODE] varchar(50) NULL,
    [NAME] varchar(255) NULL,
    CONSTRAINT [PK_B2N_WRNT_POWER_TYPE] PRIMARY KEY ([ID])
);
-- Besides the mappings: the edited mark of big-data cells and the calculated lists (BigDataControlClass, the BDCalc procedures).
ALTER TABLE [dbo].[B2N_BIG_DATA_CELL] ADD [ISEDITED] bit NULL;
CREATE TABLE [dbo].[B2N_BIG_DATA_CALCULATE] ([LIST_NAME] varchar(100) NULL, [LIST_VALUE1] varchar(max) NULL, [LIST_VALUE2] varchar(max) NULL, [LIST_VALUE3] varchar(max) NULL, [LIST_VALUE4] varchar(max) NULL, [LIST_VALUE5] varchar(max) NULL, [LIST_VALUE6] varchar(max) NULL, [LIST_VALUE7] varchar(max) NULL, [LIST_VALUE8] varchar(max) NULL, [LIST_VALUE9] varchar(max) NULL, [LIST_VALUE10] varchar(max) NULL, [LIST_VALUE11] varchar(max) NULL, [LIST_VALUE12] varchar(max) NULL, [LIST_VALUE13] varchar(max) NULL, [LIST_VALUE14] varchar(max) NULL, [LIST_VALUE15] varchar(max) NULL, [LIST_VALUE16] varchar(max) NULL, [LIST_VALUE17] varchar(max) NULL, [LIST_VALUE18] varchar(max) NULL, [LIST_VALUE19] varchar(max) NULL, [LIST_VALUE20] varchar(max) NULL, [LIST_VALUE21] varchar(max) NULL, [LIST_VALUE22] varchar(max) NULL, [LIST_VALUE23] varchar(max) NULL, [LIST_VALUE24] varchar(max) NULL, [LIST_VALUE25] varchar(max) NULL, [LIST_VALUE26] varchar(max) NULL, [LIST_VALUE27] varchar(max) NULL, [LIST_VALUE28] varchar(max) NULL, [LIST_VALUE29] varchar(max) NULL, [LIST_VALUE30] varchar(max) NULL, [LIST_VALUE31] varchar(max) NULL);
CREATE INDEX [IX_B2N_BIG_DATA_CALCULATE_LIST] ON [dbo].[B2N_BIG_DATA_CALCULATE] ([LIST_NAME]);
CREATE INDEX [IX_B2N_BIG_DATA_PART_DOC] ON [dbo].[B2N_BIG_DATA_PART] ([DOCUMENT_ID]);
CREATE INDEX [IX_B2N_BIG_DATA_ROW_PART] ON [dbo].[B2N_BIG_DATA_ROW] ([PART_ID]);
CREATE INDEX [IX_B2N_BIG_DATA_CELL_ROW] ON [dbo].[B2N_BIG_DATA_CELL] ([ROW_ID]);
GO
