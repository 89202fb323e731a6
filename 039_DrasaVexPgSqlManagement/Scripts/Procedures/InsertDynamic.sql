-- Replaces a document's dynamic sheets and rows. Element (DynamicEdit):
-- type<d>sheetKey<d>sheetNum<d>sheetOrderNum<d>rowKey<d>rowNum<d>rowOrderNum<d>name; type 1 = sheet, 2 = row.
create or replace procedure insertdynamic(p_docid uuid, p_dynamics varchar[], p_delim varchar) language plpgsql as $$
begin
  delete from b2n_dynamic_row where doc_id = p_docid;
  delete from b2n_dynamic_sheet where doc_id = p_docid;
  insert into b2n_dynamic_sheet (id, report_part_key, sheet_num, doc_id, order_num, sheet_name)
    select gen_random_uuid(), split_part(e, p_delim, 2), split_part(e, p_delim, 3)::int, p_docid, split_part(e, p_delim, 4)::int,
      nullif(split_part(e, p_delim, 8), '') from unnest(p_dynamics) e where split_part(e, p_delim, 1) = '1';
  insert into b2n_dynamic_row (id, row_key, sheet_num, row_num, order_num, doc_id)
    select gen_random_uuid(), split_part(e, p_delim, 5), split_part(e, p_delim, 3)::int, split_part(e, p_delim, 6)::int,
      split_part(e, p_delim, 7)::int, p_docid from unnest(p_dynamics) e where split_part(e, p_delim, 1) = '2';
end $$;
