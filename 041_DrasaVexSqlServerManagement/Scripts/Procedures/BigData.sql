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
