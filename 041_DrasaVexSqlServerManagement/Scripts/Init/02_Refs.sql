-- Application settings and values the server reads at start; also run by an update (RefsUpdate): rows that exist keep their values.
INSERT INTO [dbo].[B2N_SETTINGS] ([Key], [Value], [DisplayName])
SELECT v.[Key], v.[Value], v.[DisplayName] FROM (VALUES
    ('SecurityMode', '0', 'Режим безопасности'),
    ('PermConnectMode', '0', 'Разрешение подключений'),
    ('NeedLogEvent', '0', 'Вести журнал событий'),
    ('ClearPeriodLog', '0', 'Срок хранения журнала событий, дней')) v ([Key], [Value], [DisplayName])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_SETTINGS] s WHERE s.[Key] = v.[Key]);
IF NOT EXISTS (SELECT 1 FROM [dbo].[B2N_VALUES] WHERE [DATA_KEY] = 'BigDataWorkMode')
    INSERT INTO [dbo].[B2N_VALUES] ([DATA_KEY], [DATA_VALUE]) VALUES ('BigDataWorkMode', '1');
GO
