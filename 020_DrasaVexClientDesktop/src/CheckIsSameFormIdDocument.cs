using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Info;

namespace DrasaVex.Client.Desktop
{
    /// <summary>Ответ на предупреждение о документах той же формы за другую периодичность.</summary>
    public enum SameDocResult
    {
        /// <summary>Таких документов нет, вопрос не задавался.</summary>
        NoSameDocs,
        /// <summary>Пользователь согласился создать документ.</summary>
        Accepting,
        /// <summary>Пользователь отказался от создания.</summary>
        Canceling,
    }

    /// <summary>
    /// Before a new document of a form is created for a month (quarter), checks whether the same form already has documents
    /// for the quarter (its months) of the same stream, and if so asks the user whether to go on.
    /// </summary>
    public class CheckIsSameFormIdDocument
    {
        private readonly NavigatorReportSlotInfo _slot;
        private readonly string _levelType;

        /// <param name="slot">ячейка создаваемого документа</param>
        /// <param name="levelType">тип уровня периода ("Month" или "Quarter")</param>
        public CheckIsSameFormIdDocument(NavigatorReportSlotInfo slot, string levelType)
        {
            _slot = slot;
            _levelType = levelType;
        }

        public SameDocResult CanContinue()
        {
            if (_slot == null || (_levelType != "Month" && _levelType != "Quarter"))
                return SameDocResult.NoSameDocs;

            var period = ReportPeriodInfo.GetById(_slot.PeriodId);
            // Months are matched through their quarter, so the quarter's level is passed in both cases.
            Guid quarterLevelId = _levelType == "Month" ? period.ReportLevelParentId : period.ReportLevelId;
            var cmd = IsSameFormDocumentCommand.Execute(_slot.DocFormId, _slot.ReportStreamId, quarterLevelId, period.PeriodAlias, _levelType);
            if (!cmd.Result)
                return SameDocResult.NoSameDocs;

            string msg = _levelType == "Month"
                ? "По этой отчетной форме уже есть документ за квартал (" + cmd.QuarterString + ")."
                : "По этой отчетной форме уже есть документы за месяцы квартала (" + cmd.MonthString + ").";
            return XtraMessageBox.Show(msg + Environment.NewLine + Environment.NewLine + "Создать документ?", "Создание документа",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                ? SameDocResult.Accepting
                : SameDocResult.Canceling;
        }
    }
}
