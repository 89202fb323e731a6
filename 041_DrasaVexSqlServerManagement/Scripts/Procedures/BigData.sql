-- Big-data helpers: the table set of a document (as BigDataControlClass names it), calculated lists, sheets with their cells.
CREATE OR ALTER FUNCTION [dbo].[B2N_BD_TABLE] (@kind varchar(20), @DbName varchar(50), @TbNo varchar(50)) RETURNS nvarchar(300) AS
BEGIN
    -- The document's own set when a table number is given, the set of database DbName when only that is given, else the shared table.
    DECLARE @t nvarchar(100) = N'B2N_BIG_DATA_' + UPPER(@kind), @no varchar(50) = REPLACE(LTRIM(RTRIM(ISNULL(@TbNo, ''))), '-', '');
    IF @no <> '' RETURN QUOTENAME(@t + N'_' + @no);
    IF ISNULL(@DbName, '') <> '' RETURN QUOTENAME(@DbName) + N'.dbo.' + QUOTENAME(@t);
    RETURN QUOTENAME(@t);
END
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_GetTableNames] @DbName varchar(50), @TbNo varchar(50), @TableCell varchar(50) OUTPUT,
    @TableRow varchar(50) OUTPUT, @TablePart varchar(50) OUTPUT, @TableCalc varchar(50) OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    SET @TableCell = [dbo].[B2N_BD_TABLE]('cell', @DbName, @TbNo);
    SET @TableRow = [dbo].[B2N_BD_TABLE]('row', @DbName, @TbNo);
    SET @TablePart = [dbo].[B2N_BD_TABLE]('part', @DbName, @TbNo);
    SET @TableCalc = [dbo].[B2N_BD_TABLE]('calculate', @DbName, @TbNo);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_DeleteList] @DbName varchar(50), @TbNo varchar(50), @ListName varchar(50) AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @sql nvarchar(max) = N'DELETE FROM ' + [dbo].[B2N_BD_TABLE]('calculate', @DbName, @TbNo) + N' WHERE [LIST_NAME] = @name';
    EXEC sp_executesql @sql, N'@name varchar(50)', @name = @ListName;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[InsertSheets] @docId uniqueidentifier, @dynamics [dbo].[DynamicType] READONLY, @cells [dbo].[CellType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- Dynamic sheets and rows, then the cell values, in one call.
    EXEC [dbo].[InsertDynamic] @docId, @dynamics;
    EXEC [dbo].[InsertCells] @docId, @cells;
    RETURN 0;
END
GO
CREATE OR ALTER FUNCTION [dbo].[BDCalc_IsEmpty] (@v varchar(max)) RETURNS bit AS
BEGIN
    -- 1 for a null or blank list value (the calculations test list values with it).
    RETURN CASE WHEN LTRIM(RTRIM(ISNULL(@v, ''))) = '' THEN 1 ELSE 0 END;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_ToDate] @val varchar(4000), @defVal date, @rez date OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- dd.mm.yyyy (or any date SQL Server reads), else the default.
    SET @rez = ISNULL(TRY_CONVERT(date, @val, 104), ISNULL(TRY_CONVERT(date, @val), @defVal));
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_ToDecimal] @val varchar(4000), @defVal decimal(18,4), @rez decimal(18,4) OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    -- A decimal comma is read as a point; blanks inside are dropped; else the default.
    SET @rez = ISNULL(TRY_CONVERT(decimal(18,4), REPLACE(REPLACE(@val, ' ', ''), ',', '.')), @defVal);
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_SetValue] @rowId int, @colNo smallint, @cellValue varchar(500), @TableCell varchar(100) AS
BEGIN
    SET NOCOUNT ON;
    -- Sets a cell of a big-data row in the cell table named (as BDCalc_GetTableNames gives it): updated, or added when missing.
    DECLARE @sql nvarchar(max) = N'UPDATE ' + @TableCell + N' SET [CELL_VALUE] = @v WHERE [ROW_ID] = @r AND [COL_NUM] = @c;
        IF @@ROWCOUNT = 0 INSERT INTO ' + @TableCell + N' ([ROW_ID], [COL_NUM], [CELL_VALUE]) VALUES (@r, @c, @v);';
    EXEC sp_executesql @sql, N'@r int, @c smallint, @v varchar(500)', @r = @rowId, @c = @colNo, @v = @cellValue;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_CreateAllData] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50) AS
