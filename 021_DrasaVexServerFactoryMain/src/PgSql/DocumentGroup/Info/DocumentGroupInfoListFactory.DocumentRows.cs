/*
 * Decides, row by row, whether a DocumentGroupInfo joins the result list, and shortens warrant
 * text. AddDocToList runs the criteria filter checks in sequence and returns at the first one that
 * fails, then applies the mode rules. A row is added only when every check passes. TruncWarrant
 * either replaces the word or cuts the text at it, depending on whether the document type is in
 * B2Constants.EfsTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentGroup.Info
{
    public partial class DocumentGroupInfoListFactory : ObjectFactory
    {
        private TaxPayerInfoList _tpList = null;
        private ReportPeriodInfoList _rpList = null;
        private readonly Dictionary<Guid, List<object>> _reportCash = new Dictionary<Guid, List<object>>();

        private void AddDocToList(DocumentGroupInfo doc, DocumentGroupInfoList list)
        {
            if (_criteria.Filter != null)
            {
                // A RowCount of zero or less means no cap. With RowCount 50, every passing row
                // after the fiftieth is dropped.
                if (list.Count() >= _criteria.Filter.RowCount && _criteria.Filter.RowCount > 0)
                    return;

                // A document without a TaxPayerId passes this check even when a tax payer filter
                // is set.
                if (_criteria.Filter.TaxPayers != null && _criteria.Filter.TaxPayers.Any() && doc.TaxPayerId.HasValue && !_criteria.Filter.TaxPayers.Contains(doc.TaxPayerId.Value))
                    return;

                if (_criteria.Filter.ReportStreamTypes != null && _criteria.Filter.ReportStreamTypes.Any() && !_criteria.Filter.ReportStreamTypes.Contains(doc.ReportStreamTypeValue))
                    return;

                if (_criteria.Filter.DocStatuss != null && _criteria.Filter.DocStatuss.Any() && !_criteria.Filter.DocStatuss.Contains(doc.DocStatus))
                    return;

                // Dates are compared only when both sides have a value. A row with no SignDate
                // passes the range checks and is then judged by IncludeEmptyDate.
                if (_beginDate.HasValue && doc.SignDate.HasValue && doc.SignDate < _beginDate)
                    return;

                if (_endDate.HasValue && doc.SignDate.HasValue && doc.SignDate > _endDate)
                    return;

                if (!_criteria.Filter.IncludeEmptyDate && doc.SignDate == null)
                    return;

                // Case-insensitive substring match on Note, done through ToUpper. When a
                // description is given, a row with a blank Note fails.
                if (!string.IsNullOrWhiteSpace(_criteria.Filter.Description) && (string.IsNullOrWhiteSpace(doc.Note) || !doc.Note.ToUpper().Contains(_criteria.Filter.Description.ToUpper())))
                    return;

                // The region is the first two characters of Kpp. When a region filter is set, a
                // row with a blank Kpp is dropped.
                if (_criteria.Filter.Regions != null && _criteria.Filter.Regions.Any() && ((!string.IsNullOrWhiteSpace(doc.Kpp) && !_criteria.Filter.Regions.Contains(doc.Kpp.Substring(0, 2))) || string.IsNullOrWhiteSpace(doc.Kpp)))
                    return;

                if (_criteria.Filter.PeriodId.HasValue && doc.PeriodId != _criteria.Filter.PeriodId.Value)
                    return;

                if (_criteria.Filter.DocTypeId.HasValue && doc.DocTypeId != _criteria.Filter.DocTypeId.Value)
                    return;

                if (!_criteria.Filter.VisibleMcd && B2Constants.TrustB2B.Contains(doc.DocTypeId))
                    return;
            }

            // These mode rules run even when Filter is null. The range admits only Mode 5, which
            // drops TrustB2B document types. Mode 9 keeps only those types.
            if (_criteria.Mode > 4 && _criteria.Mode < 6 && B2Constants.TrustB2B.Contains(doc.DocTypeId))
                return;

            if (_criteria.Mode == 9 && !B2Constants.TrustB2B.Contains(doc.DocTypeId))
                return;

            list.Add(doc);
        }

        /// <summary>
        /// Null or empty input comes back unchanged. For types outside EfsTypes, every occurrence
        /// of the word is replaced by the short form. For EfsTypes, the text is cut before the
        /// first occurrence, and text without the word is returned as is.
        /// </summary>
        private string TruncWarrant(string war, Guid docTypeId)
        {
            if (string.IsNullOrEmpty(war))
                return war;

            if (!B2Constants.EfsTypes.Contains(docTypeId))
                return war.Replace("Доверенность", "Дов.");

            var ind = war.IndexOf("Доверенность", System.StringComparison.Ordinal);
            if (ind < 0)
                return war;

            // ind - 1 drops the character before the word, for example "X Доверенность ..."
            // becomes "X". A string that begins with the word gives ind 0 and becomes empty.
            return war.Substring(0, Math.Max(ind - 1, 0));
        }

        private readonly List<Guid> _excludingSfr = new List<Guid>()
        {
            new Guid("47FCAFBF-3723-4CCD-937B-CA3381C3C8E5"),
            new Guid("5A424CA8-962E-436D-9494-CCBDE2193AE2"),
            new Guid("D257B728-690A-4618-9A81-E624E1E61470")
        };
    }
}
