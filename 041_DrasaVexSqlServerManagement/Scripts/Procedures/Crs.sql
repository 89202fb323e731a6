-- CRS helpers: packed cell keys and the search over a document's CRS sheets.
CREATE OR ALTER FUNCTION [dbo].[B2N_CRS_PACKKEY] (@k varchar(28)) RETURNS varchar(60) AS
BEGIN
    -- A 28-digit key as its parts without leading zeros, joined by ':' (the last two parts only when not zero).
    RETURN CONCAT(CAST(SUBSTRING(@k, 1, 2) AS int), ':', CAST(SUBSTRING(@k, 5, 3) AS int), ':', CAST(SUBSTRING(@k, 11, 2) AS int),
        CASE WHEN SUBSTRING(@k, 13, 16) <> REPLICATE('0', 16) THEN ':' + CAST(CAST(SUBSTRING(@k, 13, 8) AS int) AS varchar(10)) ELSE '' END,
        CASE WHEN SUBSTRING(@k, 21, 8) <> REPLICATE('0', 8) THEN ':' + CAST(CAST(SUBSTRING(@k, 21, 8) AS int) AS varchar(10)) ELSE '' END);
END
GO
CREATE OR ALTER PROCEDURE [dbo].[FindCrsData] @docId uniqueidentifier, @currSheet int, @findValue varchar(300), @findMode tinyint,
    @cells [dbo].[OneStringType] READONLY, @findSheet int OUTPUT AS
BEGIN
    -- First CRS sheet after currSheet holding a cell whose value matches (mode 1 starts with, 2 contains, 3 ends with, else equal),
    -- leaving out the cells listed (packed key prefixes); -1 when none.
    SET NOCOUNT ON;
    DECLARE @pat varchar(302) = CASE @findMode WHEN 1 THEN @findValue + '%' WHEN 2 THEN '%' + @findValue + '%' WHEN 3 THEN '%' + @findValue ELSE @findValue END;
    SELECT @findSheet = MIN(s.[NUM_SHEET]) FROM [dbo].[B2N_CRS_SHEET] s JOIN [dbo].[B2N_CRS_SHEET_CELL] c ON c.[CRS_SHEET_ID] = s.[ID]
    WHERE s.[DOC_ID] = @docId AND s.[NUM_SHEET] > @currSheet AND c.[CELL_VALUE] LIKE @pat
      AND NOT EXISTS (SELECT 1 FROM @cells x WHERE x.[Value_S] <> '' AND (c.[CELL_KEY] = x.[Value_S] OR c.[CELL_KEY] LIKE x.[Value_S] + ':%'
        OR c.[CELL_KEY] LIKE [dbo].[B2N_CRS_PACKKEY](LEFT(x.[Value_S] + REPLICATE('0', 28), 28)) + '%'));
    SET @findSheet = ISNULL(@findSheet, -1);
