-- Connection self-test (PgTestInfoListFactory): echoes the typed inputs back as one string in p6.
create or replace procedure test(p1 int, p2 smallint, p3 varchar, p4 date, p5 text, inout p6 varchar) language plpgsql as $$
begin
  p6 := concat_ws('; ', p1, p2, p3, p4, p5);
end $$;
