-- A correction of a document: same stream, period, form and instance, the next correction number, in progress; content copied on request.
create or replace procedure createcorrecteddocument(p_olddocid uuid, p_copyprevdata bool, p_newdocid uuid) language plpgsql as $$
declare d b2n_document; v_num int;
begin
  select * into d from b2n_document where id = p_olddocid;
  if not found then raise exception 'Документ % не найден', p_olddocid; end if;
  call createdocument(p_newdocid, d.doc_type_id, 1::smallint, d.tax_payer_id, d.unit, null, d.db_no, d.table_no, d.report_stream_id,
    d.report_period_id, d.doc_form_id, 0::smallint, 0::smallint, 0::smallint, v_num);
  update b2n_document n set instance_number = d.instance_number, is_head_sign = d.is_head_sign, head_sign_id = d.head_sign_id,
    is_envoy_sign = d.is_envoy_sign, envoy_sign_id = d.envoy_sign_id, is_acc_general_sign = d.is_acc_general_sign,
    acc_general_sign_id = d.acc_general_sign_id, is_executor_sign = d.is_executor_sign, executor_sign_id = d.executor_sign_id,
    acc_general_warrant_id = d.acc_general_warrant_id, envoy_warrant_id = d.envoy_warrant_id,
    correction_number = (select coalesce(max(correction_number), 0) + 1 from b2n_document o where o.report_stream_id is not distinct from d.report_stream_id
      and o.report_period_id is not distinct from d.report_period_id and o.doc_type_id = d.doc_type_id and o.instance_number = d.instance_number
      and o.tax_payer_id = d.tax_payer_id)
  where n.id = p_newdocid;
  if p_copyprevdata then
    call copydocumentdata(p_olddocid, p_newdocid);
  end if;
end $$;
