-- Every version of a budget classification code with the B2W number of the chain's first code (history bqb2w_id, else its own id_b2w);
-- NsiCbcInfoFactory reads id_b2w by id_cbc_first or code at a date.
create or replace view b2n_v_cbc_full_history as
select c.id, coalesce(h.bqb2w_id, c.id_b2w) as id_cbc_first, c.id_b2w, c.code, c.full_name, c.short_name, c.begin_date, c.end_date
from b2n_nsi_cbc c left join b2n_nsi_cbc_history h on h.id_cbc = c.id;
