using System;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using Npgsql;
using System.Data;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries {
  /// <summary>
  /// Запросы по справочнику типов документов
  /// </summary>
  internal static partial class DocFormQueries {
    /// <summary>
    /// вернуть весь справочник типов документов (только шаблоны)
    /// </summary>
    public static OiDataTable GetTemplTypesList(IWcfQueryContext aCtx) {
      OiDataTable result = new OiDataTable {
        {"ID", typeof(Guid)}
        ,{"TypeName", typeof(string)}
        ,{"Description", typeof(string)}
        ,{"RegularName", typeof(string)}
        ,{"KND", typeof(string)}
        ,{"IsAccumulable", typeof(bool)} // бит работы документа: IsValue or IsAccumulable or IsDocFlow
        ,{"ScaleIndex", typeof(int)} // Индекс-шкала = 0
        ,{"GroupNo", typeof(int)} // № группы
        ,{"OrderNum", typeof(int)} // № в группе
      };
      using (var db = aCtx.GetDbManager()) {
        var list = db.DbContext.B2NDocType;
        foreach (var rec in list) {
          Guid tId = rec.Id;
          string tTypeName = rec.TypeName;
          string tDescription = rec.Description;
          string tRegularName = rec.RegularName;
          string tKnd = rec.Knd;
          // A null flag or scale index becomes the type's default, false or 0, through Denull.
          bool tIsAccumulable = rec.Isaccumulable.Denull();
          int ftScaleIndex = rec.ScaleIndex.Denull();
          int tGroupNo = rec.GroupNo;
          int tOrderNum = rec.OrderNum;

          result.AddRow(tId, tTypeName, tDescription, tRegularName, tKnd
            , tIsAccumulable, ftScaleIndex
            , tGroupNo, tOrderNum);
        } // foreach
      } // using
      return result;
    } // GetTemplTypesList


    /// <summary>
    /// вернуть все шаблоны документов
    /// </summary>
    public static OiDataTable GetTemplatesList(IWcfQueryContext aCtx) {
      var result = new OiDataTable {
        {"ID", typeof(Guid)}
        ,{"TemplTypeID", typeof(Guid)} // тип документа
        ,{"BegDate", typeof(DateTime?)}
        ,{"EndDate", typeof(DateTime?)}
        ,{"DocFormNum", typeof(int)} // Num в форме выбора типа документов
        ,{"CanCorrect", typeof(bool)} // Можно ли корректировать документ
        ,{"CanInstantiate", typeof(bool)} // Можно ли отправлять документ на сервер
        ,{"ExportFormatType", typeof(string)} // формат экспорта (xml, txt, null) - если null, то это старый doctype и бухгалтерские таблицы
        ,{"AltName", typeof(string)} // альтернативное название документа для экспорта
        ,{"ScatterToTemplTypeID", typeof(Guid?)} // ID шаблона, в который входными документами расходуются остатки
        ,{"AttachmentsSet", typeof(int)} // набор приложений 0-ничего 1 - письмо 2 - док1кв 4 - доктрим
        ,{"Disabled", typeof(bool)} // признак отключения отображения форм.
        ,{"SignExec", typeof(bool)} // признак добавления "Исполнитель(ФИО) 499-XXX-XX-ХХ" при создании документа
        ,{"ReceiverType", typeof(int?)} // тип получателя документа
      };
      using (var db = aCtx.GetDbManager()) {
        var list = db.DbContext.B2NDocForm;
        foreach (var rec in list) {
          Guid tId = rec.Id;
          Guid tTempltId = rec.DocTypeId;
          DateTime? tBegDate = rec.BeginDate; 
          DateTime? tEndDate = rec.EndDate;
          // A form number that cannot be converted is reported as 0, the same as in
          // GetExportFormatsOfAllForms.
          int tDocFormNum = Stable.StableToInt(rec.DocFormNum, 0);
          bool tCanCorrect = rec.CanCorrect;
          bool tCanInstantiate = rec.CanInstantiate;
          string tExportFormatType = rec.ExportFormatType; 
          string tAltName = rec.AltName;
          Guid? tFtarTempltId = rec.ScatterToDocTypeId; 
          int tAttachmentsSet = rec.AttachmentsSet;
          bool tDisabled = rec.Disabled;
          bool tSignExec = rec.SignExec;
          int? tReceiverType = rec.DocFormReceiverId;
          result.AddRow(tId, tTempltId, tBegDate, tEndDate, tDocFormNum
            , tCanCorrect, tCanInstantiate, tExportFormatType, tAltName
            , tFtarTempltId, tAttachmentsSet, tDisabled, tSignExec
            , tReceiverType
            );
        } // foreach
      } // using
      return result;
    } // GetTemplatesList

  
    /// <summary>
    /// вернуть список шаблонов в отчетах с привязкой к папкам. Необходимо для папки Шаблоны учетных регистров
    /// </summary>
    /// <param name="aCtx">Контекст подключения TCP</param>
    /// <returns>Список шаблонов с привязкой к папкам. Необходимо для папки Шаблоны учетных регистров</returns>
    public static OiDataTable GetTemplatesFoldersList(IWcfQueryContext aCtx) {
      var result = new OiDataTable {
        {"TemplateID", typeof(Guid)},
        {"FolderID", typeof(int)},
      };
      // Nulls are excluded in SQL, and distinct collapses repeated template and path pairs, so a
      // template appears once per folder name.
      string cmdText = "SELECT distinct DOC_FORM_ID, full_path FROM B2N_REPORT_PROF_DETAILS where DOC_FORM_ID is not null and full_path is not null; ";
      using (var db = aCtx.GetDbManager()) {
        using (var cmd = ServerUtils.CreateTextSqlCommand(db, cmdText)) {
          using (NpgsqlDataReader dr = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult)) {
            while (dr.Read()) {
              Guid? templateId = ServerUtils.XGetGuidOrNull(dr, 0);
              string path = ServerUtils.XGetString(dr, 1);
              // Rejects a null id or null or empty path, even though the query already filters
              // nulls.
              if (Stuff.NotNullOrEmpty(templateId) && Stuff.NotNullOrEmpty(path)) {
                int folderId = 0;
                // Folder ids are fixed numbers: only these four exact, case-sensitive path texts
                // map to 1 through 4.
                switch (path) {
                  case "Реестры документов по НДС": 
                    folderId = 1;
                    break;
                  case "Книги и журналы для НДС":
                    folderId = 2;
                    break;
                  case "Налоговый мониторинг":
                    folderId = 3;
                    break;
                  case "Прослеживаемость товаров":
                    folderId = 4;
                    break;
                }
                // Rows whose path matches none of the four names keep folder 0 and are skipped, so
                // the result lists only templates in these register folders.
                if (folderId != 0) {
                  result.AddRow(templateId.Value, folderId);
                }
              }
            }
          }
        }
      }
      return result;
    } // GetTemplatesFoldersList
  }
}
