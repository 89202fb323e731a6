-- The database version: UpdateDb compares it with this tool's assembly version.
INSERT INTO [dbo].[B2N_VERSION] ([VERSION_NUMBER], [ACTUAL]) VALUES ('1.264.0.0', 1);
GO
