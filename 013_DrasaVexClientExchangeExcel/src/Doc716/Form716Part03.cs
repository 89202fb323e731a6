/*
 * Fills the CRS account sheet from a source report part whose key template matches a fixed value.
 * Each child of the source part's first control is one account page; for each, cell values are
 * read from the DocMan by fixed cell keys and that page's index. The owner type decides which keys
 * hold the owner name and residency, and it also increments the base class's ЮЛ or ФЛ counter used
 * by the summary grid.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Doc716
{
    class Form716Part03 : FormCRS
    {
        /// <summary>
        /// Selects this form: true only for a B2ReportPart with exactly this key template.
        /// </summary>
        public static bool thisIsIt(IB2Control reportPart)
        {
            return reportPart is B2ReportPart
                && "010000000000".Equals((reportPart as B2ReportPart).KeyTemplate);
        }


        public Form716Part03(DocMan docMan, IB2Control reportPart) : base(docMan, reportPart) { }

        private B2ReportPart master
        {
            get
            {
                return masterPart as B2ReportPart;
            }
        }

        protected override CRSReportPart createNewReportPart()
        {
            // Requires masterPart to be a B2ReportPart; otherwise master is null and reading its
            // Caption throws.
            var crsReportPart = new CRSReportPart()
            {
                Caption = master.Caption,
                KeyCaption = master.Caption,
                SheetNumber = master.SheetNumber,
                Parent = master.Parent
            };
            return crsReportPart;
        }

        protected override IEnumerable<structRow> createStructRows()
        {
            var rowsSource = getRowsSource();
            if (null != rowsSource)
            {
                int i = 0;
                // Rows are yielded lazily and numbered from 1; foreach casts each child to
                // B2ReportPartInfo, and its ReportPartIndex selects the page for every cell
                // lookup.
                foreach (B2ReportPartInfo brpi in rowsSource)
                {
                    yield return createStructRow((++i).ToString(), brpi.ReportPartIndex);
                }
            }
        }

        private IEnumerable<IB2Control> getRowsSource()
        {
            // Returns null when the source part, its controls, its first control or that control's
            // children are missing, and createStructRows then yields no rows.
            if (null != master && null != master.Controls && null != master.Controls.FirstOrDefault() && null != master.Controls.First().Controls)
            {
                return master.Controls.First().Controls;
            }
            return null;
        }


        private structRow createStructRow(string rowNo, int ReportPartIndex)
        {
            string ylfl = "";
            string ownerValue = docMan.getStaticRowCellValue("010002100003", ReportPartIndex);
            // Upper-cased so the value matches cEntity or cIndividual regardless of case; a
            // missing value becomes empty.
            ownerValue = string.IsNullOrEmpty(ownerValue) ? "" : ownerValue.ToUpper();
            switch (ownerValue)
            {
                case cEntity:
                    ylfl = cYL;
                    countYL++;
                    break;
                case cIndividual:
                    ylfl = cFL;
                    countFL++;
                    break;
                // Any other owner type is shown as read and counts towards neither total.
                default:
                    ylfl = ownerValue;
                    break;
            }
            var owner = getOwner(ylfl, ReportPartIndex);
            var residency = getResidency(ylfl, ReportPartIndex);
            return new structRow
            {
                rowNo = rowNo,
                ylfl = ylfl,
                owner = owner,
                residensy = residency,
                accNo = docMan.getStaticRowCellValue("010000500002", ReportPartIndex),
                dateOpen = dtToString(docMan.getStaticRowCellValue("010000600002", ReportPartIndex)),
                accStatus = docMan.getStaticRowCellValue("010000700002", ReportPartIndex),
                balace = docMan.getStaticRowCellValue("010001200002", ReportPartIndex),
                currencyName = docMan.getStaticRowCellValue("010001200003", ReportPartIndex)
            };
        }

        private string getResidency(string ylfl, int indexPage)
        {

            var residency = "";
            string cellKey = "";
            string columnKey = "";
            // Key pairs exist only for ЮЛ and ФЛ; any other kind leaves the keys empty, and the
            // result is an empty string.
            if (arrYlFl.Contains(ylfl))
            {
                cellKey = cYL.Equals(ylfl) ? "010007300000" : "010006300000";
                columnKey = cYL.Equals(ylfl) ? "010007300003" : "010006300003";
            }

            if (!string.IsNullOrEmpty(cellKey) && !string.IsNullOrEmpty(columnKey))
            {
                string divider = "";
                var dynamicRows = docMan.getDynamicRowsIndexes(cellKey, indexPage);
                if (null != dynamicRows)
                {
                    foreach (var rowIndex in dynamicRows)
                    {
                        // Values from each dynamic row are joined with "/ ", e.g. rows A, B, C
                        // give "A/ B/ C"; a null row list leaves the result empty.
                        residency = residency + divider + docMan.getDynaRowCellValue(columnKey, rowIndex, indexPage);
                        if (string.IsNullOrEmpty(divider))
                            divider = "/ ";
                    }
                }
            }
            return residency;
        }

        private string getOwner(string ylfl, int indexPage)
        {
            string owner = "";
            if (arrYlFl.Contains(ylfl))
            {

                string cellKey1 = cYL.Equals(ylfl) ? "010007700002" : "010006700002";
                string cellKey2 = cYL.Equals(ylfl) ? "010003400002" : "010002700002";

                owner = docMan.getStaticRowCellValue(cellKey1, indexPage);
                // The second key is the fallback when the first is empty, and for ФЛ its value
                // goes through extractOwner.
                if (string.IsNullOrEmpty(owner))
                {
                    owner = docMan.getStaticRowCellValue(cellKey2, indexPage);
                    if (cFL.Equals(ylfl))
                    {
                        owner = extractOwner(owner);
                    }
                }
            }
            else
            {
                // For an unknown kind, tries the ЮЛ keys and then the ФЛ keys in the same
                // primary-then-fallback order and takes the first non-empty value; only the last
                // key's value goes through extractOwner.
                string[] arrOwner = { "010007700002", "010003400002", "010006700002", "010002700002" };
                foreach (var ownerCellKey in arrOwner)
                {
                    owner = docMan.getStaticRowCellValue(ownerCellKey, indexPage);
                    if ("010002700002".Equals(ownerCellKey))
                        owner = extractOwner(owner);
                    if (!string.IsNullOrEmpty(owner))
                    {
                        break;
                    }
                }
            }
            // For ФЛ, any remaining commas become spaces and the ends are trimmed.
            if (cFL == ylfl && !string.IsNullOrEmpty(owner))
            {
                owner = owner.Replace(',', ' ').Trim();
            }
            return owner;
        }
    }
}
