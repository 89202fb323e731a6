-- PFR report parts (PfrDocQueries): volumes, sub-documents and their cells; one database holds them all, so the DbName arguments are not used.
CREATE OR ALTER PROCEDURE [dbo].[Pfr_FindPfrVolume] @DOC_ID uniqueidentifier, @VOLUME_CODE varchar(30), @CREATE_IF_NOT_EXISTS bit,
    @R_DBNAME varchar(50) OUTPUT, @R_VOLUME_ID int OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    SET @R_VOLUME_ID = null;
    select @R_DBNAME = isnull([DB_NO], '') from [dbo].[B2N_DOCUMENT] where [ID] = @DOC_ID;
    select top 1 @R_VOLUME_ID = [ID] from [dbo].[B2N_PFR_VOLUME] where [DOC_ID] = @DOC_ID and [CODE] = @VOLUME_CODE;
    IF @R_VOLUME_ID IS NULL AND @CREATE_IF_NOT_EXISTS = 1
    BEGIN
        SET @R_VOLUME_ID = NEXT VALUE FOR [dbo].[B2N_SEQ_PFR_VOLUME];
        insert into [dbo].[B2N_PFR_VOLUME] ([ID], [DOC_ID], [CODE]) values (@R_VOLUME_ID, @DOC_ID, @VOLUME_CODE);
    END
    SET @R_DBNAME = isnull(@R_DBNAME, '');
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[Pfr_InsertSubDoc] @DbName varchar(20), @VolumeId int, @PfrPersonId uniqueidentifier, @SubDocType smallint,
    @Surname varchar(50), @Name varchar(50), @Patronymic varchar(50), @RepYear smallint, @RepMonth tinyint, @CorrType tinyint, @Num int,
    @ExData1 varchar(50), @ExData2 varchar(50), @ExData3 varchar(50), @Snils varchar(50), @Inn varchar(50), @BirthDate date, @PaspType int,
    @PaspSeries varchar(70), @PaspNumber varchar(50), @Cells [dbo].[PfrCellType] READONLY, @R_SubDocId bigint OUTPUT AS
BEGIN
    SET NOCOUNT ON;
    SET @R_SubDocId = NEXT VALUE FOR [dbo].[B2N_SEQ_PFR_SUBDOC];
    insert into [dbo].[B2N_PFR_SUBDOC] ([ID], volumeid, pfrpersonid, subdoctype, [SURNAME], [NAME], [PATRONYMIC], [REPYEAR], [REPMONTH], [CORRTYPE], [NUM],
        [DATA1], [DATA2], [DATA3], [SNILS], [INN], [BIRTHDATE], pasptype, paspseries, paspnumber)
    values (@R_SubDocId, @VolumeId, @PfrPersonId, @SubDocType, @Surname, @Name, @Patronymic, @RepYear, @RepMonth, @CorrType, @Num,
        @ExData1, @ExData2, @ExData3, @Snils, @Inn, @BirthDate, @PaspType, @PaspSeries, @PaspNumber);
    insert into [dbo].[B2N_PFR_CELL] ([SUBDOC_ID], [key], [TABLE_NUM], [LINE_NUM], [MINI_NUM], [MICRO_NUM], [NANO_NUM], [value])
        select @R_SubDocId, c.[Key], c.[Table_Num], c.[Line_Num], c.[Mini_Num], c.[Micro_Num], c.[Nano_Num], max(c.[Value]) from @Cells c
        where isnull(c.[Value], '') <> '' group by c.[Key], c.[Table_Num], c.[Line_Num], c.[Mini_Num], c.[Micro_Num], c.[Nano_Num];
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[Pfr_UpdateSubDoc] @DbName varchar(20), @SubDocId bigint, @Surname varchar(50), @Name varchar(50),
    @Patronymic varchar(50), @RepYear smallint, @RepMonth tinyint, @CorrType tinyint, @Num int, @ExData1 varchar(50), @ExData2 varchar(50),
    @ExData3 varchar(50), @Snils varchar(50), @Inn varchar(50), @BirthDate date, @PaspType int, @PaspSeries varchar(70), @PaspNumber varchar(50),
    @Cells [dbo].[PfrCellType] READONLY AS
