/*
 * Derives from the CSLA WCF data portal proxy and overrides its channel-factory hook, so the
 * net.tcp binding and endpoint address come from eight text values that SmartProxy passes to the
 * constructor. The values are stored unparsed and converted only when GetChannelFactory runs.
 */
using System;
using System.ServiceModel;
using System.Xml;
using Csla.DataPortalClient;

namespace DrasaVex.Client.Cli
{
  public class WcfProxy : Csla.DataPortalClient.WcfProxy
  {
        private readonly string _serverUrl;

        /// <summary>
        /// Timeout fields hold TimeSpan text such as "00:30:00"; size fields hold decimal byte
        /// counts.
        /// </summary>
        private readonly string _closeTimeout;

        private readonly string _maxBufferPoolSize;

        private readonly string _maxBufferSize;

        private readonly string _maxReceivedMessageSize;

        private readonly string _receiveTimeout;

        private readonly string _sendTimeout;

        /// <summary>
        /// Compared case-insensitively with "transport" when the binding is built.
        /// </summary>
        private readonly string _wcfSecMode;



        public WcfProxy(string serverUrl,string closeTimeout,string maxBufferPoolSize,string maxBufferSize,string maxReceivedMessageSize,string receiveTimeout,string sendTimeout,string wcfSecMode)
        {
            _serverUrl = serverUrl;
            _closeTimeout = closeTimeout;
            _maxBufferPoolSize = maxBufferPoolSize;
            _maxBufferSize = maxBufferSize;
            _maxReceivedMessageSize = maxReceivedMessageSize;
            _receiveTimeout = receiveTimeout;
            _sendTimeout = sendTimeout;

            _wcfSecMode = wcfSecMode;

        }



        protected override ChannelFactory<Csla.DataPortalClient.IWcfPortal> GetChannelFactory()
        {
            // TimeSpan.Parse and Convert throw FormatException or OverflowException on malformed
            // text, so bad settings fail when the factory is requested, not in the constructor;
            // the MaxBufferSize text must fit in Int32.
            NetTcpBinding binding = new NetTcpBinding
            {
                CloseTimeout = TimeSpan.Parse(_closeTimeout),
                MaxBufferPoolSize = Convert.ToInt64(_maxBufferPoolSize),
                MaxBufferSize = Convert.ToInt32(_maxBufferSize),
                MaxReceivedMessageSize = Convert.ToInt64(_maxReceivedMessageSize),
                ReceiveTimeout = TimeSpan.Parse(_receiveTimeout),
                SendTimeout = TimeSpan.Parse(_sendTimeout),
                TransferMode = TransferMode.Streamed,
                ReaderQuotas = new XmlDictionaryReaderQuotas
	      		{
	      			MaxArrayLength = Int32.MaxValue,
	      			MaxBytesPerRead = Int32.MaxValue,
	      			MaxDepth = 1024,
	      			MaxStringContentLength = Int32.MaxValue
	      		}
            };

            NetTcpSecurity netTcpSecurity = new NetTcpSecurity();
            // Only "transport" in any letter case selects Transport security with Windows
            // credentials. Any other text, including an empty string, gives SecurityMode.None. The
            // mode has to match the server's binding for the connection to work.
            if (_wcfSecMode.ToLower() == "transport")
            {
                netTcpSecurity.Mode = SecurityMode.Transport;
                netTcpSecurity.Transport = new TcpTransportSecurity
                {
                    ClientCredentialType = TcpClientCredentialType.Windows
                };
            }
            else 
            {
                netTcpSecurity.Mode = SecurityMode.None;
            }

            binding.Security = netTcpSecurity;

            // The generic argument resolves to Csla.DataPortalClient.IWcfPortal through the using
            // directive.
            return new ChannelFactory<IWcfPortal>(binding, _serverUrl);
        }


    }
}
