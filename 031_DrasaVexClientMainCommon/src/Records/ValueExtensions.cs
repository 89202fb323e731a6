/*
 * Declares enums for signature slots, person origins, legal-person kinds and document status,
 * where several status names are aliases.
 */
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Common.Records
{
    public enum EnSignSlot
    {
        None,
        Boss,
        Envoy,
        Accountant,
        Executor,
    }

    public enum EnPersonOrigin
    {
        None,
        LegalPerson,
        PrivatePerson,
        Subject,
        Taxpayer,
    }

    public enum EnLegalPersonExOrigin
    {
        None,

        Bank,
        Insurance,
        Foreign,
        Budgetary,
    }

    public enum EnDocStatus
    {
        None,

        /// <summary>
        /// В работе
        /// </summary>
        InWorking,

        /// <summary>
        /// Завершен
        /// </summary>
        Completed,

        /// <summary>
        /// Доставлен
        /// </summary>
        Delivered,

        /// <summary>
        /// Архивный
        /// </summary>
        Archived,
        /// <summary>
        /// These aliases map onto the four base statuses, so Approved, Accepted, Written and Signed
        /// all equal Completed, for example. Enum.ToString on such a value may return any name of
        /// its group, and a switch cannot tell the names apart.
        /// </summary>
        Open = InWorking, Inworking = InWorking, Approved = Completed, Accepted = Completed, Closed = Delivered, WasExported = Delivered, Deferred = Archived, Written = Completed, Signed = Completed, Unleashed = InWorking, Unsigned = InWorking,
    }
}
