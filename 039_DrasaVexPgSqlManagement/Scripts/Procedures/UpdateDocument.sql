-- Saves the header fields the document editor changes (DocumentEditFactory.UpdateObject).
create or replace procedure updatedocument(p_id uuid, p_status smallint, p_is_head_sign bool, p_head_sign_id uuid, p_is_envoy_sign bool,
  p_envoy_sign_id uuid, p_is_acc_general_sign bool, p_acc_general_sign_id uuid, p_is_executor_sign bool, p_executor_sign_id uuid,
  p_signing_date date, p_unit smallint, p_reg_date date, p_is_verified bool, p_acc_general_war_id uuid, p_envoy_war_id uuid,
  p_calc_status smallint, p_check_status smallint, p_xsd_check_status smallint) language sql as $$
  update b2n_document set status = p_status, is_head_sign = p_is_head_sign, head_sign_id = p_head_sign_id, is_envoy_sign = p_is_envoy_sign,
    envoy_sign_id = p_envoy_sign_id, is_acc_general_sign = p_is_acc_general_sign, acc_general_sign_id = p_acc_general_sign_id,
    is_executor_sign = p_is_executor_sign, executor_sign_id = p_executor_sign_id, signing_date = p_signing_date, unit = p_unit,
    reg_date = p_reg_date, is_checked = p_is_verified, acc_general_warrant_id = p_acc_general_war_id, envoy_warrant_id = p_envoy_war_id,
    calc_status = p_calc_status, check_status = p_check_status, xsd_check_status = p_xsd_check_status, doc_version = now()
  where id = p_id;
$$;
