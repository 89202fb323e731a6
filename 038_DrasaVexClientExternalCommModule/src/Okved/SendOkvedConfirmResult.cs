/*
 * Result of sending an OKVED confirmation: a success flag, error text, server address, transport
 * id, creation date and request status.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.ExternalComm.Module.Interface.Okved
{
    public class SendOkvedConfirmResult
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        public string FssServerAddress { get; set; }

        public string TransportId { get; set; }

        public DateTime CrDate { get; set; }

        public DocumentFssStatus RequestStatus { get; set; }
    }
}
