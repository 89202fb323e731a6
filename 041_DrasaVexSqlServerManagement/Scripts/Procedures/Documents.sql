-- Document procedures (DocumentEditFactory, DocumentLight, report streams, tax payers), as the PostgreSQL edition (039) has them.
CREATE OR ALTER FUNCTION [dbo].[B2N_KEY_TEMPLATE] (@k varchar(28)) RETURNS varchar(28) AS
BEGIN
    -- The cell key with its sheet and row numbers zeroed (CellKey.GetTemplate).
    RETURN CASE WHEN LEN(@k) > 12 THEN SUBSTRING(@k, 1, 2) + '00' + SUBSTRING(@k, 5, 3) + '000' + SUBSTRING(@k, 11, 2)
        ELSE REPLACE(REPLACE(@k, 'xxx', '000'), 'nn', '00') END;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ClearDocument] @reportId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    delete from [dbo].[B2N_SLOB_OBJECT] where [ID] in (select [OBJ_VALUE_LINK] from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @reportId and [OBJ_VALUE_LINK] is not null);
    delete from [dbo].[B2N_REL_DOC_KEY_VALUE] where [PARENT_ID] in (select [ID] from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @reportId)
        or [CHILD_ID] in (select [ID] from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @reportId);
    delete from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @reportId;
    delete from [dbo].[B2N_DYNAMIC_ROW] where [DOC_ID] = @reportId;
    delete from [dbo].[B2N_DYNAMIC_SHEET] where [DOC_ID] = @reportId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ClearCrsTable] @docId uniqueidentifier, @isClearTable bit, @isAddData bit AS
