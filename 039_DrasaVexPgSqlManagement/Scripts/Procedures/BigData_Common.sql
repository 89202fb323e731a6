-- Big-data table of a kind (part, row, cell, calculate) as BigDataControlClass names it: the document's own set when a table number is given,
-- the set in schema dbname when only that is given, else the shared table.
create or replace function b2n_bd_table(kind varchar, dbname varchar, tbname varchar) returns varchar language sql immutable as $$
  select case when coalesce(trim(tbname, '-'), '') <> '' then 'b2n_big_data_' || kind || '_' || trim(tbname, '-')
    when coalesce(dbname, '') <> '' then dbname || '.b2n_big_data_' || kind else 'b2n_big_data_' || kind end $$;
