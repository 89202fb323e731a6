using System;
using System.Linq;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorReportSlot.Info
{
    public class NavigatorReportSlotInfoListFactory : ObjectFactory
    {
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            switch (status)
            {
                case DocumentStatus.Draft:
                    return NavigatorReportSlotImage.Draft;
                case DocumentStatus.NotAccepted:
                    return NavigatorReportSlotImage.NotAccepted;
                case DocumentStatus.SendingAccepted:
                    return NavigatorReportSlotImage.SendingAccepted;
                case DocumentStatus.AccountantControl:
                    return NavigatorReportSlotImage.AccountantControl;
                case DocumentStatus.ReadyToSend:
                    return NavigatorReportSlotImage.ReadyToSend;
                default:
                    // Any status without its own icon fails here, so each new status needs a case.
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        private string TruncWarrant(string war, Guid docTypeId)
        {
            // Null or empty text is returned unchanged.
            if (String.IsNullOrEmpty(war))
                return war;
            else if (!B2Constants.EfsTypes.Contains(docTypeId))
                return war.Replace("Доверенность", "Дов.");
            else
            {
                int index = war.IndexOf("Доверенность", StringComparison.Ordinal);
                if (index < 0)
                    return war;
                else
                    return war.Substring(0, Math.Max(index - 1, 0));
            }
        }
    }
}