END
GO
CREATE OR ALTER PROCEDURE [dbo].[B2N_CrsSheetOf] @docId uniqueidentifier, @num int, @id int OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- The document's CRS sheet with this number, added (id from B2N_SEQ_CRS_SHEET) when missing.
    SELECT @id = [ID] FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @docId AND [NUM_SHEET] = @num;
    IF @id IS NULL
    BEGIN
        SET @id = NEXT VALUE FOR [dbo].[B2N_SEQ_CRS_SHEET];
        INSERT INTO [dbo].[B2N_CRS_SHEET] ([ID], [DOC_ID], [NUM_SHEET], [EXCLUDED]) VALUES (@id, @docId, @num, 0);
    END
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[B2N_CrsSetCell] @sheetId int, @key varchar(100), @value varchar(max) AS
BEGIN
    SET NOCOUNT ON;
    UPDATE [dbo].[B2N_CRS_SHEET_CELL] SET [CELL_VALUE] = @value WHERE [CRS_SHEET_ID] = @sheetId AND [CELL_KEY] = @key;
    IF @@ROWCOUNT = 0 INSERT INTO [dbo].[B2N_CRS_SHEET_CELL] ([CRS_SHEET_ID], [CELL_KEY], [CELL_VALUE]) VALUES (@sheetId, @key, @value);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateImportCrsSheet] @docId uniqueidentifier, @ListCell [dbo].[TwoStringListType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- Stores imported CRS cells (full 28-character keys): the key's sheet number picks the document's sheet (added when missing), the cell
    -- is kept under its packed key; cell 999999999999 is the sheet's caption.
    DECLARE @c TABLE (k varchar(28) PRIMARY KEY, v varchar(max), sheet int);
    INSERT INTO @c SELECT [Value_K], MAX([Value_V]), TRY_CAST(SUBSTRING([Value_K], 13, 8) AS int) FROM @ListCell WHERE LEN([Value_K]) >= 28 GROUP BY [Value_K];
    DECLARE @s int, @id int;
    DECLARE cur CURSOR LOCAL FAST_FORWARD FOR SELECT DISTINCT sheet FROM @c;
    OPEN cur; FETCH NEXT FROM cur INTO @s;
    WHILE @@FETCH_STATUS = 0 BEGIN SET @id = NULL; EXEC [dbo].[B2N_CrsSheetOf] @docId, @s, @id OUTPUT; FETCH NEXT FROM cur INTO @s; END
    CLOSE cur; DEALLOCATE cur;
    UPDATE s SET [CAPTION] = LEFT(c.v, 400) FROM [dbo].[B2N_CRS_SHEET] s JOIN @c c ON c.sheet = s.[NUM_SHEET] WHERE s.[DOC_ID] = @docId AND c.k LIKE '999999999999%';
    MERGE [dbo].[B2N_CRS_SHEET_CELL] t USING (SELECT s.[ID] sid, [dbo].[B2N_CRS_PACKKEY](c.k) k, c.v FROM @c c
        JOIN [dbo].[B2N_CRS_SHEET] s ON s.[DOC_ID] = @docId AND s.[NUM_SHEET] = c.sheet WHERE c.k NOT LIKE '999999999999%') x
        ON t.[CRS_SHEET_ID] = x.sid AND t.[CELL_KEY] = x.k
        WHEN MATCHED THEN UPDATE SET [CELL_VALUE] = x.v WHEN NOT MATCHED THEN INSERT ([CRS_SHEET_ID], [CELL_KEY], [CELL_VALUE]) VALUES (x.sid, x.k, x.v);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CopyCrsData] @oldDocId uniqueidentifier, @newDocId uniqueidentifier, @docRefId varchar(30),
    @cells [dbo].[StringListType] READONLY, @notcells [dbo].[StringListType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- The CRS sheets of one document copied to another (new ids, DOC_REF_ID = docRefId + new id, CORR_DOC_REF_ID = the old DOC_REF_ID);
    -- cells: only these templates (12-character keys) when any are given; notcells: templates left out.
    EXEC [dbo].[ClearCrsTable] @newDocId, 0, 0;
    DECLARE @inc TABLE (p varchar(60)); DECLARE @exc TABLE (p varchar(60));
    INSERT INTO @inc SELECT [dbo].[B2N_CRS_PACKKEY](LEFT([Value_S] + REPLICATE('0', 28), 28)) FROM @cells WHERE ISNULL([Value_S], '') <> '';
    INSERT INTO @exc SELECT [dbo].[B2N_CRS_PACKKEY](LEFT([Value_S] + REPLICATE('0', 28), 28)) FROM @notcells WHERE ISNULL([Value_S], '') <> '';
    DECLARE @all bit = CASE WHEN EXISTS (SELECT 1 FROM @inc) THEN 0 ELSE 1 END, @old int, @v int;
    DECLARE cur CURSOR LOCAL FAST_FORWARD FOR SELECT [ID] FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @oldDocId ORDER BY [NUM_SHEET];
    OPEN cur; FETCH NEXT FROM cur INTO @old;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        SET @v = NEXT VALUE FOR [dbo].[B2N_SEQ_CRS_SHEET];
        INSERT INTO [dbo].[B2N_CRS_SHEET] ([ID], [DOC_ID], [DOC_REF_ID], [CORR_DOC_REF_ID], [MODE_WORK], [PAYER_NO], [CAPTION], [FORM_VERSION], [NUM_SHEET], [EXCLUDED])
            SELECT @v, @newDocId, LEFT(ISNULL(@docRefId, '') + CAST(@v AS varchar(12)), 60), [DOC_REF_ID], [MODE_WORK], [PAYER_NO], [CAPTION], [FORM_VERSION], [NUM_SHEET], [EXCLUDED]
            FROM [dbo].[B2N_CRS_SHEET] WHERE [ID] = @old;
        INSERT INTO [dbo].[B2N_CRS_SHEET_CELL] ([CRS_SHEET_ID], [CELL_KEY], [CELL_VALUE])
            SELECT @v, c.[CELL_KEY], c.[CELL_VALUE] FROM [dbo].[B2N_CRS_SHEET_CELL] c
            CROSS APPLY (SELECT CASE WHEN CHARINDEX(':', c.[CELL_KEY] + ':', CHARINDEX(':', c.[CELL_KEY] + ':', CHARINDEX(':', c.[CELL_KEY] + ':') + 1) + 1) > 0
                THEN LEFT(c.[CELL_KEY], CHARINDEX(':', c.[CELL_KEY] + ':', CHARINDEX(':', c.[CELL_KEY] + ':', CHARINDEX(':', c.[CELL_KEY] + ':') + 1) + 1) - 1) END p) t
            WHERE c.[CRS_SHEET_ID] = @old AND (@all = 1 OR t.p IN (SELECT p FROM @inc)) AND t.p NOT IN (SELECT p FROM @exc);
        FETCH NEXT FROM cur INTO @old;
    END
    CLOSE cur; DEALLOCATE cur;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[CreateCorrDocCrs] @oldDocId uniqueidentifier, @newDocId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- A correcting document's CRS sheets: all sheets and cells of the old one, each new DOC_REF_ID keeping the old one's prefix (up to its last '-').
    DECLARE @prefix varchar(30) = (SELECT TOP 1 LEFT([DOC_REF_ID], LEN([DOC_REF_ID]) - CHARINDEX('-', REVERSE([DOC_REF_ID])) + 1)
        FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @oldDocId AND CHARINDEX('-', [DOC_REF_ID]) > 0 ORDER BY [NUM_SHEET]);
    DECLARE @none [dbo].[StringListType];
    EXEC [dbo].[CopyCrsData] @oldDocId, @newDocId, @prefix, @none, @none;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormCrsTable_CreateCell] @SheetId int, @CellKey varchar(12), @CellValue varchar(4000), @SheetNum int, @RowNum int AS
