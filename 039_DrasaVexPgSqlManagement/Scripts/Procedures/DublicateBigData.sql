-- Copies a document's big-data parts (all, or the part ids listed comma-separated) into the new document's table set; rows and cells
-- only with copyPrevData. New ids come from the target tables' id sequences; the new document is pointed at its table set.
create or replace procedure dublicatebigdata(p_doc_id uuid, p_doc_id_new uuid, p_dbname varchar, p_dbname_new varchar, p_tbname varchar,
  p_tbname_new varchar, p_copyprevdata bool, p_parts varchar) language plpgsql as $$
declare po varchar := b2n_bd_table('part', p_dbname, p_tbname); pn varchar := b2n_bd_table('part', p_dbname_new, p_tbname_new);
  ro varchar := b2n_bd_table('row', p_dbname, p_tbname); rn varchar := b2n_bd_table('row', p_dbname_new, p_tbname_new);
  co varchar := b2n_bd_table('cell', p_dbname, p_tbname); cn varchar := b2n_bd_table('cell', p_dbname_new, p_tbname_new);
begin
  create temp table bd_pm (o int, n int) on commit drop;
  create temp table bd_rm (o int, n int) on commit drop;
  create temp table bd_cm (o bigint, n bigint) on commit drop;
  execute format('insert into bd_pm select id, nextval(pg_get_serial_sequence(%L, ''id'')) from %s where document_id = $1
    and ($2 is null or id = any(string_to_array($2, '','')::int[]))', pn, po) using p_doc_id, p_parts;
  execute format('insert into %s (id, code, document_id) select m.n, p.code, $1 from %s p join bd_pm m on m.o = p.id', pn, po) using p_doc_id_new;
  if p_copyprevdata then
    execute format('insert into bd_rm select r.id, nextval(pg_get_serial_sequence(%L, ''id'')) from %s r join bd_pm m on m.o = r.part_id', rn, ro);
    execute format('insert into bd_cm select c.id, nextval(pg_get_serial_sequence(%L, ''id'')) from %s c join bd_rm m on m.o = c.row_id', cn, co);
    execute format('insert into %s (id, part_id, parent_cell_id) select rm.n, pm.n, cm.n from %s r join bd_rm rm on rm.o = r.id
      join bd_pm pm on pm.o = r.part_id left join bd_cm cm on cm.o = r.parent_cell_id', rn, ro);
    execute format('insert into %s (id, row_id, col_num, cell_value, isedited) select cm.n, rm.n, c.col_num, c.cell_value, c.isedited
      from %s c join bd_cm cm on cm.o = c.id join bd_rm rm on rm.o = c.row_id', cn, co);
  end if;
  update b2n_document set db_no = nullif(p_dbname_new, ''), table_no = nullif(p_tbname_new, '') where id = p_doc_id_new;
  drop table bd_pm; drop table bd_rm; drop table bd_cm;
end $$;
