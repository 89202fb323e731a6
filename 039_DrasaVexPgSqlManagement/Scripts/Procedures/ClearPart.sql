-- Removes the content of one report part: the cells, rows and sheets whose keys start with the part code (2 characters; 'CRS' = the CRS sheets).
create or replace procedure clearpart(p_reportid uuid, p_partcode varchar) language plpgsql as $$
begin
  if p_partcode = 'CRS' then
    call clearcrstable(p_reportid, false, false);
    return;
  end if;
  delete from b2n_slob_object where id in (select obj_value_link from b2n_doc_key_value where doc_id = p_reportid and key_cell like p_partcode || '%');
  delete from b2n_doc_key_value where doc_id = p_reportid and key_cell like p_partcode || '%';
  delete from b2n_dynamic_row where doc_id = p_reportid and row_key like p_partcode || '%';
  delete from b2n_dynamic_sheet where doc_id = p_reportid and report_part_key like p_partcode || '%';
end $$;
