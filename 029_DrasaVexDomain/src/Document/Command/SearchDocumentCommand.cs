/*
 * Translates a '#'-delimited context expression into reporting-period search criteria and asks the
 * server, through the CSLA data portal and the factory named in the ObjectFactory attribute, for
 * the identifier of a matching document. Execute parses the leading tag and its fields into a
 * date, a period offset, a period type and a year offset, returning false early for empty or
 * unrecognised tags and for one dash case. It then packs them with the stream, period, form,
 * template and payer values into a command instance. After the portal call the returned Result and
 * TemplateId flow back through the ref parameters, and a non-blank Result means a document was
 * found.
 */
using System;
using System.Collections.Generic;
using Csla;
using DrasaVex.Core;

namespace DrasaVex.Domain.Document.Command
{
    /// <summary>Осуществляет поиск документа по указанному контекстному выражению для загрузки</summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.SearchDocumentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SearchDocumentCommand : CommandBase<SearchDocumentCommand>
    {
        //Идентификатор документа
        public static readonly PropertyInfo<string> DocIdProperty = RegisterProperty<string>(c => c.DocId);
        public string DocId { get { return ReadProperty(DocIdProperty); } }

        // Идентификатор потока
        public static readonly PropertyInfo<Guid> StreamIdProperty = RegisterProperty<Guid>(c => c.StreamId);
        public Guid StreamId { get { return ReadProperty(StreamIdProperty); } }

        // Идентификатор отчетного периода
        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        public Guid PeriodId { get { return ReadProperty(PeriodIdProperty); } }

        //Идентификатор формы документа
        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId { get { return ReadProperty(DocFormIdProperty); } }

        // Смещение отчетного периода
        public static readonly PropertyInfo<int?> OffSetPeriodProperty = RegisterProperty<int?>(c => c.OffSetPeriod);
        /// <summary>
        /// Set only from a negative numeric field, or fixed at -1 for the dash and LISTCREATE tags,
        /// so a non-null value here is always below zero.
        /// </summary>
        public int? OffSetPeriod { get { return ReadProperty(OffSetPeriodProperty); } }

        public static readonly PropertyInfo<DateTime?> DataPeriodProperty = RegisterProperty<DateTime?>(c => c.DataPeriod);
        public DateTime? DataPeriod { get { return ReadProperty(DataPeriodProperty); } }

        // Смещение отчетного года
        public static readonly PropertyInfo<int?> OffSetYearProperty = RegisterProperty<int?>(c => c.OffSetYear);
        public int? OffSetYear { get { return ReadProperty(OffSetYearProperty); } }

        // Тип отчетного периода
        public static readonly PropertyInfo<int?> TypePeriodProperty = RegisterProperty<int?>(c => c.TypePeriod);
        /// <summary>
        /// Holds a zero or positive field for FORDOC and CELLPREV, but DOCKEY and IFEXISTDOC store
        /// the parsed number here whatever its sign.
        /// </summary>
        public int? TypePeriod { get { return ReadProperty(TypePeriodProperty); } }

        // Id шаблона
        public static readonly PropertyInfo<string> TemplateIdProperty = RegisterProperty<string>(c => c.TemplateId);
        /// <summary>
        /// Loaded in the constructor from the ref argument, which IFEXISTDOC may have replaced with
        /// the third context field; after the portal call Execute copies this value back to the
        /// caller only when a document is found.
        /// </summary>
        public string TemplateId { get { return ReadProperty(TemplateIdProperty); } set { LoadProperty(TemplateIdProperty, value); } }

        //Id шаблонов
        public static readonly PropertyInfo<List<String>> TemplatesProperty = RegisterProperty<List<String>>(c => c.Templates);
        /// <summary>
        /// Never null after construction: the constructor substitutes an empty list when no
        /// templates are given.
        /// </summary>
        public List<string> Templates
        {
            get { return ReadProperty(TemplatesProperty); }
            set { LoadProperty(TemplatesProperty, value); }
        }

        // идентификатор плательщика (для межфилиальных документов)
        public static readonly PropertyInfo<string> TaxPayerIdProperty = RegisterProperty<string>(c => c.TaxPayerId);
        public string TaxPayerId { get { return ReadProperty(TaxPayerIdProperty); } }

        //Идентификатор найденного документа
        public static readonly PropertyInfo<string> ResultProperty = RegisterProperty<string>(c => c.Result);
        public string Result { get { return ReadProperty(ResultProperty); } set { LoadProperty(ResultProperty, value); } }

        private SearchDocumentCommand(string docId, Guid streamId, Guid periodId, Guid docFormId, DateTime? dataPeriod, int? offSetPeriod, int? typePeriod, int? offSetYear, string templateId, string taxPayerId, List<String> templates)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(DataPeriodProperty, dataPeriod);
            LoadProperty(OffSetPeriodProperty, offSetPeriod);
            LoadProperty(TypePeriodProperty, typePeriod);
            LoadProperty(OffSetYearProperty, offSetYear);
            LoadProperty(TemplateIdProperty, templateId);
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(StreamIdProperty, streamId);
            LoadProperty(PeriodIdProperty, periodId);
            LoadProperty(DocFormIdProperty, docFormId);
            LoadProperty(TemplatesProperty, templates ?? new List<string>());
            // Starts as a single space, which string.IsNullOrWhiteSpace treats as blank, so if the
            // server leaves Result unchanged Execute reports false.
            LoadProperty(ResultProperty, " ");
        }