BEGIN
    SET NOCOUNT ON;
    -- isClearTable: empties the CRS/FATCA import buffer tables; otherwise deletes the document's CRS sheets and their cells.
    IF @isClearTable = 1
    BEGIN
        delete from [dbo].[B2N_ICRS_ADDRESS]; delete from [dbo].[B2N_ICRS_CITIZENSHIP]; delete from [dbo].[B2N_ICRS_CONTROL_PERSON]; delete from [dbo].[B2N_ICRS_DUL];
        delete from [dbo].[B2N_ICRS_THIRDPARTY]; delete from [dbo].[B2N_ICRS_LEGAL_PERSON]; delete from [dbo].[B2N_ICRS_PRIVATE_PERSON];
        delete from [dbo].[B2N_IFATCA_CITIZENSHIP]; delete from [dbo].[B2N_IFATCA_COUNTRY]; delete from [dbo].[B2N_IFATCA_OWNER]; delete from [dbo].[B2N_IFATCA_TIN];
        delete from [dbo].[B2N_IFATCA_SUBJECT]; delete from [dbo].[B2N_IFATCA_GROUP_TYPE_ACCOUNT];
    END
    ELSE
    BEGIN
        delete from [dbo].[B2N_CRS_SHEET_CELL] where [CRS_SHEET_ID] in (select [ID] from [dbo].[B2N_CRS_SHEET] where [DOC_ID] = @docId);
        delete from [dbo].[B2N_CRS_SHEET] where [DOC_ID] = @docId;
    END
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteDocument] @reportId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    EXEC [dbo].[ClearDocument] @reportId;
    EXEC [dbo].[ClearCrsTable] @reportId, 0, 0;
    delete from [dbo].[B2N_DOC_COLLAB] where [DOCUMENT_ID] = @reportId;
    delete from [dbo].[B2N_DOCUMENT_LOCK] where [DOCUMENT_ID] = @reportId;
    delete from [dbo].[B2N_FAVORITE] where [DOCUMENT_ID] = @reportId;
    delete from [dbo].[B2N_FSS_DOC_CIRCLES] where [DOC_ID] = @reportId;
    delete from [dbo].[B2N_WORKFLOW_DOCUMENT] where [DOC_ID] = @reportId;
    update [dbo].[B2N_FILE] set [DOCUMENT_ID] = null where [DOCUMENT_ID] = @reportId;
    delete from [dbo].[B2N_BIG_DATA_CELL] where [ROW_ID] in (select r.[ID] from [dbo].[B2N_BIG_DATA_ROW] r join [dbo].[B2N_BIG_DATA_PART] p on p.[ID] = r.[PART_ID] where p.[DOCUMENT_ID] = @reportId);
    delete from [dbo].[B2N_BIG_DATA_ROW] where [PART_ID] in (select [ID] from [dbo].[B2N_BIG_DATA_PART] where [DOCUMENT_ID] = @reportId);
    delete from [dbo].[B2N_BIG_DATA_PART] where [DOCUMENT_ID] = @reportId;
    delete from [dbo].[B2N_DOCUMENT] where [ID] = @reportId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[GetActualDocFormId] @p_doc_id uniqueidentifier, @p_res uniqueidentifier OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- The form a document should use now: the newest enabled form of its type valid at its period's end; empty when that is its own form.
    DECLARE @cur uniqueidentifier, @at date;
    select @cur = d.[DOC_FORM_ID], @at = isnull(p.[END_DATE], cast(getdate() as date)), @p_res = null
        from [dbo].[B2N_DOCUMENT] d left join [dbo].[B2N_REPORT_PERIOD] p on p.[ID] = d.[REPORT_PERIOD_ID] where d.[ID] = @p_doc_id;
    select top 1 @p_res = f.[ID] from [dbo].[B2N_DOC_FORM] f join [dbo].[B2N_DOCUMENT] d on d.[DOC_TYPE_ID] = f.[DOC_TYPE_ID]
        where d.[ID] = @p_doc_id and f.[DISABLED] = 0 and f.[BEGIN_DATE] <= @at and (f.[END_DATE] is null or f.[END_DATE] >= @at) order by f.[BEGIN_DATE] desc;
    IF @p_res IS NULL OR @p_res = @cur SET @p_res = '00000000-0000-0000-0000-000000000000';
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateDocument] @id uniqueidentifier, @docTypeId uniqueidentifier, @status smallint, @taxPayerId uniqueidentifier,
    @UNIT tinyint, @regDate date, @dbName varchar(20), @tbName varchar(20), @reportStreamId uniqueidentifier, @reportPeriodId uniqueidentifier,
    @docFormId uniqueidentifier, @CALC_STATUS tinyint, @CHECK_STATUS tinyint, @XSD_CHECK_STATUS tinyint, @doc_number int OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- Signers come from the report stream; the document number is the tax payer's next one.
    select @doc_number = isnull(max([DOC_NUMBER]), 0) + 1 from [dbo].[B2N_DOCUMENT] where [TAX_PAYER_ID] = @taxPayerId;
    insert into [dbo].[B2N_DOCUMENT] ([ID], [DOC_TYPE_ID], [STATUS], [TAX_PAYER_ID], [DOC_NUMBER], [IS_HEAD_SIGN], [HEAD_SIGN_ID], [IS_ENVOY_SIGN], [ENVOY_SIGN_ID],
        [IS_ACC_GENERAL_SIGN], [ACC_GENERAL_SIGN_ID], [IS_EXECUTOR_SIGN], [EXECUTOR_SIGN_ID], [KON_STATUS], [KonDC_GUID], [INSTANCE_NUMBER],
        [CORRECTION_NUMBER], [UNIT], [REG_DATE], [IS_CHECKED], [FSS_STATUS], [DB_NO], [TABLE_NO], [REPORT_PERIOD_ID], [DOC_FORM_ID], [REPORT_STREAM_ID],
        [OBSOLETE_FORM_NOTIFY], [CALC_STATUS], [CHECK_STATUS], [XSD_CHECK_STATUS])
    select @id, @docTypeId, @status, @taxPayerId, @doc_number, isnull(rs.[IS_HEAD_SIGN], 0), rs.[HEAD_SIGN_ID], isnull(rs.[IS_ENVOY_SIGN], 0),
        rs.[ENVOY_SIGN_ID], isnull(rs.[IS_ACC_GENERAL_SIGN], 0), rs.[ACC_GENERAL_SIGN_ID], isnull(rs.[IS_EXECUTOR_SIGN], 0), rs.[EXECUTOR_SIGN_ID],
        0, '', 1, 0, @UNIT, @regDate, 0, 0, nullif(@dbName, ''), nullif(@tbName, ''), @reportPeriodId, @docFormId, @reportStreamId,
        0, @CALC_STATUS, @CHECK_STATUS, @XSD_CHECK_STATUS
    from (select 1 as one) o left join [dbo].[B2N_REPORT_STREAM] rs on rs.[ID] = @reportStreamId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateDocumentForImport] @Id uniqueidentifier, @StreamId uniqueidentifier, @PeriodId uniqueidentifier,
    @DocFormId uniqueidentifier, @CorrectionNum int, @InstanceNum int, @Status smallint, @Unit tinyint, @RegDate date, @DbName varchar(20) AS
