-- Form inspector: adds or changes a report profile detail (which form is filed for which period, and when).
create or replace procedure upd_report_prof_detail(p_id uuid, p_report_profile_id uuid, p_report_period_id uuid, p_doc_form_id uuid,
  p_full_path varchar, p_date_of_report date, p_date_of_report_fl date) language sql as $$
  insert into b2n_report_prof_details (id, report_profile_id, report_period_id, doc_form_id, full_path, date_of_report, date_of_report_fl)
  values (coalesce(p_id, gen_random_uuid()), p_report_profile_id, p_report_period_id, p_doc_form_id, p_full_path, p_date_of_report, p_date_of_report_fl)
  on conflict (id) do update set report_profile_id = excluded.report_profile_id, report_period_id = excluded.report_period_id,
    doc_form_id = excluded.doc_form_id, full_path = excluded.full_path, date_of_report = excluded.date_of_report,
    date_of_report_fl = excluded.date_of_report_fl;
$$;
