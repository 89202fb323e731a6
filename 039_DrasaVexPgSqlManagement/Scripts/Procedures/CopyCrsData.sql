-- Copies the CRS sheets of one document to another (new ids, doc_ref_id = docRefId prefix + sheet id); cells: only these
-- templates (12-character keys) when given; notcells: templates left out.
create or replace procedure copycrsdata(p_olddocid uuid, p_newdocid uuid, p_docrefid varchar, p_cells text[], p_notcells text[]) language plpgsql as $$
declare s b2n_crs_sheet; v int;
begin
  call clearcrstable(p_newdocid, false, false);
  for s in select * from b2n_crs_sheet where doc_id = p_olddocid order by num_sheet loop
    v := nextval('b2n_seq_crs_sheet');
    insert into b2n_crs_sheet (id, doc_id, doc_ref_id, corr_doc_ref_id, mode_work, payer_no, caption, form_version, num_sheet, excluded)
    values (v, p_newdocid, left(coalesce(p_docrefid, '') || v, 60), s.doc_ref_id, s.mode_work, s.payer_no, s.caption, s.form_version, s.num_sheet, s.excluded);
    insert into b2n_crs_sheet_cell (crs_sheet_id, cell_key, cell_value)
    select v, c.cell_key, c.cell_value from b2n_crs_sheet_cell c where c.crs_sheet_id = s.id
      and (coalesce(cardinality(p_cells), 0) = 0 or split_part(c.cell_key, ':', 1) || ':' || split_part(c.cell_key, ':', 2) || ':' || split_part(c.cell_key, ':', 3)
        in (select b2n_crs_packkey(rpad(x, 28, '0')) from unnest(p_cells) x))
      and split_part(c.cell_key, ':', 1) || ':' || split_part(c.cell_key, ':', 2) || ':' || split_part(c.cell_key, ':', 3)
        not in (select b2n_crs_packkey(rpad(x, 28, '0')) from unnest(coalesce(p_notcells, '{}')) x);
  end loop;
end $$;
