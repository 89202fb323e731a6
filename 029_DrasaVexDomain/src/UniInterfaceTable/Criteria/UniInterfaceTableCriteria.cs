/*
 * Builds the parameter set that addresses a document in the interface table: tax payer Inn and
 * Kpp, template, period type, period number, year, correction number and an import flag. The
 * constructor takes only a document Guid and gathers everything else through three synchronous
 * data portal fetches. It reads the document first, then its report period and tax payer through
 * the ids the document holds. ImportFromClientCommand consumes the result, copying everything
 * except IsImport and converting Template to an integer.
 */
using System;
using Csla;
using Csla.Serialization;

using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.DocumentLight.Criteria;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.TaxPayer;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Domain.UniInterfaceTable.Criteria
{
    /// <summary>
    /// Критерий, используемый по умолчанию.
    /// </summary>
    [Serializable]
    public class UniInterfaceTableCriteria: CriteriaBase<UniInterfaceTableCriteria>
    {
        /// <summary>
        /// Holds the document's form number as text. ImportFromClientCommand converts it with
        /// Convert.ToInt32, so a non-numeric value fails there rather than here. Unlike the other
        /// properties, its setter is private, so only the constructor sets it.
        /// </summary>
        public static readonly PropertyInfo<String> TemplateProperty = RegisterProperty<String>(c => c.Template);
        public String Template
        {
            get { return ReadProperty(TemplateProperty); }
            private set { LoadProperty(TemplateProperty, value); }
        }

        public static readonly PropertyInfo<Boolean> IsImportProperty = RegisterProperty<Boolean>(c => c.IsImport);
        public Boolean IsImport
        {
            get { return ReadProperty(IsImportProperty); }
            set { LoadProperty(IsImportProperty, value); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get { return ReadProperty(InnProperty); }
            set { LoadProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
            set { LoadProperty(KppProperty, value); }
        }

        public static readonly PropertyInfo<Int16> PeriodTypeProperty = RegisterProperty<Int16>(c => c.PeriodType);
        public Int16 PeriodType
        {
            get { return ReadProperty(PeriodTypeProperty); }
            set { LoadProperty(PeriodTypeProperty, value); }
        }

        public static readonly PropertyInfo<Int16> PeriodNoProperty = RegisterProperty<Int16>(c => c.PeriodNo);
        public Int16 PeriodNo
        {
            get { return ReadProperty(PeriodNoProperty); }
            set { LoadProperty(PeriodNoProperty, value); }
        }

        public static readonly PropertyInfo<Int32> PeriodYearProperty = RegisterProperty<Int32>(c => c.PeriodYear);
        public Int32 PeriodYear
        {
            get { return ReadProperty(PeriodYearProperty); }
            set { LoadProperty(PeriodYearProperty, value); }
        }

        public static readonly PropertyInfo<Int16> CorrectionNoProperty = RegisterProperty<Int16>(c => c.CorrectionNo);
        public Int16 CorrectionNo
        {
            get { return ReadProperty(CorrectionNoProperty); }
            set { LoadProperty(CorrectionNoProperty, value); }
        }

        /// <summary>
        /// Makes three data portal fetches. The second and third depend on PeriodId and TaxPayerId
        /// from the first, so the first fetch must come before them.
        /// </summary>
        public UniInterfaceTableCriteria(Guid docId, bool isImport)
        {
            var docLight = DataPortal.Fetch<DocumentLightInfo>(docId);
            var docPeriod = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(docLight.PeriodId));
            var docTP = DataPortal.Fetch<TaxPayerInfo>(docLight.TaxPayerId);

            // номер периода (месяц или квартал)
            short _tempPeriodNo = 0;
            // Maps the period alias to its number within the year: months give 1 to 12 and
            // quarters 1 to 4, so "February" and "Quarter2" both give 2. Matching is exact and
            // case-sensitive, and any other alias leaves the number at 0.
            switch (docPeriod.ReportLevelAlias)
            {
                case "January":
                case "Quarter1":
                    _tempPeriodNo = 1;
                    break;
                case "February":
                case "Quarter2":
                    _tempPeriodNo = 2;
                    break;
                case "March":
                case "Quarter3":
                    _tempPeriodNo = 3;
                    break;
                case "April":
                case "Quarter4":
                    _tempPeriodNo = 4;
                    break;
                case "May":
                    _tempPeriodNo = 5;
                    break;
                case "June":
                    _tempPeriodNo = 6;
                    break;
                case "July":
                    _tempPeriodNo = 7;
                    break;
                case "August":
                    _tempPeriodNo = 8;
                    break;
                case "September":
                    _tempPeriodNo = 9;
                    break;
                case "October":
                    _tempPeriodNo = 10;
                    break;
                case "November":
                    _tempPeriodNo = 11;
                    break;
                case "December":
                    _tempPeriodNo = 12;
                    break;
            }

            LoadProperty(InnProperty, docTP.Inn);
            LoadProperty(KppProperty, docTP.Kpp);
            LoadProperty(TemplateProperty, docLight.DocFormNum);
            // Month-level periods become type 1 and every other level becomes type 2, so a
            // "Quarter3" period yields type 2 with number 3 from the switch above.
            LoadProperty(PeriodTypeProperty, Convert.ToInt16(docPeriod.ReportLevelType == Domain.Enums.PeriodType.Month ? 1 : 2));
            LoadProperty(PeriodNoProperty, _tempPeriodNo);
            // Gets the year by formatting the period's begin date as a four-digit year string and
            // parsing it back to Int32. BeginDate is nullable, and .Value throws
            // InvalidOperationException when it has no value.
            LoadProperty(PeriodYearProperty, Convert.ToInt32(docPeriod.BeginDate.Value.ToString("yyyy")));
            // Convert.ToInt16 throws OverflowException when the correction number does not fit
            // into Int16, that is, above 32767.
            LoadProperty(CorrectionNoProperty, Convert.ToInt16(docLight.CorrectionNumber));
            LoadProperty(IsImportProperty, isImport);
        }
    }
}
