-- Form inspector: adds or changes a document form (deletethis removes an unused one); alter_prof_details points the profile
-- details of the form's type whose period ends inside the form's dates at this form.
create or replace procedure upd_doc_form(p_id uuid, p_doc_type_id uuid, p_begin_date date, p_end_date date, p_doc_form_num integer,
  p_can_correct boolean, p_can_instantiate boolean, p_export_format_type varchar, p_alt_name varchar, p_scatter_to_doc_type_id uuid,
  p_attachments_set smallint, p_disabled boolean, p_alter_prof_details boolean, p_deletethis boolean, p_can_sign_executor boolean,
  p_xml_format_date date, p_xml_format_scheme varchar, p_xml_format_version varchar, p_doc_form_receiver_id integer) language plpgsql as $$
begin
  if p_deletethis then
    delete from b2n_doc_form_profile where doc_form_id = p_id;
    delete from b2n_doc_form where id = p_id;
    return;
  end if;
  insert into b2n_doc_form (id, doc_type_id, begin_date, end_date, doc_form_num, can_correct, can_instantiate, export_format_type, alt_name,
    scatter_to_doc_type_id, attachments_set, disabled, sign_exec, xml_format_date, xml_format_scheme, xml_format_version, doc_form_receiver_id)
  values (p_id, p_doc_type_id, p_begin_date, p_end_date, p_doc_form_num::varchar, coalesce(p_can_correct, false), coalesce(p_can_instantiate, false),
    p_export_format_type, p_alt_name, p_scatter_to_doc_type_id, coalesce(p_attachments_set, 0), coalesce(p_disabled, false),
    coalesce(p_can_sign_executor, false), p_xml_format_date, p_xml_format_scheme, p_xml_format_version, p_doc_form_receiver_id)
  on conflict (id) do update set doc_type_id = excluded.doc_type_id, begin_date = excluded.begin_date, end_date = excluded.end_date,
    doc_form_num = excluded.doc_form_num, can_correct = excluded.can_correct, can_instantiate = excluded.can_instantiate,
    export_format_type = excluded.export_format_type, alt_name = excluded.alt_name, scatter_to_doc_type_id = excluded.scatter_to_doc_type_id,
    attachments_set = excluded.attachments_set, disabled = excluded.disabled, sign_exec = excluded.sign_exec, xml_format_date = excluded.xml_format_date,
    xml_format_scheme = excluded.xml_format_scheme, xml_format_version = excluded.xml_format_version, doc_form_receiver_id = excluded.doc_form_receiver_id;
  if p_alter_prof_details then
    update b2n_report_prof_details pd set doc_form_id = p_id from b2n_report_period p, b2n_doc_form f
    where p.id = pd.report_period_id and f.id = pd.doc_form_id and f.doc_type_id = p_doc_type_id
      and p.end_date >= p_begin_date and (p_end_date is null or p.end_date <= p_end_date);
  end if;
end $$;
