-- Tables of the SQL Server database, as the EF6 mappings of the server factories (034) read and write them.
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
CREATE TABLE [dbo].[B2N_BRANCH_OFFICE] (
    [ID] uniqueidentifier NOT NULL,
    [PARENT_ID] uniqueidentifier NOT NULL,
    [CHILD_ID] uniqueidentifier NOT NULL,
    CONSTRAINT [PK_B2N_BRANCH_OFFICE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_BUDGET_ORG] (
    [ID] uniqueidentifier NOT NULL,
    [LEGAL_PERSON_ID] uniqueidentifier NOT NULL,
    [RBS_NAME] varchar(max) NULL,
    [RBS_CODE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_BUDGET_ORG] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_CERTIFICATE] (
    [ID] uniqueidentifier NOT NULL,
    [TYPE_ID] int NULL,
    [SERIES] varchar(max) NULL,
    [NUMBER] varchar(max) NULL,
    [ISSUE_DATE] datetime NULL,
    [ISSUE_ORG_CODE] varchar(max) NULL,
    [ISSUE_ORG] varchar(max) NULL,
    [DOC_TYPE_NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_CERTIFICATE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_CERTIFICATE_GROUP] (
    [ID] int NOT NULL,
    [NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_CERTIFICATE_GROUP] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_CERTIFICATE_TYPE] (
    [ID] int NOT NULL,
    [GROUP_ID] int NULL,
    [CODE] varchar(max) NULL,
    [SERIE_PATERN] varchar(max) NULL,
    [NUMBER_PATTERN] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [ORDER_NUM] int NULL,
    [ABBREV_NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_CERTIFICATE_TYPE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_CRS_SHEET] (
    [ID] int NOT NULL,
    [DOC_ID] uniqueidentifier NULL,
    [DOC_REF_ID] varchar(max) NULL,
    [CORR_DOC_REF_ID] varchar(max) NULL,
    [MODE_WORK] tinyint NULL,
    [PAYER_NO] varchar(max) NULL,
    [CAPTION] varchar(max) NULL,
    [FORM_VERSION] varchar(max) NULL,
    [NUM_SHEET] int NULL,
    [EXCLUDED] bit NULL,
    CONSTRAINT [PK_B2N_CRS_SHEET] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_CRS_SHEET_CELL] (
    [CRS_SHEET_ID] int NOT NULL,
    [CELL_KEY] varchar(max) NOT NULL,
    [CELL_VALUE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_CRS_SHEET_CELL] PRIMARY KEY ([CRS_SHEET_ID], [CELL_KEY])
);
CREATE TABLE [dbo].[B2N_DICT_ATTACHMENT_SET] (
    [ID] int NOT NULL,
    [NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_DICT_ATTACHMENT_SET] PRIMARY KEY ([ID])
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
CREATE TABLE [dbo].[B2N_ICRS_ADDRESS] (
    [ID] int NOT NULL,
    [LEGAL_PERSON_ID] int NULL,
    [PRIVATE_PERSON_ID] int NULL,
    [ADDRESS_TYPE] varchar(max) NULL,
    [ADDRESS_COUNTRY] varchar(max) NULL,
    [ADDRESS_FIX] varchar(max) NULL,
    [ADDRESS_FIX_FREE] varchar(max) NULL,
    [ADDRESS_FREE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_ICRS_ADDRESS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ICRS_CITIZENSHIP] (
    [ID] int NOT NULL,
    [LEGAL_PERSON_ID] int NULL,
    [PRIVATE_PERSON_ID] int NULL,
    [COUNTRY_CODE] varchar(max) NULL,
    [TIN_CODE] varchar(max) NULL,
    [REASON_NO_TIN] varchar(max) NULL,
    [REASON_NO_TIN_DESC] varchar(max) NULL,
    [IDTYPE] varchar(max) NULL,
    [RESULT_CODE] varchar(max) NULL,
    [RESULT_CODE_OFFSHORE] varchar(max) NULL,
    [FOREIGN_STATE_CONNECTION] tinyint NULL,
    CONSTRAINT [PK_B2N_ICRS_CITIZENSHIP] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ICRS_CONTROL_PERSON] (
    [ID] int NOT NULL,
    [LEGAL_PERSON_ID] int NULL,
    [PRIVATE_PERSON_ID] int NULL,
    [PERSON_TYPE] varchar(max) NULL,
    [COUNTRY_CODE] varchar(max) NULL,
    [TIN_CODE] varchar(max) NULL,
    [REASON_NO_TIN] varchar(max) NULL,
    [REASON_NO_TIN_DESC] varchar(max) NULL,
    [NAME_PERSON_TYPE] varchar(max) NULL,
    [NAME_PERSON] varchar(max) NULL,
    [ADDRESS_TYPE] varchar(max) NULL,
    [ADDRESS_COUNTRY] varchar(max) NULL,
    [ADDRESS_FIX] varchar(max) NULL,
    [ADDRESS_FIX_FREE] varchar(max) NULL,
    [ADDRESS_FREE] varchar(max) NULL,
    [BIRTH_DATE_PLACE] varchar(max) NULL,
    [REASON_NO_BIRTH_DATE_PLACE] varchar(max) NULL,
    [INN] varchar(max) NULL,
    [REASON_NO_INN] varchar(max) NULL,
    [CONFIRM_DIFF_COUNTRY_CODE] tinyint NULL,
    [LEGAL_PERSON_ABS_ID] varchar(max) NULL,
    [FOREIGH_PHONE] varchar(max) NULL,
    [ADDRESS_POST_RESTANTE] varchar(max) NULL,
    [NAME_PERSON_CYR] varchar(max) NULL,
    [IDTYPE] varchar(max) NULL,
    [DETECTION_CODE] varchar(max) NULL,
    [RESULT_CODE] varchar(max) NULL,
    [DUL] varchar(max) NULL,
    [TRANSLIT_TYPE] tinyint NULL,
    [RESULT_CODE_OFFSHORE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_ICRS_CONTROL_PERSON] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ICRS_DUL] (
    [ID] int NOT NULL,
    [PRIVATE_PERSON_ID] int NULL,
    [DUL] varchar(max) NULL,
    CONSTRAINT [PK_B2N_ICRS_DUL] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ICRS_LEGAL_PERSON] (
    [ID] int NOT NULL,
    [ACCOUNT_TYPE] varchar(max) NULL,
    [ACCOUNT_NO_TYPE] varchar(max) NULL,
    [ACCOUNT_NO] varchar(max) NULL,
    [ACCTCONTRACT_TYPE] varchar(max) NULL,
    [OPEN_DATE] datetime NULL,
    [CATEGORY] varchar(max) NULL,
    [ACCOUNT_STATE] varchar(max) NULL,
    [ENFORCE_ACCOUNT_CLOSED] tinyint NULL,
    [ACCOUNT_JOINT] tinyint NULL,
    [AMOUNT_REST] decimal(18,4) NULL,
    [AMOUNT_REST_CURR] varchar(max) NULL,
    [AMOUNT_DIV] decimal(18,4) NULL,
    [AMOUNT_DIV_CURR] varchar(max) NULL,
    [PAY_DATE_DIV] datetime NULL,
    [AMOUNT_INT] decimal(18,4) NULL,
    [AMOUNT_INT_CURR] varchar(max) NULL,
    [PAY_DATE_INT] datetime NULL,
    [AMOUNT_TOTAL] decimal(18,4) NULL,
    [AMOUNT_TOTAL_CURR] varchar(max) NULL,
    [PAY_DATE_TOTAL] datetime NULL,
    [AMOUNT_OTHERS] decimal(18,4) NULL,
    [AMOUNT_OTHERS_CURR] varchar(max) NULL,
    [PAY_DATE_OTHERS] datetime NULL,
    [THIRD_PARTY] tinyint NULL,
    [CLIENT_TYPE] tinyint NULL,
    [PBOJUL] tinyint NULL,
    [INN] varchar(max) NULL,
    [REASON_NO_INN] varchar(max) NULL,
    [KPP] varchar(max) NULL,
    [ORGANIZATION_TYPE] varchar(max) NULL,
    [NAME_ORG_TYPE] varchar(max) NULL,
    [TRANSLIT_TYPE] tinyint NULL,
    [NAME_ORG_LAT] varchar(max) NULL,
    [TRANSLIT_NAME_ORG_LAT] varchar(max) NULL,
    [NAME_ORG_CYR] varchar(max) NULL,
    [CONFIRM_DIFF_COUNTRY_CODE] tinyint NULL,
    [ACCOUNT_ABS_ID] varchar(max) NULL,
    [LEGAL_PERSON_ABS_ID] varchar(max) NULL,
    [DOC_REF_ID] varchar(max) NULL,
    [CORR_DOC_REF_ID] varchar(max) NULL,
    [CHANGE_SIGN] tinyint NULL,
    [QUERY_RESULT] varchar(max) NULL,
    [PLACE_INCORPORATION] varchar(max) NULL,
    [MAIN_OFFICE_ADDRESS] varchar(max) NULL,
    [BOSS_ADDRESS] varchar(max) NULL,
    [JUST_FOR_EXCLUSION] varchar(max) NULL,
    [INCLUSION_SIGN] tinyint NULL,
    [CLIENT_NO] varchar(max) NULL,
    [CLIENT_CURATOR] varchar(max) NULL,
    [CLIENT_CATEGORY] varchar(max) NULL,
    [CLOSE_DATE] datetime NULL,
    [ACCOUNT_ABS_ID_OLD] varchar(max) NULL,
    [ACCOUNT_NO_OLD] varchar(max) NULL,
    [MIGRATION_DATE] datetime NULL,
    CONSTRAINT [PK_B2N_ICRS_LEGAL_PERSON] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ICRS_PRIVATE_PERSON] (
    [ID] int NOT NULL,
    [ACCOUNT_TYPE] varchar(max) NULL,
    [ACCOUNT_NO_TYPE] varchar(max) NULL,
    [ACCOUNT_NO] varchar(max) NULL,
    [ACCTCONTRACT_TYPE] varchar(max) NULL,
    [OPEN_DATE] datetime NULL,
    [CATEGORY] varchar(max) NULL,
    [ACCOUNT_STATE] varchar(max) NULL,
    [ENFORCE_ACCOUNT_CLOSED] tinyint NULL,
    [ACCOUNT_JOINT] tinyint NULL,
    [AMOUNT_REST] decimal(18,4) NULL,
    [AMOUNT_REST_CURR] varchar(max) NULL,
    [AMOUNT_DIV] decimal(18,4) NULL,
    [AMOUNT_DIV_CURR] varchar(max) NULL,
    [PAY_DATE_DIV] datetime NULL,
    [AMOUNT_INT] decimal(18,4) NULL,
    [AMOUNT_INT_CURR] varchar(max) NULL,
    [PAY_DATE_INT] datetime NULL,
    [AMOUNT_TOTAL] decimal(18,4) NULL,
    [AMOUNT_TOTAL_CURR] varchar(max) NULL,
    [PAY_DATE_TOTAL] datetime NULL,
    [AMOUNT_OTHERS] decimal(18,4) NULL,
    [AMOUNT_OTHERS_CURR] varchar(max) NULL,
    [PAY_DATE_OTHERS] datetime NULL,
    [THIRD_PARTY] tinyint NULL,
    [CLIENT_TYPE] tinyint NULL,
    [INN] varchar(max) NULL,
    [REASON_NO_INN] varchar(max) NULL,
    [NAME_PERSON_TYPE] varchar(max) NULL,
    [TRANSLIT_TYPE] tinyint NULL,
    [NAME_PERSON_LAT] varchar(max) NULL,
    [NAME_PERSON_CYR] varchar(max) NULL,
    [BIRTH_DATE_PLACE] varchar(max) NULL,
    [REASON_NO_BIRTH_DATE_PLACE] varchar(max) NULL,
    [CONFIRM_DIFF_COUNTRY_CODE] tinyint NULL,
    [ACCOUNT_ABS_ID] varchar(max) NULL,
    [LEGAL_PERSON_ABS_ID] varchar(max) NULL,
    [DOC_REF_ID] varchar(max) NULL,
    [CORR_DOC_REF_ID] varchar(max) NULL,
    [CHANGE_SIGN] tinyint NULL,
    [QUERY_RESULT] varchar(max) NULL,
    [REASON_NO_CONTRACT_HOLDER] varchar(max) NULL,
    [ID_TYPE] varchar(max) NULL,
    [FOREIGH_PHONE] varchar(max) NULL,
    [STANDING_ORDER] varchar(max) NULL,
    [WARRANT] varchar(max) NULL,
    [ADDRESS_POST_RESTANTE] varchar(max) NULL,
    [JUST_FOR_EXCLUSION] varchar(max) NULL,
    [INCLUSION_SIGN] tinyint NULL,
    [CLIENT_NO] varchar(max) NULL,
    [CLIENT_CURATOR] varchar(max) NULL,
    [CLIENT_CATEGORY] varchar(max) NULL,
    [CLOSE_DATE] datetime NULL,
    [ACCOUNT_ABS_ID_OLD] varchar(max) NULL,
    [ACCOUNT_NO_OLD] varchar(max) NULL,
    [MIGRATION_DATE] datetime NULL,
    CONSTRAINT [PK_B2N_ICRS_PRIVATE_PERSON] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ICRS_THIRDPARTY] (
    [ID] int NOT NULL,
    [LEGAL_PERSON_ID] int NULL,
    [PRIVATE_PERSON_ID] int NULL,
    [INN] varchar(max) NULL,
    [KPP] varchar(max) NULL,
    [SHORT_NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_ICRS_THIRDPARTY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_IFATCA_CITIZENSHIP] (
    [ID] int NOT NULL,
    [SUBJECT_ID] int NULL,
    [COUNTRY_CODE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IFATCA_CITIZENSHIP] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_IFATCA_COUNTRY] (
    [ID] int NOT NULL,
    [SUBJECT_ID] int NULL,
    [COUNTRY_CODE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IFATCA_COUNTRY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_IFATCA_OWNER] (
    [ID] int NOT NULL,
    [SUBJECT_ID] int NULL,
    [OWNER_TYPE] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [ADDRESS_COUNTRY] varchar(max) NULL,
    [ADDRESS_FIX] varchar(max) NULL,
    [ADDRESS_FIX_FREE] varchar(max) NULL,
    [ADDRESS_FREE] varchar(max) NULL,
    [CITIZENSHIP] varchar(max) NULL,
    [BIRT_DATE_PLACE] varchar(max) NULL,
    [ITIN_SSN_EIN] varchar(max) NULL,
    [TAX_COUNTRY_CODE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IFATCA_OWNER] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_IFATCA_SUBJECT] (
    [ID] int NOT NULL,
    [RECEIVER_TYPE] varchar(max) NULL,
    [ORGANIZATION_TYPE] varchar(max) NULL,
    [NAME_TYPE] varchar(max) NULL,
    [RECEIVER_NAME] varchar(max) NULL,
    [BIRT_DATE_PLACE] varchar(max) NULL,
    [ADDRESS_TYPE] varchar(max) NULL,
    [ADDRESS_COUNTRY] varchar(max) NULL,
    [ADDRESS_FIX] varchar(max) NULL,
    [ADDRESS_FIX_FREE] varchar(max) NULL,
    [ADDRESS_FREE] varchar(max) NULL,
    [CLOSED_SIGN] tinyint NULL,
    [ACCOUNT_NO] varchar(max) NULL,
    [AMOUNT_REST] decimal(18,4) NULL,
    [AMOUNT_DIV] decimal(18,4) NULL,
    [AMOUNT_INT] decimal(18,4) NULL,
    [AMOUNT_TOTAL] decimal(18,4) NULL,
    [AMOUNT_OTHERS] decimal(18,4) NULL,
    [CURRENCY_CODE] varchar(max) NULL,
    [OPEN_DATE] datetime NULL,
    [CLOSE_DATE] datetime NULL,
    [IDENTIFICATION_REASON] varchar(max) NULL,
    [DATE_CONSENT] datetime NULL,
    [CONTRACT_DETAILS] varchar(max) NULL,
    [CLIENT_NO] varchar(max) NULL,
    [CLIENT_CURATOR] varchar(max) NULL,
    [CLIENT_CATEGORY] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IFATCA_SUBJECT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_IFATCA_TIN] (
    [ID] int NOT NULL,
    [SUBJECT_ID] int NULL,
    [TIN_CODE] varchar(max) NULL,
    [TIN_COUNTRY] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IFATCA_TIN] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_IMPORT_LINK_B2W] (
    [B2N_ID] uniqueidentifier NOT NULL,
    [B2W_ID] int NOT NULL,
    [OBJECT_TYPE] tinyint NOT NULL,
    [OBJECT_CONTEXT] varchar(max) NULL,
    CONSTRAINT [PK_B2N_IMPORT_LINK_B2W] PRIMARY KEY ([B2N_ID], [B2W_ID], [OBJECT_TYPE])
);
CREATE TABLE [dbo].[B2N_INSURANCE] (
    [ID] uniqueidentifier NOT NULL,
    [LEGAL_PERSON_ID] uniqueidentifier NULL,
    [REG_NUMBER] varchar(max) NULL,
    CONSTRAINT [PK_B2N_INSURANCE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_KE_ACCOUNT] (
    [ID] uniqueidentifier NOT NULL,
    [ACC_NAME] varchar(max) NULL,
    [ACC_INN] varchar(max) NULL,
    [ACC_KPP] varchar(max) NULL,
    [CERTIFICATE_SN] varchar(max) NULL,
    [KE_ACC_ID] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KE_ACCOUNT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_KE_CERTIFICATES] (
    [ID] uniqueidentifier NOT NULL,
    [OWNER] varchar(max) NULL,
    [DATE_FROM] datetime NULL,
    [DATE_TO] datetime NULL,
    [FIO] varchar(max) NULL,
    [SN] varchar(max) NULL,
    [UL_INN] varchar(max) NULL,
    [ISSUER] varchar(max) NULL,
    [SERVER_TYPE] smallint NULL,
    CONSTRAINT [PK_B2N_KE_CERTIFICATES] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_KE_ORGANIZATION] (
    [ID] uniqueidentifier NOT NULL,
    [ORG_NAME] varchar(max) NULL,
    [ORG_INN] varchar(max) NULL,
    [ORG_KPP] varchar(max) NULL,
    [ACCOUNT_ID] varchar(max) NULL,
    [CERTIFICATE_SN] varchar(max) NULL,
    [KE_ORG_ID] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KE_ORGANIZATION] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_KLADR_ABBREVS] (
    [ID] smallint NOT NULL,
    [SHORT_NAME] varchar(max) NULL,
    [FULL_NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KLADR_ABBREVS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_KLADR_OBJECTS] (
    [ID] int NOT NULL,
    [OBJECT_NAME] varchar(max) NULL,
    [ABBREV_ID] smallint NULL,
    [LEVEL] tinyint NULL,
    [PARENT_ID] int NULL,
    [POST_INDEX] varchar(max) NULL,
    [GNI_NUM] varchar(max) NULL,
    [OKATO] varchar(max) NULL,
    CONSTRAINT [PK_B2N_KLADR_OBJECTS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_LEGAL_PERSON] (
    [ID] uniqueidentifier NOT NULL,
    [SUBJECT_ID] uniqueidentifier NULL,
    [REG_ADDRESS_ID] uniqueidentifier NULL,
    [IS_SAME_ADDRESS] bit NULL,
    [POST_ADDRESS_ID] uniqueidentifier NULL,
    [OGRN] varchar(max) NULL,
    [PFR_NUMBER] varchar(max) NULL,
    [OKPO] varchar(max) NULL,
    [INDUSTRY_NAME] varchar(max) NULL,
    [PHONE] varchar(max) NULL,
    [FAX] varchar(max) NULL,
    [EMAIL] varchar(max) NULL,
    [LP_CATEGORY] int NOT NULL,
    [OCOGU] varchar(max) NULL,
    [OKATO] varchar(max) NULL,
    [FSS_REG_NUMBER] varchar(max) NULL,
    [FSS_ADD_CODE] varchar(max) NULL,
    [OKTMO] varchar(max) NULL,
    [INN_REG_CERTIFICATE_ID] uniqueidentifier NULL,
    [OKVED_CODE] varchar(max) NULL,
    [OKVED_NAME] varchar(max) NULL,
    [OKFS_CODE] varchar(max) NULL,
    [OKFS_NAME] varchar(max) NULL,
    [OKOPF_CODE] varchar(max) NULL,
    [OKOPF_NAME] varchar(max) NULL,
    [BOOK_REG_NUM] varchar(max) NULL,
    [BOOK_ORDER_NUM] varchar(max) NULL,
    CONSTRAINT [PK_B2N_LEGAL_PERSON] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_LICENSES] (
    [ID] uniqueidentifier NOT NULL,
    [MAIN_TYPE] int NOT NULL,
    [SUB_TYPE] int NOT NULL,
    [TERM_YEAR] int NOT NULL,
    [TERM_MONTH] int NOT NULL,
    [INN] varchar(max) NULL,
    [KPP] varchar(max) NULL,
    [SID] varchar(max) NULL,
    [USERS_COUNT] int NOT NULL,
    [BRANCHES_COUNT] int NOT NULL,
    [ITEMS_COUNT] int NOT NULL,
    [ANCHOR] varchar(max) NULL,
    [KEY_NUM] int NOT NULL,
    [SIGNATURE] varchar(max) NULL,
    [DONT_REMIND_LATER] int NOT NULL,
    [UNIQUE_HASH] varchar(max) NULL,
    [BIND_TYPE] int NOT NULL,
    CONSTRAINT [PK_B2N_LICENSES] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_CBC] (
    [ID] uniqueidentifier NOT NULL,
    [ID_B2W] int NULL,
    [CODE] varchar(max) NULL,
    [FULL_NAME] varchar(max) NULL,
    [SHORT_NAME] varchar(max) NULL,
    [BEGIN_DATE] datetime NULL,
    [END_DATE] datetime NULL,
    CONSTRAINT [PK_B2N_NSI_CBC] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_CBC_HISTORY] (
    [ID] uniqueidentifier NOT NULL,
    [ID_CBC] uniqueidentifier NULL,
    [BQB2W_ID] int NULL,
    [BQCRB2W_ID] int NULL,
    [BQDSB2W_ID] int NULL,
    [BUDGET_CODE] smallint NULL,
    CONSTRAINT [PK_B2N_NSI_CBC_HISTORY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_COUNTRY] (
    [ID] int NOT NULL,
    [SHORT_NAME] varchar(max) NULL,
    [FULL_NAME] varchar(max) NULL,
    [NUMBER_CODE] varchar(max) NULL,
    [ALPHA2] varchar(max) NULL,
    [ALPHA3] varchar(max) NULL,
    [VISIBLE] smallint NULL,
    [COMMENT] varchar(max) NULL,
    [ORDER_NUM] int NOT NULL,
    [ENG_NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_COUNTRY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_CURRENCY] (
    [ID] int NOT NULL,
    [NUMBER_CODE] varchar(max) NULL,
    [ISO_CODE] varchar(max) NULL,
    [CURR_NAME] varchar(max) NULL,
    [ENG_CURR_NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_CURRENCY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_FATCA_COUNTRY_CURRENCY] (
    [ID] uniqueidentifier NOT NULL,
    [CURRENCY_ID] int NULL,
    [COUNTRY_ID] int NULL,
    [CRS_INFO_EXCHANGE] bit NOT NULL,
    CONSTRAINT [PK_B2N_NSI_FATCA_COUNTRY_CURRENCY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_FATCA_FFI] (
    [GIIN] varchar(max) NOT NULL,
    [FIN] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_FATCA_FFI] PRIMARY KEY ([GIIN])
);
CREATE TABLE [dbo].[B2N_NSI_OKATO] (
    [ID] int NOT NULL,
    [CODE] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKATO] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_OKEI] (
    [ID] int NOT NULL,
    [CODE] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [CATEGORY] int NULL,
    CONSTRAINT [PK_B2N_NSI_OKEI] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_OKFS] (
    [ID] int NOT NULL,
    [POS] varchar(max) NULL,
    [CODE] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [COMPILE_ALG] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKFS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_OKOPF] (
    [ID] bigint NOT NULL,
    [POS] varchar(max) NULL,
    [CODE] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [SHORT_NAME] varchar(max) NULL,
    [SOLE_NAME] varchar(max) NULL,
    [COMPILE_ALG] varchar(max) NULL,
    [GNIVC_ID] bigint NULL,
    CONSTRAINT [PK_B2N_NSI_OKOPF] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_OKP] (
    [CODE] varchar(max) NOT NULL,
    [ParentCode] varchar(max) NULL,
    [ContolNumber] tinyint NULL,
    [IsDown] tinyint NULL,
    [OkpName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKP] PRIMARY KEY ([CODE])
);
CREATE TABLE [dbo].[B2N_NSI_OKPD2] (
    [CODE] varchar(max) NOT NULL,
    [ParentCode] varchar(max) NULL,
    [IsDown] tinyint NULL,
    [OkpName] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKPD2] PRIMARY KEY ([CODE])
);
CREATE TABLE [dbo].[B2N_NSI_OKVED] (
    [ID] int NOT NULL,
    [DIV_CODE] varchar(max) NULL,
    [SUBDIV_CODE] varchar(max) NULL,
    [CODE] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [DESCRIPTION] varchar(max) NULL,
    CONSTRAINT [PK_B2N_NSI_OKVED] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_REGION] (
    [ID] int NOT NULL,
    [CODE] varchar(max) NULL,
    [FULL_NAME] varchar(max) NULL,
    [SHORT_NAME] varchar(max) NULL,
    [ABBREV] varchar(max) NULL,
    [ORDER_NUM] int NOT NULL,
    CONSTRAINT [PK_B2N_NSI_REGION] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_NSI_TNVED] (
    [ID] int NOT NULL,
    [RowType] smallint NOT NULL,
    [CODE] varchar(max) NULL,
    [NAME] varchar(max) NULL,
    [ParentId] int NULL,
    CONSTRAINT [PK_B2N_NSI_TNVED] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PERM_BLOCK] (
    [ID] uniqueidentifier NOT NULL,
    [ROLE_ID] uniqueidentifier NULL,
    [BLOCK_TYPE] int NULL,
    [AREA_TYPE] int NULL,
    [ORDER_NUM] int NULL,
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
    CONSTRAINT [PK_B2N_PERM_BLOCK] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PERM_CONNECT] (
    [ID] uniqueidentifier NOT NULL,
    [USER_NAME] varchar(512) NULL,
    [DOMAIN_NAME] varchar(512) NULL,
    [GRANT_CONNECT] bit NOT NULL,
    CONSTRAINT [PK_B2N_PERM_CONNECT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PERM_DOC_TYPE] (
    [ID] uniqueidentifier NOT NULL,
    [PERM_MULTI_BLOCK_ID] uniqueidentifier NOT NULL,
    [DOC_TYPE_ID] uniqueidentifier NOT NULL,
    CONSTRAINT [PK_B2N_PERM_DOC_TYPE] PRIMARY KEY ([ID])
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
    [EMPLOYER_TP_ID] uniqueidentifier NOT NULL,
    [SURNAME] varchar(100) NULL,
    [NAME] varchar(100) NULL,
    [PATRONYMIC] varchar(100) NULL,
    [TAB_NUMBER] varchar(50) NULL,
    [SNILS] varchar(12) NULL,
    [INN] varchar(12) NULL,
    [IS_DISMISSED] bit NOT NULL,
    [DISMISS_DATE] datetime NULL,
    [BIRTH_DATE] datetime NULL,
    [BIRTH_PLACE_TYPE] tinyint NOT NULL,
    [BIRTH_COUNTRY] varchar(100) NULL,
    [BIRTH_REGION] varchar(200) NULL,
    [BIRTH_DISTRICT] varchar(100) NULL,
    [BIRTH_CITY] varchar(100) NULL,
    [GENDER] tinyint NULL,
    [CITIZENSHIP_ID] int NULL,
    [REG_ADDRESS_ID] uniqueidentifier NULL,
    [IS_ACTUAL_ADDRESS] tinyint NOT NULL,
    [ACTUAL_ADDRESS_ID] uniqueidentifier NULL,
    [HOME_PHONE] varchar(100) NULL,
    [WORK_PHONE] varchar(100) NULL,
    [RESIDENT_STATUS] tinyint NULL,
    [FOREIGN_COUNTRY_ID] int NULL,
    [FOREIGN_ADDRESS] varchar(300) NULL,
    [INN_FOREIGN] varchar(50) NULL,
    [PASSPORT_ID] uniqueidentifier NULL,
    [U_SURNAME] varchar(100) NULL,
    [U_NAME] varchar(100) NULL,
    [U_PATRONYMIC] varchar(100) NULL,
    [CUSTOM_ID] varchar(100) NULL,
    CONSTRAINT [PK_B2N_PFR_PERSONS] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PFR_SUBDOC] (
    [ID] bigint NOT NULL,
    [VOLUME_ID] int NOT NULL,
    [PFR_PERSON_ID] uniqueidentifier NULL,
    [SUBDOC_TYPE] smallint NOT NULL,
    [SURNAME] varchar(55) NULL,
    [NAME] varchar(55) NULL,
    [PATRONYMIC] varchar(55) NULL,
    [REPYEAR] smallint NULL,
    [REPMONTH] tinyint NULL,
    [CORRTYPE] tinyint NULL,
    [NUM] int NULL,
    [DATA1] varchar(150) NULL,
    [DATA2] varchar(150) NULL,
    [DATA3] varchar(150) NULL,
    [SNILS] varchar(12) NULL,
    [INN] varchar(12) NULL,
    [BIRTHDATE] datetime NULL,
    [PASP_TYPE] int NULL,
    [PASP_SERIES] varchar(15) NULL,
    [PASP_NUMBER] varchar(15) NULL,
    [CUSTOM_ID] varchar(100) NULL,
    CONSTRAINT [PK_B2N_PFR_SUBDOC] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PFR_VOLUME] (
    [ID] int NOT NULL,
    [DOC_ID] uniqueidentifier NOT NULL,
    [CODE] varchar(255) NULL,
    CONSTRAINT [PK_B2N_PFR_VOLUME] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_PRIVATE_PERSON] (
    [ID] uniqueidentifier NOT NULL,
    [FIRST_NAME] varchar(50) NULL,
    [PATR_NAME] varchar(50) NULL,
    [LAST_NAME] varchar(50) NULL,
    [SUBJECT_ID] uniqueidentifier NOT NULL,
    [GENDER] tinyint NOT NULL,
    [BIRTH_DATE] datetime NULL,
    [BIRTH_PLACE] varchar(100) NULL,
    [CITIZENSHIP_ID] int NULL,
    [IDENTITY_CARD_ID] uniqueidentifier NULL,
    [HOME_ADRESS_ID] uniqueidentifier NULL,
    [HOME_PHONE] varchar(100) NULL,
    [WORK_PHONE] varchar(100) NULL,
    [FOREIGN_ADDRESS] varchar(300) NULL,
    [EMAIL] varchar(100) NULL,
    [SNILS] varchar(20) NULL,
    CONSTRAINT [PK_B2N_PRIVATE_PERSON] PRIMARY KEY ([ID])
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
    [REPORT_STREAM_ID] uniqueidentifier NULL,
    [LICENSE_NO] varchar(255) NULL,
    [BEGIN_DATE] datetime NULL,
    [END_DATE] datetime NULL,
    [LICENSE_ISSUER] varchar(255) NULL,
    [REPORT_STREAM_OFRLICTYPE_ID] int NULL,
    CONSTRAINT [PK_B2N_REPORT_STREAM_LICENSE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_STREAM_OFRLICTYPE] (
    [ID] int NOT NULL,
    [CODE] varchar(15) NULL,
    [SHORT_NAME] varchar(1000) NULL,
    [FULL_NAME] varchar(1000) NULL,
    CONSTRAINT [PK_B2N_REPORT_STREAM_OFRLICTYPE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_REPORT_STREAM_TYPE] (
    [ID] uniqueidentifier NOT NULL,
    [TYPE_NAME] varchar(255) NULL,
    [CODE] int NOT NULL,
    CONSTRAINT [PK_B2N_REPORT_STREAM_TYPE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_ROLE] (
    [ID] uniqueidentifier NOT NULL,
    [NAME] varchar(255) NULL,
    [COMMENT] varchar(255) NULL,
    [ROLE_TYPE] int NULL,
    [DISABLED] bit NULL,
    CONSTRAINT [PK_B2N_ROLE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_SELF_EMPLOYED] (
    [ID] uniqueidentifier NOT NULL,
    [OGRNIP] varchar(15) NULL,
    [PFR_REGNUM] varchar(14) NULL,
    [PFR_REGNUM_SELF] varchar(6) NULL,
    [FSS_REGNUM] varchar(10) NULL,
    [FSS_REGNUM_SELF] varchar(5) NULL,
    [OKVED_CODE] varchar(10) NULL,
    [OKVED_NAME] varchar(400) NULL,
    [OKPO] varchar(10) NULL,
    [PRIVATE_PERSON_ID] uniqueidentifier NULL,
    [OKFS_CODE] varchar(2) NULL,
    [OKFS_NAME] varchar(255) NULL,
    [OKOPF_CODE] varchar(5) NULL,
    [OKOPF_NAME] varchar(255) NULL,
    [BOOK_REG_NUM] varchar(1000) NULL,
    [BOOK_ORDER_NUM] varchar(1000) NULL,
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
    [OBJ_CODE] varchar(64) NULL,
    [OBJ_COMMENT] varchar(2000) NULL,
    [OBJ_VALUE] varchar(max) NULL,
    CONSTRAINT [PK_B2N_SLOB_OBJECT] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_STATE_AGENCY] (
    [ID] uniqueidentifier NOT NULL,
    [CODE] varchar(20) NULL,
    [SUBJECT_ID] uniqueidentifier NOT NULL,
    [TYPE] int NOT NULL,
    [ALIAS] varchar(250) NULL,
    CONSTRAINT [PK_B2N_STATE_AGENCY] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_STATE_AGENCY_OFFICE] (
    [ID] uniqueidentifier NOT NULL,
    [STATE_AGENCY_ID] uniqueidentifier NOT NULL,
    [CODE] varchar(20) NULL,
    [SUBJECT_ID] uniqueidentifier NOT NULL,
    [ADDRESS] varchar(250) NULL,
    [PHONE] varchar(250) NULL,
    [EMAIL] varchar(250) NULL,
    [END_DATE] datetime NULL,
    [SHOW_ORDER] int NULL,
    [ISLOCAL] bit NOT NULL,
    CONSTRAINT [PK_B2N_STATE_AGENCY_OFFICE] PRIMARY KEY ([ID])
);
CREATE TABLE [dbo].[B2N_STATE_DC] (
    [ID] uniqueidentifier NOT NULL,
    [SUBDOC_ID] bigint NOT NULL,
    [DC_COOKIE] varchar(40) NULL,
    [DC_TYPE] int NOT NULL,
    [DC_STATE] int NOT NULL,
    [LEGACY_FLAG] int NOT NULL,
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
CREATE TABLE [dbo].[B2N_WRNT_SUBJECT] (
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
    CONSTRAINT [PK_B2N_WRNT_SUBJECT] PRIMARY KEY ([ID])
);
-- Besides the mappings: the edited mark of big-data cells and the calculated lists (BigDataControlClass, the BDCalc procedures).
ALTER TABLE [dbo].[B2N_BIG_DATA_CELL] ADD [ISEDITED] bit NULL;
CREATE TABLE [dbo].[B2N_BIG_DATA_CALCULATE] ([LIST_NAME] varchar(100) NULL, [LIST_VALUE1] varchar(max) NULL, [LIST_VALUE2] varchar(max) NULL, [LIST_VALUE3] varchar(max) NULL, [LIST_VALUE4] varchar(max) NULL, [LIST_VALUE5] varchar(max) NULL, [LIST_VALUE6] varchar(max) NULL, [LIST_VALUE7] varchar(max) NULL, [LIST_VALUE8] varchar(max) NULL, [LIST_VALUE9] varchar(max) NULL, [LIST_VALUE10] varchar(max) NULL, [LIST_VALUE11] varchar(max) NULL, [LIST_VALUE12] varchar(max) NULL, [LIST_VALUE13] varchar(max) NULL, [LIST_VALUE14] varchar(max) NULL, [LIST_VALUE15] varchar(max) NULL, [LIST_VALUE16] varchar(max) NULL, [LIST_VALUE17] varchar(max) NULL, [LIST_VALUE18] varchar(max) NULL, [LIST_VALUE19] varchar(max) NULL, [LIST_VALUE20] varchar(max) NULL, [LIST_VALUE21] varchar(max) NULL, [LIST_VALUE22] varchar(max) NULL, [LIST_VALUE23] varchar(max) NULL, [LIST_VALUE24] varchar(max) NULL, [LIST_VALUE25] varchar(max) NULL, [LIST_VALUE26] varchar(max) NULL, [LIST_VALUE27] varchar(max) NULL, [LIST_VALUE28] varchar(max) NULL, [LIST_VALUE29] varchar(max) NULL, [LIST_VALUE30] varchar(max) NULL, [LIST_VALUE31] varchar(max) NULL);
CREATE INDEX [IX_B2N_BIG_DATA_CALCULATE_LIST] ON [dbo].[B2N_BIG_DATA_CALCULATE] ([LIST_NAME]);
CREATE INDEX [IX_B2N_BIG_DATA_PART_DOC] ON [dbo].[B2N_BIG_DATA_PART] ([DOCUMENT_ID]);
CREATE INDEX [IX_B2N_BIG_DATA_ROW_PART] ON [dbo].[B2N_BIG_DATA_ROW] ([PART_ID]);
CREATE INDEX [IX_B2N_BIG_DATA_CELL_ROW] ON [dbo].[B2N_BIG_DATA_CELL] ([ROW_ID]);
CREATE TABLE [dbo].[B2N_IFATCA_GROUP_TYPE_ACCOUNT] ([GROUP_TYPE] varchar(50) NOT NULL, [ACCOUNT_COUNT] smallint NULL, [AMOUNT_TOTAL] decimal(18,2) NULL,
    [AMOUNT_BALANCE] decimal(18,2) NULL, [CURRENCY_CODE] varchar(3) NULL, CONSTRAINT [PK_B2N_IFATCA_GROUP_TYPE_ACCOUNT] PRIMARY KEY ([GROUP_TYPE]));
GO
