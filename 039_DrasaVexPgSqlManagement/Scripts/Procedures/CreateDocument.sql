-- New document header (DocumentEditFactory): signers come from the report stream, instance and correction numbers as asked; returns the next document number of the tax payer.
drop procedure if exists createdocument(uuid, uuid, smallint, uuid, smallint, date, varchar, varchar, uuid, uuid, uuid, smallint, smallint, smallint, int);
create or replace procedure createdocument(p_id uuid, p_doctypeid uuid, p_status smallint, p_taxpayerid uuid, p_unit smallint, p_regdate date,
  p_dbname varchar, p_tbname varchar, p_reportstreamid uuid, p_reportperiodid uuid, p_docformid uuid, p_calc_status smallint,
  p_check_status smallint, p_xsd_check_status smallint, inout p_doc_number int, p_instance_number int default 1, p_correction_number int default 0) language plpgsql as $$
begin
  select coalesce(max(doc_number), 0) + 1 into p_doc_number from b2n_document where tax_payer_id = p_taxpayerid;
  insert into b2n_document (id, doc_type_id, status, tax_payer_id, doc_number, is_head_sign, head_sign_id, is_envoy_sign, envoy_sign_id,
    is_acc_general_sign, acc_general_sign_id, is_executor_sign, executor_sign_id, kon_status, doc_version, kondc_guid, instance_number,
    correction_number, unit, reg_date, is_checked, fss_status, db_no, table_no, report_period_id, doc_form_id, report_stream_id,
    obsolete_form_notify, calc_status, check_status, xsd_check_status)
  select p_id, p_doctypeid, p_status, p_taxpayerid, p_doc_number, coalesce(rs.is_head_sign, false), rs.head_sign_id, coalesce(rs.is_envoy_sign, false),
    rs.envoy_sign_id, coalesce(rs.is_acc_general_sign, false), rs.acc_general_sign_id, coalesce(rs.is_executor_sign, false), rs.executor_sign_id,
    0, now(), '', p_instance_number, p_correction_number, p_unit, p_regdate, false, 0, nullif(p_dbname, ''), nullif(p_tbname, ''), p_reportperiodid, p_docformid, p_reportstreamid,
    false, p_calc_status, p_check_status, p_xsd_check_status
  from (select 1) one left join b2n_report_stream rs on rs.id = p_reportstreamid;
end $$;
