-- Writes cell values: each element is key<delim>value<delim>isEdited(0/1) (ConvertTo.ToStringArray of CellEdit/CellRec);
-- key_template is the cell key with its sheet and row numbers zeroed (CellKey.GetTemplate).
create or replace function b2n_key_template(k varchar) returns varchar language sql immutable as $$
  select case when length(k) > 12 then substr(k, 1, 2) || '00' || substr(k, 5, 3) || '000' || substr(k, 11, 2)
    else replace(replace(replace(replace(k, 'xxx', '000'), 'XXX', '000'), 'nn', '00'), 'NN', '00') end $$;
create or replace procedure insertcells(p_docid uuid, p_cells varchar[], p_delim varchar) language plpgsql as $$
begin
  create temp table if not exists tmp_cells (key_cell varchar(28) primary key, value varchar(4000), isedited bool) on commit drop;
  truncate tmp_cells;
  insert into tmp_cells select distinct on (k) k, v, e from (select split_part(c, p_delim, 1) k, split_part(c, p_delim, 2) v,
    split_part(c, p_delim, 3) in ('1', 'True', 'true') e, ord from unnest(p_cells) with ordinality u(c, ord)) s order by k, ord desc;
  update b2n_doc_key_value d set value = t.value, isedited = t.isedited, obj_value_link = null
    from tmp_cells t where d.doc_id = p_docid and d.key_cell = t.key_cell;
  insert into b2n_doc_key_value (id, doc_id, key_cell, key_template, value, isedited)
    select gen_random_uuid(), p_docid, t.key_cell, b2n_key_template(t.key_cell), t.value, t.isedited from tmp_cells t
    where not exists (select 1 from b2n_doc_key_value d where d.doc_id = p_docid and d.key_cell = t.key_cell);
  drop table tmp_cells;
end $$;
