using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Csla.Data;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using Csla.Data.EF6;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Info
{
    /// <summary>
    /// Фабрика выборки информации о списке  группы документов в БД SqlServer.
    /// </summary>
    public partial class DocumentGroupInfoListFactory : Csla.Server.ObjectFactory
    {
        #region Методы

        /// <summary>
        /// Реализация выборки фильтрованного списка объектов.
        /// </summary>
        /// <param name="doc">Группа документов.</param>
        /// <param name="list">Список групп документов.</param>
        private void AddDocToList(DocumentGroupInfo doc, DocumentGroupInfoList list)
        {
            #region Проверка критериев задания исходных данных.

            // Without a filter only the mode checks below apply; a non-positive RowCount means no
            // limit, and once the list holds RowCount items every further document is skipped.
            if (_criteria.Filter != null)
            {
                // Если стоит фильтр количества записей и он больше нуля то выходим.
                if (list.Count() >= _criteria.Filter.RowCount && _criteria.Filter.RowCount > 0) return;

                // Налогоплательщик.
                if (_criteria.Filter.TaxPayers != null && _criteria.Filter.TaxPayers.Any())
                {
                    // A document with no taxpayer passes the taxpayer filter, so only documents
                    // bound to another taxpayer are dropped.
                    if (doc.TaxPayerId != null && !_criteria.Filter.TaxPayers.Contains(doc.TaxPayerId.Value))
                        return;
                }

                // Тип регламментного документа.
                if (_criteria.Filter.ReportStreamTypes != null && _criteria.Filter.ReportStreamTypes.Any())
                {
                    if (!_criteria.Filter.ReportStreamTypes.Contains(doc.ReportStreamTypeValue))
                        return;
                }


                // Статус документа.
                if (_criteria.Filter.DocStatuss != null && _criteria.Filter.DocStatuss.Any())
                {
                    if (!_criteria.Filter.DocStatuss.Contains(doc.DocStatus))
                        return;
                }

                #region Даты.

                // Начало периода получения информации [с].
                if (_beginDate != null)
                {
                    // Если есть дата документа и документ не попадает в заданные границы выборки выходим.
                    if (doc.SignDate != null && doc.SignDate.Value < _beginDate) return;
                }

                // Конец периода получения информации [по].
                if (_endDate != null)
                {
                    // Если есть дата документа и документ не попадает в заданные границы выборки выходим.
                    if (doc.SignDate != null && doc.SignDate.Value > _endDate) return;
                }

                // Включать группы документов без даты.
                if (!_criteria.Filter.IncludeEmptyDate)
                {
                    // Если нет даты документа так же выходим.
                    if (doc.SignDate == null) return;
                }
                #endregion

                #region Признаки.


                // Комментарий создавшего документ пользователя.
                if (!string.IsNullOrWhiteSpace(_criteria.Filter.Description))
                {
                    // Нет поля примечания или в нем нет запрошенного текста.
                    if (string.IsNullOrWhiteSpace(doc.Note) || !doc.Note.ToUpper().Contains(_criteria.Filter.Description.ToUpper())) return;
                }

                // Регион отправителя отчетности.
                if (_criteria.Filter.Regions != null && _criteria.Filter.Regions.Any())
                {
                    // Не передан КПП.
                    if (string.IsNullOrWhiteSpace(doc.Kpp) || (!string.IsNullOrWhiteSpace(doc.Kpp) && !_criteria.Filter.Regions.Contains(doc.Kpp.Substring(0, 2))))
                        return;
                }
                #endregion
                #endregion

                #region Проверка  критериев иерархического задания исходных данных.
                // Период.
                if (_criteria.Filter.PeriodId != null)
                {
                    // A document with no period (or no type, below) fails once a period or type
                    // filter is set, unlike the nullable-taxpayer check above.
                    if (doc.PeriodId != _criteria.Filter.PeriodId.Value)
                        return;
                }

                // Тип документа.
                if (_criteria.Filter.DocTypeId != null)
                {
                    if (doc.DocTypeId != _criteria.Filter.DocTypeId.Value)
                        return;
                }

                // Видимость интерфейса обмена с МЧД.
                // Если это документ спец.операторов и он НЕ видимы пропускаем
                if (_criteria.Filter.VisibleMcd == false && B2Constants.TrustB2B.Contains(doc.DocTypeId))
                    return;
                #endregion
            }

            // Если в режиме интерфейса ФНС и тип документа Спец.оператор
            if (_criteria.Mode > DataRequestMode.OutboxFns && _criteria.Mode < DataRequestMode.OutboxSfr && B2Constants.TrustB2B.Contains(doc.DocTypeId))
                return;

            // Если в режиме интерфейса ПБОЮЛ и тип документа НЕ Доверенность
            if (_criteria.Mode == DataRequestMode.OutboxMcd && !B2Constants.TrustB2B.Contains(doc.DocTypeId))
                return;

            // Reached only after every set criterion has passed, so list order follows the order
            // of the calls.
            list.Add(doc);
        }
        /// <summary>
        /// For document types outside EfsTypes, each "Доверенность" becomes "Дов."; for EfsTypes
        /// the text is cut just before the word and the character ahead of it, e.g. "ABC
        /// Доверенность" becomes "ABC".
        /// </summary>
        private string TruncWarrant(string war, Guid docTypeId)
        {
            if (string.IsNullOrEmpty(war))
                return war;

            if (!B2Constants.EfsTypes.Contains(docTypeId))
                return war.Replace("Доверенность", "Дов.");
                
            var ind = war.IndexOf("Доверенность", StringComparison.Ordinal);
            if (ind < 0)
                return war;

            // Math.Max keeps the length at zero when the word starts the string, which gives an
            // empty result.
            return war.Substring(0, Math.Max(ind - 1, 0));
        }


        #endregion

        private readonly Dictionary<Guid, List<object>> _reportCash = new Dictionary<Guid, List<object>>();
        /// <summary>
        /// These type ids are compared by value, so the Guid strings must match the stored ids
        /// exactly.
        /// </summary>
        private readonly List<Guid> _excludingSfr = new List<Guid>() { new Guid("47FCAFBF-3723-4CCD-937B-CA3381C3C8E5"), //ДелПС
                                                                       new Guid("5A424CA8-962E-436D-9494-CCBDE2193AE2"), //Стаж
                                                                       new Guid("D257B728-690A-4618-9A81-E624E1E61470") // АДИ
                                                                      };
    }
}