        /// <summary>Определяет возможность выполнения команды</summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>Выполняет поиск идентификатора первоисточника по указанному контекстному выражению</summary>
        /// <param name="docId"></param>
        /// <param name="streamId">Идентификатор потока</param>
        /// <param name="periodId">Идентификатор периода</param>
        /// <param name="docFormId">Идентификатор формы</param>
        /// <param name="context">Контекстное выражение для поиска первоисточника</param>
        /// <param name="templateId">Идентификатор шаблона для найденного первоисточника</param>
        /// <param name="result">Идентификатор первоисточника, если он будет найден, иначе - null</param>
        /// <param name="taxPayerId"></param>
        /// <returns>true, если первоисточник найден</returns>
        public static bool Execute(string docId, Guid streamId, Guid periodId, Guid docFormId, string context, ref string templateId, ref string result, string taxPayerId, List<string> templates = null)
        {
            // All criteria start null; each tag branch fills only the ones it uses, and the rest
            // go to the server as null.
            DateTime? dataPeriod = null;
            int? offSetPeriod = null, typePeriod = null, offSetYear = null;

            if (!CanExecuteCommand())
                throw new Exception();
            // Every '#' is removed and the rest is split on ';'. For example, "#FORDOC#;-1;2"
            // gives ["FORDOC", "-1", "2"]. FORDOC and CELLPREV read index 2 only when it is
            // present, so the third field is optional for them.
            var contextInfo = context.Replace("#", "").Split(new[] { ';' });
            // A context such as "#;5" leaves an empty first field, so Execute reports no document
            // without calling the server.
            if (string.IsNullOrWhiteSpace(contextInfo[0]))
            {
                result = null;
                return false;
            }

            if (contextInfo[0] == "FORDOC")
            {
                // Если контекст FORDOC 
                if (contextInfo[1].Length > 3)
                {
                    // A second field longer than three characters is taken as a date in the client
                    // culture; shorter ones such as "-1" or "4" are parsed as 16-bit numbers.
                    dataPeriod = Convert.ToDateTime(contextInfo[1], B2Culture.ClientCulture);
                }
                else
                {
                    var tagType = Convert.ToInt16(contextInfo[1]);
                    // For example "-1" sets offSetPeriod to -1, while "0" or "3" sets typePeriod
                    // instead.
                    if (tagType < 0)
                        offSetPeriod = tagType;
                    else
                        typePeriod = tagType;
                }

                if (contextInfo.Length > 2 && !String.IsNullOrEmpty(contextInfo[2]))
                {
                    // An empty or missing third field leaves offSetYear null.
                    offSetYear = Convert.ToInt16(contextInfo[2]);
                }
            }
            else if (contextInfo[0] == "DOCKEY")
            {
                // Если контекст DOCKEY
                if (contextInfo[1].Length > 3)
                {
                    dataPeriod = Convert.ToDateTime(contextInfo[1], B2Culture.ClientCulture);
                }
                else
                {
                    // DOCKEY never sets offSetPeriod: a short field always becomes typePeriod,
                    // even if negative, and any third field is ignored.
                    typePeriod = Convert.ToInt16(contextInfo[1]);
                }
            }

            else if (contextInfo[0] == "IFEXISTDOC" || contextInfo[0] == "DOCKEY")
            {
                // tagType only carries the parsed number into typePeriod; as with DOCKEY the sign
                // is not checked.
                var tagType = 0;
                if (contextInfo[1].Length > 3)
                {
                    dataPeriod = Convert.ToDateTime(contextInfo[1], B2Culture.ClientCulture);
                }
                else
                {
                    tagType = Convert.ToInt16(contextInfo[1]);
                    typePeriod = tagType;
                }

                if (contextInfo[0] == "IFEXISTDOC" && contextInfo.Length > 2)
                {
                    // A third field replaces the template identifier passed in by ref, so the
                    // search runs with the template named in the context.
                    templateId = contextInfo[2];
                }
            }

            else if (contextInfo[0] == "IFEXISTPREV")
            {
                // IFEXISTPREV always parses its field as a date and searches one day earlier; no
                // offset, type or template is set.
                dataPeriod = Convert.ToDateTime(contextInfo[1], B2Culture.ClientCulture).AddDays(-1);
            }
            else if (contextInfo[0] == "CELLPREV")
            {
                // Если контекст CELLPREV 
                var tagType = Convert.ToInt16(contextInfo[1]);
                // CELLPREV matches FORDOC but has no date form: field 1 is always parsed as a
                // number, so "-2" sets offSetPeriod to -2 and "1" sets typePeriod to 1.
                if (tagType < 0)
                    offSetPeriod = tagType;
                else
                    typePeriod = tagType;

                if (contextInfo.Length > 2 && !String.IsNullOrEmpty(contextInfo[2]))
                {
                    offSetYear = Convert.ToInt16(contextInfo[2]);
                }
            }
            else if (contextInfo[0] == "--" ||
                contextInfo[0] == "-" ||
                contextInfo[0] == "LISTCREATE")
            {
                // Если - предыдущий отчётный период
                // Ищем документ в текущем году
                offSetPeriod = -1;

                // Если текущий год = 01.01 то не показывать форму, так как можно только импортировать из предыдущего года
                if ((contextInfo[0] == "-" && contextInfo[1].Substring(0, 5) == "01.01"))
                {
                    // For the single dash, a second field beginning with "01.01" ends the search
                    // with false before any server call; "--" and LISTCREATE always go on to
                    // search with offSetPeriod -1.
                    result = null;
                    return false;
                }
            }
            else
            {
                // Any tag not matched above, for example "CELL", yields false without contacting
                // the server.
                result = null;
                return false;
            }

            var command = new SearchDocumentCommand(docId, streamId, periodId, docFormId, dataPeriod, offSetPeriod, typePeriod, offSetYear, templateId, taxPayerId, templates);

            BeforeServer();
            // The instance returned by the portal replaces the local command, so Result and
            // TemplateId are read from the object the server factory processed.
            command = DataPortal.Execute<SearchDocumentCommand>(command);
            AfterServer();

            result = command.Result;
            // On a hit the caller's templateId becomes the command's TemplateId; on a miss it is
            // cleared to null even if the context supplied one.
            if (!string.IsNullOrWhiteSpace(result))
                templateId = command.TemplateId;
            else
                templateId = null;

            // A blank Result, including the initial single space, makes the method return false
            // while the ref result keeps that blank string rather than null.
            return !string.IsNullOrWhiteSpace(result);
        }

        private static void AfterServer()
        {
        }

        private static void BeforeServer()
        {
        }
    }
}
