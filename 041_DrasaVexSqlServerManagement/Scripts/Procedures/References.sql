-- Form inspector and reference procedures, as the PostgreSQL edition (039) has them; subjects' side rows.
CREATE OR ALTER PROCEDURE [dbo].[upd_DOC_FORM] @ID uniqueidentifier, @DOC_TYPE_ID uniqueidentifier, @BEGIN_DATE date, @END_DATE date,
    @DOC_FORM_NUM int, @CAN_CORRECT bit, @CAN_INSTANTIATE bit, @EXPORT_FORMAT_TYPE varchar(50), @ALT_NAME varchar(500),
    @SCATTER_TO_DOC_TYPE_ID uniqueidentifier, @ATTACHMENTS_SET tinyint, @DISABLED bit, @ALTER_PROF_DETAILS bit, @DeleteThis bit,
    @CAN_SIGN_EXECUTOR bit, @xml_format_date date, @xml_format_scheme varchar(250), @xml_format_version varchar(50), @doc_form_receiver_id int AS
BEGIN
    SET NOCOUNT ON;
    -- Adds or changes a form (DeleteThis removes an unused one); ALTER_PROF_DETAILS points the profile details of the form's type
    -- whose period ends inside the form's dates at this form.
    IF @DeleteThis = 1
    BEGIN
        delete from [dbo].[B2N_DOC_FORM_PROFILE] where [DOC_FORM_ID] = @ID;
        delete from [dbo].[B2N_DOC_FORM] where [ID] = @ID;
        RETURN 0;
    END
    IF EXISTS (select 1 from [dbo].[B2N_DOC_FORM] where [ID] = @ID)
        update [dbo].[B2N_DOC_FORM] set [DOC_TYPE_ID] = @DOC_TYPE_ID, [BEGIN_DATE] = @BEGIN_DATE, [END_DATE] = @END_DATE, [DOC_FORM_NUM] = cast(@DOC_FORM_NUM as varchar(100)),
            [CAN_CORRECT] = isnull(@CAN_CORRECT, 0), [CAN_INSTANTIATE] = isnull(@CAN_INSTANTIATE, 0), [EXPORT_FORMAT_TYPE] = @EXPORT_FORMAT_TYPE,
            [ALT_NAME] = @ALT_NAME, [SCATTER_TO_DOC_TYPE_ID] = @SCATTER_TO_DOC_TYPE_ID, [ATTACHMENTS_SET] = isnull(@ATTACHMENTS_SET, 0),
            [DISABLED] = isnull(@DISABLED, 0), [SIGN_EXEC] = isnull(@CAN_SIGN_EXECUTOR, 0), [XML_FORMAT_DATE] = @xml_format_date,
            [XML_FORMAT_SCHEME] = @xml_format_scheme, [XML_FORMAT_VERSION] = @xml_format_version, [DOC_FORM_RECEIVER_ID] = @doc_form_receiver_id
        where [ID] = @ID;
    ELSE
        insert into [dbo].[B2N_DOC_FORM] ([ID], [DOC_TYPE_ID], [BEGIN_DATE], [END_DATE], [DOC_FORM_NUM], [CAN_CORRECT], [CAN_INSTANTIATE], [EXPORT_FORMAT_TYPE], [ALT_NAME],
            [SCATTER_TO_DOC_TYPE_ID], [ATTACHMENTS_SET], [DISABLED], [SIGN_EXEC], [XML_FORMAT_DATE], [XML_FORMAT_SCHEME], [XML_FORMAT_VERSION], [DOC_FORM_RECEIVER_ID])
        values (@ID, @DOC_TYPE_ID, @BEGIN_DATE, @END_DATE, cast(@DOC_FORM_NUM as varchar(100)), isnull(@CAN_CORRECT, 0), isnull(@CAN_INSTANTIATE, 0),
            @EXPORT_FORMAT_TYPE, @ALT_NAME, @SCATTER_TO_DOC_TYPE_ID, isnull(@ATTACHMENTS_SET, 0), isnull(@DISABLED, 0), isnull(@CAN_SIGN_EXECUTOR, 0),
            @xml_format_date, @xml_format_scheme, @xml_format_version, @doc_form_receiver_id);
    IF @ALTER_PROF_DETAILS = 1
        update pd set [DOC_FORM_ID] = @ID from [dbo].[B2N_REPORT_PROF_DETAILS] pd join [dbo].[B2N_REPORT_PERIOD] p on p.[ID] = pd.[REPORT_PERIOD_ID]
            join [dbo].[B2N_DOC_FORM] f on f.[ID] = pd.[DOC_FORM_ID]
        where f.[DOC_TYPE_ID] = @DOC_TYPE_ID and p.[END_DATE] >= @BEGIN_DATE and (@END_DATE is null or p.[END_DATE] <= @END_DATE);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[upd_DOC_FORM_PROFILE] @DOC_FORM_ID uniqueidentifier, @TAX_PAYER_TYPE smallint, @STATE_AGENCY_TYPE smallint,
    @ALLOWED_HEAD bit, @ALLOWED_BRANCH bit, @DELETE_THIS bit AS
