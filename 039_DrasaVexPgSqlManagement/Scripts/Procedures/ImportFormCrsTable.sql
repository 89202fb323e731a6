-- Imports CRS accounts from the interface tables (records with ids beg..end): one CRS sheet per legal person (JL) or private person (FL)
-- account, after the document's last sheet; the record's fields become the sheet's cells by column name. Counts JL, FL and their
-- control persons (KL). isClearTable empties the interface tables afterwards; without isAddData the document's sheets are replaced first.
create or replace procedure importformcrstable(p_docid uuid, p_iscleartable bool, p_isadddata bool, p_inn varchar, p_year varchar, p_beg int, p_end int,
  inout p_countjl int, inout p_countfl int, inout p_countkl int) language plpgsql as $$
declare r record; v int; n int;
begin
  if not p_isadddata then call clearcrstable(p_docid, false, false); end if;
  select coalesce(max(num_sheet), 0) into n from b2n_crs_sheet where doc_id = p_docid;
  p_countjl := 0; p_countfl := 0;
  for r in select 'JL' kind, id, account_no, coalesce(name_org_lat, inn) capt, to_jsonb(l) - 'id' j from b2n_icrs_legal_person l where id between p_beg and p_end
      union all select 'FL', id, account_no, coalesce(name_person_cyr, name_person_lat), to_jsonb(p) - 'id' from b2n_icrs_private_person p where id between p_beg and p_end
      order by 1, 2 loop
    n := n + 1;
    v := nextval('b2n_seq_crs_sheet');
    insert into b2n_crs_sheet (id, doc_id, doc_ref_id, mode_work, payer_no, caption, num_sheet, excluded)
    values (v, p_docid, left('RU' || p_year || '-' || coalesce(p_inn, '') || '-' || v, 60), 0, left(r.account_no, 50), left(r.capt, 400), n, false);
    insert into b2n_crs_sheet_cell (crs_sheet_id, cell_key, cell_value) select v, left(key, 30), left(value, 4000) from jsonb_each_text(r.j) where value is not null;
    if r.kind = 'JL' then p_countjl := p_countjl + 1; else p_countfl := p_countfl + 1; end if;
  end loop;
  select count(*) into p_countkl from b2n_icrs_control_person where legal_person_id between p_beg and p_end or private_person_id between p_beg and p_end;
  if p_iscleartable then call clearcrstable(p_docid, true, false); end if;
end $$;
