-- Budget classification codes with their history: id_cbc_first is the code's first record, id_b2w the record's own number.
create or replace view b2n_v_cbc_full_history as
select c.id, coalesce(h.id_cbc, c.id) as id_cbc_first, c.id_b2w, c.code, c.full_name, c.short_name, c.begin_date, c.end_date
from b2n_nsi_cbc c left join b2n_nsi_cbc_history h on h.id = c.id;