BEGIN
    SET NOCOUNT ON;
    IF @DELETE_THIS = 1
        delete from [dbo].[B2N_DOC_FORM_PROFILE] where [DOC_FORM_ID] = @DOC_FORM_ID and [TAX_PAYER_TYPE] = @TAX_PAYER_TYPE and [STATE_AGENCY_TYPE] = @STATE_AGENCY_TYPE;
    ELSE
    BEGIN
        update [dbo].[B2N_DOC_FORM_PROFILE] set [ALLOWED_HEAD] = @ALLOWED_HEAD, [ALLOWED_BRANCH] = @ALLOWED_BRANCH
            where [DOC_FORM_ID] = @DOC_FORM_ID and [TAX_PAYER_TYPE] = @TAX_PAYER_TYPE and [STATE_AGENCY_TYPE] = @STATE_AGENCY_TYPE;
        IF @@ROWCOUNT = 0
            insert into [dbo].[B2N_DOC_FORM_PROFILE] ([DOC_FORM_ID], [TAX_PAYER_TYPE], [STATE_AGENCY_TYPE], [ALLOWED_HEAD], [ALLOWED_BRANCH])
            values (@DOC_FORM_ID, @TAX_PAYER_TYPE, @STATE_AGENCY_TYPE, @ALLOWED_HEAD, @ALLOWED_BRANCH);
    END
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[upd_REPORT_PROFILE] @ID uniqueidentifier, @DOC_TYPE_ID uniqueidentifier, @REPORT_LEVEL_ID uniqueidentifier,
    @REPORT_STREAM_TYPE_ID uniqueidentifier, @DeleteThis bit AS
