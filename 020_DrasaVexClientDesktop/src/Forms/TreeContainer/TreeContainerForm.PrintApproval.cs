/*
 * Holds two lookup tables that pair each print type with the pafr codes "5", "6" and the literal
 * string "null", plus the form's filter and refresh handlers. The 2020 and 2021 tables share one
 * row layout, and each row carries its own support flag. The handlers share the form's _filter,
 * _opts and _navigator fields. Each handler awaits a refresh before it touches the status or
 * selection, so that work sees the refreshed form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PrismInd = DrasaVex.Client.Main.ViewModel.Native.PrismInd;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Controller.Print;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public partial class TreeContainerForm : XtraForm
    {
        /// <summary>
        /// One row of a print-approval table. PrintType and PafrType are matched as string codes,
        /// and the Name fields are only used for display. ReportDocType is not set by any row in
        /// either table, so it stays null.
        /// </summary>
        class PrintApprovalPafrItem
        {
            public string PrintType;
            public string PrintTypeName;
            public string PafrType;
            public string PafrTypeName;
            public string ReportDocType;
            /// <summary>
            /// Defaults to false, but every row in both tables sets it explicitly.
            /// </summary>
            public bool IsSupported = false;
            /// <summary>
            /// Built from the two display names with string.Format. A null name gives an empty
            /// slot, not an exception.
            /// </summary>
            public string DisplayName { get { return string.Format("печать {0} {1}", this.PrintTypeName, this.PafrTypeName); } }
            /// <summary>
            /// True only for the three listed codes, compared with case-sensitive ordinal equality.
            /// So "SZV-M", "SZV-M-ind" and "SZV-TD" pass, while s1, SZV-STAZH, SZV-POV, ext and add
            /// return false whatever their pafr code.
            /// </summary>
            public bool IsSupportPrintId { get { return (this.PrintType == "SZV-M" || this.PrintType == "SZV-M-ind" || this.PrintType == "SZV-TD"); } }
        }

        /// <summary>
        /// There are 7 print types times 3 pafr codes, giving 21 rows. The last code is the
        /// four-character string "null", not a null reference, so lookups must compare against that
        /// text. s1, SZV-STAZH, SZV-M-ind and SZV-TD are supported for all three codes. SZV-M is
        /// supported only for "5", and ext and add for none.
        /// </summary>
        PrintApprovalPafrItem[] _printApprovalPafrModels2020 = new PrintApprovalPafrItem[]
        {
                new PrintApprovalPafrItem(){ PrintType ="s1", PrintTypeName = PrismInd.ReportCard.S1, PafrType = "5", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true },
                new PrintApprovalPafrItem(){ PrintType ="s1", PrintTypeName = PrismInd.ReportCard.S1, PafrType = "6", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
                new PrintApprovalPafrItem(){ PrintType ="s1", PrintTypeName = PrismInd.ReportCard.S1, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

                new PrintApprovalPafrItem(){ PrintType ="SZV-STAZH", PrintTypeName = PrismInd.ReportCard.SV_STAZH, PafrType = "5",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
                new PrintApprovalPafrItem(){ PrintType ="SZV-STAZH", PrintTypeName = PrismInd.ReportCard.SV_STAZH, PafrType = "6",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
                new PrintApprovalPafrItem(){ PrintType ="SZV-STAZH", PrintTypeName = PrismInd.ReportCard.SV_STAZH, PafrType = "null",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

                new PrintApprovalPafrItem(){ PrintType ="SZV-M-ind", PrintTypeName = PrismInd.ReportCard.SZV_M_IND, PafrType = "5",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
                new PrintApprovalPafrItem(){ PrintType ="SZV-M-ind", PrintTypeName = PrismInd.ReportCard.SZV_M_IND, PafrType = "6",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
                new PrintApprovalPafrItem(){ PrintType ="SZV-M-ind", PrintTypeName = PrismInd.ReportCard.SZV_M_IND, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

                new PrintApprovalPafrItem(){ PrintType ="SZV-TD", PrintTypeName = PrismInd.ReportCard.SZV_TD, PafrType = "5",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
                new PrintApprovalPafrItem(){ PrintType ="SZV-TD", PrintTypeName = PrismInd.ReportCard.SZV_TD, PafrType = "6",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
                new PrintApprovalPafrItem(){ PrintType ="SZV-TD", PrintTypeName = PrismInd.ReportCard.SZV_TD, PafrType = "null",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

                new PrintApprovalPafrItem(){ PrintType = "SZV-M", PrintTypeName = PrismInd.ReportCard.SZV_M, PafrType = "5", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=true },
                new PrintApprovalPafrItem(){ PrintType = "SZV-M", PrintTypeName = PrismInd.ReportCard.SZV_M, PafrType = "6", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=false },
                new PrintApprovalPafrItem(){ PrintType = "SZV-M", PrintTypeName = PrismInd.ReportCard.SZV_M, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=false },

                new PrintApprovalPafrItem(){ PrintType = "ext", PrintTypeName =  PrismInd.ReportCard.EXT, PafrType = "5", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=false},
                new PrintApprovalPafrItem(){ PrintType = "ext", PrintTypeName =  PrismInd.ReportCard.EXT, PafrType = "6", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=false},
                new PrintApprovalPafrItem(){ PrintType = "ext", PrintTypeName =  PrismInd.ReportCard.EXT, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=false},

                new PrintApprovalPafrItem(){ PrintType = "add", PrintTypeName =  PrismInd.ReportCard.ADD, PafrType = "5", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FNS, IsSupported=false},
                new PrintApprovalPafrItem(){ PrintType = "add", PrintTypeName =  PrismInd.ReportCard.ADD, PafrType = "6", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FNS, IsSupported=false},
                new PrintApprovalPafrItem(){ PrintType = "add", PrintTypeName =  PrismInd.ReportCard.ADD, PafrType = "null", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FNS, IsSupported=false},
        };

        /// <summary>
        /// The same row pattern as the 2020 table with SZV-POV added, giving 8 types and 24 rows.
        /// SZV-M-ind is listed before SZV-STAZH, so code that depends on row position sees a
        /// different order than in the 2020 table. SZV-POV follows the SZV-M rule and is supported
        /// only for pafr "5".
        /// </summary>
        PrintApprovalPafrItem[] _printApprovalPafrModels2021 = new PrintApprovalPafrItem[]
        {
             new PrintApprovalPafrItem(){ PrintType ="s1", PrintTypeName = PrismInd.ReportCard.S1, PafrType = "5", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true },
             new PrintApprovalPafrItem(){ PrintType ="s1", PrintTypeName = PrismInd.ReportCard.S1, PafrType = "6", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
             new PrintApprovalPafrItem(){ PrintType ="s1", PrintTypeName = PrismInd.ReportCard.S1, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

             new PrintApprovalPafrItem(){ PrintType ="SZV-M-ind", PrintTypeName = PrismInd.ReportCard.SZV_M_IND, PafrType = "5",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
             new PrintApprovalPafrItem(){ PrintType ="SZV-M-ind", PrintTypeName = PrismInd.ReportCard.SZV_M_IND, PafrType = "6",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
             new PrintApprovalPafrItem(){ PrintType ="SZV-M-ind", PrintTypeName = PrismInd.ReportCard.SZV_M_IND, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

             new PrintApprovalPafrItem(){ PrintType ="SZV-STAZH", PrintTypeName = PrismInd.ReportCard.SV_STAZH, PafrType = "5",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
             new PrintApprovalPafrItem(){ PrintType ="SZV-STAZH", PrintTypeName = PrismInd.ReportCard.SV_STAZH, PafrType = "6",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
             new PrintApprovalPafrItem(){ PrintType ="SZV-STAZH", PrintTypeName = PrismInd.ReportCard.SV_STAZH, PafrType = "null",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

             new PrintApprovalPafrItem(){ PrintType ="SZV-TD", PrintTypeName = PrismInd.ReportCard.SZV_TD, PafrType = "5",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
             new PrintApprovalPafrItem(){ PrintType ="SZV-TD", PrintTypeName = PrismInd.ReportCard.SZV_TD, PafrType = "6",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},
             new PrintApprovalPafrItem(){ PrintType ="SZV-TD", PrintTypeName = PrismInd.ReportCard.SZV_TD, PafrType = "null",  PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=true},

             new PrintApprovalPafrItem(){ PrintType = "SZV-M", PrintTypeName = PrismInd.ReportCard.SZV_M, PafrType = "5", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=true },
             new PrintApprovalPafrItem(){ PrintType = "SZV-M", PrintTypeName = PrismInd.ReportCard.SZV_M, PafrType = "6", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=false },
             new PrintApprovalPafrItem(){ PrintType = "SZV-M", PrintTypeName = PrismInd.ReportCard.SZV_M, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=false },

             new PrintApprovalPafrItem(){ PrintType = "SZV-POV", PrintTypeName = PrismInd.ReportCard.SZV_POV, PafrType = "5", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=true },
             new PrintApprovalPafrItem(){ PrintType = "SZV-POV", PrintTypeName = PrismInd.ReportCard.SZV_POV, PafrType = "6", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=false },
             new PrintApprovalPafrItem(){ PrintType = "SZV-POV", PrintTypeName = PrismInd.ReportCard.SZV_POV, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_PFR, IsSupported=false },

             new PrintApprovalPafrItem(){ PrintType = "ext", PrintTypeName =  PrismInd.ReportCard.EXT, PafrType = "5", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=false},
             new PrintApprovalPafrItem(){ PrintType = "ext", PrintTypeName =  PrismInd.ReportCard.EXT, PafrType = "6", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=false},
             new PrintApprovalPafrItem(){ PrintType = "ext", PrintTypeName =  PrismInd.ReportCard.EXT, PafrType = "null", PafrTypeName = PrismInd.ReportCard.Pafr.FORM_FFOMS, IsSupported=false},

             new PrintApprovalPafrItem(){ PrintType = "add", PrintTypeName =  PrismInd.ReportCard.ADD, PafrType = "5", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FNS, IsSupported=false},
             new PrintApprovalPafrItem(){ PrintType = "add", PrintTypeName =  PrismInd.ReportCard.ADD, PafrType = "6", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FNS, IsSupported=false},
             new PrintApprovalPafrItem(){ PrintType = "add", PrintTypeName =  PrismInd.ReportCard.ADD, PafrType = "null", PafrTypeName =  PrismInd.ReportCard.Pafr.FORM_FNS, IsSupported=false},
        };

        /// <summary>
        /// An async void handler: callers cannot await it, and control returns to them at the first
        /// await inside. The filter dialog opens before any refresh. The grid is reloaded and the
        /// status updated only if the dialog returns true.
        /// </summary>
        private async void ShowFilter()
        {
            // The first row's document type and period seed the dialog. The user therefore starts
            // from what is currently shown instead of from the last filter.
            var firstRow = GetFirstRow();
            if (firstRow != null)
            {
                _filter.DocTypeId = firstRow.DocTypeId;
                _filter.PeriodId = firstRow.PeriodId;
            }
            else
            {
                _filter.DocTypeId = null;
                _filter.PeriodId = null;
            }
            // The taxpayer id is passed only for taxpayer forms. For every other FormType it is
            // null, even when _opts.TaxPayerId holds a value.
            Guid? taxPayerId = _opts.FormType == TreeContainerNodeTypes.TaxPayer ? _opts.TaxPayerId : null;
            // When ViewFilter returns false, the method returns without refreshing. The grid and
            // status keep their current state, although the two seeded fields in _filter stay
            // changed.
            if (!TreeContainerFilter.ViewFilter(_filter, taxPayerId, _opts.FormType))
                return;
            // Unlike ResetFilter, this refresh passes no NavigatorId, so the event args keep their
            // default for that field.
            await Refresh(new B2NodeChildRefreshEventArgs() { ItemType = NavigatorItemType.TreeContainer, ShowKrutilka = true });
            // The status is updated only after the awaited refresh completes, so it reflects the
            // newly loaded data.
            RefrfeshStatus();
        }

        private async void ResetFilter()
        {
            // Resetting _filter in place means every later refresh that reads it uses the
            // defaults, not only this one.
            _filter.TreeContainerFilterDefault();
            // This refresh passes _navigator as NavigatorId and turns on ShowKrutilka.
            await Refresh(new B2NodeChildRefreshEventArgs() { ItemType = NavigatorItemType.TreeContainer, ShowKrutilka = true, NavigatorId = _navigator });
            RefrfeshStatus();
        }

        private async void RefreshKeepSelection()
        {
            // The selection is saved before the refresh and restored only after the await
            // finishes. Restoring earlier would apply it to the data from before the refresh.
            SaveSelected();
            await RefreshAsync(true, _navigator);
            RestoreSelected();
        }
    }
}