BEGIN
    SET NOCOUNT ON;
    -- Builds list ALL_<partId> in the calculation table: one entry per row of the part, LIST_VALUEn = the row's cell in column n (1..31).
    DECLARE @calc nvarchar(300) = [dbo].[B2N_BD_TABLE]('calculate', @DbName, @TbNo), @cols nvarchar(max) = N'', @vals nvarchar(max) = N'', @n int = 1;
    WHILE @n <= 31
    BEGIN
        SET @cols = @cols + CASE WHEN @n > 1 THEN N', ' ELSE N'' END + N'[LIST_VALUE' + CAST(@n AS nvarchar(2)) + N']';
        SET @vals = @vals + CASE WHEN @n > 1 THEN N', ' ELSE N'' END + N'MAX(CASE WHEN c.[COL_NUM] = ' + CAST(@n AS nvarchar(2)) + N' THEN c.[CELL_VALUE] END)';
        SET @n = @n + 1;
    END
    DECLARE @sql nvarchar(max) = N'DELETE FROM ' + @calc + N' WHERE [LIST_NAME] = @list;
        INSERT INTO ' + @calc + N' ([LIST_NAME], ' + @cols + N') SELECT @list, ' + @vals + N' FROM '
        + [dbo].[B2N_BD_TABLE]('row', @DbName, @TbNo) + N' r LEFT JOIN ' + [dbo].[B2N_BD_TABLE]('cell', @DbName, @TbNo)
        + N' c ON c.[ROW_ID] = r.[ID] WHERE r.[PART_ID] = @part GROUP BY r.[ID] ORDER BY r.[ID];';
    DECLARE @list varchar(100) = 'ALL_' + CAST(@partId AS varchar(20));
    EXEC sp_executesql @sql, N'@list varchar(100), @part int', @list = @list, @part = @partId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[B2N_BD_ReplaceValues] @partId int, @DbName varchar(50), @TbNo varchar(50), @Params [dbo].[TwoStringListType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- In the part's cells every value equal to a pair's key becomes the pair's value (e.g. a deadline moved to the next working day).
    DECLARE @sql nvarchar(max) = N'UPDATE c SET [CELL_VALUE] = p.[Value_V] FROM ' + [dbo].[B2N_BD_TABLE]('cell', @DbName, @TbNo) + N' c JOIN '
        + [dbo].[B2N_BD_TABLE]('row', @DbName, @TbNo) + N' r ON r.[ID] = c.[ROW_ID] JOIN @p p ON p.[Value_K] = c.[CELL_VALUE] WHERE r.[PART_ID] = @part;';
    EXEC sp_executesql @sql, N'@part int, @p [dbo].[TwoStringListType] READONLY', @part = @partId, @p = @Params;
    RETURN 0;
END
GO
-- The list steps that write back into a part apply the substitution pairs; those called without pairs have no rule to apply.
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_02_1] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50),
    @Params [dbo].[TwoStringListType] READONLY AS EXEC [dbo].[B2N_BD_ReplaceValues] @partId, @DbName, @TbNo, @Params;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_02_1_1078] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50),
    @Params [dbo].[TwoStringListType] READONLY AS EXEC [dbo].[B2N_BD_ReplaceValues] @partId, @DbName, @TbNo, @Params;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_02_1_990] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50),
    @Params [dbo].[TwoStringListType] READONLY AS EXEC [dbo].[B2N_BD_ReplaceValues] @partId, @DbName, @TbNo, @Params;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_02_2] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50),
    @Params [dbo].[TwoStringListType] READONLY AS EXEC [dbo].[B2N_BD_ReplaceValues] @partId, @DbName, @TbNo, @Params;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_02_3] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50),
    @Params [dbo].[TwoStringListType] READONLY AS EXEC [dbo].[B2N_BD_ReplaceValues] @partId, @DbName, @TbNo, @Params;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_03_1] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50),
    @Params [dbo].[TwoStringListType] READONLY AS EXEC [dbo].[B2N_BD_ReplaceValues] @partId, @DbName, @TbNo, @Params;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_11_1_1078] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50) AS RETURN 0;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_11_1_990] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50) AS RETURN 0;
