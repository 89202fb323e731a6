USE [@@@dbName@@@];
GO
IF EXISTS (SELECT 1 FROM sys.database_principals WHERE name = N'@@@userName@@@')
    ALTER USER [@@@userName@@@] WITH LOGIN = [@@@userName@@@];
ELSE
    CREATE USER [@@@userName@@@] FOR LOGIN [@@@userName@@@];
GO
