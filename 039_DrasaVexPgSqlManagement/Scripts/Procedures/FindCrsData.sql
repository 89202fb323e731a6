-- First CRS sheet after currSheet holding a cell whose value matches (mode 1 starts with, 2 contains, 3 ends with, else equal),
-- leaving out the cells listed (packed key prefixes); -1 when none.
create or replace procedure findcrsdata(p_docid uuid, p_currsheet int, p_findvalue varchar, p_findmode smallint, p_cells text[], inout p_findsheet int)
language plpgsql as $$
declare pat varchar := case p_findmode when 1 then p_findvalue || '%' when 2 then '%' || p_findvalue || '%' when 3 then '%' || p_findvalue else p_findvalue end;
begin
  select min(s.num_sheet) into p_findsheet from b2n_crs_sheet s join b2n_crs_sheet_cell c on c.crs_sheet_id = s.id
  where s.doc_id = p_docid and s.num_sheet > p_currsheet and c.cell_value like pat
    and not exists (select 1 from unnest(p_cells) x where x <> '' and (c.cell_key = x or c.cell_key like x || ':%'
      or c.cell_key like b2n_crs_packkey(rpad(x, 28, '0')) || '%'));
  p_findsheet := coalesce(p_findsheet, -1);
end $$;
