-- Navigator periods: the periods in which a stream has report slots.
create or replace view b2n_v_nav_period as select distinct
  md5(tp.id::text || rs.id::text || per.id::text)::uuid::uuid as id,
  per.id::uuid as period_id,
  lvl.id::uuid as level_id,
  lvl.level_type::varchar as level_type,
  lvl.name::varchar as level_name,
  lvl.alias::varchar as level_alias,
  per.period_index::int2 as period_index,
  per.period_alias::varchar as period_alias,
  lvl.nav_parent_id::uuid as nav_parent_id,
  rs.id::uuid as report_stream_id,
  lvl.nav_order_num::int4 as nav_order_num,
  lvl.name::varchar as folder_name,
  tp.id::uuid as tax_payer_id
from b2n_report_stream rs
join b2n_report_stream_type rst on rst.id = rs.report_stream_type_id
join b2n_tax_payer tp on tp.id = rs.sender_id
join b2n_subject s on s.id = tp.subject_id
join b2n_report_profile rp on rp.report_stream_type_id = rs.report_stream_type_id
join b2n_report_prof_details pd on pd.report_profile_id = rp.id
join b2n_report_period per on per.id = pd.report_period_id
join b2n_report_level lvl on lvl.id = per.report_level_id;
