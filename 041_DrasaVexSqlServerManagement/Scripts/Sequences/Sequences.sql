-- Sequences the server reserves number ranges from (sys.sp_sequence_get_range): CRS sheets, PFR volumes and sub-documents.
CREATE SEQUENCE [dbo].[B2N_SEQ_CRS_SHEET] AS int START WITH 1;
CREATE SEQUENCE [dbo].[B2N_SEQ_PFR_VOLUME] AS int START WITH 1;
CREATE SEQUENCE [dbo].[B2N_SEQ_PFR_SUBDOC] AS bigint START WITH 1;
GO
