/*
 * Extends CSLA's WcfProxy by keeping eight configuration strings and turning them into a NetTcp
 * channel factory when the base class asks for one. The strings are stored as given and parsed
 * only in GetChannelFactory, so a malformed timeout or size fails there, not at construction. The
 * binding uses streamed transfer, and the reader quotas are mostly set to their largest values. A
 * security-mode string chooses between Windows-authenticated transport security and none.
 */
using System;
using System.ServiceModel;
using Csla.DataPortalClient;
using Csla.Server;
using System.Xml;

namespace DrasaVex.BeforeSetup
{
    public class WcfProxy : Csla.DataPortalClient.WcfProxy
    {
        /// <summary>
        /// All eight fields hold raw, unvalidated configuration text.
        /// </summary>
        private readonly string _serverUrl;
        private readonly string _closeTimeout;
        private readonly string _maxBufferPoolSize;
        private readonly string _maxBufferSize;
        private readonly string _maxReceivedMessageSize;
        private readonly string _receiveTimeout;
        private readonly string _sendTimeout;
        private readonly string _wcfSecMode;

        public WcfProxy(
            string serverUrl, 
            string closeTimeout, 
            string maxBufferPoolSize, 
            string maxBufferSize, 
            string maxReceivedMessageSize, 
            string receiveTimeout, 
            string sendTimeout, 
            string wcfSecMode)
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

        protected override ChannelFactory<IWcfPortal> GetChannelFactory()
        {
            // Timeouts use TimeSpan.Parse, so "00:01:30" means ninety seconds, and a null or badly
            // formed value throws. The sizes use Convert, which turns a null string into 0 but
            // throws on non-numeric text.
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

            NetTcpSecurity security = new NetTcpSecurity();

            // The comparison ignores case, so "Transport" and "TRANSPORT" both select transport
            // security. Any other text, including an empty string, turns security off, and a null
            // setting throws.
            if (_wcfSecMode.ToLower() == "transport")
            {
                security.Mode = SecurityMode.Transport;
                // Transport mode authenticates the client with its Windows identity.
                security.Transport = new TcpTransportSecurity { ClientCredentialType = TcpClientCredentialType.Windows };
            }
            else
            {
                security.Mode = SecurityMode.None;
            }

            binding.Security = security;

            // The server URL is used as the endpoint address for the NetTcp binding.
            return new ChannelFactory<IWcfPortal>(binding, _serverUrl);
        }
    }
}
