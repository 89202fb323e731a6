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