BEGIN
    SET NOCOUNT ON;
    -- The header fields, then the cells: the set given replaces the stored one (a cell with an empty value is removed).
    update [dbo].[B2N_PFR_SUBDOC] set [SURNAME] = @Surname, [NAME] = @Name, [PATRONYMIC] = @Patronymic, [REPYEAR] = @RepYear, [REPMONTH] = @RepMonth,
        [CORRTYPE] = @CorrType, [NUM] = @Num, [DATA1] = @ExData1, [DATA2] = @ExData2, [DATA3] = @ExData3, [SNILS] = @Snils, [INN] = @Inn,
        [BIRTHDATE] = @BirthDate, pasptype = @PaspType, paspseries = @PaspSeries, paspnumber = @PaspNumber
    where [ID] = @SubDocId;
    delete from [dbo].[B2N_PFR_CELL] where [SUBDOC_ID] = @SubDocId;
    insert into [dbo].[B2N_PFR_CELL] ([SUBDOC_ID], [key], [TABLE_NUM], [LINE_NUM], [MINI_NUM], [MICRO_NUM], [NANO_NUM], [value])
        select @SubDocId, c.[Key], c.[Table_Num], c.[Line_Num], c.[Mini_Num], c.[Micro_Num], c.[Nano_Num], max(c.[Value]) from @Cells c
        where isnull(c.[Value], '') <> '' group by c.[Key], c.[Table_Num], c.[Line_Num], c.[Mini_Num], c.[Micro_Num], c.[Nano_Num];
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[Pfr_DeleteSubDoc] @DbName varchar(20), @SubDocId bigint AS
BEGIN
    SET NOCOUNT ON;
    delete from [dbo].[B2N_PFR_CELL] where [SUBDOC_ID] = @SubDocId;
    delete from [dbo].[B2N_PFR_ERROR] where [SUBDOC_ID] = @SubDocId;
    delete from [dbo].[B2N_PFR_SUBDOC] where [ID] = @SubDocId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[Pfr_DeletePfrPartOfDocument] @DocId uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    delete from [dbo].[B2N_PFR_CELL] where [SUBDOC_ID] in (select s.[ID] from [dbo].[B2N_PFR_SUBDOC] s join [dbo].[B2N_PFR_VOLUME] v on v.[ID] = s.volumeid where v.docid = @DocId);
    delete from [dbo].[B2N_PFR_ERROR] where [SUBDOC_ID] in (select s.[ID] from [dbo].[B2N_PFR_SUBDOC] s join [dbo].[B2N_PFR_VOLUME] v on v.[ID] = s.volumeid where v.docid = @DocId);
    delete from [dbo].[B2N_PFR_SUBDOC] where volumeid in (select [ID] from [dbo].[B2N_PFR_VOLUME] where docid = @DocId);
    delete from [dbo].[B2N_PFR_VOLUME] where docid = @DocId;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[Pfr_DeletePfrPartOfTaxpayer] @TaxpayerID uniqueidentifier AS
BEGIN
    SET NOCOUNT ON;
    -- The PFR parts of all the tax payer's documents, then its insured persons.
    DECLARE @d uniqueidentifier;
    DECLARE c CURSOR LOCAL FAST_FORWARD FOR select [ID] from [dbo].[B2N_DOCUMENT] where [TAX_PAYER_ID] = @TaxpayerID;
    OPEN c;
    FETCH NEXT FROM c INTO @d;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC [dbo].[Pfr_DeletePfrPartOfDocument] @d;
        FETCH NEXT FROM c INTO @d;
    END
    CLOSE c; DEALLOCATE c;
    delete from [dbo].[B2N_PFR_PERSONS] where employertpid = @TaxpayerID;
    RETURN 0;
END
GO
CREATE OR ALTER PROCEDURE [dbo].[Pfr_SetEndFormOptions] @EndFormId int, @PerSheafLimit int AS
BEGIN
    SET NOCOUNT ON;
    update [dbo].[B2N_PFR_END_FORM_OPTIONS] set [PER_SHEAF_LIMIT] = @PerSheafLimit where [END_FORM_ID] = @EndFormId;
    IF @@ROWCOUNT = 0 insert into [dbo].[B2N_PFR_END_FORM_OPTIONS] ([END_FORM_ID], [PER_SHEAF_LIMIT]) values (@EndFormId, @PerSheafLimit);
    RETURN 0;
END
GO
