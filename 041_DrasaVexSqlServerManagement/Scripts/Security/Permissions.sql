-- The application user (@UserName, declared before this text) reads and writes every table, runs the procedures and functions
-- and takes numbers from the sequences.
DECLARE @grant nvarchar(max) = N'ALTER ROLE [db_datareader] ADD MEMBER ' + QUOTENAME(@UserName) + N';'
    + N' ALTER ROLE [db_datawriter] ADD MEMBER ' + QUOTENAME(@UserName) + N';'
    + N' GRANT EXECUTE, SELECT, UPDATE ON SCHEMA::[dbo] TO ' + QUOTENAME(@UserName) + N';';
EXEC (@grant);
