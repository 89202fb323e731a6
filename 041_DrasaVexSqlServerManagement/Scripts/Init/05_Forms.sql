-- The twin of 039's Init/05_Forms.sql: the forms that jobs are tied to (026's Templates\{number}.xml) on the catalogue's levels and
-- periods (ids 00000000-0000-0000-0001-0000000000NN, NN = b2w_level_id); also run by an update (RefsUpdate): rows that exist keep
-- their values. Doc type and form ids are those of DrasaVex.Domain.Enums.B2DocForms; the stream type is found by its code
-- (0 FNS, 2 PFR, 6 OFR); profile ids 00000000-0000-0000-0005-00000NNNNNLL (NNNNN the form number, LL the level).
--   623 SZV-M, PFR, monthly, due the 15th of the next month; 748 property tax (FNS), 716 CRS, 739 FATCA (OFR, as in 039's): yearly
--   (level Quarter4), due March 30th, June 1st and July 1st of the next year; 748 scatters to its own type (the branch wizards).
--   99004 a plain form of the FSS stream (code 1) and 499 the alcohol declaration, form 11, of the FsRar stream (code 5), as in 039's:
--   quarterly, due the 25th and the 20th day after the quarter.
INSERT INTO [dbo].[B2N_DOC_TYPE] ([ID], [TYPE_NAME], [DESCRIPTION], [GROUP_NO], [ORDER_NUM])
SELECT v.[ID], v.[TYPE_NAME], v.[DESCRIPTION], 0, v.[ORDER_NUM] FROM (VALUES
    ('B6458DDA-447B-4BB9-BC1E-11248A048900', 'СЗВ-М', 'Сведения о застрахованных лицах', 2),
    ('BA46D772-28AB-455F-BEF2-52CD1A357A1E', 'Налог на имущество', 'Налоговая декларация по налогу на имущество организаций', 3),
    ('639365BC-9DBB-4F81-ACA1-27B02760AE29', 'CRS', 'Отчет о клиентах - иностранных налоговых резидентах (по стандарту ОЭСР)', 4),
    ('074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B', 'FATCA', 'Отчет о клиентах - налоговых резидентах США (FATCA)', 5),
    ('00000000-0000-0000-0003-000000099004', 'Форма 99004 (ФСС)', 'Простая форма ФСС: две суммы и их итог', 9),
    ('00000000-0000-0000-0003-000000000499', 'Декларация (форма 11)', 'Декларация по форме 11 (алкогольная продукция)', 10)) v ([ID], [TYPE_NAME], [DESCRIPTION], [ORDER_NUM])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_DOC_TYPE] t WHERE t.[ID] = v.[ID]);
INSERT INTO [dbo].[B2N_DOC_FORM] ([ID], [DOC_TYPE_ID], [BEGIN_DATE], [DOC_FORM_NUM], [CAN_CORRECT], [CAN_INSTANTIATE], [SCATTER_TO_DOC_TYPE_ID], [ATTACHMENTS_SET], [DISABLED], [SIGN_EXEC])
SELECT v.[ID], v.[DOC_TYPE_ID], v.[BEGIN_DATE], v.[NUM], 1, 1, v.[SCATTER], 0, 0, 0 FROM (VALUES
    ('F69580B3-2381-4A76-B635-6B47EEC46975', 'B6458DDA-447B-4BB9-BC1E-11248A048900', '2016-04-01', '623', NULL),
    ('7BB536FC-5162-4C6D-B494-5F6E14AB8D02', 'BA46D772-28AB-455F-BEF2-52CD1A357A1E', '2019-01-01', '748', 'BA46D772-28AB-455F-BEF2-52CD1A357A1E'),
    ('8E2CEBF7-3D28-468F-BD6B-AAC5A13F5A43', '639365BC-9DBB-4F81-ACA1-27B02760AE29', '2017-01-01', '716', NULL),
    ('11C18161-BEB1-4308-8008-512DBE4630A9', '074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B', '2018-01-01', '739', NULL),
    ('00000000-0000-0000-0004-000000099004', '00000000-0000-0000-0003-000000099004', '2025-01-01', '99004', NULL),
    ('00000000-0000-0000-0004-000000000499', '00000000-0000-0000-0003-000000000499', '2025-01-01', '499', NULL)) v ([ID], [DOC_TYPE_ID], [BEGIN_DATE], [NUM], [SCATTER])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_DOC_FORM] f WHERE f.[ID] = v.[ID]);
