-- Plain row procedures the server factories call by name: each writes the row of its table from the parameters of the same names.
CREATE OR ALTER PROCEDURE [dbo].[CreateAddress]
    @ID uniqueidentifier,
    @KLADR_CODE varchar(25),
    @COUNTRY_ID int,
    @ZIP_CODE varchar(6),
    @REGION_ID int,
    @AREA varchar(50),
    @CITY varchar(50),
    @LOCALITY varchar(50),
    @STREET varchar(50),
    @BUILDING varchar(20),
    @BLOCK varchar(20),
    @APARTMENT varchar(20),
    @NON_STRUCT varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_ADDRESS] ([ID], [KLADR_CODE], [COUNTRY_ID], [ZIP_CODE], [REGION_ID], [AREA], [CITY], [LOCALITY], [STREET], [BUILDING], [BLOCK], [APARTMENT], [NON_STRUCT])
    VALUES (@ID, @KLADR_CODE, @COUNTRY_ID, @ZIP_CODE, @REGION_ID, @AREA, @CITY, @LOCALITY, @STREET, @BUILDING, @BLOCK, @APARTMENT, @NON_STRUCT);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateBank]
    @ID uniqueidentifier,
    @LEGAL_PERSON_ID uniqueidentifier,
    @REG_NUMBER varchar(10),
    @BIK varchar(9),
    @MFO varchar(10),
    @REPORT_RECEIVER varchar(500)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_BANK] ([ID], [LEGAL_PERSON_ID], [REG_NUMBER], [BIK], [MFO], [REPORT_RECEIVER])
    VALUES (@ID, @LEGAL_PERSON_ID, @REG_NUMBER, @BIK, @MFO, @REPORT_RECEIVER);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateBudgetOrg]
    @ID uniqueidentifier,
    @LEGAL_PERSON_ID uniqueidentifier,
    @RBS_NAME varchar(500),
    @RBS_CODE varchar(32)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_BUDGET_ORG] ([ID], [LEGAL_PERSON_ID], [RBS_NAME], [RBS_CODE])
    VALUES (@ID, @LEGAL_PERSON_ID, @RBS_NAME, @RBS_CODE);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateCertificate]
    @ID uniqueidentifier,
    @TYPE_ID int,
    @SERIES varchar(15),
    @NUMBER varchar(25),
    @ISSUE_DATE datetime2,
    @ISSUE_ORG_CODE varchar(20),
    @ISSUE_ORG varchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_CERTIFICATE] ([ID], [TYPE_ID], [SERIES], [NUMBER], [ISSUE_DATE], [ISSUE_ORG_CODE], [ISSUE_ORG])
    VALUES (@ID, @TYPE_ID, @SERIES, @NUMBER, @ISSUE_DATE, @ISSUE_ORG_CODE, @ISSUE_ORG);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateEmployee]
    @ID uniqueidentifier,
    @POSITION_ID uniqueidentifier,
    @PRIVATE_PERSON_ID uniqueidentifier,
    @EMPLOYER_ID uniqueidentifier,
    @PHONE varchar(100),
    @EMAIL varchar(100),
    @FAX varchar(100),
    @IS_CHIEF_EXECUTIVE bit,
    @SHOW_IN_BRANCHES bit,
    @POSITION_NAME varchar(100),
    @BEGIN_DATE date,
    @END_DATE date
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_EMPLOYEE] ([ID], [POSITION_ID], [PRIVATE_PERSON_ID], [EMPLOYER_ID], [PHONE], [EMAIL], [FAX], [IS_CHIEF_EXECUTIVE], [SHOW_IN_BRANCHES], [POSITION_NAME], [BEGIN_DATE], [END_DATE])
    VALUES (@ID, @POSITION_ID, @PRIVATE_PERSON_ID, @EMPLOYER_ID, @PHONE, @EMAIL, @FAX, @IS_CHIEF_EXECUTIVE, @SHOW_IN_BRANCHES, @POSITION_NAME, @BEGIN_DATE, @END_DATE);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateFile]
    @ID uniqueidentifier,
    @DOC_ID uniqueidentifier,
    @FILE_NAME varchar(500),
    @FILE_TYPE int,
    @ATTACHMENT_TYPE int,
    @FILE_DATA varbinary(max),
    @MODIFIED datetime,
    @SUB_FOLDER varchar(500)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_FILE] ([ID], [DOCUMENT_ID], [FILE_NAME], [FILE_TYPE], [ATTACHMENT_TYPE], [FILE_DATA], [MODIFIED], [SUB_FOLDER])
    VALUES (@ID, @DOC_ID, @FILE_NAME, @FILE_TYPE, @ATTACHMENT_TYPE, @FILE_DATA, @MODIFIED, @SUB_FOLDER);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateForeignOrgRep]
    @ID uniqueidentifier,
    @LEGAL_PERSON_ID uniqueidentifier,
    @ORG_NAME varchar(500),
    @FOREIGN_TP_CODE varchar(100),
    @REG_COUNTRY_ID int,
    @REG_COUNTRY_ADDRESS varchar(500),
    @LOCATION_COUNTRY_ID int
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_FOREIGN_ORG_REP] ([ID], [LEGAL_PERSON_ID], [ORG_NAME], [FOREIGN_TP_CODE], [REG_COUNTRY_ID], [REG_COUNTRY_ADDRESS], [LOCATION_COUNTRY_ID])
    VALUES (@ID, @LEGAL_PERSON_ID, @ORG_NAME, @FOREIGN_TP_CODE, @REG_COUNTRY_ID, @REG_COUNTRY_ADDRESS, @LOCATION_COUNTRY_ID);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateInsurance]
    @ID uniqueidentifier,
    @LEGAL_PERSON_ID uniqueidentifier,
    @REG_NUMBER varchar(10)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_INSURANCE] ([ID], [LEGAL_PERSON_ID], [REG_NUMBER])
    VALUES (@ID, @LEGAL_PERSON_ID, @REG_NUMBER);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateLegalPerson]
    @ID uniqueidentifier,
    @SUBJECT_ID uniqueidentifier,
    @REG_ADDRESS_ID uniqueidentifier,
    @IS_SAME_ADDRESS bit,
    @POST_ADDRESS_ID uniqueidentifier,
    @OGRN varchar(13),
    @PFR_NUMBER varchar(40),
    @OKPO varchar(10),
    @INDUSTRY_NAME varchar(255),
    @OKVED_CODE varchar(10),
    @OKVED_NAME varchar(255),
    @PHONE varchar(200),
    @FAX varchar(200),
    @EMAIL varchar(100),
    @LP_CATEGORY int,
    @OCOGU varchar(50),
    @OKATO varchar(50),
    @FSS_REG_NUMBER varchar(10),
    @FSS_ADD_CODE varchar(50),
    @OKTMO varchar(50),
    @INN_REG_CERTIFICATE_ID uniqueidentifier,
    @OKFS_CODE varchar(10),
    @OKFS_NAME varchar(255),
    @OKOPF_CODE varchar(10),
    @OKOPF_NAME varchar(255),
    @BOOK_REG_NUM varchar(32),
    @BOOK_ORDER_NUM varchar(32)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_LEGAL_PERSON] ([ID], [SUBJECT_ID], [REG_ADDRESS_ID], [IS_SAME_ADDRESS], [POST_ADDRESS_ID], [OGRN], [PFR_NUMBER], [OKPO], [INDUSTRY_NAME], [OKVED_CODE], [OKVED_NAME], [PHONE], [FAX], [EMAIL], [LP_CATEGORY], [OCOGU], [OKATO], [FSS_REG_NUMBER], [FSS_ADD_CODE], [OKTMO], [INN_REG_CERTIFICATE_ID], [OKFS_CODE], [OKFS_NAME], [OKOPF_CODE], [OKOPF_NAME], [BOOK_REG_NUM], [BOOK_ORDER_NUM])
    VALUES (@ID, @SUBJECT_ID, @REG_ADDRESS_ID, @IS_SAME_ADDRESS, @POST_ADDRESS_ID, @OGRN, @PFR_NUMBER, @OKPO, @INDUSTRY_NAME, @OKVED_CODE, @OKVED_NAME, @PHONE, @FAX, @EMAIL, @LP_CATEGORY, @OCOGU, @OKATO, @FSS_REG_NUMBER, @FSS_ADD_CODE, @OKTMO, @INN_REG_CERTIFICATE_ID, @OKFS_CODE, @OKFS_NAME, @OKOPF_CODE, @OKOPF_NAME, @BOOK_REG_NUM, @BOOK_ORDER_NUM);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreatePfrAddress]
    @ID uniqueidentifier,
    @ADDRESS_TYPE tinyint,
    @KLADR_CODE varchar(25),
    @COUNTRY_ID int,
    @ZIP_CODE varchar(6),
    @REGION_ID int,
    @AREA varchar(50),
    @CITY varchar(50),
    @LOCALITY varchar(50),
    @STREET varchar(50),
    @HOUSE varchar(20),
    @BUILD varchar(20),
    @APARTMENT varchar(20),
    @AB_AREA varchar(50),
    @AB_CITY varchar(10),
    @AB_LOCALITY varchar(10),
    @AB_STREET varchar(10),
    @AB_HOUSE varchar(10),
    @AB_BUILD varchar(10),
    @AB_APARTMENT varchar(10),
    @NON_STRUCT varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_PFR_ADDRESS] ([ID], [ADDRESS_TYPE], [KLADR_CODE], [COUNTRY_ID], [ZIP_CODE], [REGION_ID], [AREA], [CITY], [LOCALITY], [STREET], [HOUSE], [BUILD], [APARTMENT], [AB_AREA], [AB_CITY], [AB_LOCALITY], [AB_STREET], [AB_HOUSE], [AB_BUILD], [AB_APARTMENT], [NON_STRUCT])
    VALUES (@ID, @ADDRESS_TYPE, @KLADR_CODE, @COUNTRY_ID, @ZIP_CODE, @REGION_ID, @AREA, @CITY, @LOCALITY, @STREET, @HOUSE, @BUILD, @APARTMENT, @AB_AREA, @AB_CITY, @AB_LOCALITY, @AB_STREET, @AB_HOUSE, @AB_BUILD, @AB_APARTMENT, @NON_STRUCT);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreatePfrPerson]
    @ID uniqueidentifier,
    @EMPLOYER_TP_ID uniqueidentifier,
    @SURNAME varchar(50),
    @NAME varchar(50),
    @PATRONYMIC varchar(50),
    @TAB_NUMBER varchar(50),
    @SNILS varchar(50),
    @INN varchar(20),
    @IS_DISMISSED bit,
    @DISMISS_DATE date,
    @BIRTH_DATE date,
    @BIRTH_PLACE_TYPE tinyint,
    @BIRTH_COUNTRY varchar(200),
    @BIRTH_REGION varchar(200),
    @BIRTH_DISTRICT varchar(200),
    @BIRTH_CITY varchar(200),
    @GENDER tinyint,
    @CITIZENSHIP_ID int,
    @REG_ADDRESS_ID uniqueidentifier,
    @IS_ACTUAL_ADDRESS tinyint,
    @ACTUAL_ADDRESS_ID uniqueidentifier,
    @HOME_PHONE varchar(100),
    @WORK_PHONE varchar(100),
    @RESIDENT_STATUS tinyint,
    @FOREIGN_COUNTRY_ID int,
    @FOREIGN_ADDRESS varchar(250),
    @INN_FOREIGN varchar(50),
    @PASSPORT_ID uniqueidentifier,
    @CUSTOM_ID varchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_PFR_PERSONS] ([ID], [EMPLOYER_TP_ID], [SURNAME], [NAME], [PATRONYMIC], [TAB_NUMBER], [SNILS], [INN], [IS_DISMISSED], [DISMISS_DATE], [BIRTH_DATE], [BIRTH_PLACE_TYPE], [BIRTH_COUNTRY], [BIRTH_REGION], [BIRTH_DISTRICT], [BIRTH_CITY], [GENDER], [CITIZENSHIP_ID], [REG_ADDRESS_ID], [IS_ACTUAL_ADDRESS], [ACTUAL_ADDRESS_ID], [HOME_PHONE], [WORK_PHONE], [RESIDENT_STATUS], [FOREIGN_COUNTRY_ID], [FOREIGN_ADDRESS], [INN_FOREIGN], [PASSPORT_ID], [CUSTOM_ID])
    VALUES (@ID, @EMPLOYER_TP_ID, @SURNAME, @NAME, @PATRONYMIC, @TAB_NUMBER, @SNILS, @INN, @IS_DISMISSED, @DISMISS_DATE, @BIRTH_DATE, @BIRTH_PLACE_TYPE, @BIRTH_COUNTRY, @BIRTH_REGION, @BIRTH_DISTRICT, @BIRTH_CITY, @GENDER, @CITIZENSHIP_ID, @REG_ADDRESS_ID, @IS_ACTUAL_ADDRESS, @ACTUAL_ADDRESS_ID, @HOME_PHONE, @WORK_PHONE, @RESIDENT_STATUS, @FOREIGN_COUNTRY_ID, @FOREIGN_ADDRESS, @INN_FOREIGN, @PASSPORT_ID, @CUSTOM_ID);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreatePrivatePerson]
    @ID uniqueidentifier,
    @FIRST_NAME varchar(100),
    @PATR_NAME varchar(100),
    @LAST_NAME varchar(100),
    @SUBJECT_ID uniqueidentifier,
    @GENDER tinyint,
    @BIRTH_DATE date,
    @BIRTH_PLACE varchar(500),
    @CITIZENSHIP_ID int,
    @IDENTITY_CARD_ID uniqueidentifier,
    @HOME_ADRESS_ID uniqueidentifier,
    @HOME_PHONE varchar(100),
    @WORK_PHONE varchar(100),
    @FOREIGN_ADDRESS varchar(500),
    @EMAIL varchar(100),
    @SNILS varchar(14)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_PRIVATE_PERSON] ([ID], [FIRST_NAME], [PATR_NAME], [LAST_NAME], [SUBJECT_ID], [GENDER], [BIRTH_DATE], [BIRTH_PLACE], [CITIZENSHIP_ID], [IDENTITY_CARD_ID], [HOME_ADRESS_ID], [HOME_PHONE], [WORK_PHONE], [FOREIGN_ADDRESS], [EMAIL], [SNILS])
    VALUES (@ID, @FIRST_NAME, @PATR_NAME, @LAST_NAME, @SUBJECT_ID, @GENDER, @BIRTH_DATE, @BIRTH_PLACE, @CITIZENSHIP_ID, @IDENTITY_CARD_ID, @HOME_ADRESS_ID, @HOME_PHONE, @WORK_PHONE, @FOREIGN_ADDRESS, @EMAIL, @SNILS);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateReportStream]
    @ID uniqueidentifier,
    @NAME varchar(500),
    @SENDER_ID uniqueidentifier,
    @RECEIVER_ID uniqueidentifier,
    @RECEIVER_ID2 uniqueidentifier,
    @KPP varchar(9),
    @REPORT_STREAM_TYPE_CODE int,
    @OKATO varchar(11),
    @OKTMO varchar(11),
    @FSS_SUBCODE varchar(5),
    @TFOMS_NUMBER varchar(15),
    @client_todate date,
    @IsHeadSign bit,
    @HeadSignId uniqueidentifier,
    @IsEnvoySign bit,
    @EnvoySignId uniqueidentifier,
    @IsAccGeneralSign bit,
    @AccGeneralSignId uniqueidentifier,
    @IsExecutorSign bit,
    @ExecutorSignId uniqueidentifier,
    @AutoName bit,
    @OFR_ABONENT_CODE varchar(50),
    @OFR_DECLARANT_TYPE tinyint,
    @SWIFT_CODE varchar(50),
    @OFR_NATIONAL_BIC varchar(50),
    @OFR_FOREIGN_TAX_CODE varchar(50),
    @TFOMS_NUMBER_SELF varchar(15),
    @OFR_FOREIGN_NAME varchar(150),
    @ISSECONDRECEIVER bit,
    @RFMIDENTIFIER varchar(40),
    @LastMonth int,
    @LastYear int
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_REPORT_STREAM] ([ID], [NAME], [SENDER_ID], [RECEIVER_ID], [RECEIVER2_ID], [KPP], [OKATO], [OKTMO], [FSS_SUBCODE], [TFOMS_NUMBER], [IS_HEAD_SIGN], [HEAD_SIGN_ID], [IS_ENVOY_SIGN], [ENVOY_SIGN_ID], [IS_ACC_GENERAL_SIGN], [ACC_GENERAL_SIGN_ID], [IS_EXECUTOR_SIGN], [EXECUTOR_SIGN_ID], [AUTO_NAME], [OFR_ABONENT_CODE], [OFR_DECLARANT_TYPE], [SWIFT_CODE], [OFR_NATIONAL_BIC], [OFR_FOREIGN_TAX_CODE], [TFOMS_NUMBER_SELF], [OFR_FOREIGN_NAME], [ISSECONDRECEIVER], [RFMIDENTIFIER], [LAST_MONTH], [LAST_YEAR], [REPORT_STREAM_TYPE_ID])
    VALUES (@ID, @NAME, @SENDER_ID, @RECEIVER_ID, @RECEIVER_ID2, @KPP, @OKATO, @OKTMO, @FSS_SUBCODE, @TFOMS_NUMBER, @IsHeadSign, @HeadSignId, @IsEnvoySign, @EnvoySignId, @IsAccGeneralSign, @AccGeneralSignId, @IsExecutorSign, @ExecutorSignId, @AutoName, @OFR_ABONENT_CODE, @OFR_DECLARANT_TYPE, @SWIFT_CODE, @OFR_NATIONAL_BIC, @OFR_FOREIGN_TAX_CODE, @TFOMS_NUMBER_SELF, @OFR_FOREIGN_NAME, @ISSECONDRECEIVER, @RFMIDENTIFIER, @LastMonth, @LastYear, (select top 1 [ID] from [dbo].[B2N_REPORT_STREAM_TYPE] where [code] = @REPORT_STREAM_TYPE_CODE));
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateSelfEmployed]
    @ID uniqueidentifier,
    @OGRNIP varchar(15),
    @PFR_REGNUM varchar(14),
    @PFR_REGNUM_SELF varchar(14),
    @FSS_REGNUM varchar(10),
    @FSS_REGNUM_SELF varchar(10),
    @OKVED_CODE varchar(10),
    @OKVED_NAME varchar(255),
    @OKPO varchar(10),
    @PRIVATE_PERSON_ID uniqueidentifier,
    @OKFS_CODE varchar(50),
    @OKFS_NAME varchar(255),
    @OKOPF_CODE varchar(50),
    @OKOPF_NAME varchar(255),
    @BOOK_REG_NUM varchar(32),
    @BOOK_ORDER_NUM varchar(32),
    @OKTMO varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_SELF_EMPLOYED] ([ID], [OGRNIP], [PFR_REGNUM], [PFR_REGNUM_SELF], [FSS_REGNUM], [FSS_REGNUM_SELF], [OKVED_CODE], [OKVED_NAME], [OKPO], [PRIVATE_PERSON_ID], [OKFS_CODE], [OKFS_NAME], [OKOPF_CODE], [OKOPF_NAME], [BOOK_REG_NUM], [BOOK_ORDER_NUM], [OKTMO])
    VALUES (@ID, @OGRNIP, @PFR_REGNUM, @PFR_REGNUM_SELF, @FSS_REGNUM, @FSS_REGNUM_SELF, @OKVED_CODE, @OKVED_NAME, @OKPO, @PRIVATE_PERSON_ID, @OKFS_CODE, @OKFS_NAME, @OKOPF_CODE, @OKOPF_NAME, @BOOK_REG_NUM, @BOOK_ORDER_NUM, @OKTMO);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateSubject]
    @ID uniqueidentifier,
    @INN varchar(12),
    @KPP varchar(9),
    @SHORT_NAME varchar(500),
    @TYPE smallint,
    @FULL_NAME varchar(500)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_SUBJECT] ([ID], [INN], [KPP], [SHORT_NAME], [TYPE], [FULL_NAME])
    VALUES (@ID, @INN, @KPP, @SHORT_NAME, @TYPE, @FULL_NAME);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateTaxPayer]
    @id uniqueidentifier,
    @subject_id uniqueidentifier,
    @tax_payer_type smallint
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_TAX_PAYER] ([ID], [SUBJECT_ID], [TAX_PAYER_TYPE])
    VALUES (@id, @subject_id, @tax_payer_type);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteBank]
    @ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[B2N_BANK] WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteEmployee]
    @ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[B2N_EMPLOYEE] WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteFileById]
    @ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[B2N_FILE] WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteInsurance]
    @ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[B2N_INSURANCE] WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeletePfrPerson]
    @ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM [dbo].[B2N_PFR_PERSONS] WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[InsertFavorite]
    @ITEM_ID uniqueidentifier,
    @PARENT_ITEM_ID uniqueidentifier,
    @TAX_PAYER_ID uniqueidentifier,
    @NAVIGATOR_ITEM_TYPE varchar(100),
    @PARENT_NAV_ITEM_TYPE varchar(100),
    @ITEM_NAME varchar(500),
    @FULL_ITEM_NAME varchar(1000),
    @IMAGE_INDEX smallint,
    @ITEM_HASH_CODE int,
    @DOCUMENT_ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_FAVORITE] ([ITEM_ID], [PARENT_ITEM_ID], [TAX_PAYER_ID], [NAVIGATOR_ITEM_TYPE], [PARENT_NAV_ITEM_TYPE], [ITEM_NAME], [IMAGE_INDEX], [ITEM_HASH_CODE], [DOCUMENT_ID])
    VALUES (@ITEM_ID, @PARENT_ITEM_ID, @TAX_PAYER_ID, @NAVIGATOR_ITEM_TYPE, @PARENT_NAV_ITEM_TYPE, @ITEM_NAME, @IMAGE_INDEX, @ITEM_HASH_CODE, @DOCUMENT_ID);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[InsertLicense]
    @ID uniqueidentifier,
    @MainType int,
    @SubType int,
    @BindType int,
    @TermYear int,
    @TermMonth int,
    @Inn varchar(200),
    @Kpp varchar(200),
    @SID varchar(200),
    @UsersCount int,
    @BranchesCount int,
    @ItemsCount int,
    @Anchor varchar(200),
    @KeyNum int,
    @Signature varchar(200),
    @DontRemindLater int,
    @UniqueHash varchar(200),
    @R_Saved int OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[B2N_LICENSES] ([ID], [MAIN_TYPE], [SUB_TYPE], [BIND_TYPE], [TERM_YEAR], [TERM_MONTH], [INN], [KPP], [SID], [USERS_COUNT], [BRANCHES_COUNT], [ITEMS_COUNT], [ANCHOR], [KEY_NUM], [SIGNATURE], [DONT_REMIND_LATER], [UNIQUE_HASH])
    VALUES (@ID, @MainType, @SubType, @BindType, @TermYear, @TermMonth, @Inn, @Kpp, @SID, @UsersCount, @BranchesCount, @ItemsCount, @Anchor, @KeyNum, @Signature, @DontRemindLater, @UniqueHash);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateAddress]
    @ID uniqueidentifier,
    @KLADR_CODE varchar(25),
    @COUNTRY_ID int,
    @ZIP_CODE varchar(6),
    @REGION_ID int,
    @AREA varchar(50),
    @CITY varchar(50),
    @LOCALITY varchar(50),
    @STREET varchar(50),
    @BUILDING varchar(20),
    @BLOCK varchar(20),
    @APARTMENT varchar(20),
    @NON_STRUCT varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_ADDRESS] SET [KLADR_CODE] = @KLADR_CODE, [COUNTRY_ID] = @COUNTRY_ID, [ZIP_CODE] = @ZIP_CODE, [REGION_ID] = @REGION_ID, [AREA] = @AREA, [CITY] = @CITY, [LOCALITY] = @LOCALITY, [STREET] = @STREET, [BUILDING] = @BUILDING, [BLOCK] = @BLOCK, [APARTMENT] = @APARTMENT, [NON_STRUCT] = @NON_STRUCT
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateBank]
    @ID uniqueidentifier,
    @REG_NUMBER varchar(10),
    @BIK varchar(9),
    @MFO varchar(10),
    @REPORT_RECEIVER varchar(500)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_BANK] SET [REG_NUMBER] = @REG_NUMBER, [BIK] = @BIK, [MFO] = @MFO, [REPORT_RECEIVER] = @REPORT_RECEIVER
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateBudgetOrg]
    @ID uniqueidentifier,
    @RBS_NAME varchar(max),
    @RBS_CODE varchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_BUDGET_ORG] SET [RBS_NAME] = @RBS_NAME, [RBS_CODE] = @RBS_CODE
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateCertificate]
    @ID uniqueidentifier,
    @TYPE_ID int,
    @SERIES varchar(max),
    @NUMBER varchar(max),
    @ISSUE_DATE datetime,
    @ISSUE_ORG_CODE varchar(max),
    @ISSUE_ORG varchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_CERTIFICATE] SET [TYPE_ID] = @TYPE_ID, [SERIES] = @SERIES, [NUMBER] = @NUMBER, [ISSUE_DATE] = @ISSUE_DATE, [ISSUE_ORG_CODE] = @ISSUE_ORG_CODE, [ISSUE_ORG] = @ISSUE_ORG
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateEmployee]
    @ID uniqueidentifier,
    @POSITION_ID uniqueidentifier,
    @PRIVATE_PERSON_ID uniqueidentifier,
    @PHONE varchar(100),
    @EMAIL varchar(100),
    @FAX varchar(100),
    @IS_CHIEF_EXECUTIVE bit,
    @SHOW_IN_BRANCHES bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_EMPLOYEE] SET [POSITION_ID] = @POSITION_ID, [PRIVATE_PERSON_ID] = @PRIVATE_PERSON_ID, [PHONE] = @PHONE, [EMAIL] = @EMAIL, [FAX] = @FAX, [IS_CHIEF_EXECUTIVE] = @IS_CHIEF_EXECUTIVE, [SHOW_IN_BRANCHES] = @SHOW_IN_BRANCHES
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateForeignOrgRep]
    @ID uniqueidentifier,
    @ORG_NAME varchar(500),
    @FOREIGN_TP_CODE varchar(100),
    @REG_COUNTRY_ID int,
    @REG_COUNTRY_ADDRESS varchar(500),
    @LOCATION_COUNTRY_ID int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_FOREIGN_ORG_REP] SET [ORG_NAME] = @ORG_NAME, [FOREIGN_TP_CODE] = @FOREIGN_TP_CODE, [REG_COUNTRY_ID] = @REG_COUNTRY_ID, [REG_COUNTRY_ADDRESS] = @REG_COUNTRY_ADDRESS, [LOCATION_COUNTRY_ID] = @LOCATION_COUNTRY_ID
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateInsurance]
    @ID uniqueidentifier,
    @REG_NUMBER varchar(10)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_INSURANCE] SET [REG_NUMBER] = @REG_NUMBER
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateLegalPerson]
    @ID uniqueidentifier,
    @SUBJECT_ID uniqueidentifier,
    @REG_ADDRESS_ID uniqueidentifier,
    @IS_SAME_ADDRESS bit,
    @POST_ADDRESS_ID uniqueidentifier,
    @OGRN varchar(13),
    @PFR_NUMBER varchar(40),
    @OKPO varchar(10),
    @INDUSTRY_NAME varchar(255),
    @OKVED_CODE varchar(10),
    @OKVED_NAME varchar(255),
    @PHONE varchar(200),
    @FAX varchar(200),
    @EMAIL varchar(100),
    @LP_CATEGORY int,
    @OCOGU varchar(50),
    @OKATO varchar(50),
    @FSS_REG_NUMBER varchar(10),
    @FSS_ADD_CODE varchar(50),
    @OKTMO varchar(50),
    @INN_REG_CERTIFICATE_ID uniqueidentifier,
    @OKFS_CODE varchar(10),
    @OKFS_NAME varchar(255),
    @OKOPF_CODE varchar(10),
    @OKOPF_NAME varchar(255),
    @BOOK_REG_NUM varchar(32),
    @BOOK_ORDER_NUM varchar(32)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_LEGAL_PERSON] SET [SUBJECT_ID] = @SUBJECT_ID, [REG_ADDRESS_ID] = @REG_ADDRESS_ID, [IS_SAME_ADDRESS] = @IS_SAME_ADDRESS, [POST_ADDRESS_ID] = @POST_ADDRESS_ID, [OGRN] = @OGRN, [PFR_NUMBER] = @PFR_NUMBER, [OKPO] = @OKPO, [INDUSTRY_NAME] = @INDUSTRY_NAME, [OKVED_CODE] = @OKVED_CODE, [OKVED_NAME] = @OKVED_NAME, [PHONE] = @PHONE, [FAX] = @FAX, [EMAIL] = @EMAIL, [LP_CATEGORY] = @LP_CATEGORY, [OCOGU] = @OCOGU, [OKATO] = @OKATO, [FSS_REG_NUMBER] = @FSS_REG_NUMBER, [FSS_ADD_CODE] = @FSS_ADD_CODE, [OKTMO] = @OKTMO, [INN_REG_CERTIFICATE_ID] = @INN_REG_CERTIFICATE_ID, [OKFS_CODE] = @OKFS_CODE, [OKFS_NAME] = @OKFS_NAME, [OKOPF_CODE] = @OKOPF_CODE, [OKOPF_NAME] = @OKOPF_NAME, [BOOK_REG_NUM] = @BOOK_REG_NUM, [BOOK_ORDER_NUM] = @BOOK_ORDER_NUM
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdatePfrAddress]
    @ID uniqueidentifier,
    @ADDRESS_TYPE tinyint,
    @KLADR_CODE varchar(25),
    @COUNTRY_ID int,
    @ZIP_CODE varchar(6),
    @REGION_ID int,
    @AREA varchar(50),
    @CITY varchar(50),
    @LOCALITY varchar(50),
    @STREET varchar(50),
    @HOUSE varchar(20),
    @BUILD varchar(20),
    @APARTMENT varchar(20),
    @AB_AREA varchar(50),
    @AB_CITY varchar(10),
    @AB_LOCALITY varchar(10),
    @AB_STREET varchar(10),
    @AB_HOUSE varchar(10),
    @AB_BUILD varchar(10),
    @AB_APARTMENT varchar(10),
    @NON_STRUCT varchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_PFR_ADDRESS] SET [ADDRESS_TYPE] = @ADDRESS_TYPE, [KLADR_CODE] = @KLADR_CODE, [COUNTRY_ID] = @COUNTRY_ID, [ZIP_CODE] = @ZIP_CODE, [REGION_ID] = @REGION_ID, [AREA] = @AREA, [CITY] = @CITY, [LOCALITY] = @LOCALITY, [STREET] = @STREET, [HOUSE] = @HOUSE, [BUILD] = @BUILD, [APARTMENT] = @APARTMENT, [AB_AREA] = @AB_AREA, [AB_CITY] = @AB_CITY, [AB_LOCALITY] = @AB_LOCALITY, [AB_STREET] = @AB_STREET, [AB_HOUSE] = @AB_HOUSE, [AB_BUILD] = @AB_BUILD, [AB_APARTMENT] = @AB_APARTMENT, [NON_STRUCT] = @NON_STRUCT
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdatePfrPerson]
    @ID uniqueidentifier,
    @EMPLOYER_TP_ID uniqueidentifier,
    @SURNAME varchar(50),
    @NAME varchar(50),
    @PATRONYMIC varchar(50),
    @TAB_NUMBER varchar(50),
    @SNILS varchar(50),
    @INN varchar(20),
    @IS_DISMISSED bit,
    @DISMISS_DATE date,
    @BIRTH_DATE date,
    @BIRTH_PLACE_TYPE tinyint,
    @BIRTH_COUNTRY varchar(200),
    @BIRTH_REGION varchar(200),
    @BIRTH_DISTRICT varchar(200),
    @BIRTH_CITY varchar(200),
    @GENDER tinyint,
    @CITIZENSHIP_ID int,
    @REG_ADDRESS_ID uniqueidentifier,
    @IS_ACTUAL_ADDRESS tinyint,
    @ACTUAL_ADDRESS_ID uniqueidentifier,
    @HOME_PHONE varchar(100),
    @WORK_PHONE varchar(100),
    @RESIDENT_STATUS tinyint,
    @FOREIGN_COUNTRY_ID int,
    @FOREIGN_ADDRESS varchar(250),
    @INN_FOREIGN varchar(50),
    @PASSPORT_ID uniqueidentifier,
    @CUSTOM_ID varchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_PFR_PERSONS] SET [EMPLOYER_TP_ID] = @EMPLOYER_TP_ID, [SURNAME] = @SURNAME, [NAME] = @NAME, [PATRONYMIC] = @PATRONYMIC, [TAB_NUMBER] = @TAB_NUMBER, [SNILS] = @SNILS, [INN] = @INN, [IS_DISMISSED] = @IS_DISMISSED, [DISMISS_DATE] = @DISMISS_DATE, [BIRTH_DATE] = @BIRTH_DATE, [BIRTH_PLACE_TYPE] = @BIRTH_PLACE_TYPE, [BIRTH_COUNTRY] = @BIRTH_COUNTRY, [BIRTH_REGION] = @BIRTH_REGION, [BIRTH_DISTRICT] = @BIRTH_DISTRICT, [BIRTH_CITY] = @BIRTH_CITY, [GENDER] = @GENDER, [CITIZENSHIP_ID] = @CITIZENSHIP_ID, [REG_ADDRESS_ID] = @REG_ADDRESS_ID, [IS_ACTUAL_ADDRESS] = @IS_ACTUAL_ADDRESS, [ACTUAL_ADDRESS_ID] = @ACTUAL_ADDRESS_ID, [HOME_PHONE] = @HOME_PHONE, [WORK_PHONE] = @WORK_PHONE, [RESIDENT_STATUS] = @RESIDENT_STATUS, [FOREIGN_COUNTRY_ID] = @FOREIGN_COUNTRY_ID, [FOREIGN_ADDRESS] = @FOREIGN_ADDRESS, [INN_FOREIGN] = @INN_FOREIGN, [PASSPORT_ID] = @PASSPORT_ID, [CUSTOM_ID] = @CUSTOM_ID
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdatePrivatePerson]
    @ID uniqueidentifier,
    @FIRST_NAME varchar(100),
    @PATR_NAME varchar(100),
    @LAST_NAME varchar(100),
    @SUBJECT_ID uniqueidentifier,
    @GENDER tinyint,
    @BIRTH_DATE date,
    @BIRTH_PLACE varchar(500),
    @CITIZENSHIP_ID int,
    @IDENTITY_CARD_ID uniqueidentifier,
    @HOME_ADRESS_ID uniqueidentifier,
    @HOME_PHONE varchar(100),
    @WORK_PHONE varchar(100),
    @FOREIGN_ADDRESS varchar(500),
    @EMAIL varchar(100),
    @SNILS varchar(14)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_PRIVATE_PERSON] SET [FIRST_NAME] = @FIRST_NAME, [PATR_NAME] = @PATR_NAME, [LAST_NAME] = @LAST_NAME, [SUBJECT_ID] = @SUBJECT_ID, [GENDER] = @GENDER, [BIRTH_DATE] = @BIRTH_DATE, [BIRTH_PLACE] = @BIRTH_PLACE, [CITIZENSHIP_ID] = @CITIZENSHIP_ID, [IDENTITY_CARD_ID] = @IDENTITY_CARD_ID, [HOME_ADRESS_ID] = @HOME_ADRESS_ID, [HOME_PHONE] = @HOME_PHONE, [WORK_PHONE] = @WORK_PHONE, [FOREIGN_ADDRESS] = @FOREIGN_ADDRESS, [EMAIL] = @EMAIL, [SNILS] = @SNILS
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateReportStream]
    @ID uniqueidentifier,
    @NAME varchar(500),
    @SENDER_ID uniqueidentifier,
    @RECEIVER_ID uniqueidentifier,
    @RECEIVER_ID2 uniqueidentifier,
    @KPP varchar(9),
    @REPORT_STREAM_TYPE_CODE int,
    @OKATO varchar(11),
    @OKTMO varchar(11),
    @FSS_SUBCODE varchar(5),
    @TFOMS_NUMBER varchar(15),
    @IsHeadSign bit,
    @HeadSignId uniqueidentifier,
    @IsEnvoySign bit,
    @EnvoySignId uniqueidentifier,
    @IsAccGeneralSign bit,
    @AccGeneralSignId uniqueidentifier,
    @IsExecutorSign bit,
    @ExecutorSignId uniqueidentifier,
    @AutoName bit,
    @OFR_ABONENT_CODE varchar(50),
    @OFR_DECLARANT_TYPE tinyint,
    @SWIFT_CODE varchar(50),
    @OFR_NATIONAL_BIC varchar(50),
    @OFR_FOREIGN_TAX_CODE varchar(50),
    @TFOMS_NUMBER_SELF varchar(15),
    @OFR_FOREIGN_NAME varchar(150),
    @ISSECONDRECEIVER bit,
    @RFMIDENTIFIER varchar(40),
    @LastMonth int,
    @LastYear int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_REPORT_STREAM] SET [NAME] = @NAME, [SENDER_ID] = @SENDER_ID, [RECEIVER_ID] = @RECEIVER_ID, [RECEIVER2_ID] = @RECEIVER_ID2, [KPP] = @KPP, [OKATO] = @OKATO, [OKTMO] = @OKTMO, [FSS_SUBCODE] = @FSS_SUBCODE, [TFOMS_NUMBER] = @TFOMS_NUMBER, [IS_HEAD_SIGN] = @IsHeadSign, [HEAD_SIGN_ID] = @HeadSignId, [IS_ENVOY_SIGN] = @IsEnvoySign, [ENVOY_SIGN_ID] = @EnvoySignId, [IS_ACC_GENERAL_SIGN] = @IsAccGeneralSign, [ACC_GENERAL_SIGN_ID] = @AccGeneralSignId, [IS_EXECUTOR_SIGN] = @IsExecutorSign, [EXECUTOR_SIGN_ID] = @ExecutorSignId, [AUTO_NAME] = @AutoName, [OFR_ABONENT_CODE] = @OFR_ABONENT_CODE, [OFR_DECLARANT_TYPE] = @OFR_DECLARANT_TYPE, [SWIFT_CODE] = @SWIFT_CODE, [OFR_NATIONAL_BIC] = @OFR_NATIONAL_BIC, [OFR_FOREIGN_TAX_CODE] = @OFR_FOREIGN_TAX_CODE, [TFOMS_NUMBER_SELF] = @TFOMS_NUMBER_SELF, [OFR_FOREIGN_NAME] = @OFR_FOREIGN_NAME, [ISSECONDRECEIVER] = @ISSECONDRECEIVER, [RFMIDENTIFIER] = @RFMIDENTIFIER, [LAST_MONTH] = @LastMonth, [LAST_YEAR] = @LastYear, [REPORT_STREAM_TYPE_ID] = (select top 1 [ID] from [dbo].[B2N_REPORT_STREAM_TYPE] where [code] = @REPORT_STREAM_TYPE_CODE)
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateSelfEmployed]
    @ID uniqueidentifier,
    @OGRNIP varchar(15),
    @PFR_REGNUM varchar(14),
    @PFR_REGNUM_SELF varchar(6),
    @FSS_REGNUM varchar(10),
    @FSS_REGNUM_SELF varchar(5),
    @OKVED_CODE varchar(10),
    @OKVED_NAME varchar(400),
    @OKPO varchar(10),
    @PRIVATE_PERSON_ID uniqueidentifier,
    @OKFS_CODE varchar(2),
    @OKFS_NAME varchar(255),
    @OKOPF_CODE varchar(5),
    @OKOPF_NAME varchar(255),
    @BOOK_REG_NUM varchar(1000),
    @BOOK_ORDER_NUM varchar(1000),
    @OKTMO varchar(11)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_SELF_EMPLOYED] SET [OGRNIP] = @OGRNIP, [PFR_REGNUM] = @PFR_REGNUM, [PFR_REGNUM_SELF] = @PFR_REGNUM_SELF, [FSS_REGNUM] = @FSS_REGNUM, [FSS_REGNUM_SELF] = @FSS_REGNUM_SELF, [OKVED_CODE] = @OKVED_CODE, [OKVED_NAME] = @OKVED_NAME, [OKPO] = @OKPO, [PRIVATE_PERSON_ID] = @PRIVATE_PERSON_ID, [OKFS_CODE] = @OKFS_CODE, [OKFS_NAME] = @OKFS_NAME, [OKOPF_CODE] = @OKOPF_CODE, [OKOPF_NAME] = @OKOPF_NAME, [BOOK_REG_NUM] = @BOOK_REG_NUM, [BOOK_ORDER_NUM] = @BOOK_ORDER_NUM, [OKTMO] = @OKTMO
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateSubject]
    @ID uniqueidentifier,
    @INN varchar(12),
    @KPP varchar(9),
    @SHORT_NAME varchar(500),
    @TYPE smallint,
    @FULL_NAME varchar(500)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_SUBJECT] SET [INN] = @INN, [KPP] = @KPP, [SHORT_NAME] = @SHORT_NAME, [TYPE] = @TYPE, [FULL_NAME] = @FULL_NAME
    WHERE [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateValue]
    @DATA_KEY varchar(32),
    @DATA_VALUE varchar(4000)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_VALUES] SET [DATA_VALUE] = @DATA_VALUE
    WHERE [DATA_KEY] = @DATA_KEY;
    RETURN 0;
END
GO
