-- Deletes a document with everything that hangs on it (the caller has already removed its PFR volumes).
create or replace procedure deletedocument(p_reportid uuid) language plpgsql as $$
begin
  call cleardocument(p_reportid);
  call clearcrstable(p_reportid, false, false);
  delete from b2n_doc_collab where doc_id = p_reportid;
  delete from b2n_document_lock where document_id = p_reportid;
  delete from b2n_favorite where document_id = p_reportid;
  delete from b2n_fss_doc_circles where doc_id = p_reportid;
  delete from b2n_workflow_document where doc_id = p_reportid;
  update b2n_file set document_id = null where document_id = p_reportid;
  delete from b2n_big_data_cell where row_id in (select r.id from b2n_big_data_row r join b2n_big_data_part p on p.id = r.part_id where p.document_id = p_reportid);
  delete from b2n_big_data_row where part_id in (select id from b2n_big_data_part where document_id = p_reportid);
  delete from b2n_big_data_part where document_id = p_reportid;
  delete from b2n_document where id = p_reportid;
end $$;