BEGIN
    SET NOCOUNT ON;
    -- A document header for an import: type and tax payer from the form and the stream.
    DECLARE @tp uniqueidentifier, @type uniqueidentifier, @num int;
    select @tp = [SENDER_ID] from [dbo].[B2N_REPORT_STREAM] where [ID] = @StreamId;
    select @type = [DOC_TYPE_ID] from [dbo].[B2N_DOC_FORM] where [ID] = @DocFormId;
    EXEC [dbo].[CreateDocument] @Id, @type, @Status, @tp, @Unit, @RegDate, @DbName, null, @StreamId, @PeriodId, @DocFormId, 0, 0, 0, @num OUTPUT;
    update [dbo].[B2N_DOCUMENT] set [CORRECTION_NUMBER] = @CorrectionNum, [INSTANCE_NUMBER] = @InstanceNum where [ID] = @Id;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateDocument] @ID uniqueidentifier, @STATUS smallint, @IS_HEAD_SIGN bit, @HEAD_SIGN_ID uniqueidentifier,
    @IS_ENVOY_SIGN bit, @ENVOY_SIGN_ID uniqueidentifier, @IS_ACC_GENERAL_SIGN bit, @ACC_GENERAL_SIGN_ID uniqueidentifier,
    @IS_EXECUTOR_SIGN bit, @EXECUTOR_SIGN_ID uniqueidentifier, @SIGNING_DATE date, @UNIT tinyint, @REG_DATE date, @IS_VERIFIED bit,
    @ACC_GENERAL_WAR_ID uniqueidentifier, @ENVOY_WAR_ID uniqueidentifier, @CALC_STATUS tinyint, @CHECK_STATUS tinyint, @XSD_CHECK_STATUS tinyint AS
BEGIN
    SET NOCOUNT ON;
    update [dbo].[B2N_DOCUMENT] set [STATUS] = @STATUS, [IS_HEAD_SIGN] = @IS_HEAD_SIGN, [HEAD_SIGN_ID] = @HEAD_SIGN_ID, [IS_ENVOY_SIGN] = @IS_ENVOY_SIGN,
        [ENVOY_SIGN_ID] = @ENVOY_SIGN_ID, [IS_ACC_GENERAL_SIGN] = @IS_ACC_GENERAL_SIGN, [ACC_GENERAL_SIGN_ID] = @ACC_GENERAL_SIGN_ID,
        [IS_EXECUTOR_SIGN] = @IS_EXECUTOR_SIGN, [EXECUTOR_SIGN_ID] = @EXECUTOR_SIGN_ID, [SIGNING_DATE] = @SIGNING_DATE, [UNIT] = @UNIT,
        [REG_DATE] = @REG_DATE, [IS_CHECKED] = @IS_VERIFIED, [ACC_GENERAL_WARRANT_ID] = @ACC_GENERAL_WAR_ID, [ENVOY_WARRANT_ID] = @ENVOY_WAR_ID,
        [CALC_STATUS] = @CALC_STATUS, [CHECK_STATUS] = @CHECK_STATUS, [XSD_CHECK_STATUS] = @XSD_CHECK_STATUS
    where [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateDocStatus] @ID uniqueidentifier, @SOURCE_STATUS smallint, @TARGET_STATUS smallint AS
