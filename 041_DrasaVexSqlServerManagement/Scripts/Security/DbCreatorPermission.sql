-- With -DBCREATOR the application's login may create databases (the big-data work mode 2 keeps its data in them).
DECLARE @grant nvarchar(max) = N'ALTER SERVER ROLE [dbcreator] ADD MEMBER ' + QUOTENAME(@UserName) + N';';
EXEC (@grant);
