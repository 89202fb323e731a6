-- Licence records as the licence list reads them.
create or replace view b2n_vlic as select
  l.id::uuid as id,
  l.signature::varchar as contex,
  l.main_type::int2 as ltype,
  l.sub_type::int4 as lsubtype,
  l.inn::varchar as inn,
  l.kpp::varchar as kpp,
  l.bind_type::int4 as tax_payer_type,
  l.term_year::int4 as lyear,
  l.term_month::int4 as lmonth,
  l.unique_hash::varchar as lkey,
  l.items_count::int4 as worker_count,
  l.users_count::int4 as user_count,
  l.branches_count::int4 as kpp_count,
  l.items_count::int4 as stream_count,
  l.sid::varchar as lsid
from b2n_licenses l;
