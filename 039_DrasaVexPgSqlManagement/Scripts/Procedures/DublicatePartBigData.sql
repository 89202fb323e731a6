-- Copies rows of part partIdOld into part partIdNew of the same document: listNum pairs srcCol<$#$>dstCol say which column goes where;
-- listUnique ('v1','v2',...) keeps only the rows having one of these values in a cell.
create or replace procedure dublicatepartbigdata(p_doc_id uuid, p_dbname varchar, p_tbname varchar, p_partidold int, p_partidnew int,
  p_listnum text[], p_listunique varchar) language plpgsql as $$
declare r varchar := b2n_bd_table('row', p_dbname, p_tbname); c varchar := b2n_bd_table('cell', p_dbname, p_tbname);
  vals text[] := case when coalesce(p_listunique, '') = '' then null else string_to_array(replace(p_listunique, '''', ''), ',') end;
begin
  create temp table bd_rm (o int, n int) on commit drop;
  create temp table bd_cols on commit drop as select split_part(e, '$#$', 1)::int2 s, split_part(e, '$#$', 2)::int2 d from unnest(p_listnum) e;
  execute format('insert into bd_rm select r.id, nextval(pg_get_serial_sequence(%L, ''id'')) from %s r where r.part_id = $1
    and ($2 is null or exists (select 1 from %s x where x.row_id = r.id and x.cell_value = any($2))) order by r.id', r, r, c) using p_partidold, vals;
  execute format('insert into %s (id, part_id) select n, $1 from bd_rm', r) using p_partidnew;
  execute format('insert into %s (row_id, col_num, cell_value, isedited) select m.n, k.d, x.cell_value, x.isedited from %s x
    join bd_rm m on m.o = x.row_id join bd_cols k on k.s = x.col_num', c, c);
  drop table bd_rm; drop table bd_cols;
end $$;