BEGIN
    SET NOCOUNT ON;
    update [dbo].[B2N_DOCUMENT] set [STATUS] = @TARGET_STATUS where [ID] = @ID and (@SOURCE_STATUS is null or [STATUS] = @SOURCE_STATUS);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[InsertCells] @docId uniqueidentifier, @cells [dbo].[CellType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- The last value of a key wins; a value replaces a long value link.
    update d set [VALUE] = c.[Value], [ISEDITED] = case when c.[IsEdited] = 0 then 0 else 1 end, [OBJ_VALUE_LINK] = null
        from [dbo].[B2N_DOC_KEY_VALUE] d join @cells c on c.[Key] = d.[KEY_CELL] where d.[DOC_ID] = @docId;
    insert into [dbo].[B2N_DOC_KEY_VALUE] ([ID], [DOC_ID], [KEY_CELL], [KEY_TEMPLATE], [VALUE], [ISEDITED])
        select newid(), @docId, c.[Key], [dbo].[B2N_KEY_TEMPLATE](c.[Key]), max(c.[Value]), max(case when c.[IsEdited] = 0 then 0 else 1 end)
        from @cells c where not exists (select 1 from [dbo].[B2N_DOC_KEY_VALUE] d where d.[DOC_ID] = @docId and d.[KEY_CELL] = c.[Key]) group by c.[Key];
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[InsertSLOB] @docId uniqueidentifier, @key varchar(28), @isedited bit, @value varchar(max) AS
BEGIN
    SET NOCOUNT ON;
    -- A value longer than 4000 characters: kept in the long-value table and linked from the cell row.
    DECLARE @link uniqueidentifier;
    select @link = [OBJ_VALUE_LINK] from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @docId and [KEY_CELL] = @key;
    IF @link IS NULL
    BEGIN
        SET @link = newid();
        insert into [dbo].[B2N_SLOB_OBJECT] ([ID], [OBJ_CODE], [OBJ_VALUE]) values (@link, @key, @value);
    END
    ELSE update [dbo].[B2N_SLOB_OBJECT] set [OBJ_VALUE] = @value where [ID] = @link;
    update [dbo].[B2N_DOC_KEY_VALUE] set [VALUE] = null, [ISEDITED] = @isedited, [OBJ_VALUE_LINK] = @link where [DOC_ID] = @docId and [KEY_CELL] = @key;
    IF @@ROWCOUNT = 0
        insert into [dbo].[B2N_DOC_KEY_VALUE] ([ID], [DOC_ID], [KEY_CELL], [KEY_TEMPLATE], [VALUE], [ISEDITED], [OBJ_VALUE_LINK])
        values (newid(), @docId, @key, [dbo].[B2N_KEY_TEMPLATE](@key), null, @isedited, @link);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[InsertDynamic] @docId uniqueidentifier, @dynamics [dbo].[DynamicType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- Replaces the document's dynamic sheets (type 1) and rows (type 2).
    delete from [dbo].[B2N_DYNAMIC_ROW] where [DOC_ID] = @docId;
    delete from [dbo].[B2N_DYNAMIC_SHEET] where [DOC_ID] = @docId;
    insert into [dbo].[B2N_DYNAMIC_SHEET] ([ID], [REPORT_PART_KEY], [SHEET_NUM], [DOC_ID], [ORDER_NUM], [SHEET_NAME])
        select newid(), d.[SheetKey], d.[SheetNum], @docId, d.[SheetOrderNum], nullif(d.[Name], '') from @dynamics d where d.[Type] = 1;
    insert into [dbo].[B2N_DYNAMIC_ROW] ([ID], [ROW_KEY], [SHEET_NUM], [ROW_NUM], [ORDER_NUM], [DOC_ID])
        select newid(), d.[RowKey], d.[SheetNum], d.[RowNum], d.[RowOrderNum], @docId from @dynamics d where d.[Type] = 2;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[SynchDynamic] @docId uniqueidentifier, @logs [dbo].[DynamicLogType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- Applies the editor's log of dynamic changes in order: type 1 sheet, 2 row; oper 1 add, 2 delete (with the cells of the sheet or row).
    DECLARE @t int, @op int, @sk varchar(12), @sn int, @rk varchar(12), @rn int, @o int;
    DECLARE c CURSOR LOCAL FAST_FORWARD FOR select [Type], [Oper], [SheetKey], [SheetNum], [RowKey], [RowNum], [OrderNum] from @logs;
    OPEN c;
    FETCH NEXT FROM c INTO @t, @op, @sk, @sn, @rk, @rn, @o;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF @t = 1
        BEGIN
            delete from [dbo].[B2N_DYNAMIC_SHEET] where [DOC_ID] = @docId and [REPORT_PART_KEY] = @sk and [SHEET_NUM] = @sn;
            IF @op = 1
                insert into [dbo].[B2N_DYNAMIC_SHEET] ([ID], [REPORT_PART_KEY], [SHEET_NUM], [DOC_ID], [ORDER_NUM]) values (newid(), @sk, @sn, @docId, isnull(@o, @sn));
            ELSE
            BEGIN
                delete from [dbo].[B2N_DYNAMIC_ROW] where [DOC_ID] = @docId and [SHEET_NUM] = @sn and left([ROW_KEY], 2) = left(@sk, 2);
                delete from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @docId and len([KEY_CELL]) = 28 and left([KEY_CELL], 2) = left(@sk, 2)
                    and try_cast(substring([KEY_CELL], 13, 8) as int) = @sn;
            END
        END
        ELSE
        BEGIN
            delete from [dbo].[B2N_DYNAMIC_ROW] where [DOC_ID] = @docId and [ROW_KEY] = @rk and [SHEET_NUM] = @sn and [ROW_NUM] = @rn;
            IF @op = 1
                insert into [dbo].[B2N_DYNAMIC_ROW] ([ID], [ROW_KEY], [SHEET_NUM], [ROW_NUM], [ORDER_NUM], [DOC_ID]) values (newid(), @rk, @sn, @rn, isnull(@o, @rn), @docId);
            ELSE
                delete from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @docId and len([KEY_CELL]) = 28
                    and left([KEY_CELL], 7) = left(@rk, 2) + '00' + substring(@rk, 5, 3)
                    and try_cast(substring([KEY_CELL], 13, 8) as int) = @sn and try_cast(substring([KEY_CELL], 21, 8) as int) = @rn;
        END
        FETCH NEXT FROM c INTO @t, @op, @sk, @sn, @rk, @rn, @o;
    END
    CLOSE c; DEALLOCATE c;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteReportStream] @ID uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- A report stream with its documents, licence bindings and text parts.
    DECLARE @d uniqueidentifier;
    WHILE 1 = 1
    BEGIN
        SET @d = null;
        select top 1 @d = [ID] from [dbo].[B2N_DOCUMENT] where [REPORT_STREAM_ID] = @ID;
        IF @d IS NULL BREAK;
        delete from [dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] in (select [ID] from [dbo].[B2N_PFR_VOLUME] where [DOC_ID] = @d);
        delete from [dbo].[B2N_PFR_VOLUME] where [DOC_ID] = @d;
        EXEC [dbo].[DeleteDocument] @d;
    END
    delete from [dbo].[B2N_REPORT_STREAM_LICENSE] where [REPORT_STREAM_ID] = @ID;
    delete from [dbo].[B2N_TEXT_PARTS] where [REPORT_STREAM_ID] = @ID;
    delete from [dbo].[B2N_REPORT_STREAM] where [ID] = @ID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DeleteTaxPayer] @ID uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- A tax payer with its streams, documents and favourites; its subject and the subject's details when nothing else uses it.
    DECLARE @s uniqueidentifier, @r uniqueidentifier;
    select @s = [SUBJECT_ID] from [dbo].[B2N_TAX_PAYER] where [ID] = @ID;
    WHILE 1 = 1
    BEGIN
        SET @r = null;
        select top 1 @r = [ID] from [dbo].[B2N_REPORT_STREAM] where [SENDER_ID] = @ID;
        IF @r IS NULL BREAK;
        EXEC [dbo].[DeleteReportStream] @r;
    END
    WHILE 1 = 1
    BEGIN
        SET @r = null;
        select top 1 @r = [ID] from [dbo].[B2N_DOCUMENT] where [TAX_PAYER_ID] = @ID;
        IF @r IS NULL BREAK;
        EXEC [dbo].[DeleteDocument] @r;
    END
    delete from [dbo].[B2N_FAVORITE] where [TAX_PAYER_ID] = @ID;
    delete from [dbo].[B2N_TAX_PAYER] where [ID] = @ID;
    IF @s IS NULL OR EXISTS (select 1 from [dbo].[B2N_TAX_PAYER] where [SUBJECT_ID] = @s) OR EXISTS (select 1 from [dbo].[B2N_STATE_AGENCY] where [SUBJECT_ID] = @s)
        OR EXISTS (select 1 from [dbo].[B2N_STATE_AGENCY_OFFICE] where [SUBJECT_ID] = @s) RETURN 0;
    delete from [dbo].[B2N_BRANCH_OFFICE] where [PARENT_ID] = @s or [CHILD_ID] = @s;
    delete from [dbo].[B2N_ENVOY] where [SUBJECT_ID] = @s;
    delete from [dbo].[B2N_EMPLOYEE] where [EMPLOYER_ID] = @s;
    delete from [dbo].[B2N_BANK] where [LEGAL_PERSON_ID] in (select [ID] from [dbo].[B2N_LEGAL_PERSON] where [SUBJECT_ID] = @s);
    delete from [dbo].[B2N_BUDGET_ORG] where [LEGAL_PERSON_ID] in (select [ID] from [dbo].[B2N_LEGAL_PERSON] where [SUBJECT_ID] = @s);
    delete from [dbo].[B2N_FOREIGN_ORG_REP] where [LEGAL_PERSON_ID] in (select [ID] from [dbo].[B2N_LEGAL_PERSON] where [SUBJECT_ID] = @s);
    delete from [dbo].[B2N_INSURANCE] where [LEGAL_PERSON_ID] in (select [ID] from [dbo].[B2N_LEGAL_PERSON] where [SUBJECT_ID] = @s);
    delete from [dbo].[B2N_LEGAL_PERSON] where [SUBJECT_ID] = @s;
    delete from [dbo].[B2N_SELF_EMPLOYED] where [PRIVATE_PERSON_ID] in (select [ID] from [dbo].[B2N_PRIVATE_PERSON] where [SUBJECT_ID] = @s);
    delete from [dbo].[B2N_PRIVATE_PERSON] where [SUBJECT_ID] = @s;
    delete from [dbo].[B2N_SUBJECT] where [ID] = @s;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CopyDocumentData] @oldDocId uniqueidentifier, @newDocId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- A document's content (cells with their long values, dynamic sheets and rows) copied to another document, replacing what it had.
    EXEC [dbo].[ClearDocument] @newDocId;
    DECLARE @slob TABLE (old_id uniqueidentifier PRIMARY KEY, new_id uniqueidentifier);
    insert into @slob (old_id, new_id) select distinct [OBJ_VALUE_LINK], newid() from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @oldDocId and [OBJ_VALUE_LINK] is not null;
    insert into [dbo].[B2N_SLOB_OBJECT] ([ID], [OBJ_CODE], [OBJ_COMMENT], [OBJ_VALUE])
        select t.new_id, s.[OBJ_CODE], s.[OBJ_COMMENT], s.[OBJ_VALUE] from @slob t join [dbo].[B2N_SLOB_OBJECT] s on s.[ID] = t.old_id;
    insert into [dbo].[B2N_DOC_KEY_VALUE] ([ID], [DOC_ID], [KEY_CELL], [KEY_TEMPLATE], [VALUE], [ISEDITED], [OBJ_VALUE_LINK])
        select newid(), @newDocId, d.[KEY_CELL], d.[KEY_TEMPLATE], d.[VALUE], d.[ISEDITED], t.new_id
        from [dbo].[B2N_DOC_KEY_VALUE] d left join @slob t on t.old_id = d.[OBJ_VALUE_LINK] where d.[DOC_ID] = @oldDocId;
    insert into [dbo].[B2N_DYNAMIC_SHEET] ([ID], [REPORT_PART_KEY], [SHEET_NUM], [DOC_ID], [ORDER_NUM], [SHEET_NAME])
        select newid(), [REPORT_PART_KEY], [SHEET_NUM], @newDocId, [ORDER_NUM], [SHEET_NAME] from [dbo].[B2N_DYNAMIC_SHEET] where [DOC_ID] = @oldDocId;
    insert into [dbo].[B2N_DYNAMIC_ROW] ([ID], [ROW_KEY], [SHEET_NUM], [ROW_NUM], [ORDER_NUM], [DOC_ID])
        select newid(), [ROW_KEY], [SHEET_NUM], [ROW_NUM], [ORDER_NUM], @newDocId from [dbo].[B2N_DYNAMIC_ROW] where [DOC_ID] = @oldDocId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateCorrectedDocument] @oldDocId uniqueidentifier, @copyPrevData bit, @newDocId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- A correction: same stream, period, form and instance, the next correction number, in progress; content copied on request.
    DECLARE @type uniqueidentifier, @tp uniqueidentifier, @unit tinyint, @db varchar(20), @tb varchar(20), @rs uniqueidentifier,
        @per uniqueidentifier, @form uniqueidentifier, @num int;
    select @type = [DOC_TYPE_ID], @tp = [TAX_PAYER_ID], @unit = [UNIT], @db = [DB_NO], @tb = [TABLE_NO], @rs = [REPORT_STREAM_ID],
        @per = [REPORT_PERIOD_ID], @form = [DOC_FORM_ID] from [dbo].[B2N_DOCUMENT] where [ID] = @oldDocId;
    IF @type IS NULL BEGIN RAISERROR('Документ не найден', 16, 1); RETURN 1; END
    EXEC [dbo].[CreateDocument] @newDocId, @type, 1, @tp, @unit, null, @db, @tb, @rs, @per, @form, 0, 0, 0, @num OUTPUT;
    update n set [INSTANCE_NUMBER] = o.[INSTANCE_NUMBER], [IS_HEAD_SIGN] = o.[IS_HEAD_SIGN], [HEAD_SIGN_ID] = o.[HEAD_SIGN_ID],
        [IS_ENVOY_SIGN] = o.[IS_ENVOY_SIGN], [ENVOY_SIGN_ID] = o.[ENVOY_SIGN_ID], [IS_ACC_GENERAL_SIGN] = o.[IS_ACC_GENERAL_SIGN],
        [ACC_GENERAL_SIGN_ID] = o.[ACC_GENERAL_SIGN_ID], [IS_EXECUTOR_SIGN] = o.[IS_EXECUTOR_SIGN], [EXECUTOR_SIGN_ID] = o.[EXECUTOR_SIGN_ID],
        [ACC_GENERAL_WARRANT_ID] = o.[ACC_GENERAL_WARRANT_ID], [ENVOY_WARRANT_ID] = o.[ENVOY_WARRANT_ID],
        [CORRECTION_NUMBER] = (select isnull(max(x.[CORRECTION_NUMBER]), 0) + 1 from [dbo].[B2N_DOCUMENT] x where x.[TAX_PAYER_ID] = o.[TAX_PAYER_ID]
            and x.[DOC_TYPE_ID] = o.[DOC_TYPE_ID] and x.[INSTANCE_NUMBER] = o.[INSTANCE_NUMBER]
            and (x.[REPORT_STREAM_ID] = o.[REPORT_STREAM_ID] or (x.[REPORT_STREAM_ID] is null and o.[REPORT_STREAM_ID] is null))
            and (x.[REPORT_PERIOD_ID] = o.[REPORT_PERIOD_ID] or (x.[REPORT_PERIOD_ID] is null and o.[REPORT_PERIOD_ID] is null)))
    from [dbo].[B2N_DOCUMENT] n join [dbo].[B2N_DOCUMENT] o on o.[ID] = @oldDocId where n.[ID] = @newDocId;
    IF @copyPrevData = 1 EXEC [dbo].[CopyDocumentData] @oldDocId, @newDocId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[GetDocGenealogy] @doc_id uniqueidentifier, @doc_type_id uniqueidentifier OUTPUT, @tax_payer_id uniqueidentifier OUTPUT,
    @report_stream_id uniqueidentifier OUTPUT, @branch_id uniqueidentifier OUTPUT, @parent_tax_payer_id uniqueidentifier OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- The document's type, stream and tax payers: the stream's sender, and for a branch's document the branch link and the document's own tax payer.
    select @doc_type_id = d.[DOC_TYPE_ID], @report_stream_id = d.[REPORT_STREAM_ID], @tax_payer_id = isnull(rs.[SENDER_ID], d.[TAX_PAYER_ID]),
        @parent_tax_payer_id = d.[TAX_PAYER_ID], @branch_id = null
    from [dbo].[B2N_DOCUMENT] d left join [dbo].[B2N_REPORT_STREAM] rs on rs.[ID] = d.[REPORT_STREAM_ID] where d.[ID] = @doc_id;
    select top 1 @branch_id = bo.[ID] from [dbo].[B2N_BRANCH_OFFICE] bo join [dbo].[B2N_TAX_PAYER] tp on tp.[SUBJECT_ID] = bo.[CHILD_ID] where tp.[ID] = @parent_tax_payer_id;
    RETURN 0;
END
GO
