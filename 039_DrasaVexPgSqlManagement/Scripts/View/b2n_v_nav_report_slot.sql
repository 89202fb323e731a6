-- Report slots: every form a stream must file for a period (stream type profile), with its document if one exists.
create or replace view b2n_v_nav_report_slot as select
  md5(rs.id::text || pd.id::text || coalesce(d.id::text, ''))::uuid::uuid as id,
  rs.id::uuid as report_stream_id,
  lvl.id::uuid as level_id,
  lvl.level_type::varchar as level_type,
  lvl.name::varchar as level_name,
  per.period_index::int2 as period_index,
  per.period_alias::varchar as period_alias,
  tp.id::uuid as tax_payer_id,
  per.id::uuid as report_period_id,
  coalesce(df.alt_name, dt.type_name)::varchar as slot_name,
  d.instance_number::int4 as instance_number,
  d.correction_number::int4 as correction_number,
  d.status::int2 as doc_status,
  d.kondc_guid::varchar as kondc_guid,
  d.kon_status::int2 as kon_status,
  d.fss_status::int2 as fss_status,
  d.doc_number::int4 as doc_number,
  d.signing_date::date as signing_date,
  d.id::uuid as doc_id,
  coalesce(d.doc_form_id, df.id)::uuid as doc_form_id,
  pd.date_of_report::date as date_of_report,
  pd.date_of_report_fl::date as date_of_report_fl,
  rst.code::int4 as report_stream_type_code,
  df.can_correct::bool as can_correct,
  df.can_instantiate::bool as can_instantiate,
  df.export_format_type::varchar as export_format_type,
  df.scatter_to_doc_type_id::uuid as scatter_to_doc_type_id,
  coalesce(d.is_head_sign, rs.is_head_sign)::bool as is_head_sign,
  coalesce(d.is_acc_general_sign, rs.is_acc_general_sign)::bool as is_acc_general_sign,
  sh.short_name::varchar as head_sign,
  sa.short_name::text as acc_sign,
  se.short_name::varchar as exec_sign,
  sv.short_name::text as envoy_sign,
  coalesce((select f.doc_form_num from b2n_doc_form f where f.id = d.doc_form_id), df.doc_form_num)::varchar as doc_form_num,
  dt.id::uuid as doc_type_id,
  dt.type_name::varchar as doc_type_name,
  dt.description::varchar as doc_type_description,
  dt.knd::varchar as knd,
  pd.full_path::varchar as folder_name,
  per.end_date::date as period_end_date,
  rs.kpp::varchar as delivery_kpp,
  o1.code::varchar as receiver_code,
  o2.code::varchar as receiver_code2,
  s.id::uuid as tp_subject_id,
  coalesce(d.is_envoy_sign, rs.is_envoy_sign)::bool as is_envoy_sign,
  coalesce(d.is_executor_sign, rs.is_executor_sign)::bool as is_executor_sign,
  coalesce(d.head_sign_id, rs.head_sign_id)::uuid as head_sign_id,
  coalesce(d.acc_general_sign_id, rs.acc_general_sign_id)::uuid as acc_general_sign_id,
  coalesce(d.envoy_sign_id, rs.envoy_sign_id)::uuid as envoy_sign_id,
  coalesce(d.executor_sign_id, rs.executor_sign_id)::uuid as executor_sign_id,
  d.unit::int2 as unit,
  d.reg_date::date as reg_date,
  d.doc_note::varchar as doc_note,
  rs.archived::bool as rs_archived,
  tp.archived::bool as tp_archived,
  dt.order_num::int4 as order_num,
  coalesce((select fp.allowed_head from b2n_doc_form_profile fp where fp.doc_form_id = df.id and fp.tax_payer_type = tp.tax_payer_type limit 1), true)::bool as allowed_head,
  coalesce((select fp.allowed_branch from b2n_doc_form_profile fp where fp.doc_form_id = df.id and fp.tax_payer_type = tp.tax_payer_type limit 1), true)::bool as allowed_branch,
  false::bool as is_error,
  pd.id::uuid as prof_detail_id,
  d.obsolete_form_notify::bool as obsolete_form_notify,
  coalesce((select not f.disabled and f.begin_date <= per.end_date and (f.end_date is null or f.end_date >= per.end_date) from b2n_doc_form f where f.id = d.doc_form_id),
    not df.disabled and df.begin_date <= per.end_date and (df.end_date is null or df.end_date >= per.end_date))::bool as is_actual_doc_form,
  tp.tax_payer_type::int2 as tax_payer_type,
  d.calc_status::int2 as calc_status,
  d.check_status::int2 as check_status,
  d.xsd_check_status::int2 as xsd_check_status,
  rs.issecondreceiver::bool as issecondreceiver,
  d.doc_number_b2w::int4 as doc_number_b2w,
  d.tks_status::int2 as tks_status,
  d.tks_status_date::date as tks_status_date,
  d.tks_service::varchar as tks_service,
  d.tks_comment::varchar as tks_comment
from b2n_report_stream rs
join b2n_report_stream_type rst on rst.id = rs.report_stream_type_id
join b2n_tax_payer tp on tp.id = rs.sender_id
join b2n_subject s on s.id = tp.subject_id
join b2n_report_profile rp on rp.report_stream_type_id = rs.report_stream_type_id
join b2n_report_prof_details pd on pd.report_profile_id = rp.id
join b2n_report_period per on per.id = pd.report_period_id
join b2n_report_level lvl on lvl.id = per.report_level_id
join b2n_doc_form df on df.id = pd.doc_form_id
join b2n_doc_type dt on dt.id = df.doc_type_id
left join b2n_document d on d.report_stream_id = rs.id and d.report_period_id = per.id and d.doc_type_id = df.doc_type_id
left join b2n_state_agency_office o1 on o1.id = rs.receiver_id left join b2n_state_agency a1 on a1.id = o1.state_agency_id left join b2n_subject r1 on r1.id = o1.subject_id
left join b2n_state_agency_office o2 on o2.id = rs.receiver2_id left join b2n_state_agency a2 on a2.id = o2.state_agency_id left join b2n_subject r2 on r2.id = o2.subject_id
left join b2n_employee eh on eh.id = coalesce(d.head_sign_id, rs.head_sign_id) left join b2n_private_person ph on ph.id = eh.private_person_id left join b2n_subject sh on sh.id = ph.subject_id
left join b2n_employee ea on ea.id = coalesce(d.acc_general_sign_id, rs.acc_general_sign_id) left join b2n_private_person pa on pa.id = ea.private_person_id left join b2n_subject sa on sa.id = pa.subject_id
left join b2n_employee ee on ee.id = coalesce(d.executor_sign_id, rs.executor_sign_id) left join b2n_private_person pe on pe.id = ee.private_person_id left join b2n_subject se on se.id = pe.subject_id
left join b2n_envoy ev on ev.id = coalesce(d.envoy_sign_id, rs.envoy_sign_id) left join b2n_subject sv on sv.id = ev.subject_id;
