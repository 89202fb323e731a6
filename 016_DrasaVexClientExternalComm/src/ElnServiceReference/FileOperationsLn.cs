/*
 * Declares a WCF contract with two operations and a client that builds its binding in code and
 * forwards each call to its channel. The reply classes share a STATUS, MESS and REQUEST_ID, with
 * rows or per-row results nested below them.
 */
namespace DrasaVex.Client.ExternalComm.ElnServiceReference
{
    using System.Configuration;
    using System.ServiceModel;

    // The sick-leave service's contract and the reply types ElnService reads. Its address is the
    // appSetting ElnServiceAddress, by default this machine, where no such service runs.
    [ServiceContract(Namespace = "http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl")]
    public interface FileOperationsLn
    {
        /// <summary>
        /// XmlSerializerFormat makes XmlSerializer handle the arguments and replies, so the public
        /// read/write properties of these classes map to XML elements by their exact names.
        /// </summary>
        [OperationContract, XmlSerializerFormat]
        FileOperationsLnUserGetPrivateLNDataOut getPrivateLNData(string regNum, string lnCode, string snils);

        [OperationContract, XmlSerializerFormat]
        WSResult prParseReestrFile(prParseReestrFileType request);
    }

    public class FileOperationsLnClient : ClientBase<FileOperationsLn>, FileOperationsLn
    {
        /// <summary>
        /// Only the address comes from configuration; the binding is a BasicHttpBinding with
        /// default settings, because no binding section is read.
        /// </summary>
        public FileOperationsLnClient()
            : base(new BasicHttpBinding(), new EndpointAddress(ConfigurationManager.AppSettings["ElnServiceAddress"] ?? "http://127.0.0.1:18081/eln"))
        { }

        public FileOperationsLnUserGetPrivateLNDataOut getPrivateLNData(string regNum, string lnCode, string snils)
        {
            // The reply is returned as is, with no check of its STATUS or MESS.
            return Channel.getPrivateLNData(regNum, lnCode, snils);
        }

        public WSResult prParseReestrFile(prParseReestrFileType request)
        {
            return Channel.prParseReestrFile(request);
        }
    }

    /// <summary>
    /// One register upload: the policyholder's registration number with the rows to parse.
    /// </summary>
    public class prParseReestrFileType
    {
        public string REGNO { get; set; }
        public ROW[] ROWSET { get; set; }
    }

    public class WSResult
    {
        public int STATUS { get; set; }
        public string MESS { get; set; }
        public string REQUEST_ID { get; set; }
        public INFO INFO { get; set; }
    }

    public class FileOperationsLnUserGetPrivateLNDataOut
    {
        public int STATUS { get; set; }
        public string MESS { get; set; }
        public string REQUEST_ID { get; set; }
        public OUT_DATA DATA { get; set; }
    }

    public class OUT_DATA
    {
        public ROW[] OUT_ROWSET { get; set; }
    }

    public class INFO
    {
        public INFO_ROW[] ROWSET { get; set; }
    }

    public class INFO_ROW
    {
        public string ROW_NO { get; set; }
        public string LN_CODE { get; set; }
        public string LN_HASH { get; set; }
        public string LN_STATE { get; set; }
        /// <summary>
        /// Each row carries its own STATUS and ERRORS besides the overall WSResult.STATUS.
        /// </summary>
        public int STATUS { get; set; }
        public INFO_ERROR[] ERRORS { get; set; }
    }

    public class INFO_ERROR
    {
        public string ERR_CODE { get; set; }
        public string ERR_MESS { get; set; }
    }

    public class TREAT_FULL_PERIOD
    {
    }
}
