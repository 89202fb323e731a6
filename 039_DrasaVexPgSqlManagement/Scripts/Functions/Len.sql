-- SQL Server's LEN, which the client's given SQL calls (the operator poll's query in Auto_KE.first_sent): the length without trailing blanks.
create or replace function len(v text) returns int language sql immutable as $$ select length(rtrim(v)) $$;
