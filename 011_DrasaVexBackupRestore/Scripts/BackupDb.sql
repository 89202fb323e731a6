BACKUP DATABASE [@@@DbName@@@] TO DISK = N'@@@BakFolder@@@@@@DbName@@@_@@@BakFileNameSuffix@@@'
WITH INIT, NAME = N'@@@DbName@@@';
GO
