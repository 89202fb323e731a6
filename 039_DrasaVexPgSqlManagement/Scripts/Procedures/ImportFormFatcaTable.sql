-- Imports FATCA subjects from the interface tables: one CRS sheet per subject, its fields as cells by column name;
-- counting subjects, owners and account groups. Same flags as importformcrstable.
create or replace procedure importformfatcatable(p_docid uuid, p_iscleartable bool, p_isadddata bool, inout p_countsub int, inout p_countown int, inout p_countgr int)
language plpgsql as $$
begin
  if not p_isadddata then call clearcrstable(p_docid, false, false); end if;
  with s as (select row_number() over (order by id) + coalesce((select max(num_sheet) from b2n_crs_sheet where doc_id = p_docid), 0) n, to_jsonb(f) - 'id' j,
      receiver_name, account_no from b2n_ifatca_subject f),
    ins as (insert into b2n_crs_sheet (id, doc_id, mode_work, payer_no, caption, num_sheet, excluded)
      select nextval('b2n_seq_crs_sheet'), p_docid, 0, left(account_no, 50), left(receiver_name, 400), n, false from s returning id, num_sheet)
  insert into b2n_crs_sheet_cell (crs_sheet_id, cell_key, cell_value)
    select ins.id, left(e.key, 30), left(e.value, 4000) from ins join s on s.n = ins.num_sheet, jsonb_each_text(s.j) e where e.value is not null;
  select count(*) into p_countsub from b2n_ifatca_subject;
  select count(*) into p_countown from b2n_ifatca_owner;
  select count(*) into p_countgr from b2n_ifatca_group_type_account;
  if p_iscleartable then call clearcrstable(p_docid, true, false); end if;
end $$;
