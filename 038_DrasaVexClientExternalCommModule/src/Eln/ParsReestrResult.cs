/*
 * Holds the outcome of parsing a Reestr file, with a status and error list for each row, and
 * converts it to and from XML bytes using XmlSerializer. ToByteArray writes the whole object graph
 * to a memory stream. FromByteArray reads such bytes back through a restricted XmlReader, so the
 * pair round-trips an instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DrasaVex.Client.ExternalComm.Module.Interface.Eln
{
    [Serializable]
    public class ParsReestrResult
    {
        public bool Success { get; set; }
        public string RequestId { get; set; }
        public int Status { get; set; }
        public string Mess { get; set; }

        public List<InfoRow> Info { get; set; }

        [Serializable]
        public class InfoRow
        {
            public string RowNo { get; set; }
            public string LnCode { get; set; }
            public string LnHash { get; set; }
            public string LnState { get; set; }
            public int Status { get; set; }
            public List<InfoRowError> Errors { get; set; }
        }

        [Serializable]
        public class InfoRowError
        {
            public string ErrCode { get; set; }
            public string ErrMess { get; set; }
        }

        /// <summary>
        /// Serializes every public property, including the nested Info rows and their Errors, into
        /// one XML byte array.
        /// </summary>
        public byte[] ToByteArray()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ParsReestrResult));

                serializer.Serialize(stream, this);

                return stream.ToArray();
            }
        }
        public static ParsReestrResult FromByteArray(byte[] byteArray)
        {
            using (MemoryStream stream = new MemoryStream(byteArray))
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ParsReestrResult));

                return serializer.Deserialize(reader) as ParsReestrResult;
            }
        }
    }
}
