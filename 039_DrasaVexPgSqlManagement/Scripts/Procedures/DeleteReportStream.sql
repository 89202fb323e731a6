-- Deletes a report stream: its documents (the caller usually deleted them already), licence bindings and text parts.
create or replace procedure deletereportstream(p_id uuid) language plpgsql as $$
declare d uuid;
begin
  for d in select id from b2n_document where report_stream_id = p_id loop
    delete from b2n_pfr_subdoc where volume_id in (select id from b2n_pfr_volume where doc_id = d);
    delete from b2n_pfr_volume where doc_id = d;
    call deletedocument(d);
  end loop;
  delete from b2n_report_stream_license where report_stream_id = p_id;
  delete from b2n_text_parts where report_stream_id = p_id;
  delete from b2n_report_stream where id = p_id;
end $$;
