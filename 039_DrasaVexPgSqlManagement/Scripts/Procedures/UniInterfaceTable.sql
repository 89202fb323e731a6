-- The universal interface tables (b2n_external_*) and a document. An attribute's cell_num is a 12-character cell key; where it has
-- NN (sheet) or XXX (row), the loaded cell's cell_sheet and cell_row give them. The document's key is the key with NN/XXX zeroed,
-- then the sheet and the row in 8 digits each (CellKey.ConvertCellNumber).
create or replace function b2n_it_key(p_cellnum varchar, p_sheet int4, p_row int4) returns varchar language sql immutable as $$
  select t || lpad(case when upper(p_cellnum) like '__NN%' then coalesce(p_sheet, 1) else substr(t, 3, 2)::int4 end::text, 8, '0')
    || lpad(case when upper(p_cellnum) like '_______XXX%' then coalesce(p_row, 1) else substr(t, 8, 3)::int4 end::text, 8, '0')
  from (select replace(replace(upper(p_cellnum), 'XXX', '000'), 'NN', '00') t) s $$;
-- importunitittable: the cells of load document p_loadid go into document p_docid; the load document is then marked taken (status 1).
create or replace procedure importunitittable(p_loadid int4, p_docid uuid) language plpgsql as $$
declare v_cells varchar[];
begin
  v_cells := array(
    select b2n_it_key(a.cell_num, c.cell_sheet, c.cell_row) || '$#$' || coalesce(left(c.cell_value, 4000), '') || '$#$0'
    from b2n_external_load_cell c join b2n_external_attribute a on a.id = c.ext_attr_id
    where c.ext_doc_id = p_loadid and length(coalesce(a.cell_num, '')) = 12 order by c.id);
  call insertcells(p_docid, v_cells, '$#$');
  update b2n_external_load_doc set status = 1 where id = p_loadid;
end $$;
-- exportunitittable: unload document p_loadid (a new one when 0; replaced when present) with the document's cells that template
-- p_template's attributes name.
create or replace procedure exportunitittable(p_loadid int4, p_docid uuid, p_inn varchar, p_kpp varchar, p_ptype int2, p_pno int2,
  p_pyear int4, p_template int4, p_corrno int2) language plpgsql as $$
begin
  if p_loadid = 0 then
    select coalesce(max(id), 0) + 1 into p_loadid from b2n_external_unload_doc;
  end if;
  delete from b2n_external_unload_cell where ext_doc_id = p_loadid;
  delete from b2n_external_unload_doc where id = p_loadid;
  insert into b2n_external_unload_doc (id, ext_template_id, status, inn, kpp, period_type, period_no, period_year, correction_number)
    values (p_loadid, p_template, 0, p_inn, p_kpp, p_ptype, p_pno, p_pyear, coalesce(p_corrno, 0));
  insert into b2n_external_unload_cell (id, ext_doc_id, ext_attr_id, cell_sheet, cell_row, cell_value)
    select (select coalesce(max(id), 0) from b2n_external_unload_cell) + row_number() over (order by a.id, v.key_cell), p_loadid, a.id,
      substr(v.key_cell, 13, 8)::int4, substr(v.key_cell, 21, 8)::int4, v.value
    from b2n_external_attribute a join b2n_doc_key_value v on v.doc_id = p_docid and length(v.key_cell) = 28
      and v.key_cell = b2n_it_key(a.cell_num, substr(v.key_cell, 13, 8)::int4, substr(v.key_cell, 21, 8)::int4)
    where a.ext_template_id = p_template and length(coalesce(a.cell_num, '')) = 12;
end $$;
