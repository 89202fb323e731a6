-- Sender and receiver of each report stream.
CREATE VIEW [dbo].[B2N_V_STREAM_SENDER_RECEIVER] AS SELECT
  CAST(rs.[ID] AS uniqueidentifier) AS [report_stream_id],
  CAST(rs.[SENDER_ID] AS uniqueidentifier) AS [SENDER_ID],
  CAST(rs.[RECEIVER_ID] AS uniqueidentifier) AS [RECEIVER_ID]
from [dbo].[B2N_REPORT_STREAM] rs;
GO
