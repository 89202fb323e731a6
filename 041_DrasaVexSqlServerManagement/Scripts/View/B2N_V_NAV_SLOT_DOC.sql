-- Report slots: every form a stream must file for a period (stream type profile), with its document if one exists.
CREATE VIEW [dbo].[B2N_V_NAV_SLOT_DOC] AS SELECT
  CAST(rs.[ID] AS uniqueidentifier) AS [REPORT_STREAM_ID],
  CAST(lvl.[ID] AS uniqueidentifier) AS [LEVEL_ID],
  CAST(lvl.[LEVEL_TYPE] AS varchar(100)) AS [LEVEL_TYPE],
  CAST(lvl.[NAME] AS varchar(500)) AS [LEVEL_NAME],
  CAST(per.[PERIOD_INDEX] AS smallint) AS [PERIOD_INDEX],
  CAST(per.[PERIOD_ALIAS] AS varchar(100)) AS [PERIOD_ALIAS],
  CAST(tp.[ID] AS uniqueidentifier) AS [TAX_PAYER_ID],
  CAST(per.[ID] AS uniqueidentifier) AS [REPORT_PERIOD_ID],
  CAST(coalesce(df.[ALT_NAME], dt.[TYPE_NAME]) AS varchar(500)) AS [SLOT_NAME],
  CAST(d.[INSTANCE_NUMBER] AS int) AS [INSTANCE_NUMBER],
  CAST(d.[CORRECTION_NUMBER] AS int) AS [CORRECTION_NUMBER],
  CAST(d.[STATUS] AS smallint) AS [DOC_STATUS],
  CAST(d.[KONDC_GUID] AS varchar(255)) AS [KonDC_GUID],
  CAST(d.[KON_STATUS] AS smallint) AS [KON_STATUS],
  CAST(d.[FSS_STATUS] AS smallint) AS [FSS_STATUS],
  CAST(d.[DOC_NUMBER] AS int) AS [DOC_NUMBER],
  CAST(d.[SIGNING_DATE] AS date) AS [SIGNING_DATE],
  CAST(d.[ID] AS uniqueidentifier) AS [DOC_ID],
  CAST(df.[ID] AS uniqueidentifier) AS [DOC_FORM_ID],
  CAST(pd.[DATE_OF_REPORT] AS date) AS [DATE_OF_REPORT],
  CAST(pd.[DATE_OF_REPORT_FL] AS date) AS [DATE_OF_REPORT_FL],
  CAST(rst.[CODE] AS int) AS [REPORT_STREAM_TYPE_CODE],
  CAST(df.[CAN_CORRECT] AS bit) AS [CAN_CORRECT],
  CAST(df.[CAN_INSTANTIATE] AS bit) AS [CAN_INSTANTIATE],
  CAST(df.[EXPORT_FORMAT_TYPE] AS varchar(50)) AS [EXPORT_FORMAT_TYPE],
  CAST(df.[SCATTER_TO_DOC_TYPE_ID] AS uniqueidentifier) AS [SCATTER_TO_DOC_TYPE_ID],
  CAST(coalesce(d.[IS_HEAD_SIGN], rs.[IS_HEAD_SIGN]) AS bit) AS [IS_HEAD_SIGN],
  CAST(coalesce(d.[IS_ACC_GENERAL_SIGN], rs.[IS_ACC_GENERAL_SIGN]) AS bit) AS [IS_ACC_GENERAL_SIGN],
  CAST(sh.[SHORT_NAME] AS varchar(500)) AS [HEAD_SIGN],
  CAST(sa.[SHORT_NAME] AS varchar(1501)) AS [ACC_SIGN],
  CAST(se.[SHORT_NAME] AS varchar(500)) AS [EXEC_SIGN],
  CAST(sv.[SHORT_NAME] AS varchar(1501)) AS [envoy_sign],
  CAST(df.[DOC_FORM_NUM] AS varchar(100)) AS [DOC_FORM_NUM],
  CAST(dt.[ID] AS uniqueidentifier) AS [DOC_TYPE_ID],
  CAST(dt.[TYPE_NAME] AS varchar(100)) AS [DOC_TYPE_NAME],
  CAST(dt.[DESCRIPTION] AS varchar(500)) AS [DOC_TYPE_DESCRIPTION],
  CAST(dt.[KND] AS varchar(10)) AS [KND],
  CAST(pd.[FULL_PATH] AS varchar(4000)) AS [FOLDER_NAME],
  CAST(per.[END_DATE] AS date) AS [PERIOD_END_DATE],
  CAST(rs.[KPP] AS varchar(9)) AS [DELIVERY_KPP],
  CAST(o1.[CODE] AS varchar(20)) AS [RECEIVER_CODE],
  CAST(o2.[CODE] AS varchar(20)) AS [RECEIVER_CODE2],
  CAST(s.[ID] AS uniqueidentifier) AS [TP_SUBJECT_ID],
  CAST(coalesce(d.[IS_ENVOY_SIGN], rs.[IS_ENVOY_SIGN]) AS bit) AS [IS_ENVOY_SIGN],
  CAST(coalesce(d.[IS_EXECUTOR_SIGN], rs.[IS_EXECUTOR_SIGN]) AS bit) AS [IS_EXECUTOR_SIGN],
  CAST(coalesce(d.[HEAD_SIGN_ID], rs.[HEAD_SIGN_ID]) AS uniqueidentifier) AS [HEAD_SIGN_ID],
  CAST(coalesce(d.[ACC_GENERAL_SIGN_ID], rs.[ACC_GENERAL_SIGN_ID]) AS uniqueidentifier) AS [ACC_GENERAL_SIGN_ID],
  CAST(coalesce(d.[ENVOY_SIGN_ID], rs.[ENVOY_SIGN_ID]) AS uniqueidentifier) AS [ENVOY_SIGN_ID],
  CAST(coalesce(d.[EXECUTOR_SIGN_ID], rs.[EXECUTOR_SIGN_ID]) AS uniqueidentifier) AS [EXECUTOR_SIGN_ID],
  CAST(d.[UNIT] AS tinyint) AS [UNIT],
  CAST(d.[REG_DATE] AS date) AS [REG_DATE],
  CAST(d.[DOC_NOTE] AS varchar(250)) AS [DOC_NOTE],
  CAST(rs.[ARCHIVED] AS bit) AS [RS_ARCHIVED],
  CAST(tp.[ARCHIVED] AS bit) AS [TP_ARCHIVED],
  CAST(dt.[ORDER_NUM] AS int) AS [ORDER_NUM],
  CAST(coalesce((select top 1 fp.[ALLOWED_HEAD] from [dbo].[B2N_DOC_FORM_PROFILE] fp where fp.[DOC_FORM_ID] = df.[ID] and fp.[TAX_PAYER_TYPE] = tp.[TAX_PAYER_TYPE]), 1) AS bit) AS [ALLOWED_HEAD],
  CAST(coalesce((select top 1 fp.[ALLOWED_BRANCH] from [dbo].[B2N_DOC_FORM_PROFILE] fp where fp.[DOC_FORM_ID] = df.[ID] and fp.[TAX_PAYER_TYPE] = tp.[TAX_PAYER_TYPE]), 1) AS bit) AS [ALLOWED_BRANCH],
  CAST(0 AS int) AS [IS_ERROR],
  CAST(pd.[ID] AS uniqueidentifier) AS [PROF_DETAIL_ID],
  CAST(d.[OBSOLETE_FORM_NOTIFY] AS bit) AS [OBSOLETE_FORM_NOTIFY],
  CAST(case when df.[DISABLED] = 0 and df.[BEGIN_DATE] <= per.[END_DATE] and (df.[END_DATE] is null or df.[END_DATE] >= per.[END_DATE]) then 1 else 0 end AS bit) AS [IS_ACTUAL_DOC_FORM],
  CAST(tp.[TAX_PAYER_TYPE] AS smallint) AS [TAX_PAYER_TYPE],
  CAST(d.[CALC_STATUS] AS tinyint) AS [CALC_STATUS],
  CAST(d.[CHECK_STATUS] AS tinyint) AS [CHECK_STATUS],
  CAST(d.[XSD_CHECK_STATUS] AS tinyint) AS [XSD_CHECK_STATUS],
  CAST(rs.[ISSECONDRECEIVER] AS bit) AS [ISSECONDRECEIVER],
  CAST(d.[DOC_NUMBER_B2W] AS int) AS [DOC_NUMBER_B2W],
  CAST(d.[TKS_STATUS] AS smallint) AS [TKS_STATUS],
  CAST(d.[TKS_STATUS_DATE] AS date) AS [TKS_STATUS_DATE],
  CAST(d.[TKS_SERVICE] AS varchar(50)) AS [TKS_SERVICE],
  CAST(d.[TKS_COMMENT] AS varchar(100)) AS [TKS_COMMENT]
