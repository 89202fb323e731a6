-- Imports the rows of a book/journal document into the target document's part: listCell pairs srcCol<d>dstCol map the source columns;
-- the target part is part partId of the target document, or its first part.
create or replace procedure importbigdatafrombook(p_doc_id_from uuid, p_doc_id_to uuid, p_part_id int, p_dbname varchar, p_tbname varchar,
  p_listcell text[], p_delim varchar) language plpgsql as $$
declare f record; tp varchar := b2n_bd_table('part', p_dbname, p_tbname); tr varchar := b2n_bd_table('row', p_dbname, p_tbname);
  tc varchar := b2n_bd_table('cell', p_dbname, p_tbname); v_part int;
begin
  select db_no, table_no into f from b2n_document where id = p_doc_id_from;
  execute format('select id from %s where document_id = $1 order by (id = $2) desc, id limit 1', tp) into v_part using p_doc_id_to, p_part_id;
  if v_part is null then return; end if;
  create temp table bd_rm (o int, n int) on commit drop;
  create temp table bd_cols on commit drop as select split_part(e, p_delim, 1)::int2 s, split_part(e, p_delim, 2)::int2 d from unnest(p_listcell) e;
  execute format('insert into bd_rm select r.id, nextval(pg_get_serial_sequence(%L, ''id'')) from %s r join %s p on p.id = r.part_id
    where p.document_id = $1 order by r.id', tr, b2n_bd_table('row', f.db_no, f.table_no), b2n_bd_table('part', f.db_no, f.table_no)) using p_doc_id_from;
  execute format('insert into %s (id, part_id) select n, $1 from bd_rm', tr) using v_part;
  execute format('insert into %s (row_id, col_num, cell_value, isedited) select m.n, k.d, x.cell_value, false from %s x
    join bd_rm m on m.o = x.row_id join bd_cols k on k.s = x.col_num', tc, b2n_bd_table('cell', f.db_no, f.table_no));
  drop table bd_rm; drop table bd_cols;
end $$;
