/*
 * Arguments for requesting a result by id: the document Guid, its FSS status as an int, the
 * channel and the registration number.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.ExternalComm.Module.Interface.Okved
{
    public class GetResultByIdRequestArgs
    {
        public Guid DocId { get; set; }
        public int DocFssStatus { get; set; }
        public string TelecomChannel { get; set; }
        public string FssRegNumber { get; set; }
    }
}
