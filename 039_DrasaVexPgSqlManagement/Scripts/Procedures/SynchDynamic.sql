-- Applies the editor's log of dynamic changes in order. Element (DynamicLogEdit):
-- type<d>oper<d>sheetKey<d>sheetNum<d>rowKey<d>rowNum<d>orderNum; type 1 = sheet, 2 = row; oper 1 = add, 2 = delete.
-- Deleting a row or sheet also deletes the cells keyed with its sheet (and row) number.
create or replace procedure synchdynamic(p_docid uuid, p_logs varchar[], p_delim varchar) language plpgsql as $$
declare e varchar; t int; op int; sk varchar; sn int; rk varchar; rn int; o int;
begin
  foreach e in array coalesce(p_logs, '{}') loop
    t := split_part(e, p_delim, 1)::int; op := split_part(e, p_delim, 2)::int; sk := split_part(e, p_delim, 3);
    sn := split_part(e, p_delim, 4)::int; rk := split_part(e, p_delim, 5); rn := nullif(split_part(e, p_delim, 6), '')::int;
    o := nullif(split_part(e, p_delim, 7), '')::int;
    if t = 1 then
      delete from b2n_dynamic_sheet where doc_id = p_docid and report_part_key = sk and sheet_num = sn;
      if op = 1 then
        insert into b2n_dynamic_sheet (id, report_part_key, sheet_num, doc_id, order_num) values (gen_random_uuid(), sk, sn, p_docid, coalesce(o, sn));
      else
        delete from b2n_dynamic_row where doc_id = p_docid and sheet_num = sn and substr(row_key, 1, 2) = substr(sk, 1, 2);
        delete from b2n_doc_key_value where doc_id = p_docid and length(key_cell) = 28 and substr(key_cell, 1, 2) = substr(sk, 1, 2)
          and substr(key_cell, 13, 8)::int = sn;
      end if;
    else
      delete from b2n_dynamic_row where doc_id = p_docid and row_key = rk and sheet_num = sn and row_num = rn;
      if op = 1 then
        insert into b2n_dynamic_row (id, row_key, sheet_num, row_num, order_num, doc_id) values (gen_random_uuid(), rk, sn, rn, coalesce(o, rn), p_docid);
      else
        delete from b2n_doc_key_value where doc_id = p_docid and length(key_cell) = 28 and substr(key_cell, 1, 7) = substr(rk, 1, 2) || '00' || substr(rk, 5, 3)
          and substr(key_cell, 13, 8)::int = sn and substr(key_cell, 21, 8)::int = rn;
      end if;
    end if;
  end loop;
end $$;
