-- Packed CRS cell key as CrsSheet.PackKey: "ZZ:TTT:KK[:sheet[:row]]" from a 28-character cell key.
create or replace function b2n_crs_packkey(k varchar) returns varchar language sql immutable as $$
  select substr(k, 1, 2)::int || ':' || substr(k, 5, 3)::int || ':' || substr(k, 11, 2)::int
    || case when substr(k, 13, 16) <> repeat('0', 16) then ':' || substr(k, 13, 8)::int else '' end
    || case when substr(k, 21, 8) <> repeat('0', 8) then ':' || substr(k, 21, 8)::int else '' end $$;
-- The CRS sheet of a document with the given number, created (id from b2n_seq_crs_sheet) when missing.
create or replace function b2n_crs_sheet_of(p_docid uuid, p_num int) returns int language plpgsql as $$
declare v int;
begin
  select id into v from b2n_crs_sheet where doc_id = p_docid and num_sheet = p_num;
  if v is null then
    v := nextval('b2n_seq_crs_sheet');
    insert into b2n_crs_sheet (id, doc_id, num_sheet, excluded) values (v, p_docid, p_num, false);
  end if;
  return v;
end $$;