BEGIN
    SET NOCOUNT ON;
    IF @DeleteThis = 1
    BEGIN
        delete from [dbo].[B2N_REPORT_PROF_DETAILS] where [REPORT_PROFILE_ID] = @ID;
        delete from [dbo].[B2N_REPORT_PROFILE] where [ID] = @ID;
    END
    ELSE IF @ID IS NULL OR NOT EXISTS (select 1 from [dbo].[B2N_REPORT_PROFILE] where [ID] = @ID)
        insert into [dbo].[B2N_REPORT_PROFILE] ([ID], [DOC_TYPE_ID], [REPORT_LEVEL_ID], [REPORT_STREAM_TYPE_ID])
        values (isnull(@ID, newid()), @DOC_TYPE_ID, @REPORT_LEVEL_ID, @REPORT_STREAM_TYPE_ID);
    ELSE
        update [dbo].[B2N_REPORT_PROFILE] set [DOC_TYPE_ID] = @DOC_TYPE_ID, [REPORT_LEVEL_ID] = @REPORT_LEVEL_ID, [REPORT_STREAM_TYPE_ID] = @REPORT_STREAM_TYPE_ID
        where [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[upd_REPORT_PROF_DETAIL] @ID uniqueidentifier, @REPORT_PROFILE_ID uniqueidentifier, @REPORT_PERIOD_ID uniqueidentifier,
    @DOC_FORM_ID uniqueidentifier, @DATE_OF_REPORT date, @FULL_PATH varchar(4000), @DATE_OF_REPORT_FL date AS
BEGIN
    SET NOCOUNT ON;
    IF @ID IS NOT NULL AND EXISTS (select 1 from [dbo].[B2N_REPORT_PROF_DETAILS] where [ID] = @ID)
        update [dbo].[B2N_REPORT_PROF_DETAILS] set [REPORT_PROFILE_ID] = @REPORT_PROFILE_ID, [REPORT_PERIOD_ID] = @REPORT_PERIOD_ID, [DOC_FORM_ID] = @DOC_FORM_ID,
            [FULL_PATH] = @FULL_PATH, [DATE_OF_REPORT] = @DATE_OF_REPORT, [DATE_OF_REPORT_FL] = @DATE_OF_REPORT_FL
        where [ID] = @ID;
    ELSE
        insert into [dbo].[B2N_REPORT_PROF_DETAILS] ([ID], [REPORT_PROFILE_ID], [REPORT_PERIOD_ID], [DOC_FORM_ID], [FULL_PATH], [DATE_OF_REPORT], [DATE_OF_REPORT_FL])
        values (isnull(@ID, newid()), @REPORT_PROFILE_ID, @REPORT_PERIOD_ID, @DOC_FORM_ID, @FULL_PATH, @DATE_OF_REPORT, @DATE_OF_REPORT_FL);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateEnvoy] @ID uniqueidentifier, @INN varchar(12), @KPP varchar(9), @SHORT_NAME varchar(500), @Type smallint,
    @FULL_NAME varchar(500), @ENVOY_CERT_ID uniqueidentifier, @PRINCIPAL_ID uniqueidentifier, @SHOW_IN_BRANCHES bit, @EMPLOYEE_ID uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- The envoy's subject takes the envoy's id.
    insert into [dbo].[B2N_SUBJECT] ([ID], [INN], [KPP], [SHORT_NAME], [TYPE], [FULL_NAME]) values (@ID, @INN, @KPP, @SHORT_NAME, @Type, @FULL_NAME);
    insert into [dbo].[B2N_ENVOY] ([ID], [ENVOY_CERT_ID], [SUBJECT_ID], [PRINCIPAL_ID], [SHOW_IN_BRANCHES], [EMPLOYEE_ID])
        values (@ID, @ENVOY_CERT_ID, @ID, @PRINCIPAL_ID, @SHOW_IN_BRANCHES, @EMPLOYEE_ID);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateBranchOffice] @ID uniqueidentifier, @Branch_SUBJECT_ID uniqueidentifier, @HEAD_TAX_PAYER_ID uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- Links a branch subject to the subject of its head tax payer.
    insert into [dbo].[B2N_BRANCH_OFFICE] ([ID], [PARENT_ID], [CHILD_ID])
        select @ID, tp.[SUBJECT_ID], @Branch_SUBJECT_ID from [dbo].[B2N_TAX_PAYER] tp where tp.[ID] = @HEAD_TAX_PAYER_ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteFileByDocAndType] @DOC_ID uniqueidentifier, @FILE_TYPE int AS
BEGIN
    SET NOCOUNT ON;
    delete from [dbo].[B2N_FILE] where [DOCUMENT_ID] = @DOC_ID and [FILE_TYPE] = @FILE_TYPE;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteUserLocks] @p_UserName varchar(250), @p_CompName varchar(250) AS
BEGIN
    SET NOCOUNT ON;
    -- Document locks a user holds from a computer (at start and end of a session).
    delete from [dbo].[B2N_DOCUMENT_LOCK] where [USER_NAME] = @p_UserName and (@p_CompName is null or [COMP_NAME] = @p_CompName);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[upd_DOC_TYPE] @ID uniqueidentifier OUTPUT, @TYPE_NAME varchar(100), @DESCRIPTION varchar(500), @REGULAR_NAME varchar(500),
    @KND varchar(10), @ISACCUMULABLE bit, @SCALE_INDEX tinyint, @DOC_TYPE_GROUP_NO smallint, @ORDER_NUM int, @DeleteThis bit AS
