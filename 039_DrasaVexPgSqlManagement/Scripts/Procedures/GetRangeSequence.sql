-- Reserves seqrange values of the named sequence and returns the first (CommonQueries.ReserveSequenceNumbers_*).
create or replace procedure getrangesequence(seqname varchar, seqrange bigint, inout begrang bigint) language plpgsql as $$
begin
  perform pg_advisory_xact_lock(hashtext(seqname));
  begrang := nextval(seqname::regclass);
  if seqrange > 1 then
    perform setval(seqname::regclass, begrang + seqrange - 1);
  end if;
end $$;
