-- Form inspector: which tax payer and agency types may file a form, for head offices and branches; delete_this removes the row.
create or replace procedure upd_doc_form_profile(p_doc_form_id uuid, p_tax_payer_type int, p_state_agency_type int, p_allowed_head bool,
  p_allowed_branch bool, p_delete_this bool) language plpgsql as $$
begin
  if p_delete_this then
    delete from b2n_doc_form_profile where doc_form_id = p_doc_form_id and tax_payer_type = p_tax_payer_type and state_agency_type = p_state_agency_type;
  else
    insert into b2n_doc_form_profile (doc_form_id, tax_payer_type, state_agency_type, allowed_head, allowed_branch)
    values (p_doc_form_id, p_tax_payer_type, p_state_agency_type, p_allowed_head, p_allowed_branch)
    on conflict (doc_form_id, tax_payer_type, state_agency_type) do update set allowed_head = excluded.allowed_head, allowed_branch = excluded.allowed_branch;
  end if;
end $$;
