-- isClearTable: empties the CRS/FATCA interface (import buffer) tables after an import; otherwise deletes the document's CRS sheets and their cells.
create or replace procedure clearcrstable(p_docid uuid, p_iscleartable bool, p_isadddata bool) language plpgsql as $$
begin
  if p_iscleartable then
    delete from b2n_icrs_address; delete from b2n_icrs_citizenship; delete from b2n_icrs_control_person; delete from b2n_icrs_dul;
    delete from b2n_icrs_thirdparty; delete from b2n_icrs_legal_person; delete from b2n_icrs_private_person;
    delete from b2n_ifatca_citizenship; delete from b2n_ifatca_country; delete from b2n_ifatca_owner; delete from b2n_ifatca_tin;
    delete from b2n_ifatca_subject; delete from b2n_ifatca_group_type_account;
  else
    delete from b2n_crs_sheet_cell where crs_sheet_id in (select id from b2n_crs_sheet where doc_id = p_docid);
    delete from b2n_crs_sheet where doc_id = p_docid;
  end if;
end $$;