BEGIN
    SET NOCOUNT ON;
    -- A cell of sheet SheetId under its packed key (template key, sheet and row numbers).
    DECLARE @k varchar(100) = [dbo].[B2N_CRS_PACKKEY](LEFT(@CellKey + REPLICATE('0', 12), 12) + RIGHT(REPLICATE('0', 8) + CAST(ISNULL(@SheetNum, 0) AS varchar(8)), 8)
        + RIGHT(REPLICATE('0', 8) + CAST(ISNULL(@RowNum, 0) AS varchar(8)), 8));
    EXEC [dbo].[B2N_CrsSetCell] @SheetId, @k, @CellValue;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable_CreateSheet] @ReportPartKey varchar(12), @SheetNum int, @DocId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id int;
    EXEC [dbo].[B2N_CrsSheetOf] @DocId, @SheetNum, @id OUTPUT;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable_CreateRow] @RowKey varchar(12), @SheetNum int, @RowNum int, @DocId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- A row is its cells: only the sheet it lies on has to exist.
    DECLARE @id int;
    EXEC [dbo].[B2N_CrsSheetOf] @DocId, @SheetNum, @id OUTPUT;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable_CreateCell] @docId uniqueidentifier, @CellKey varchar(12), @CellValue varchar(4000), @SheetNum int, @RowNum int AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id int;
    EXEC [dbo].[B2N_CrsSheetOf] @docId, @SheetNum, @id OUTPUT;
    EXEC [dbo].[ImportFormCrsTable_CreateCell] @id, @CellKey, @CellValue, @SheetNum, @RowNum;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[B2N_CrsImportRows] @docId uniqueidentifier, @rows nvarchar(max), @num int OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- One sheet per record of a JSON array of interface-table rows ({id, acc, capt, kind, fields...}), after the document's sheet number num;
    -- the record's fields become the sheet's cells by column name.
    DECLARE @r nvarchar(max), @v int, @acc varchar(400), @capt varchar(400), @ref varchar(60);
    DECLARE cur CURSOR LOCAL FAST_FORWARD FOR SELECT [value] FROM OPENJSON(@rows);
    OPEN cur; FETCH NEXT FROM cur INTO @r;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        SET @num = @num + 1; SET @v = NEXT VALUE FOR [dbo].[B2N_SEQ_CRS_SHEET];
        SELECT @acc = JSON_VALUE(@r, '$.ACCOUNT_NO'), @capt = JSON_VALUE(@r, '$.CAPT'), @ref = JSON_VALUE(@r, '$.REF');
        INSERT INTO [dbo].[B2N_CRS_SHEET] ([ID], [DOC_ID], [DOC_REF_ID], [MODE_WORK], [PAYER_NO], [CAPTION], [NUM_SHEET], [EXCLUDED])
            VALUES (@v, @docId, CASE WHEN @ref IS NULL THEN NULL ELSE LEFT(@ref + CAST(@v AS varchar(12)), 60) END, 0, LEFT(@acc, 50), LEFT(@capt, 400), @num, 0);
        INSERT INTO [dbo].[B2N_CRS_SHEET_CELL] ([CRS_SHEET_ID], [CELL_KEY], [CELL_VALUE])
            SELECT @v, LEFT([key], 30), LEFT([value], 4000) FROM OPENJSON(@r) WHERE [key] NOT IN ('ID', 'CAPT', 'REF') AND [value] IS NOT NULL;
        FETCH NEXT FROM cur INTO @r;
    END
    CLOSE cur; DEALLOCATE cur;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormCrsTable] @docId uniqueidentifier, @isClearTable bit, @isAddData bit, @inn varchar(12), @year char(4),
    @beg int, @end int, @CountJL int OUTPUT, @CountFL int OUTPUT, @CountKL int OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- CRS accounts from the interface tables (records beg..end): one sheet per legal-person (JL) and private-person (FL) account after
    -- the document's last sheet; KL counts their control persons. Without isAddData the document's sheets are replaced; isClearTable
    -- empties the interface tables afterwards.
    IF @isAddData = 0 EXEC [dbo].[ClearCrsTable] @docId, 0, 0;
    DECLARE @num int = ISNULL((SELECT MAX([NUM_SHEET]) FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @docId), 0),
        @ref varchar(60) = 'RU' + ISNULL(@year, '') + '-' + ISNULL(@inn, '') + '-', @rows nvarchar(max);
    SET @rows = (SELECT l.*, ISNULL(l.[NAME_ORG_LAT], l.[INN]) [CAPT], @ref [REF] FROM [dbo].[B2N_ICRS_LEGAL_PERSON] l WHERE l.[ID] BETWEEN @beg AND @end ORDER BY l.[ID] FOR JSON PATH);
    SET @CountJL = ISNULL((SELECT COUNT(*) FROM OPENJSON(@rows)), 0);
    EXEC [dbo].[B2N_CrsImportRows] @docId, @rows, @num OUTPUT;
    SET @rows = (SELECT p.*, ISNULL(p.[NAME_PERSON_CYR], p.[NAME_PERSON_LAT]) [CAPT], @ref [REF] FROM [dbo].[B2N_ICRS_PRIVATE_PERSON] p WHERE p.[ID] BETWEEN @beg AND @end ORDER BY p.[ID] FOR JSON PATH);
    SET @CountFL = ISNULL((SELECT COUNT(*) FROM OPENJSON(@rows)), 0);
    EXEC [dbo].[B2N_CrsImportRows] @docId, @rows, @num OUTPUT;
    SELECT @CountKL = COUNT(*) FROM [dbo].[B2N_ICRS_CONTROL_PERSON] WHERE [LEGAL_PERSON_ID] BETWEEN @beg AND @end OR [PRIVATE_PERSON_ID] BETWEEN @beg AND @end;
    IF @isClearTable = 1 EXEC [dbo].[ClearCrsTable] @docId, 1, 0;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable] @docId uniqueidentifier, @isClearTable bit, @isAddData bit, @CountSub int OUTPUT,
    @CountOwn int OUTPUT, @CountGr int OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- FATCA subjects from the interface tables: one sheet per subject, its fields as cells; counts subjects, owners and account groups.
    IF @isAddData = 0 EXEC [dbo].[ClearCrsTable] @docId, 0, 0;
    DECLARE @num int = ISNULL((SELECT MAX([NUM_SHEET]) FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @docId), 0), @rows nvarchar(max);
    SET @rows = (SELECT f.*, f.[RECEIVER_NAME] [CAPT] FROM [dbo].[B2N_IFATCA_SUBJECT] f ORDER BY f.[ID] FOR JSON PATH);
    EXEC [dbo].[B2N_CrsImportRows] @docId, @rows, @num OUTPUT;
    SELECT @CountSub = COUNT(*) FROM [dbo].[B2N_IFATCA_SUBJECT];
    SELECT @CountOwn = COUNT(*) FROM [dbo].[B2N_IFATCA_OWNER];
    SELECT @CountGr = COUNT(*) FROM [dbo].[B2N_IFATCA_GROUP_TYPE_ACCOUNT];
    IF @isClearTable = 1 EXEC [dbo].[ClearCrsTable] @docId, 1, 0;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormCrsTable_LegalPerson] @docId uniqueidentifier, @beg int, @end int AS
