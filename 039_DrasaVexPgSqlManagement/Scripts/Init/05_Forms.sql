-- The forms that jobs are tied to (026's Templates\{number}.xml), on the catalogue of 04_Catalogue.sql (its levels and periods).
-- Also run by an update (RefsUpdate): rows that exist keep their values. Doc type and form ids are those of DrasaVex.Domain.Enums.B2DocForms.
--   623  SZV-M (B2DocForms.SzvM), the PFR stream type, monthly, due the 15th of the next month: 006's PFR editor (ImplementersProvider).
--   748  property-tax declaration (B2DocForms.PropertyOrg, TemplateUtils.PropertyTaxDocTypeId), FNS, yearly (level Quarter4, as
--        ImpBranchPropDocWzrd names it), due March 30th; it scatters to its own type (the branch wizards).
--   716  CRS (B2DocForms.CRS, TemplateUtils.IsOfrcrsMain), OFR, yearly, due June 1st.
--   739  FATCA (B2DocForms.Fatca, TemplateUtils.IsOfrfatcaMain), OFR, yearly, due July 1st.
--        Both on the OFR stream type (code 6): the licence engine solves them on its OFR branch (FatcaClient = FinMarket),
--        the notice wizards read the stream's OFR licences, and only the OFR stream form edits the GIIN (OfrForeignTaxCode).
--   99004 a plain form of the FSS stream type (code 1), quarterly, due the 25th day after its quarter: the navigator offers the FSS
--        send and its status (020 Fss_Send, Fss_Info) for a document of an FSS stream.
--   499  the alcohol declaration, form 11 (040's FileStringer), on the FsRar stream type (code 5), quarterly, due the 20th day after
--        its quarter: the navigator offers «Подписать и зашифровать файл для отправки» (020 Alco_Sign) for a ready document of an
--        FsRar stream; Alco_Sign signs and encrypts it (it is none of the numbers it only signs).
-- Profile ids: 00000000-0000-0000-0005-00000NNNNNLL (NNNNN the form number, LL the level's b2w_level_id).
insert into b2n_doc_type (id, type_name, description, knd, group_no, order_num) values
  ('B6458DDA-447B-4BB9-BC1E-11248A048900', 'СЗВ-М', 'Сведения о застрахованных лицах', null, 0, 2),
  ('BA46D772-28AB-455F-BEF2-52CD1A357A1E', 'Налог на имущество', 'Налоговая декларация по налогу на имущество организаций', null, 0, 3),
  ('639365BC-9DBB-4F81-ACA1-27B02760AE29', 'CRS', 'Отчет о клиентах - иностранных налоговых резидентах (по стандарту ОЭСР)', null, 0, 4),
  ('074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B', 'FATCA', 'Отчет о клиентах - налоговых резидентах США (FATCA)', null, 0, 5),
  ('00000000-0000-0000-0003-000000099004', 'Форма 99004 (ФСС)', 'Простая форма ФСС: две суммы и их итог', null, 0, 9),
  ('00000000-0000-0000-0003-000000000499', 'Декларация (форма 11)', 'Декларация по форме 11 (алкогольная продукция)', null, 0, 10)
on conflict do nothing;
insert into b2n_doc_form (id, doc_type_id, begin_date, doc_form_num, can_correct, can_instantiate, scatter_to_doc_type_id, attachments_set, disabled, sign_exec) values
  ('F69580B3-2381-4A76-B635-6B47EEC46975', 'B6458DDA-447B-4BB9-BC1E-11248A048900', '2016-04-01', '623', true, true, null, 0, false, false),
  ('7BB536FC-5162-4C6D-B494-5F6E14AB8D02', 'BA46D772-28AB-455F-BEF2-52CD1A357A1E', '2019-01-01', '748', true, true, 'BA46D772-28AB-455F-BEF2-52CD1A357A1E', 0, false, false),
  ('8E2CEBF7-3D28-468F-BD6B-AAC5A13F5A43', '639365BC-9DBB-4F81-ACA1-27B02760AE29', '2017-01-01', '716', true, true, null, 0, false, false),
  ('11C18161-BEB1-4308-8008-512DBE4630A9', '074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B', '2018-01-01', '739', true, true, null, 0, false, false),
  ('00000000-0000-0000-0004-000000099004', '00000000-0000-0000-0003-000000099004', '2025-01-01', '99004', true, true, null, 0, false, false),
  ('00000000-0000-0000-0004-000000000499', '00000000-0000-0000-0003-000000000499', '2025-01-01', '499', true, true, null, 0, false, false)
on conflict do nothing;
-- 739 is exchanged in XML through its exchange template (040's Xml\B2W\ExpImpTemplate\739x.xml, the KPR exporter and importer).
update b2n_doc_form set export_format_type = 'xml' where id = '11C18161-BEB1-4308-8008-512DBE4630A9' and export_format_type is null;
insert into b2n_report_profile (id, doc_type_id, report_level_id, report_stream_type_id)
select ('00000000-0000-0000-0005-' || lpad(v.num, 10, '0') || lpad(l.b2w::text, 2, '0'))::uuid, v.type::uuid,
  ('00000000-0000-0000-0001-' || lpad(l.b2w::text, 12, '0'))::uuid, v.stream::uuid
from (values
  ('623', 'B6458DDA-447B-4BB9-BC1E-11248A048900', '63402d0a-2e23-49e6-8240-b3062a3479b4', 1, 12),
  ('748', 'BA46D772-28AB-455F-BEF2-52CD1A357A1E', 'b94388e0-e474-4bc6-80d2-7cdd9950dfdc', 16, 16),
  ('716', '639365BC-9DBB-4F81-ACA1-27B02760AE29', '688cfb1f-a546-49ea-9d49-0dcd5efba680', 16, 16),
  ('739', '074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B', '688cfb1f-a546-49ea-9d49-0dcd5efba680', 16, 16),
  ('99004', '00000000-0000-0000-0003-000000099004', 'b0ef7cc7-94d1-488a-a16e-f6cd75f770b0', 13, 16),
  ('499', '00000000-0000-0000-0003-000000000499', '15a4e28a-569b-4b8a-bd9a-fbfe27cb4ac6', 13, 16)) as v (num, type, stream, l1, l2)
join generate_series(1, 17) as l (b2w) on l.b2w between v.l1 and v.l2
on conflict do nothing;
-- An update moves 716 and 739 from the FNS stream type, where earlier versions of this script put them, to OFR.
update b2n_report_profile set report_stream_type_id = '688cfb1f-a546-49ea-9d49-0dcd5efba680'
where id in ('00000000-0000-0000-0005-000000071616', '00000000-0000-0000-0005-000000073916')
  and report_stream_type_id = 'b94388e0-e474-4bc6-80d2-7cdd9950dfdc';
insert into b2n_report_prof_details (id, report_profile_id, date_of_report, report_period_id, doc_form_id, full_path)
select md5(rp.id::text || per.id::text)::uuid, rp.id,
  case df.doc_form_num when '623' then per.end_date + 15 when '99004' then per.end_date + 25 when '499' then per.end_date + 20 when '748' then make_date(per.period_index + 1, 3, 30)
    when '716' then make_date(per.period_index + 1, 6, 1) else make_date(per.period_index + 1, 7, 1) end,
  per.id, df.id, case df.doc_form_num when '623' then 'Персонифицированный учет' else 'Отчетность' end
from b2n_report_profile rp
join b2n_report_period per on per.report_level_id = rp.report_level_id
join b2n_doc_form df on df.doc_type_id = rp.doc_type_id
where df.doc_form_num in ('623', '748', '716', '739', '99004', '499')
on conflict do nothing;
-- The form catalogue (F12) groups forms by their alt name: a form without one takes its type's name.
update b2n_doc_form df set alt_name = t.type_name from b2n_doc_type t where t.id = df.doc_type_id and df.alt_name is null;
-- The document search (F11) lists forms by their type's regular name: a type without one takes its name.
update b2n_doc_type set regular_name = type_name where regular_name is null;