GO
CREATE OR ALTER PROCEDURE [dbo].[BDCalc_UpdateListData_14_1_1078] @docId uniqueidentifier, @partId int, @DbName varchar(50), @TbNo varchar(50) AS RETURN 0;
GO
CREATE OR ALTER PROCEDURE [dbo].[DublicateBigData] @DOC_ID uniqueidentifier, @DOC_ID_NEW uniqueidentifier, @DBNAME varchar(20), @DBNAME_NEW varchar(20),
    @TBNAME varchar(20), @TBNAME_NEW varchar(20), @COPYPREVDATA bit, @PARTS varchar(4000) AS
BEGIN
    SET NOCOUNT ON;
    -- Copies the document's parts (all, or the part ids listed comma-separated) into the new document's table set, rows and cells
    -- only with COPYPREVDATA; the new document is pointed at its table set. Old-to-new ids through MERGE ... OUTPUT.
    CREATE TABLE #pm (o int, n int); CREATE TABLE #rm (o int, n int); CREATE TABLE #cm (o bigint, n bigint);
    DECLARE @po nvarchar(300) = [dbo].[B2N_BD_TABLE]('part', @DBNAME, @TBNAME), @pn nvarchar(300) = [dbo].[B2N_BD_TABLE]('part', @DBNAME_NEW, @TBNAME_NEW),
        @ro nvarchar(300) = [dbo].[B2N_BD_TABLE]('row', @DBNAME, @TBNAME), @rn nvarchar(300) = [dbo].[B2N_BD_TABLE]('row', @DBNAME_NEW, @TBNAME_NEW),
        @co nvarchar(300) = [dbo].[B2N_BD_TABLE]('cell', @DBNAME, @TBNAME), @cn nvarchar(300) = [dbo].[B2N_BD_TABLE]('cell', @DBNAME_NEW, @TBNAME_NEW), @sql nvarchar(max);
    SET @sql = N'MERGE ' + @pn + N' t USING (SELECT * FROM ' + @po + N' WHERE [DOCUMENT_ID] = @d AND (@parts IS NULL OR [ID] IN
        (SELECT TRY_CAST([value] AS int) FROM STRING_SPLIT(@parts, '',''))) ) s ON 1 = 0
        WHEN NOT MATCHED THEN INSERT ([CODE], [DOCUMENT_ID]) VALUES (s.[CODE], @dn) OUTPUT s.[ID], inserted.[ID] INTO #pm;';
    SET @PARTS = NULLIF(@PARTS, '');
    EXEC sp_executesql @sql, N'@d uniqueidentifier, @dn uniqueidentifier, @parts varchar(4000)', @d = @DOC_ID, @dn = @DOC_ID_NEW, @parts = @PARTS;
    IF @COPYPREVDATA = 1
    BEGIN
        SET @sql = N'MERGE ' + @rn + N' t USING (SELECT r.[ID], m.n FROM ' + @ro + N' r JOIN #pm m ON m.o = r.[PART_ID]) s ON 1 = 0
            WHEN NOT MATCHED THEN INSERT ([PART_ID]) VALUES (s.n) OUTPUT s.[ID], inserted.[ID] INTO #rm;
            MERGE ' + @cn + N' t USING (SELECT c.*, m.n FROM ' + @co + N' c JOIN #rm m ON m.o = c.[ROW_ID]) s ON 1 = 0
            WHEN NOT MATCHED THEN INSERT ([ROW_ID], [COL_NUM], [CELL_VALUE], [ISEDITED]) VALUES (s.n, s.[COL_NUM], s.[CELL_VALUE], s.[ISEDITED])
            OUTPUT s.[ID], inserted.[ID] INTO #cm;
            UPDATE r SET [PARENT_CELL_ID] = cm.n FROM ' + @rn + N' r JOIN #rm rm ON rm.n = r.[ID] JOIN ' + @ro + N' o ON o.[ID] = rm.o
            JOIN #cm cm ON cm.o = o.[PARENT_CELL_ID];';
        EXEC sp_executesql @sql;
    END
    UPDATE [dbo].[B2N_DOCUMENT] SET [DB_NO] = NULLIF(@DBNAME_NEW, ''), [TABLE_NO] = NULLIF(@TBNAME_NEW, '') WHERE [ID] = @DOC_ID_NEW;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[DublicatePartBigData] @DOC_ID uniqueidentifier, @DBNAME varchar(50), @TBNAME varchar(50), @PARTIDOLD int, @PARTIDNEW int,
    @LISTNUM [dbo].[TwoStringListType] READONLY, @LISTUNIQUE varchar(4000) AS
BEGIN
    SET NOCOUNT ON;
    -- Copies rows of part PARTIDOLD into part PARTIDNEW: the LISTNUM pairs (source column, target column) say which column goes where;
    -- LISTUNIQUE ('v1','v2',...) keeps only the rows having one of these values in a cell.
    CREATE TABLE #rm (o int, n int);
    DECLARE @r nvarchar(300) = [dbo].[B2N_BD_TABLE]('row', @DBNAME, @TBNAME), @c nvarchar(300) = [dbo].[B2N_BD_TABLE]('cell', @DBNAME, @TBNAME),
        @vals varchar(4000) = NULLIF(REPLACE(ISNULL(@LISTUNIQUE, ''), '''', ''), '');
    DECLARE @sql nvarchar(max) = N'MERGE ' + @r + N' t USING (SELECT r.[ID] FROM ' + @r + N' r WHERE r.[PART_ID] = @old AND (@vals IS NULL OR EXISTS
        (SELECT 1 FROM ' + @c + N' x WHERE x.[ROW_ID] = r.[ID] AND x.[CELL_VALUE] IN (SELECT [value] FROM STRING_SPLIT(@vals, '','')))) ) s ON 1 = 0
        WHEN NOT MATCHED THEN INSERT ([PART_ID]) VALUES (@new) OUTPUT s.[ID], inserted.[ID] INTO #rm;
        INSERT INTO ' + @c + N' ([ROW_ID], [COL_NUM], [CELL_VALUE], [ISEDITED]) SELECT m.n, TRY_CAST(k.[Value_V] AS smallint), x.[CELL_VALUE], x.[ISEDITED]
        FROM ' + @c + N' x JOIN #rm m ON m.o = x.[ROW_ID] JOIN @cols k ON TRY_CAST(k.[Value_K] AS smallint) = x.[COL_NUM];';
    EXEC sp_executesql @sql, N'@old int, @new int, @vals varchar(4000), @cols [dbo].[TwoStringListType] READONLY',
        @old = @PARTIDOLD, @new = @PARTIDNEW, @vals = @vals, @cols = @LISTNUM;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportBigDataCells] @DBNAME varchar(20), @TBNAME varchar(20), @ONLYMARK bit, @LIST [dbo].[SaveBDCellsType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- Sets big-data cells (value and manual-edit flag; only the flag with ONLYMARK); missing cells are added.
    DECLARE @t nvarchar(300) = [dbo].[B2N_BD_TABLE]('cell', @DBNAME, @TBNAME);
    DECLARE @sql nvarchar(max) = N'UPDATE c SET [ISEDITED] = l.[ISEDITED]' + CASE WHEN @ONLYMARK = 1 THEN N'' ELSE N', [CELL_VALUE] = l.[CELL_VALUE]' END
        + N' FROM ' + @t + N' c JOIN @l l ON l.[ROW_ID] = c.[ROW_ID] AND l.[COL_NUM] = c.[COL_NUM];
        INSERT INTO ' + @t + N' ([ROW_ID], [COL_NUM], [CELL_VALUE], [ISEDITED]) SELECT l.[ROW_ID], l.[COL_NUM], '
        + CASE WHEN @ONLYMARK = 1 THEN N'NULL' ELSE N'l.[CELL_VALUE]' END + N', l.[ISEDITED] FROM @l l
        WHERE NOT EXISTS (SELECT 1 FROM ' + @t + N' c WHERE c.[ROW_ID] = l.[ROW_ID] AND c.[COL_NUM] = l.[COL_NUM]);';
    EXEC sp_executesql @sql, N'@l [dbo].[SaveBDCellsType] READONLY', @l = @LIST;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportBigData] @DBNAME varchar(20), @TBNAME varchar(20), @PARTID smallint, @LIST [dbo].[SaveBDCellsType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- Adds the listed rows (ROW_ID numbers the rows of the list) with their cells to part PARTID.
    CREATE TABLE #rm (o int, n int);
    DECLARE @r nvarchar(300) = [dbo].[B2N_BD_TABLE]('row', @DBNAME, @TBNAME), @c nvarchar(300) = [dbo].[B2N_BD_TABLE]('cell', @DBNAME, @TBNAME);
    DECLARE @sql nvarchar(max) = N'MERGE ' + @r + N' t USING (SELECT DISTINCT [ROW_ID] FROM @l) s ON 1 = 0
        WHEN NOT MATCHED THEN INSERT ([PART_ID]) VALUES (@part) OUTPUT s.[ROW_ID], inserted.[ID] INTO #rm;
        INSERT INTO ' + @c + N' ([ROW_ID], [COL_NUM], [CELL_VALUE], [ISEDITED]) SELECT m.n, l.[COL_NUM], l.[CELL_VALUE], ISNULL(l.[ISEDITED], 0)
        FROM @l l JOIN #rm m ON m.o = l.[ROW_ID];';
    EXEC sp_executesql @sql, N'@part int, @l [dbo].[SaveBDCellsType] READONLY', @part = @PARTID, @l = @LIST;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[ImportBigDataFromBook] @DOC_ID_FROM uniqueidentifier, @DOC_ID_TO uniqueidentifier, @PART_ID int, @DBNAME varchar(20),
    @TBNAME varchar(20), @LISTCELL [dbo].[TwoStringListType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- The rows of a book/journal document go into part PART_ID of the target document (or its first part); LISTCELL pairs map
    -- source columns to target columns.
    DECLARE @fdb varchar(20), @ftb varchar(20), @part int, @sql nvarchar(max);
    SELECT @fdb = [DB_NO], @ftb = [TABLE_NO] FROM [dbo].[B2N_DOCUMENT] WHERE [ID] = @DOC_ID_FROM;
    SET @sql = N'SELECT TOP 1 @p = [ID] FROM ' + [dbo].[B2N_BD_TABLE]('part', @DBNAME, @TBNAME) + N' WHERE [DOCUMENT_ID] = @d
        ORDER BY CASE WHEN [ID] = @want THEN 0 ELSE 1 END, [ID];';
    EXEC sp_executesql @sql, N'@d uniqueidentifier, @want int, @p int OUTPUT', @d = @DOC_ID_TO, @want = @PART_ID, @p = @part OUTPUT;
    IF @part IS NULL RETURN 0;
    CREATE TABLE #rm (o int, n int);
    SET @sql = N'MERGE ' + [dbo].[B2N_BD_TABLE]('row', @DBNAME, @TBNAME) + N' t USING (SELECT r.[ID] FROM ' + [dbo].[B2N_BD_TABLE]('row', @fdb, @ftb)
        + N' r JOIN ' + [dbo].[B2N_BD_TABLE]('part', @fdb, @ftb) + N' p ON p.[ID] = r.[PART_ID] WHERE p.[DOCUMENT_ID] = @d) s ON 1 = 0
        WHEN NOT MATCHED THEN INSERT ([PART_ID]) VALUES (@part) OUTPUT s.[ID], inserted.[ID] INTO #rm;
        INSERT INTO ' + [dbo].[B2N_BD_TABLE]('cell', @DBNAME, @TBNAME) + N' ([ROW_ID], [COL_NUM], [CELL_VALUE], [ISEDITED])
        SELECT m.n, TRY_CAST(k.[Value_V] AS smallint), x.[CELL_VALUE], 0 FROM ' + [dbo].[B2N_BD_TABLE]('cell', @fdb, @ftb) + N' x
        JOIN #rm m ON m.o = x.[ROW_ID] JOIN @cols k ON TRY_CAST(k.[Value_K] AS smallint) = x.[COL_NUM];';
    EXEC sp_executesql @sql, N'@d uniqueidentifier, @part int, @cols [dbo].[TwoStringListType] READONLY', @d = @DOC_ID_FROM, @part = @part, @cols = @LISTCELL;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[UpdateBigDataBase] @DBNAME varchar(20), @SQLtext varchar(4000) AS
BEGIN
    SET NOCOUNT ON;
    -- Runs the given statement in the big-data database DBNAME (in this one when none is named).
    DECLARE @sql nvarchar(max) = CASE WHEN ISNULL(@DBNAME, '') = '' THEN N'' ELSE N'USE ' + QUOTENAME(@DBNAME) + N'; ' END + CAST(@SQLtext AS nvarchar(4000));
    EXEC sp_executesql @sql;
    RETURN 0;
END
GO
