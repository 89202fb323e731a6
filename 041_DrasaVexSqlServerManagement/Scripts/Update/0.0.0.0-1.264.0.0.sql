-- A database made before the programs had a version (0.0.0.0): the version 1.264.0.0 becomes its actual one (UpdateDb runs the chain
-- of Update scripts from the database's version to the tool's; the reference rows follow in RefsUpdate).
UPDATE [dbo].[B2N_VERSION] SET [ACTUAL] = 0 WHERE [ACTUAL] = 1;
INSERT INTO [dbo].[B2N_VERSION] ([VERSION_NUMBER], [ACTUAL]) VALUES ('1.264.0.0', 1);
GO
