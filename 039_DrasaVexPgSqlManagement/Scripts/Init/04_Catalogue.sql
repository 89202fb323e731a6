-- The form catalogue: report levels, their periods for the years around the program's version year, and the shipped forms with
-- their report profiles. Also run by an update (RefsUpdate): rows that exist keep their values (a form name an earlier catalogue left empty is filled).
--
-- Levels (fixed ids 00000000-0000-0000-0001-0000000000NN, NN = b2w_level_id, as 010's solver and PeriodQueries read it as B2WMonth):
--   01..12 months (level_type Month, alias January..December), 13..16 quarters (Quarter, alias Quarter1..Quarter4; quarter 4 is also
--   the year of yearly forms, as ImpBranchPropDocWzrd names it), 17 the other documents of a year (Else, alias Else).
--   level_type is a name both NavigatorItemType and PeriodType hold (the navigator's and the period factories' Enum.Parse) and one
--   ReportPeriodUtils names; nav_parent_id (the navigator shows a year's periods under its year node only when it is set) and
--   parent_id name the year level ...000000000000, which has no periods.
-- Periods (fixed ids 00000000-0000-0000-0002-YYYY000000NN): one per level and year 2025..2027, period_index and period_alias the year,
--   from the first to the last day of the level's months.
-- A new form needs: a b2n_doc_type row; a b2n_doc_form row of that type whose doc_form_num is the template's number (Templates\{number}.xml);
--   a b2n_report_profile row per level it is filed for (its doc type, the level, the stream type: b2n_report_stream_type of 03_Streams.sql);
--   a b2n_report_prof_details row per period of that level (the profile, the period, the form, full_path = the folder the navigator
--   shows under the period, date_of_report = the deadline). The navigator's slots (b2n_v_nav_report_slot) join exactly these.
insert into b2n_report_level (id, name, nav_order_num, parent_id, alias, nav_parent_id, visible, level_type, b2w_level_id)
select v.id::uuid, v.name, v.ord, v.parent::uuid, v.alias, '00000000-0000-0000-0001-000000000000', v.visible, v.type, v.b2w from (values
  ('00000000-0000-0000-0001-000000000000', 'Год', 0, null, 'Year', false, 'Year', null),
  ('00000000-0000-0000-0001-000000000001', 'Январь', 1, '00000000-0000-0000-0001-000000000013', 'January', true, 'Month', 1),
  ('00000000-0000-0000-0001-000000000002', 'Февраль', 2, '00000000-0000-0000-0001-000000000013', 'February', true, 'Month', 2),
  ('00000000-0000-0000-0001-000000000003', 'Март', 3, '00000000-0000-0000-0001-000000000013', 'March', true, 'Month', 3),
  ('00000000-0000-0000-0001-000000000013', '1 квартал', 4, '00000000-0000-0000-0001-000000000000', 'Quarter1', true, 'Quarter', 13),
  ('00000000-0000-0000-0001-000000000004', 'Апрель', 5, '00000000-0000-0000-0001-000000000014', 'April', true, 'Month', 4),
  ('00000000-0000-0000-0001-000000000005', 'Май', 6, '00000000-0000-0000-0001-000000000014', 'May', true, 'Month', 5),
  ('00000000-0000-0000-0001-000000000006', 'Июнь', 7, '00000000-0000-0000-0001-000000000014', 'June', true, 'Month', 6),
  ('00000000-0000-0000-0001-000000000014', '2 квартал, полугодие', 8, '00000000-0000-0000-0001-000000000000', 'Quarter2', true, 'Quarter', 14),
  ('00000000-0000-0000-0001-000000000007', 'Июль', 9, '00000000-0000-0000-0001-000000000015', 'July', true, 'Month', 7),
  ('00000000-0000-0000-0001-000000000008', 'Август', 10, '00000000-0000-0000-0001-000000000015', 'August', true, 'Month', 8),
  ('00000000-0000-0000-0001-000000000009', 'Сентябрь', 11, '00000000-0000-0000-0001-000000000015', 'September', true, 'Month', 9),
  ('00000000-0000-0000-0001-000000000015', '3 квартал, 9 месяцев', 12, '00000000-0000-0000-0001-000000000000', 'Quarter3', true, 'Quarter', 15),
  ('00000000-0000-0000-0001-000000000010', 'Октябрь', 13, '00000000-0000-0000-0001-000000000016', 'October', true, 'Month', 10),
  ('00000000-0000-0000-0001-000000000011', 'Ноябрь', 14, '00000000-0000-0000-0001-000000000016', 'November', true, 'Month', 11),
  ('00000000-0000-0000-0001-000000000012', 'Декабрь', 15, '00000000-0000-0000-0001-000000000016', 'December', true, 'Month', 12),
  ('00000000-0000-0000-0001-000000000016', '4 квартал, год', 16, '00000000-0000-0000-0001-000000000000', 'Quarter4', true, 'Quarter', 16),
  ('00000000-0000-0000-0001-000000000017', 'Иное', 17, '00000000-0000-0000-0001-000000000000', 'Else', true, 'Else', 17))
  as v (id, name, ord, parent, alias, visible, type, b2w)
on conflict do nothing;
insert into b2n_report_period (id, report_level_id, period_index, begin_date, end_date, period_alias)
select ('00000000-0000-0000-0002-' || y.y || lpad(m.b2w::text, 8, '0'))::uuid, ('00000000-0000-0000-0001-' || lpad(m.b2w::text, 12, '0'))::uuid,
  y.y, make_date(y.y, m.m1, 1), (make_date(y.y, m.m2, 1) + interval '1 month' - interval '1 day')::date, y.y::text
from (values (2025), (2026), (2027)) as y (y)
cross join (values (1, 1, 1), (2, 2, 2), (3, 3, 3), (4, 4, 4), (5, 5, 5), (6, 6, 6), (7, 7, 7), (8, 8, 8), (9, 9, 9), (10, 10, 10), (11, 11, 11),
  (12, 12, 12), (13, 1, 3), (14, 4, 6), (15, 7, 9), (16, 10, 12), (17, 1, 12)) as m (b2w, m1, m2)
on conflict do nothing;

-- Form 99026 (026's Templates): a plain quarterly form of the FNS stream type, shown directly under its period (no folder: the KE check and send take only such documents and two named folders), due the 25th day after its quarter;
-- its export format xml (021 GetExportFormatsOfAllForms) exchanges it through 040's registry branch and Xml\B2W\ExpImpTemplate\99026x.xml.
insert into b2n_doc_type (id, type_name, description, regular_name, group_no, order_num) values
  ('00000000-0000-0000-0003-000000099026', 'Форма 99026', 'Простая форма: две суммы, их итог и контрольное соотношение', 'Форма 99026', 0, 1)
on conflict (id) do update set regular_name = coalesce(b2n_doc_type.regular_name, excluded.regular_name);
insert into b2n_doc_form (id, doc_type_id, begin_date, doc_form_num, alt_name, can_correct, can_instantiate, export_format_type, attachments_set, disabled, sign_exec) values
  ('00000000-0000-0000-0004-000000099026', '00000000-0000-0000-0003-000000099026', '2010-01-01', '99026', 'Форма 99026', true, true, 'xml', 0, false, false)
on conflict (id) do update set alt_name = coalesce(b2n_doc_form.alt_name, excluded.alt_name),
  export_format_type = coalesce(b2n_doc_form.export_format_type, excluded.export_format_type);
-- Its earlier version (the same template), valid until 2024: the version a document can be changed to («Изменить версию бланка»).
insert into b2n_doc_form (id, doc_type_id, begin_date, end_date, doc_form_num, alt_name, can_correct, can_instantiate, export_format_type, attachments_set, disabled, sign_exec) values
  ('00000000-0000-0000-0004-002010099026', '00000000-0000-0000-0003-000000099026', '2010-01-01', '2024-12-31', '99026', 'Форма 99026 (до 2025 г.)', true, true, 'xml', 0, false, false)
on conflict (id) do update set alt_name = coalesce(b2n_doc_form.alt_name, excluded.alt_name),
  export_format_type = coalesce(b2n_doc_form.export_format_type, excluded.export_format_type);
insert into b2n_report_profile (id, doc_type_id, report_level_id, report_stream_type_id)
select ('00000000-0000-0000-0005-0000990260' || q)::uuid, '00000000-0000-0000-0003-000000099026', ('00000000-0000-0000-0001-0000000000' || q)::uuid,
  'b94388e0-e474-4bc6-80d2-7cdd9950dfdc'
from (values ('13'), ('14'), ('15'), ('16')) as v (q)
on conflict do nothing;
insert into b2n_report_prof_details (id, report_profile_id, date_of_report, report_period_id, doc_form_id, full_path)
select md5(rp.id::text || per.id::text)::uuid, rp.id, per.end_date + 25, per.id, '00000000-0000-0000-0004-000000099026', null
from b2n_report_profile rp join b2n_report_period per on per.report_level_id = rp.report_level_id
where rp.doc_type_id = '00000000-0000-0000-0003-000000099026'
on conflict do nothing;
