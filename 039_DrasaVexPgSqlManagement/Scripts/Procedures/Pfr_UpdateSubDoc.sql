-- Changes cells of a PFR sub-document, as parallel arrays; action 1 = insert, 2 = update, 3 = delete (EnUpdAction).
create or replace procedure pfr_updatesubdoc(asubdocid bigint, aaction int[], akey int[], atablenum int[], alinenum int[], amininum int[],
  amicronum int[], ananonum int[], avalue varchar[]) language plpgsql as $$
begin
  delete from b2n_pfr_cell c using unnest(aaction, akey, atablenum, alinenum, amininum, amicronum, ananonum) u(a, k, t, l, mi, mc, n)
  where u.a = 3 and c.subdoc_id = asubdocid and c.key = u.k and c.table_num = u.t and c.line_num = u.l and c.mini_num = u.mi
    and c.micro_num = u.mc and c.nano_num = u.n;
  insert into b2n_pfr_cell (subdoc_id, key, table_num, line_num, mini_num, micro_num, nano_num, value)
  select asubdocid, k, t, l, mi, mc, n, v from unnest(aaction, akey, atablenum, alinenum, amininum, amicronum, ananonum, avalue) u(a, k, t, l, mi, mc, n, v)
  where u.a in (1, 2)
  on conflict (subdoc_id, key, table_num, line_num, mini_num, micro_num, nano_num) do update set value = excluded.value;
end $$;
