-- The twin of 039's 03_Streams.sql: report stream kinds (code = ReportStreamType), one sample FNS office (7701), the FNS office 9965 an OFR stream sends to, and one sample PFR
-- (social fund) office (087001), as receivers of FNS and PFR streams, and one sample FSS office (7700) and alcohol regulator office (01),
-- as receivers of FSS and FsRar streams. Also run by an update (RefsUpdate): rows that exist keep their values.
INSERT INTO [dbo].[B2N_REPORT_STREAM_TYPE] ([ID], [TYPE_NAME], [CODE])
SELECT CAST(v.[ID] AS uniqueidentifier), v.[TYPE_NAME], v.[CODE] FROM (VALUES
    ('b94388e0-e474-4bc6-80d2-7cdd9950dfdc', 'Отчетность в ФНС', 0),
    ('b0ef7cc7-94d1-488a-a16e-f6cd75f770b0', 'Страховые взносы в ФСС', 1),
    ('63402d0a-2e23-49e6-8240-b3062a3479b4', 'РСВ, НДФЛ и отчетность в СФР', 2),
    ('03f88667-0d17-4738-add8-8c8080e9b3cc', 'Отчетность в Росстат', 3),
    ('15a4e28a-569b-4b8a-bd9a-fbfe27cb4ac6', 'Отчетность в Росалкогольрегулирование', 5),
    ('688cfb1f-a546-49ea-9d49-0dcd5efba680', 'Отчетность организаций финансового рынка (ОФР)', 6),
    ('8e56e218-45c9-4417-9702-d731cd3ac5d8', 'Сообщение в Росфинмониторинг', 10),
    ('c203a6d7-663f-4da8-909b-d723516a7180', 'Документы ЭДО B2B (между контрагентами)', 12),
    ('d82f872a-1fc6-4931-b629-daba115e60da', 'Доверенности (МЧД)', 14)) v ([ID], [TYPE_NAME], [CODE])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_REPORT_STREAM_TYPE] t WHERE t.[CODE] = v.[CODE] OR t.[ID] = CAST(v.[ID] AS uniqueidentifier));
INSERT INTO [dbo].[B2N_SUBJECT] ([ID], [SHORT_NAME], [FULL_NAME], [TYPE])
SELECT CAST(v.[ID] AS uniqueidentifier), v.[SHORT_NAME], v.[FULL_NAME], 2 FROM (VALUES
    ('1685fe38-6306-468a-a054-abebd33634df', 'ФНС России', 'Федеральная налоговая служба'),
    ('574fe739-b438-4160-ae54-c4892a334617', 'ИФНС России № 1 по г. Москве', 'Инспекция Федеральной налоговой службы № 1 по г. Москве'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e01', 'СФР', 'Фонд пенсионного и социального страхования Российской Федерации'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e02', 'ОСФР по г. Москве', 'Отделение Фонда пенсионного и социального страхования Российской Федерации по г. Москве'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e05', 'МИ ФНС России по ЦОД', 'Межрегиональная инспекция Федеральной налоговой службы по централизованной обработке данных'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e07', 'ФСС РФ', 'Фонд социального страхования Российской Федерации'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e08', 'МРО ФСС РФ', 'Московское региональное отделение Фонда социального страхования Российской Федерации'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e09', 'Росалкогольрегулирование', 'Федеральная служба по регулированию алкогольного рынка'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0a', 'МРУ Росалкогольрегулирования по ЦФО', 'Межрегиональное управление Федеральной службы по регулированию алкогольного рынка по Центральному федеральному округу')) v ([ID], [SHORT_NAME], [FULL_NAME])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_SUBJECT] s WHERE s.[ID] = CAST(v.[ID] AS uniqueidentifier));
INSERT INTO [dbo].[B2N_STATE_AGENCY] ([ID], [CODE], [SUBJECT_ID], [TYPE], [ALIAS])
SELECT CAST(v.[ID] AS uniqueidentifier), v.[CODE], CAST(v.[SUBJECT_ID] AS uniqueidentifier), v.[TYPE], v.[CODE] FROM (VALUES
    ('a9fc9b01-9789-4089-aec4-a4096c277c1c', 'FNS', '1685fe38-6306-468a-a054-abebd33634df', 0),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e03', 'PFR', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e01', 2),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0b', 'FSS', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e07', 1),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0c', 'FSRAR', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e09', 5)) v ([ID], [CODE], [SUBJECT_ID], [TYPE])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_STATE_AGENCY] a WHERE a.[ID] = CAST(v.[ID] AS uniqueidentifier));
INSERT INTO [dbo].[B2N_STATE_AGENCY_OFFICE] ([ID], [STATE_AGENCY_ID], [CODE], [SUBJECT_ID], [ISLOCAL])
SELECT CAST(v.[ID] AS uniqueidentifier), CAST(v.[STATE_AGENCY_ID] AS uniqueidentifier), v.[CODE], CAST(v.[SUBJECT_ID] AS uniqueidentifier), 0 FROM (VALUES
    ('9c28253d-4d4d-4359-8bc4-1cd6fd376711', 'a9fc9b01-9789-4089-aec4-a4096c277c1c', '7701', '574fe739-b438-4160-ae54-c4892a334617'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e04', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e03', '087001', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e02'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e06', 'a9fc9b01-9789-4089-aec4-a4096c277c1c', '9965', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e05'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0d', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0b', '7700', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e08'),
    ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0e', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0c', '01', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0a')) v ([ID], [STATE_AGENCY_ID], [CODE], [SUBJECT_ID])
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[B2N_STATE_AGENCY_OFFICE] o WHERE o.[ID] = CAST(v.[ID] AS uniqueidentifier));
GO
