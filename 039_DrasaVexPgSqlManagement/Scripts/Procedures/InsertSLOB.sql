-- A cell value longer than 4000 characters: kept in b2n_slob_object and linked from the cell row.
create or replace procedure insertslob(p_docid uuid, p_key varchar, p_isedited bool, p_value text) language plpgsql as $$
declare v_link uuid;
begin
  select obj_value_link into v_link from b2n_doc_key_value where doc_id = p_docid and key_cell = p_key;
  if v_link is null then
    v_link := gen_random_uuid();
    insert into b2n_slob_object (id, obj_code, obj_value) values (v_link, p_key, p_value);
  else
    update b2n_slob_object set obj_value = p_value where id = v_link;
  end if;
  update b2n_doc_key_value set value = null, isedited = p_isedited, obj_value_link = v_link where doc_id = p_docid and key_cell = p_key;
  if not found then
    insert into b2n_doc_key_value (id, doc_id, key_cell, key_template, value, isedited, obj_value_link)
    values (gen_random_uuid(), p_docid, p_key, b2n_key_template(p_key), null, p_isedited, v_link);
  end if;
end $$;
