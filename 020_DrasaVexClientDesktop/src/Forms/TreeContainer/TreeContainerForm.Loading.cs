using System;
using System.Threading.Tasks;
using Csla;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public partial class TreeContainerForm
    {
        /// <summary>Reloads the list as RefreshInt does, without the wait form (refreshes asked for by other windows).</summary>
        private void RefreshIntAsync() => RefreshInt();

        /// <summary>Navigator node refreshes (subscribed in Subscrube) reload the list.</summary>
        private void RefreshAsync(B2NodeChildRefreshEventArgs e) => _services_NavigatorRefreshChild(this, e);

        /// <summary>Changed options (navigator filter) reload the list.</summary>
        private void RefreshAsync(OptionsChangedEventArgs e) => _services_NavigatorRefresh(this, null);

        private Task Refresh(B2NodeChildRefreshEventArgs e) => RefreshAsync(e.ShowKrutilka, e.NavigatorId);

        /// <summary>Shows the period (or the time the list was formed) in the status bar.</summary>
        private void ChangePeriod(string text) => fText.Caption = text;

        /// <summary>Reloads the list with the changed filter.</summary>
        private void ChangeFilter() => RefreshKeepSelection();

        /// <summary>The window loads its own documents.</summary>
        private TreeContainerForm Loader => this;

        /// <summary>The documents of this window's list, fetched with the query RefreshInt uses.</summary>
        private Task<DocumentGroupInfoList> GetDocuments(Guid navigatorId)
        {
            var nf = LocalSettings.Instance.NavigatorFilter;
            bool last4Year = nf[3] == '1', excludedMonth = nf[1] == '1', excludedArchive = nf[3] == '2';
            DocumentGroupCriteria criteria;
            if (_opts.FormType == TreeContainerNodeTypes.SkTaxApprovedProfilePreview || _opts.FormType == TreeContainerNodeTypes.SkTaxFormedList)
                criteria = new DocumentGroupCriteria(_mode, null, null, _opts.TaxPayerId, null, null, null, _opts.OnlyExist, last4Year, excludedMonth, excludedArchive, _filter.GetServerFilter());
            else if (_opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocuments || _opts.FormType == TreeContainerNodeTypes.SkTaxApprovedProfile || _opts.FormType == TreeContainerNodeTypes.SkTaxFormed)
                criteria = new DocumentGroupCriteria(_mode, null, null, null, null, null, null, true, last4Year, excludedMonth, excludedArchive, _filter.GetServerFilter());
            else if (_opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocumentsReportStream)
                criteria = new DocumentGroupCriteria(_mode, null, null, null, null, _opts.ReportStreamId, null, true, last4Year, excludedMonth, excludedArchive, _filter.GetServerFilter());
            else
                criteria = new DocumentGroupCriteria(_mode, _opts.DocId, null, (_opts.Slot?.TaxPayerId ?? _opts.TaxPayerId), _opts.Slot?.PeriodId, (_opts.Slot?.ReportStreamId ?? _opts.ReportStreamId), _opts.Slot?.DocFormId, _opts.OnlyExist, false, false, false, _filter.GetServerFilter());
            return DataPortal.FetchAsync<DocumentGroupInfoList>(criteria);
        }
    }
}