BEGIN
    SET NOCOUNT ON;
    -- Form inspector: adds (a new id comes back), changes or, with DeleteThis, removes a document type.
    IF @DeleteThis = 1 BEGIN delete from [dbo].[B2N_DOC_TYPE] where [ID] = @ID; RETURN 0; END
    IF @ID IS NULL OR NOT EXISTS (select 1 from [dbo].[B2N_DOC_TYPE] where [ID] = @ID)
    BEGIN
        SET @ID = isnull(@ID, newid());
        insert into [dbo].[B2N_DOC_TYPE] ([ID], [TYPE_NAME], [DESCRIPTION], [REGULAR_NAME], [KND], [ISACCUMULABLE], [SCALE_INDEX], [GROUP_NO], [ORDER_NUM])
        values (@ID, @TYPE_NAME, @DESCRIPTION, @REGULAR_NAME, @KND, @ISACCUMULABLE, @SCALE_INDEX, isnull(@DOC_TYPE_GROUP_NO, 0), isnull(@ORDER_NUM, 0));
    END
    ELSE
        update [dbo].[B2N_DOC_TYPE] set [TYPE_NAME] = @TYPE_NAME, [DESCRIPTION] = @DESCRIPTION, [REGULAR_NAME] = @REGULAR_NAME, [KND] = @KND,
            [ISACCUMULABLE] = @ISACCUMULABLE, [SCALE_INDEX] = @SCALE_INDEX, [GROUP_NO] = isnull(@DOC_TYPE_GROUP_NO, 0), [ORDER_NUM] = isnull(@ORDER_NUM, 0)
        where [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[alter_REPORT_PROF_DETAILS] @DOC_FORM_ID uniqueidentifier, @FULL_PATH varchar(4000) AS
BEGIN
    SET NOCOUNT ON;
    update [dbo].[B2N_REPORT_PROF_DETAILS] set [FULL_PATH] = @FULL_PATH where [DOC_FORM_ID] = @DOC_FORM_ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[utlDocFormClose] @DocFormNum varchar(100), @EndDate date AS
BEGIN
    SET NOCOUNT ON;
    -- Closes the open forms with this number at the date.
    update [dbo].[B2N_DOC_FORM] set [END_DATE] = @EndDate where [DOC_FORM_NUM] = @DocFormNum and [END_DATE] is null;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[RegisterSharingEvent] @ReportStreamID uniqueidentifier, @PYear int, @MonthID int, @Grp int, @UToken varchar(50),
    @LastTime datetime2, @OriginalToken varchar(50) AS
BEGIN
    SET NOCOUNT ON;
    -- One row per stream, period, group and token: its time moved to LastTime, or the row added.
    UPDATE [dbo].[B2N_TEXT_PARTS] SET [LAST_TIME] = @LastTime, [ORIGINAL_TOKEN] = @OriginalToken
        WHERE [REPORT_STREAM_ID] = @ReportStreamID AND [PYEAR] = @PYear AND [MONTH_ID] = @MonthID AND [GRP] = @Grp AND [UTOKEN] = @UToken;
    IF @@ROWCOUNT = 0
        INSERT INTO [dbo].[B2N_TEXT_PARTS] ([ID], [REPORT_STREAM_ID], [PYEAR], [MONTH_ID], [GRP], [UTOKEN], [LAST_TIME], [ORIGINAL_TOKEN])
        VALUES (NEWID(), @ReportStreamID, @PYear, @MonthID, @Grp, @UToken, @LastTime, @OriginalToken);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteWarrants] @OBJECT_ID uniqueidentifier, @OBJECT_TYPE tinyint AS
