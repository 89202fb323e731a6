-- Stores imported CRS cells (key<delim>value, full 28-character keys): the key's sheet number picks the document's CRS sheet,
-- the cell is kept under its packed key; cell 999999999999 is the sheet caption.
create or replace procedure updateimportcrssheet(p_docid uuid, p_listcell text[], p_delim varchar) language plpgsql as $$
begin
  create temp table tmp_crs on commit drop as
    select distinct on (k) k, v, substr(k, 13, 8)::int sheet from (select split_part(c, p_delim, 1) k, split_part(c, p_delim, 2) v, o
      from unnest(p_listcell) with ordinality u(c, o)) s where length(k) >= 28 order by k, o desc;
  perform b2n_crs_sheet_of(p_docid, sheet) from (select distinct sheet from tmp_crs) s;
  update b2n_crs_sheet s set caption = left(t.v, 400) from tmp_crs t where s.doc_id = p_docid and s.num_sheet = t.sheet and t.k like '999999999999%';
  insert into b2n_crs_sheet_cell (crs_sheet_id, cell_key, cell_value)
    select s.id, b2n_crs_packkey(t.k), t.v from tmp_crs t join b2n_crs_sheet s on s.doc_id = p_docid and s.num_sheet = t.sheet
    where t.k not like '999999999999%'
  on conflict (crs_sheet_id, cell_key) do update set cell_value = excluded.cell_value;
  drop table tmp_crs;
end $$;
