-- Document header for an import (CreateDocumentForImportCommandFactory): tax payer from the stream's sender, type from the form.
create or replace procedure createdocumentforimport(p_id uuid, p_streamid uuid, p_periodid uuid, p_docformid uuid, p_correctionnum int,
  p_instancenum int, p_status smallint, p_unit smallint, p_regdate date, p_dbname varchar) language plpgsql as $$
declare v_taxpayer uuid; v_doctype uuid; v_num int;
begin
  select sender_id into v_taxpayer from b2n_report_stream where id = p_streamid;
  select doc_type_id into v_doctype from b2n_doc_form where id = p_docformid;
  call createdocument(p_id, v_doctype, p_status, v_taxpayer, p_unit, p_regdate, p_dbname, null, p_streamid, p_periodid, p_docformid,
    0::smallint, 0::smallint, 0::smallint, v_num);
  update b2n_document set correction_number = p_correctionnum, instance_number = p_instancenum where id = p_id;
end $$;