BEGIN
    SET NOCOUNT ON;
    -- The legal-person accounts beg..end as sheets after the document's last one.
    DECLARE @num int = ISNULL((SELECT MAX([NUM_SHEET]) FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @docId), 0),
        @rows nvarchar(max) = (SELECT l.*, ISNULL(l.[NAME_ORG_LAT], l.[INN]) [CAPT] FROM [dbo].[B2N_ICRS_LEGAL_PERSON] l WHERE l.[ID] BETWEEN @beg AND @end ORDER BY l.[ID] FOR JSON PATH);
    EXEC [dbo].[B2N_CrsImportRows] @docId, @rows, @num OUTPUT;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormCrsTable_PrivatePerson] @docId uniqueidentifier, @beg int, @end int AS
BEGIN
    SET NOCOUNT ON;
    -- The private-person accounts beg..end as sheets after the document's last one.
    DECLARE @num int = ISNULL((SELECT MAX([NUM_SHEET]) FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @docId), 0),
        @rows nvarchar(max) = (SELECT p.*, ISNULL(p.[NAME_PERSON_CYR], p.[NAME_PERSON_LAT]) [CAPT] FROM [dbo].[B2N_ICRS_PRIVATE_PERSON] p WHERE p.[ID] BETWEEN @beg AND @end ORDER BY p.[ID] FOR JSON PATH);
    EXEC [dbo].[B2N_CrsImportRows] @docId, @rows, @num OUTPUT;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable_Subject] @docId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- Every FATCA subject as a sheet after the document's last one.
    DECLARE @num int = ISNULL((SELECT MAX([NUM_SHEET]) FROM [dbo].[B2N_CRS_SHEET] WHERE [DOC_ID] = @docId), 0),
        @rows nvarchar(max) = (SELECT f.*, f.[RECEIVER_NAME] [CAPT] FROM [dbo].[B2N_IFATCA_SUBJECT] f ORDER BY f.[ID] FOR JSON PATH);
    EXEC [dbo].[B2N_CrsImportRows] @docId, @rows, @num OUTPUT;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[B2N_CrsRowsAsCells] @docId uniqueidentifier, @SheetNum int, @rows nvarchar(max) AS
