-- The form a document should use now: the newest enabled form of its type valid at its period's end; empty uuid when that is its own form.
create or replace procedure getactualdocformid(p_doc_id uuid, inout p_res uuid) language plpgsql as $$
declare v_cur uuid;
begin
  select d.doc_form_id, (select f.id from b2n_doc_form f where f.doc_type_id = d.doc_type_id and not f.disabled
      and f.begin_date <= coalesce(p.end_date, current_date) and (f.end_date is null or f.end_date >= coalesce(p.end_date, current_date))
      order by f.begin_date desc limit 1)
    into v_cur, p_res
  from b2n_document d left join b2n_report_period p on p.id = d.report_period_id where d.id = p_doc_id;
  if p_res is null or p_res = v_cur then
    p_res := '00000000-0000-0000-0000-000000000000';
  end if;
end $$;
