-- Cells of a new PFR sub-document, as parallel arrays (one cell per index).
create or replace procedure pfr_insertsubdoc(asubdocid bigint, akey int[], atablenum int[], alinenum int[], amininum int[], amicronum int[],
  ananonum int[], avalue varchar[]) language sql as $$
  insert into b2n_pfr_cell (subdoc_id, key, table_num, line_num, mini_num, micro_num, nano_num, value)
  select asubdocid, k, t, l, mi, mc, n, v from unnest(akey, atablenum, alinenum, amininum, amicronum, ananonum, avalue) u(k, t, l, mi, mc, n, v)
  on conflict (subdoc_id, key, table_num, line_num, mini_num, micro_num, nano_num) do update set value = excluded.value;
$$;
