/*
 * Maps a document status to the image shown in a navigator report slot and shortens warrant text
 * for display, as two independent private helpers of the partial factory class.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

using Csla;
using Csla.Data;
using Csla.Server;
using NLog;

using DrasaVex.Domain;
using DrasaVex.Domain.NavigationTreeItem;
using DrasaVex.Domain.NavigatorReportSlot;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportSlot.Info
{
    public partial class NavigatorReportSlotInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Any status without a case here throws ArgumentOutOfRangeException, so a new
        /// DocumentStatus value needs its own case.
        /// </summary>
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            switch (status)
            {
                case DocumentStatus.Ready:
                    return NavigatorReportSlotImage.Built;
                case DocumentStatus.Accepted:
                    return NavigatorReportSlotImage.Accepted;
                case DocumentStatus.Passed:
                    return NavigatorReportSlotImage.FormalizeDocumentPassed;
                case DocumentStatus.Error:
                    return NavigatorReportSlotImage.Error;
                case DocumentStatus.NotExist:
                    return NavigatorReportSlotImage.Empty;
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        private string TruncWarrant(string war, Guid docTypeId)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(war))
            {
                return war;
            }
            if (!B2Constants.EfsTypes.Contains(docTypeId))
            {
                // Types outside EfsTypes keep the whole text, with every occurrence of the word
                // abbreviated.
                return war.Replace("Доверенность", "Дов.");
            }

            // For EFS types the text is cut before the first occurrence, also dropping the
            // character just before it: "ABC Доверенность" has index 4, giving Substring(0, 3) =
            // "ABC".
            var endInd = war.IndexOf("Доверенность", StringComparison.Ordinal);
            // A match at index 0 yields an empty string through Math.Max, and no match leaves the
            // text unchanged.
            return endInd < 0 ? war : war.Substring(0, Math.Max(0, endInd - 1));
        }
    }
}
