-- The consolidated FATCA document (B2DocForms.Fatca_Consolidated, form 1028, TemplateUtils.IsOfrfatcaOthers) that the navigator's
-- «Сформировать консолидированный документ FATCA 8966» creates from selected 739 documents (040 Exporter_1028) and that
-- «Создать Уведомления (КНД 1114704)» reads its documents from: on the OFR stream beside 739, yearly (level Quarter4), due July 1st.
-- The notifications on the same stream and level: KND 1114704 (form 830, FR_UVED4, id 9c303938-…) that «Создать Уведомления (КНД 1114704)»
-- (020 CreateFatcaN) creates, one per client of a 739 or 1028 document, and KND 1114702 (form 828, FR_UVED2, form E8CF6F8E-…, type
-- B96A84DE-…) on whose document «Создать уведомление 1114702» (020 CreateNewPayerNotification) offers to create more.
-- Also run by an update (RefsUpdate): rows that exist keep their values. Ids as in 05_Forms.sql.
insert into b2n_doc_type (id, type_name, description, knd, group_no, order_num) values
  ('4A9980A5-0A24-4314-863F-56482504E2F0', 'FATCA (консолидированный)', 'Консолидированный отчет FATCA', null, 0, 6),
  ('03B88E6C-D2D5-44E7-852F-1CDB98A3DEBD', 'Уведомление FATCA (КНД 1114704)', 'Уведомление о клиентах - налоговых резидентах США', null, 0, 7),
  ('B96A84DE-2A7C-4A69-8394-35081798A8BB', 'Уведомление (КНД 1114702)', 'Уведомление об открытии счета клиенту', null, 0, 8)
on conflict do nothing;
insert into b2n_doc_form (id, doc_type_id, begin_date, doc_form_num, can_correct, can_instantiate, scatter_to_doc_type_id, attachments_set, disabled, sign_exec) values
  ('14A25181-265F-4989-A5D3-F0C8EFF3467A', '4A9980A5-0A24-4314-863F-56482504E2F0', '2023-01-01', '1028', true, true, null, 0, false, false),
  ('9C303938-2904-430D-8E5D-E70E881FB4B4', '03B88E6C-D2D5-44E7-852F-1CDB98A3DEBD', '2020-01-01', '830', true, true, null, 0, false, false),
  ('E8CF6F8E-347D-4366-811A-FEFBCDABF647', 'B96A84DE-2A7C-4A69-8394-35081798A8BB', '2020-01-01', '828', true, true, null, 0, false, false)
on conflict do nothing;
insert into b2n_report_profile (id, doc_type_id, report_level_id, report_stream_type_id) values
  ('00000000-0000-0000-0005-000000102816', '4A9980A5-0A24-4314-863F-56482504E2F0', '00000000-0000-0000-0001-000000000016', '688cfb1f-a546-49ea-9d49-0dcd5efba680'),
  ('00000000-0000-0000-0005-000000083016', '03B88E6C-D2D5-44E7-852F-1CDB98A3DEBD', '00000000-0000-0000-0001-000000000016', '688cfb1f-a546-49ea-9d49-0dcd5efba680'),
  ('00000000-0000-0000-0005-000000082816', 'B96A84DE-2A7C-4A69-8394-35081798A8BB', '00000000-0000-0000-0001-000000000016', '688cfb1f-a546-49ea-9d49-0dcd5efba680')
on conflict do nothing;
-- An update moves them from the FNS stream type, where earlier versions of this script put them, to OFR (the wizards create the
-- notifications on the 739's own stream and read its OFR licences).
update b2n_report_profile set report_stream_type_id = '688cfb1f-a546-49ea-9d49-0dcd5efba680'
where id in ('00000000-0000-0000-0005-000000102816', '00000000-0000-0000-0005-000000083016', '00000000-0000-0000-0005-000000082816')
  and report_stream_type_id = 'b94388e0-e474-4bc6-80d2-7cdd9950dfdc';
insert into b2n_report_prof_details (id, report_profile_id, date_of_report, report_period_id, doc_form_id, full_path)
select md5(rp.id::text || per.id::text)::uuid, rp.id, make_date(per.period_index + 1, 7, 1), per.id, df.id, 'Отчетность'
from b2n_report_profile rp
join b2n_report_period per on per.report_level_id = rp.report_level_id
join b2n_doc_form df on df.doc_type_id = rp.doc_type_id
where df.doc_form_num in ('1028', '830', '828')
on conflict do nothing;
-- The form catalogue (F12) groups forms by their alt name: a form without one takes its type's name.
update b2n_doc_form df set alt_name = t.type_name from b2n_doc_type t where t.id = df.doc_type_id and df.alt_name is null;
-- The document search (F11) lists forms by their type's regular name: a type without one takes its name.
update b2n_doc_type set regular_name = type_name where regular_name is null;