BEGIN
    SET NOCOUNT ON;
    -- The records of a JSON array as table rows of the document's sheet SheetNum: field F of the n-th record is cell "F:n".
    DECLARE @id int;
    EXEC [dbo].[B2N_CrsSheetOf] @docId, @SheetNum, @id OUTPUT;
    MERGE [dbo].[B2N_CRS_SHEET_CELL] t USING (SELECT LEFT(f.[key], 30) + ':' + CAST(r.[key] + 1 AS varchar(10)) k, LEFT(f.[value], 4000) v
        FROM OPENJSON(@rows) r CROSS APPLY OPENJSON(r.[value]) f WHERE f.[key] NOT IN ('ID', 'SUBJECT_ID') AND f.[value] IS NOT NULL) x
        ON t.[CRS_SHEET_ID] = @id AND t.[CELL_KEY] = x.k
        WHEN MATCHED THEN UPDATE SET [CELL_VALUE] = x.v WHEN NOT MATCHED THEN INSERT ([CRS_SHEET_ID], [CELL_KEY], [CELL_VALUE]) VALUES (@id, x.k, x.v);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable_Owner] @subjectId int, @docId uniqueidentifier, @SheetNum int AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @rows nvarchar(max) = (SELECT * FROM [dbo].[B2N_IFATCA_OWNER] WHERE [SUBJECT_ID] = @subjectId ORDER BY [ID] FOR JSON PATH);
    EXEC [dbo].[B2N_CrsRowsAsCells] @docId, @SheetNum, @rows;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable_Tin] @subjectId int, @docId uniqueidentifier, @SheetNum int AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @rows nvarchar(max) = (SELECT * FROM [dbo].[B2N_IFATCA_TIN] WHERE [SUBJECT_ID] = @subjectId ORDER BY [ID] FOR JSON PATH);
    EXEC [dbo].[B2N_CrsRowsAsCells] @docId, @SheetNum, @rows;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportFormFatcaTable_Country] @subjectId int, @docId uniqueidentifier, @SheetNum int AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @rows nvarchar(max) = (SELECT * FROM [dbo].[B2N_IFATCA_COUNTRY] WHERE [SUBJECT_ID] = @subjectId ORDER BY [ID] FOR JSON PATH);
    EXEC [dbo].[B2N_CrsRowsAsCells] @docId, @SheetNum, @rows;
    RETURN 0;
END
GO
