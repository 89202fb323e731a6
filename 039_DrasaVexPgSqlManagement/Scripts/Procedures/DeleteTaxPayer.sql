-- Deletes a tax payer with its report streams and documents, its branch links, favourites and employees, and its subject with the subject's details.
create or replace procedure deletetaxpayer(p_id uuid) language plpgsql as $$
declare v_subject uuid; r uuid;
begin
  select subject_id into v_subject from b2n_tax_payer where id = p_id;
  for r in select id from b2n_report_stream where sender_id = p_id loop
    call deletereportstream(r);
  end loop;
  for r in select id from b2n_document where tax_payer_id = p_id loop
    call deletedocument(r);
  end loop;
  delete from b2n_favorite where tax_payer_id = p_id;
  delete from b2n_tax_payer where id = p_id;
  if v_subject is null or exists (select 1 from b2n_tax_payer where subject_id = v_subject)
     or exists (select 1 from b2n_state_agency where subject_id = v_subject) or exists (select 1 from b2n_state_agency_office where subject_id = v_subject) then
    return;
  end if;
  delete from b2n_branch_office where parent_id = v_subject or child_id = v_subject;
  delete from b2n_envoy where subject_id = v_subject;
  delete from b2n_employee where employer_id = v_subject;
  delete from b2n_bank where legal_person_id in (select id from b2n_legal_person where subject_id = v_subject);
  delete from b2n_budget_org where legal_person_id in (select id from b2n_legal_person where subject_id = v_subject);
  delete from b2n_foreign_org_rep where legal_person_id in (select id from b2n_legal_person where subject_id = v_subject);
  delete from b2n_insurance where legal_person_id in (select id from b2n_legal_person where subject_id = v_subject);
  delete from b2n_legal_person where subject_id = v_subject;
  delete from b2n_self_employed where private_person_id in (select id from b2n_private_person where subject_id = v_subject);
  delete from b2n_private_person where subject_id = v_subject;
  delete from b2n_subject where id = v_subject;
end $$;