from [dbo].[B2N_REPORT_STREAM] rs
join [dbo].[B2N_REPORT_STREAM_TYPE] rst on rst.[ID] = rs.[REPORT_STREAM_TYPE_ID]
join [dbo].[B2N_TAX_PAYER] tp on tp.[ID] = rs.[SENDER_ID]
join [dbo].[B2N_SUBJECT] s on s.[ID] = tp.[SUBJECT_ID]
join [dbo].[B2N_REPORT_PROFILE] rp on rp.[REPORT_STREAM_TYPE_ID] = rs.[REPORT_STREAM_TYPE_ID]
join [dbo].[B2N_REPORT_PROF_DETAILS] pd on pd.[REPORT_PROFILE_ID] = rp.[ID]
join [dbo].[B2N_REPORT_PERIOD] per on per.[ID] = pd.[REPORT_PERIOD_ID]
join [dbo].[B2N_REPORT_LEVEL] lvl on lvl.[ID] = per.[REPORT_LEVEL_ID]
join [dbo].[B2N_DOC_FORM] df on df.[ID] = pd.[DOC_FORM_ID]
join [dbo].[B2N_DOC_TYPE] dt on dt.[ID] = df.[DOC_TYPE_ID]
left join [dbo].[B2N_DOCUMENT] d on d.[REPORT_STREAM_ID] = rs.[ID] and d.[REPORT_PERIOD_ID] = per.[ID] and d.[DOC_FORM_ID] = df.[ID]
left join [dbo].[B2N_STATE_AGENCY_OFFICE] o1 on o1.[ID] = rs.[RECEIVER_ID] left join [dbo].[B2N_STATE_AGENCY] a1 on a1.[ID] = o1.[STATE_AGENCY_ID] left join [dbo].[B2N_SUBJECT] r1 on r1.[ID] = o1.[SUBJECT_ID]
left join [dbo].[B2N_STATE_AGENCY_OFFICE] o2 on o2.[ID] = rs.[RECEIVER2_ID] left join [dbo].[B2N_STATE_AGENCY] a2 on a2.[ID] = o2.[STATE_AGENCY_ID] left join [dbo].[B2N_SUBJECT] r2 on r2.[ID] = o2.[SUBJECT_ID]
left join [dbo].[B2N_EMPLOYEE] eh on eh.[ID] = coalesce(d.[HEAD_SIGN_ID], rs.[HEAD_SIGN_ID]) left join [dbo].[B2N_PRIVATE_PERSON] ph on ph.[ID] = eh.[PRIVATE_PERSON_ID] left join [dbo].[B2N_SUBJECT] sh on sh.[ID] = ph.[SUBJECT_ID]
left join [dbo].[B2N_EMPLOYEE] ea on ea.[ID] = coalesce(d.[ACC_GENERAL_SIGN_ID], rs.[ACC_GENERAL_SIGN_ID]) left join [dbo].[B2N_PRIVATE_PERSON] pa on pa.[ID] = ea.[PRIVATE_PERSON_ID] left join [dbo].[B2N_SUBJECT] sa on sa.[ID] = pa.[SUBJECT_ID]
left join [dbo].[B2N_EMPLOYEE] ee on ee.[ID] = coalesce(d.[EXECUTOR_SIGN_ID], rs.[EXECUTOR_SIGN_ID]) left join [dbo].[B2N_PRIVATE_PERSON] pe on pe.[ID] = ee.[PRIVATE_PERSON_ID] left join [dbo].[B2N_SUBJECT] se on se.[ID] = pe.[SUBJECT_ID]
left join [dbo].[B2N_ENVOY] ev on ev.[ID] = coalesce(d.[ENVOY_SIGN_ID], rs.[ENVOY_SIGN_ID]) left join [dbo].[B2N_SUBJECT] sv on sv.[ID] = ev.[SUBJECT_ID]
where d.[ID] is not null;
GO