-- 739 is exchanged in XML through its exchange template (040's Xml\B2W\ExpImpTemplate\739x.xml, the KPR exporter and importer).
UPDATE [dbo].[B2N_DOC_FORM] SET [EXPORT_FORMAT_TYPE] = 'xml' WHERE [ID] = '11C18161-BEB1-4308-8008-512DBE4630A9' AND [EXPORT_FORMAT_TYPE] IS NULL;
INSERT INTO [dbo].[B2N_REPORT_PROFILE] ([ID], [DOC_TYPE_ID], [REPORT_LEVEL_ID], [REPORT_STREAM_TYPE_ID])
SELECT CAST('00000000-0000-0000-0005-' + RIGHT('0000000000' + v.[NUM], 10) + RIGHT('0' + CAST(l.[B2W] AS varchar(2)), 2) AS uniqueidentifier),
    v.[DOC_TYPE_ID], CAST('00000000-0000-0000-0001-' + RIGHT('00000000000' + CAST(l.[B2W] AS varchar(2)), 12) AS uniqueidentifier),
    (SELECT TOP 1 t.[ID] FROM [dbo].[B2N_REPORT_STREAM_TYPE] t WHERE t.[CODE] = v.[STREAM_CODE])
FROM (VALUES
    ('623', 'B6458DDA-447B-4BB9-BC1E-11248A048900', 2, 1, 12),
    ('748', 'BA46D772-28AB-455F-BEF2-52CD1A357A1E', 0, 16, 16),
    ('716', '639365BC-9DBB-4F81-ACA1-27B02760AE29', 6, 16, 16),
    ('739', '074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B', 6, 16, 16),
    ('99004', '00000000-0000-0000-0003-000000099004', 1, 13, 16),
    ('499', '00000000-0000-0000-0003-000000000499', 5, 13, 16)) v ([NUM], [DOC_TYPE_ID], [STREAM_CODE], [L1], [L2])
JOIN (VALUES (1), (2), (3), (4), (5), (6), (7), (8), (9), (10), (11), (12), (13), (14), (15), (16), (17)) l ([B2W]) ON l.[B2W] BETWEEN v.[L1] AND v.[L2]
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_REPORT_PROFILE] p
    WHERE p.[ID] = CAST('00000000-0000-0000-0005-' + RIGHT('0000000000' + v.[NUM], 10) + RIGHT('0' + CAST(l.[B2W] AS varchar(2)), 2) AS uniqueidentifier));
-- An update moves 716 and 739 from the FNS stream type (code 0), where earlier versions of this script put them, to OFR (code 6).
UPDATE [dbo].[B2N_REPORT_PROFILE] SET [REPORT_STREAM_TYPE_ID] = (SELECT TOP 1 t.[ID] FROM [dbo].[B2N_REPORT_STREAM_TYPE] t WHERE t.[CODE] = 6)
WHERE [ID] IN ('00000000-0000-0000-0005-000000071616', '00000000-0000-0000-0005-000000073916')
    AND [REPORT_STREAM_TYPE_ID] = (SELECT TOP 1 t.[ID] FROM [dbo].[B2N_REPORT_STREAM_TYPE] t WHERE t.[CODE] = 0);
INSERT INTO [dbo].[B2N_REPORT_PROF_DETAILS] ([ID], [REPORT_PROFILE_ID], [DATE_OF_REPORT], [REPORT_PERIOD_ID], [DOC_FORM_ID], [FULL_PATH])
SELECT CAST(HASHBYTES('MD5', CAST(rp.[ID] AS varchar(36)) + CAST(per.[ID] AS varchar(36))) AS uniqueidentifier), rp.[ID],
    CASE df.[DOC_FORM_NUM] WHEN '623' THEN DATEADD(day, 15, per.[END_DATE])
        WHEN '99004' THEN DATEADD(day, 25, per.[END_DATE]) WHEN '499' THEN DATEADD(day, 20, per.[END_DATE])
        WHEN '748' THEN DATEFROMPARTS(per.[PERIOD_INDEX] + 1, 3, 30) WHEN '716' THEN DATEFROMPARTS(per.[PERIOD_INDEX] + 1, 6, 1)
        ELSE DATEFROMPARTS(per.[PERIOD_INDEX] + 1, 7, 1) END,
    per.[ID], df.[ID], CASE df.[DOC_FORM_NUM] WHEN '623' THEN 'Персонифицированный учет' ELSE 'Отчетность' END
FROM [dbo].[B2N_REPORT_PROFILE] rp
JOIN [dbo].[B2N_REPORT_PERIOD] per ON per.[REPORT_LEVEL_ID] = rp.[REPORT_LEVEL_ID]
JOIN [dbo].[B2N_DOC_FORM] df ON df.[DOC_TYPE_ID] = rp.[DOC_TYPE_ID]
WHERE df.[DOC_FORM_NUM] IN ('623', '748', '716', '739', '99004', '499')
    AND NOT EXISTS (SELECT 1 FROM [dbo].[B2N_REPORT_PROF_DETAILS] d WHERE d.[REPORT_PROFILE_ID] = rp.[ID] AND d.[REPORT_PERIOD_ID] = per.[ID]);
GO
-- The form catalogue (F12) groups forms by their alt name: a form without one takes its type's name.
UPDATE df SET df.[ALT_NAME] = t.[TYPE_NAME] FROM [dbo].[B2N_DOC_FORM] df JOIN [dbo].[B2N_DOC_TYPE] t ON t.[ID] = df.[DOC_TYPE_ID] WHERE df.[ALT_NAME] IS NULL;
-- The document search (F11) lists forms by their type's regular name: a type without one takes its name.
UPDATE [dbo].[B2N_DOC_TYPE] SET [REGULAR_NAME] = [TYPE_NAME] WHERE [REGULAR_NAME] IS NULL;
GO
