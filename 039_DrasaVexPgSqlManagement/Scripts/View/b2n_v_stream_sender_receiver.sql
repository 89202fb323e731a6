-- Sender and receiver of each report stream.
create or replace view b2n_v_stream_sender_receiver as select
  rs.id::uuid as id,
  rs.id::uuid as report_stream_id,
  rs.sender_id::uuid as sender_id,
  rs.receiver_id::uuid as receiver_id
from b2n_report_stream rs;
