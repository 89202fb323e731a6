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
