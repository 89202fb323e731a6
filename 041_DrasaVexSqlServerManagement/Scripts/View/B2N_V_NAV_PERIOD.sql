-- Navigator periods: the periods in which a stream has report slots.
CREATE VIEW [dbo].[B2N_V_NAV_PERIOD] AS SELECT DISTINCT
  CAST(per.[ID] AS uniqueidentifier) AS [PERIOD_ID],
  CAST(lvl.[ID] AS uniqueidentifier) AS [LEVEL_ID],
  CAST(lvl.[LEVEL_TYPE] AS varchar(max)) AS [LEVEL_TYPE],
  CAST(lvl.[NAME] AS varchar(max)) AS [LEVEL_NAME],
  CAST(lvl.[ALIAS] AS varchar(max)) AS [LEVEL_ALIAS],
  CAST(per.[PERIOD_INDEX] AS smallint) AS [PERIOD_INDEX],
  CAST(per.[PERIOD_ALIAS] AS varchar(max)) AS [PERIOD_ALIAS],
  CAST(lvl.[NAV_PARENT_ID] AS uniqueidentifier) AS [NAV_PARENT_ID],
  CAST(rs.[ID] AS uniqueidentifier) AS [REPORT_STREAM_ID],
  CAST(lvl.[NAV_ORDER_NUM] AS int) AS [NAV_ORDER_NUM],
  CAST(lvl.[NAME] AS varchar(max)) AS [FOLDER_NAME],
  CAST(tp.[ID] AS uniqueidentifier) AS [TAX_PAYER_ID]
from [dbo].[B2N_REPORT_STREAM] rs
join [dbo].[B2N_REPORT_STREAM_TYPE] rst on rst.[ID] = rs.[REPORT_STREAM_TYPE_ID]
join [dbo].[B2N_TAX_PAYER] tp on tp.[ID] = rs.[SENDER_ID]
join [dbo].[B2N_SUBJECT] s on s.[ID] = tp.[SUBJECT_ID]
join [dbo].[B2N_REPORT_PROFILE] rp on rp.[REPORT_STREAM_TYPE_ID] = rs.[REPORT_STREAM_TYPE_ID]
join [dbo].[B2N_REPORT_PROF_DETAILS] pd on pd.[REPORT_PROFILE_ID] = rp.[ID]
join [dbo].[B2N_REPORT_PERIOD] per on per.[ID] = pd.[REPORT_PERIOD_ID]
join [dbo].[B2N_REPORT_LEVEL] lvl on lvl.[ID] = per.[REPORT_LEVEL_ID];
GO
