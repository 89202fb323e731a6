-- Report stream kinds (code = ReportStreamType, names as ReportStreamTypeInfoListFactory shows them), and one sample FNS
-- office as the receiver of an FNS stream, the FNS office 9965 an OFR stream sends to (ReportStreamForm's receiver list for OFR
-- takes the offices coded 9965), one sample PFR (social fund) office for a PFR stream, and one sample office of the FSS and of the
-- alcohol regulator (FSRAR) for their streams (the navigator lists a stream with its receiving office only): the program has no form
-- or import that adds offices. Also run by an update.
insert into b2n_report_stream_type (id, type_name, code)
select v.id::uuid, v.name, v.code from (values
  ('b94388e0-e474-4bc6-80d2-7cdd9950dfdc', 'Отчетность в ФНС', 0),
  ('b0ef7cc7-94d1-488a-a16e-f6cd75f770b0', 'Страховые взносы в ФСС', 1),
  ('63402d0a-2e23-49e6-8240-b3062a3479b4', 'РСВ, НДФЛ и отчетность в СФР', 2),
  ('03f88667-0d17-4738-add8-8c8080e9b3cc', 'Отчетность в Росстат', 3),
  ('15a4e28a-569b-4b8a-bd9a-fbfe27cb4ac6', 'Отчетность в Росалкогольрегулирование', 5),
  ('688cfb1f-a546-49ea-9d49-0dcd5efba680', 'Отчетность организаций финансового рынка (ОФР)', 6),
  ('8e56e218-45c9-4417-9702-d731cd3ac5d8', 'Сообщение в Росфинмониторинг', 10),
  ('c203a6d7-663f-4da8-909b-d723516a7180', 'Документы ЭДО B2B (между контрагентами)', 12),
  ('d82f872a-1fc6-4931-b629-daba115e60da', 'Доверенности (МЧД)', 14)) as v (id, name, code)
where not exists (select 1 from b2n_report_stream_type t where t.code = v.code)
on conflict do nothing;
insert into b2n_subject (id, short_name, full_name, type) values
  ('1685fe38-6306-468a-a054-abebd33634df', 'ФНС России', 'Федеральная налоговая служба', 2),
  ('574fe739-b438-4160-ae54-c4892a334617', 'ИФНС России № 1 по г. Москве', 'Инспекция Федеральной налоговой службы № 1 по г. Москве', 2),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e01', 'СФР', 'Фонд пенсионного и социального страхования Российской Федерации', 2),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e02', 'ОСФР по г. Москве', 'Отделение Фонда пенсионного и социального страхования Российской Федерации по г. Москве', 2),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e05', 'МИ ФНС России по ЦОД', 'Межрегиональная инспекция Федеральной налоговой службы по централизованной обработке данных', 2),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e07', 'ФСС РФ', 'Фонд социального страхования Российской Федерации', 2),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e08', 'МРО ФСС РФ', 'Московское региональное отделение Фонда социального страхования Российской Федерации', 2),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e09', 'Росалкогольрегулирование', 'Федеральная служба по регулированию алкогольного рынка', 2),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0a', 'МРУ Росалкогольрегулирования по ЦФО', 'Межрегиональное управление Федеральной службы по регулированию алкогольного рынка по Центральному федеральному округу', 2)
on conflict do nothing;
insert into b2n_state_agency (id, code, subject_id, type, alias) values
  ('a9fc9b01-9789-4089-aec4-a4096c277c1c', 'FNS', '1685fe38-6306-468a-a054-abebd33634df', 0, 'FNS'),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e03', 'PFR', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e01', 2, 'PFR'),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0b', 'FSS', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e07', 1, 'FSS'),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0c', 'FSRAR', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e09', 5, 'FSRAR')
on conflict do nothing;
insert into b2n_state_agency_office (id, state_agency_id, code, subject_id, islocal) values
  ('9c28253d-4d4d-4359-8bc4-1cd6fd376711', 'a9fc9b01-9789-4089-aec4-a4096c277c1c', '7701', '574fe739-b438-4160-ae54-c4892a334617', false),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e04', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e03', '087001', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e02', false),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e06', 'a9fc9b01-9789-4089-aec4-a4096c277c1c', '9965', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e05', false),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0d', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0b', '7700', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e08', false),
  ('2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0e', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0c', '01', '2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e0a', false)
on conflict do nothing;
