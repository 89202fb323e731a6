-- Application settings and values the server reads at start; also run by an update (RefsUpdate): rows that exist keep their values.
INSERT INTO [dbo].[B2N_SETTINGS] ([KEY], [VALUE], [DISPLAY_NAME])
SELECT v.[KEY], v.[VALUE], v.[DISPLAY_NAME] FROM (VALUES
    ('SecurityMode', '0', 'Режим безопасности'),
    ('PermConnectMode', '0', 'Разрешение подключений'),
    ('NeedLogEvent', '0', 'Вести журнал событий'),
    ('ClearPeriodLog', '0', 'Срок хранения журнала событий, дней')) v ([KEY], [VALUE], [DISPLAY_NAME])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_SETTINGS] s WHERE s.[KEY] = v.[KEY]);
IF NOT EXISTS (SELECT 1 FROM [dbo].[B2N_VALUES] WHERE [DATA_KEY] = 'BigDataWorkMode')
    INSERT INTO [dbo].[B2N_VALUES] ([DATA_KEY], [DATA_VALUE]) VALUES ('BigDataWorkMode', '1');
GO
