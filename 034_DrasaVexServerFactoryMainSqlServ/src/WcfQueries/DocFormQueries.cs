/*
 * Reads document forms, document types and report-profile folder links, and returns each set as an
 * OiDataTable. Every method declares its schema as alternating column names and types, then adds
 * one row per record with values in the same column order. Any column added to a schema therefore
 * needs a value at the matching position in AddRow. The form and type lists copy entity fields
 * almost one to one. The export-format and folder lists turn stored text into small integer codes.
 */
using Csla.Data.EF6;
using DrasaVex.CoreLib.Data;
using System;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System.Data;
using System.Data.SqlClient;
using DrasaVex.CoreLib;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
    /// <summary>
    /// Запросы по формам документов
    /// </summary>
    internal static class DocFormQueries
    {
        /// <summary>
        /// Получение списка настроек экспорта форм
        /// </summary>
        public static OiDataTable GetExportFormatsOfAllForms(IWcfQueryContext aCtx)
        {
            OiDataTable retExpTypeList = new OiDataTable(new Object[]
            {
                "ID", typeof(Guid),
                "FormNum", typeof(Int32),
                "ExportFormat", typeof(Int32) // 0-не задан; 1-XML; 2-TXT;
            });

            using (IOiDbManager dbManager = aCtx.GetDbManager())
            {
                var query = dbManager.DbContext.B2NDocForm;

                foreach (var item in query)
                {
                    Int32 expFmt = 0;

                    // Matching ignores case, so "XML" or "Xml" give 1, while any other text such
                    // as "csv" keeps 0. Every form yields a row whatever its format.
                    if (item.ExportFormatType.NotNullOrEmpty())
                    {
                        if (item.ExportFormatType.Equals("xml", StringComparison.OrdinalIgnoreCase))
                        {
                            expFmt = 1;
                        }
                        else if (item.ExportFormatType.Equals("txt", StringComparison.OrdinalIgnoreCase))
                        {
                            expFmt = 2;
                        }
                    }

                    // FormNum goes through StableToInt, the same conversion GetTemplatesList
                    // applies to DocFormNum.
                    retExpTypeList.AddRow(new Object[]
                    {
                            item.Id,
                            item.DocFormNum.StableToInt(),
                            expFmt
                    });
                }
            }

            return retExpTypeList;
        }


        #region Query Templates & TemplTypes
        
        /// <summary>
        /// Returns one row per document type. TemplTypeID in GetTemplatesList is filled from each
        /// form's DocTypeId.
        /// </summary>
        public static OiDataTable GetTemplTypesList(IWcfQueryContext aCtx)
        {
            OiDataTable retList = new OiDataTable(new object[] 
            {
                "ID", typeof(Guid),
                "TypeName", typeof(String), 
                "Description", typeof(String),
                "RegularName",typeof(String),
                "KND",typeof(String), 
                "IsAccumulable",typeof(Boolean),
                "ScaleIndex",typeof(Int32), 
                "GroupNo",typeof(Int32), 
                "OrderNum",typeof(Int32)
            });

            using (IOiDbManager dbManager = aCtx.GetDbManager())
            {
                var query = dbManager.DbContext.B2NDocType;

                foreach (var item in query)
                {
                    Guid id = item.Id;
                    string typeName = item.TypeName;
                    string typeDescription = item.Description;
                    String regularName = item.RegularName;
                    string kind = item.Knd;
                    // Isaccumulable and ScaleIndex pass through Denull and are then cast, giving
                    // the plain Boolean and Int32 that the schema declares for these columns.
                    bool isAccumulable = (bool)item.Isaccumulable.Denull();
                    int scaleIndex = (int)item.ScaleIndex.Denull();
                    int groupNo = item.GroupNo;
                    int orderNum = item.OrderNum;

                    retList.AddRow(new object[] 
                    {
                        id, typeName, typeDescription, regularName, kind, isAccumulable, scaleIndex, groupNo, orderNum
                    });
                }
            }

            return retList;
        }

        /// <summary>
        /// Returns one row per document form with its dates, flags, export text and links. Unlike
        /// GetExportFormatsOfAllForms, ExportFormatType is passed on as raw text, not as a code.
        /// </summary>
        public static OiDataTable GetTemplatesList(IWcfQueryContext aCtx)
        {
            // BegDate, EndDate, ScatterToTemplTypeID and ReceiverType are declared nullable,
            // matching the nullable entity fields copied into them.
            OiDataTable retList = new OiDataTable(new object[] 
            {
                "ID", typeof(Guid), 
                "TemplTypeID", typeof(Guid),
                "BegDate", typeof(DateTime?), 
                "EndDate", typeof(DateTime?), 
                "DocFormNum", typeof(Int32),
                "CanCorrect", typeof(Boolean),
                "CanInstantiate", typeof(Boolean),
                "ExportFormatType", typeof(String),
                "AltName", typeof(String),
                "ScatterToTemplTypeID", typeof(Guid?),
                "AttachmentsSet", typeof(Int32),
                "Disabled", typeof(Boolean),
                "SignExec", typeof(Boolean),
                "ReceiverType", typeof(Int32?)
            });

            using (IOiDbManager dbManager = aCtx.GetDbManager())
            {
                var query = dbManager.DbContext.B2NDocForm;

                foreach (var item in query)
                {
                    Guid id = item.Id;
                    // Column names differ from entity names: TemplTypeID holds DocTypeId,
                    // ScatterToTemplTypeID holds ScatterToDocTypeId, and ReceiverType holds
                    // DocFormReceiverId.
                    Guid templType = item.DocTypeId;
                    DateTime? formBegDate = item.BeginDate;
                    DateTime? formEndDate = item.EndDate;
                    int formNum = item.DocFormNum.StableToInt();
                    bool boolCanCorrect = item.CanCorrect;
                    bool boolCanInstantiate = item.CanInstantiate;
                    string exportFormatType = item.ExportFormatType;
                    string altName = item.AltName;
                    Guid? scatterToTemplTypeId = item.ScatterToDocTypeId;
                    Int32 attachmentsSet = item.AttachmentsSet;
                    Boolean isDisabled = item.Disabled;
                    Boolean isSignExec = item.SignExec;
                    Int32? receiverType = item.DocFormReceiverId;

                    retList.AddRow(new object[]
                    {
                        id, templType, formBegDate, formEndDate, formNum, boolCanCorrect, boolCanInstantiate,
                        exportFormatType, altName, scatterToTemplTypeId, attachmentsSet, isDisabled, isSignExec, receiverType
                    });
                }
            }

            return retList;
        }

        /// <summary>
        /// Links forms to special folders through the full_path of report-profile details. Each
        /// distinct pair of form id and path whose path matches one of four fixed texts yields a
        /// row. Folder ids run from 1 to 4 in the order of the switch cases.
        /// </summary>
        public static OiDataTable GetTemplatesFoldersList(IWcfQueryContext aCtx)
        {
            OiDataTable retList = new OiDataTable(new object[] 
            {
                "TemplateID", typeof(Guid),
                "FolderID", typeof(Int32)
            });


            // DISTINCT applies to the id and path pair, so a form listed under two mapped paths
            // appears twice, once for each folder.
            var xText = @"SELECT distinct [DOC_FORM_ID], [full_path] FROM [dbo].[B2N_REPORT_PROF_DETAILS] where [DOC_FORM_ID] is not null and [full_path] is not null; ";

            using (IOiDbManager dbManager = aCtx.GetDbManager())
            using (SqlCommand sqlCmd = dbManager.CreateTextSqlCommand(xText))
            using (var reader = sqlCmd.ExecuteReader(CommandBehavior.SingleResult))
            {
                while (reader.Read())
                {
                    var docFormId   = reader.XGetGuidOrNull(0);
                    var fullPath    = reader.XGetString(1);

                    // Nulls are checked again on the client, in addition to the SQL where clause.
                    if (docFormId.NotNullOrEmpty() && fullPath.NotNullOrEmpty())
                    {
                        Int32 folderId = 0; // 0 - папка по умолчанию (не специализированная)

                        // The path must match a case text exactly, case and whitespace included. A
                        // path with a trailing space, for example, falls to default.
                        switch (fullPath)
                        {
                            case "Реестры документов по НДС": { folderId = 1; break; }
                            case "Книги и журналы для НДС": { folderId = 2; break; }
                            case "Налоговый мониторинг": { folderId = 3; break; }
                            case "Прослеживаемость товаров": { folderId = 4; break; }

                            default: break;
                        }

                        // Forms whose path matches no case stay at folder 0 and are left out, so
                        // the result lists only the specialised folders.
                        if (folderId != 0)
                        {
                            retList.AddRow(new object[] { docFormId.Value, folderId });
                        }
                    }
                }
            }

            return retList;
        }
        
        #endregion //Query Templates & TemplTypes

    }
}