BEGIN
    SET NOCOUNT ON;
    -- The warrants the object (subject, principal, representative or employee) takes part in.
    DELETE FROM [dbo].[B2N_WARRANT] WHERE @OBJECT_ID IN ([SubjectID], [PRINCIPAL_LEGAL_ID], [PRINCIPAL_PRIVATE_ID], [REPRESENT_LEGAL_ID],
        [REPRESENT_PRIVATE_ID], [EMPLOYEE_ID]);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportUnitITTable] @LOADID int, @DOCID uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- The cells of load document LOADID in the external interface tables go into document DOCID: each attribute's cell (template key
    -- CELL_NUM) on the loaded sheet and row; the load document is then marked taken (STATUS 1).
    DECLARE @cells [dbo].[CellType];
    INSERT INTO @cells ([Key], [Value], [IsEdited])
        SELECT [dbo].[B2N_KEY_TEMPLATE](a.[CELL_NUM]) + RIGHT(REPLICATE('0', 8) + CAST(ISNULL(c.[CELL_SHEET], 0) AS varchar(8)), 8)
            + RIGHT(REPLICATE('0', 8) + CAST(ISNULL(c.[CELL_ROW], 0) AS varchar(8)), 8), LEFT(MAX(c.[CELL_VALUE]), 4000), 0
        FROM [dbo].[B2N_EXTERNAL_LOAD_CELL] c JOIN [dbo].[B2N_EXTERNAL_ATTRIBUTE] a ON a.[ID] = c.[EXT_ATTR_ID]
        WHERE c.[EXT_DOC_ID] = @LOADID AND ISNULL(a.[CELL_NUM], '') <> ''
        GROUP BY a.[CELL_NUM], c.[CELL_SHEET], c.[CELL_ROW];
    EXEC [dbo].[InsertCells] @DOCID, @cells;
    UPDATE [dbo].[B2N_EXTERNAL_LOAD_DOC] SET [STATUS] = 1 WHERE [ID] = @LOADID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ExportUnitITTable] @LOADID int, @DOCID uniqueidentifier, @INN varchar(12), @KPP varchar(9), @PTYPE smallint,
    @PNO smallint, @PYEAR int, @TEMPLATE smallint, @CORRNO smallint AS
BEGIN
    SET NOCOUNT ON;
    -- Unload document LOADID (replaced when present) with the document's cells that template TEMPLATE's attributes name.
    DELETE FROM [dbo].[B2N_EXTERNAL_UNLOAD_CELL] WHERE [EXT_DOC_ID] = @LOADID;
    DELETE FROM [dbo].[B2N_EXTERNAL_UNLOAD_DOC] WHERE [ID] = @LOADID;
    INSERT INTO [dbo].[B2N_EXTERNAL_UNLOAD_DOC] ([ID], [EXT_TEMPLATE_ID], [STATUS], [INN], [KPP], [PERIOD_TYPE], [PERIOD_NO], [PERIOD_YEAR], [CORRECTION_NUMBER])
        VALUES (@LOADID, @TEMPLATE, 0, @INN, @KPP, @PTYPE, @PNO, @PYEAR, ISNULL(@CORRNO, 0));
    INSERT INTO [dbo].[B2N_EXTERNAL_UNLOAD_CELL] ([EXT_DOC_ID], [EXT_ATTR_ID], [CELL_SHEET], [CELL_ROW], [CELL_VALUE])
        SELECT @LOADID, a.[ID], TRY_CAST(SUBSTRING(v.[KEY_CELL], 13, 8) AS int), TRY_CAST(SUBSTRING(v.[KEY_CELL], 21, 8) AS int), v.[VALUE]
        FROM [dbo].[B2N_EXTERNAL_ATTRIBUTE] a JOIN [dbo].[B2N_DOC_KEY_VALUE] v ON v.[DOC_ID] = @DOCID AND v.[KEY_TEMPLATE] = [dbo].[B2N_KEY_TEMPLATE](a.[CELL_NUM])
        WHERE a.[EXT_TEMPLATE_ID] = @TEMPLATE AND ISNULL(a.[CELL_NUM], '') <> '';
    RETURN 0;
END
GO
