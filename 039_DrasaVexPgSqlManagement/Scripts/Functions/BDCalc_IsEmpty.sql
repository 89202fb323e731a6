-- True for a null or blank value (big-data calculations test list values with it).
create or replace function bdcalc_isempty(v varchar) returns bool language sql immutable as $$ select coalesce(trim(v), '') = '' $$;
