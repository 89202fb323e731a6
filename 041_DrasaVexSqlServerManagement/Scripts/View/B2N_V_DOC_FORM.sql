-- Forms with their type: the form catalogue as this edition ('B2N') holds it; stream type codes and agencies of the form's
-- report profiles and receiver, comma-separated.
CREATE VIEW [dbo].[B2N_V_DOC_FORM] AS SELECT
  CAST(dt.[DESCRIPTION] AS varchar(500)) AS [DESCRIPTION],
  CAST(dt.[KND] AS varchar(10)) AS [knd],
  CAST(df.[ALT_NAME] AS varchar(500)) AS [ALT_NAME],
  CAST(df.[EXPORT_FORMAT_TYPE] AS varchar(50)) AS [EXPORT_FORMAT_TYPE],
  CAST('B2N' AS varchar(8)) AS [b2_app],
  CAST(df.[XML_FORMAT_DATE] AS datetime) AS [xml_format_date],
  CAST(df.[XML_FORMAT_VERSION] AS varchar(50)) AS [xml_format_version],
  CAST(STUFF((SELECT DISTINCT ',' + CAST(rst.[code] AS nvarchar(20))
      FROM [dbo].[B2N_REPORT_PROF_DETAILS] pd
      JOIN [dbo].[B2N_REPORT_PROFILE] rp ON rp.[ID] = pd.[REPORT_PROFILE_ID]
      JOIN [dbo].[B2N_REPORT_STREAM_TYPE] rst ON rst.[ID] = rp.[REPORT_STREAM_TYPE_ID]
      WHERE pd.[DOC_FORM_ID] = df.[ID] FOR XML PATH('')), 1, 1, '') AS nvarchar(max)) AS [stream_type_codes],
  CAST(r.[AGENCY] AS nvarchar(max)) AS [agencies],
  CAST(df.[XML_FORMAT_SCHEME] AS varchar(100)) AS [template]
FROM [dbo].[B2N_DOC_FORM] df
JOIN [dbo].[B2N_DOC_TYPE] dt ON dt.[ID] = df.[DOC_TYPE_ID]
LEFT JOIN [dbo].[B2N_DOC_FORM_RECEIVER] r ON r.[ID] = df.[DOC_FORM_RECEIVER_ID];
GO
