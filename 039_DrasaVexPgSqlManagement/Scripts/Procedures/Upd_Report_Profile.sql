-- Form inspector: adds (null id), changes or, with deletethis, removes a report profile (and its details).
create or replace procedure upd_report_profile(p_id uuid, p_doc_type_id uuid, p_report_level_id uuid, p_report_stream_type_id uuid, p_deletethis bool)
language plpgsql as $$
begin
  if p_deletethis then
    delete from b2n_report_prof_details where report_profile_id = p_id;
    delete from b2n_report_profile where id = p_id;
  elsif p_id is null or not exists (select 1 from b2n_report_profile where id = p_id) then
    insert into b2n_report_profile (id, doc_type_id, report_level_id, report_stream_type_id)
    values (coalesce(p_id, gen_random_uuid()), p_doc_type_id, p_report_level_id, p_report_stream_type_id);
  else
    update b2n_report_profile set doc_type_id = p_doc_type_id, report_level_id = p_report_level_id, report_stream_type_id = p_report_stream_type_id
    where id = p_id;
  end if;
end $$;
