-- Next value of the named sequence (CommonQueries.GetNextvalSequenceNumber_*).
create or replace procedure getnextvalsequence(seqname varchar, inout res bigint) language plpgsql as $$
begin
  res := nextval(seqname::regclass);
end $$;
