-- Builds list ALL_<partId> in the calculation table: one entry per row of the part, list_valueN = the row's cell in column N (N = 1..31).
create or replace procedure bdcalc_createalldata(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar) language plpgsql as $$
begin
  execute format('delete from %s where list_name = %L', b2n_bd_table('calculate', p_dbname, p_tbno), 'ALL_' || p_partid);
  execute format('insert into %s (list_name, %s) select %L, %s from %s r left join %s c on c.row_id = r.id where r.part_id = $1 group by r.id order by r.id',
    b2n_bd_table('calculate', p_dbname, p_tbno), (select string_agg('list_value' || n, ', ') from generate_series(1, 31) n), 'ALL_' || p_partid,
    (select string_agg(format('max(case when c.col_num = %s then c.cell_value end)', n), ', ') from generate_series(1, 31) n),
    b2n_bd_table('row', p_dbname, p_tbno), b2n_bd_table('cell', p_dbname, p_tbno)) using p_partid;
end $$;
