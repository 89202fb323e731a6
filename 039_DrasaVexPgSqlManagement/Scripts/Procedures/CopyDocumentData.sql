-- Copies a document's content (cells with their long values, dynamic sheets and rows) to another document, replacing what it had.
create or replace procedure copydocumentdata(p_olddocid uuid, p_newdocid uuid) language plpgsql as $$
begin
  call cleardocument(p_newdocid);
  create temp table tmp_slob on commit drop as
    select obj_value_link old_id, gen_random_uuid() new_id from b2n_doc_key_value where doc_id = p_olddocid and obj_value_link is not null;
  insert into b2n_slob_object (id, obj_code, obj_comment, obj_value)
    select t.new_id, s.obj_code, s.obj_comment, s.obj_value from tmp_slob t join b2n_slob_object s on s.id = t.old_id;
  insert into b2n_doc_key_value (id, doc_id, key_cell, key_template, value, isedited, obj_value_link)
    select gen_random_uuid(), p_newdocid, d.key_cell, d.key_template, d.value, d.isedited, t.new_id
    from b2n_doc_key_value d left join tmp_slob t on t.old_id = d.obj_value_link where d.doc_id = p_olddocid;
  insert into b2n_dynamic_sheet (id, report_part_key, sheet_num, doc_id, order_num, sheet_name)
    select gen_random_uuid(), report_part_key, sheet_num, p_newdocid, order_num, sheet_name from b2n_dynamic_sheet where doc_id = p_olddocid;
  insert into b2n_dynamic_row (id, row_key, sheet_num, row_num, order_num, doc_id)
    select gen_random_uuid(), row_key, sheet_num, row_num, order_num, p_newdocid from b2n_dynamic_row where doc_id = p_olddocid;
  drop table tmp_slob;
end $$;
