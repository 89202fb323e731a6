-- Table types of the structured parameters (columns in the order ToDataTable gives the domain's items).
CREATE TYPE [dbo].[CellType] AS TABLE ([Key] varchar(28) NOT NULL, [Value] varchar(4000) NULL, [IsEdited] smallint NULL);
CREATE TYPE [dbo].[DynamicType] AS TABLE ([Type] int NOT NULL, [SheetKey] varchar(12) NULL, [SheetNum] int NULL, [SheetOrderNum] int NULL,
    [RowKey] varchar(12) NULL, [RowNum] int NULL, [RowOrderNum] int NULL, [Name] varchar(100) NULL);
CREATE TYPE [dbo].[DynamicLogType] AS TABLE ([Type] int NOT NULL, [Oper] int NOT NULL, [SheetKey] varchar(12) NULL, [SheetNum] int NULL,
    [RowKey] varchar(12) NULL, [RowNum] int NULL, [OrderNum] int NULL);
GO
CREATE TYPE [dbo].[PfrCellType] AS TABLE ([Key] int NOT NULL, [Table_Num] int NOT NULL, [Line_Num] int NOT NULL, [Mini_Num] int NOT NULL,
    [Micro_Num] int NOT NULL, [Nano_Num] int NOT NULL, [Value] varchar(1000) NULL);
GO
CREATE TYPE [dbo].[OneStringType] AS TABLE ([Value_S] varchar(300) NULL);
GO
CREATE TYPE [dbo].[StringListType] AS TABLE ([Value_S] varchar(300) NULL);
CREATE TYPE [dbo].[TwoStringListType] AS TABLE ([Value_K] varchar(4000) NULL, [Value_V] varchar(max) NULL);
CREATE TYPE [dbo].[SaveBDCellsType] AS TABLE ([ROW_ID] int NOT NULL, [COL_NUM] smallint NOT NULL, [CELL_VALUE] varchar(max) NULL, [ISEDITED] bit NULL);
GO
