-- Removes a document's content (cells, long values, dynamic sheets and rows), keeping its header.
create or replace procedure cleardocument(p_reportid uuid) language plpgsql as $$
begin
  delete from b2n_slob_object where id in (select obj_value_link from b2n_doc_key_value where doc_id = p_reportid and obj_value_link is not null);
  delete from b2n_rel_doc_key_value where parent_id in (select id from b2n_doc_key_value where doc_id = p_reportid)
    or child_id in (select id from b2n_doc_key_value where doc_id = p_reportid);
  delete from b2n_doc_key_value where doc_id = p_reportid;
  delete from b2n_dynamic_row where doc_id = p_reportid;
  delete from b2n_dynamic_sheet where doc_id = p_reportid;
end $$;
