-- Restores the backup as [@@@DbName@@@]; with a folder given, its files are moved there (file list as SQL Server 2016 and later give it).
DECLARE @backup nvarchar(4000) = @@@BackupPath@@@, @path nvarchar(4000) = @@@DbPath@@@, @move nvarchar(max) = N'', @sql nvarchar(max);
IF LEN(@path) > 0
BEGIN
    IF RIGHT(@path, 1) <> N'\' SET @path = @path + N'\';
    DECLARE @files TABLE (LogicalName nvarchar(128), PhysicalName nvarchar(260), [Type] char(1), FileGroupName nvarchar(128),
        Size numeric(20,0), MaxSize numeric(20,0), FileId bigint, CreateLSN numeric(25,0), DropLSN numeric(25,0), UniqueId uniqueidentifier,
        ReadOnlyLSN numeric(25,0), ReadWriteLSN numeric(25,0), BackupSizeInBytes bigint, SourceBlockSize int, FileGroupId int,
        LogGroupGUID uniqueidentifier, DifferentialBaseLSN numeric(25,0), DifferentialBaseGUID uniqueidentifier, IsReadOnly bit, IsPresent bit,
        TDEThumbprint varbinary(32), SnapshotUrl nvarchar(360));
    SET @sql = N'RESTORE FILELISTONLY FROM DISK = N''' + REPLACE(@backup, N'''', N'''''') + N'''';
    INSERT INTO @files EXEC (@sql);
    SELECT @move = @move + N', MOVE N''' + REPLACE(LogicalName, N'''', N'''''') + N''' TO N'''
        + REPLACE(@path + N'@@@DbName@@@' + CASE WHEN [Type] = 'L' THEN N'_log.ldf' ELSE N'.mdf' END, N'''', N'''''') + N''''
    FROM @files;
END
SET @sql = N'RESTORE DATABASE [@@@DbName@@@] FROM DISK = N''' + REPLACE(@backup, N'''', N'''''') + N''' WITH REPLACE, RECOVERY' + @move;
EXEC (@sql);
GO
