-- The database; with -DBPATH its data and log files go to that folder (the path arrives as a quoted literal or null).
DECLARE @path nvarchar(4000) = @@@db_path@@@;
IF @path IS NULL
    CREATE DATABASE [@@@db_name@@@];
ELSE
BEGIN
    SET @path = REPLACE(@path, N'''', N'''''');
    DECLARE @sql nvarchar(max) = N'CREATE DATABASE [@@@db_name@@@] ON PRIMARY (NAME = N''@@@db_name@@@'', FILENAME = N''' + @path + N'@@@db_name@@@.mdf'')'
        + N' LOG ON (NAME = N''@@@db_name@@@_log'', FILENAME = N''' + @path + N'@@@db_name@@@_log.ldf'')';
    EXEC (@sql);
END
GO
