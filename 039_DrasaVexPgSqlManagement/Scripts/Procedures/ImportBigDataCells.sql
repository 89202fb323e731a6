-- Sets big-data cells: element rowId<d>colNum<d>value<d>isEdited (True/False); onlyMark sets only the manual-edit flag. Missing cells are created.
create or replace procedure importbigdatacells(p_dbname varchar, p_tbname varchar, p_onlymark bool, p_list text[], p_delim varchar) language plpgsql as $$
declare t varchar := b2n_bd_table('cell', p_dbname, p_tbname);
begin
  create temp table tmp_bdc on commit drop as select split_part(e, p_delim, 1)::int row_id, split_part(e, p_delim, 2)::int2 col_num,
    nullif(split_part(e, p_delim, 3), '') val, lower(split_part(e, p_delim, 4)) in ('true', '1') ed from unnest(p_list) e;
  execute format('update %s c set isedited = t.ed%s from tmp_bdc t where c.row_id = t.row_id and c.col_num = t.col_num', t,
    case when p_onlymark then '' else ', cell_value = t.val' end);
  execute format('insert into %s (row_id, col_num, cell_value, isedited) select t.row_id, t.col_num, %s, t.ed from tmp_bdc t
    where not exists (select 1 from %s c where c.row_id = t.row_id and c.col_num = t.col_num)', t, case when p_onlymark then 'null' else 't.val' end, t);
  drop table tmp_bdc;
end $$;
