namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using System.ServiceModel.Security;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Класс определения инспектора сообщений
    /// </summary>
    public class InspectorBehavior : IEndpointBehavior
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InspectorBehavior"/> class.
        /// </summary>
        public InspectorBehavior()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the main file content.
        /// </summary>
        public XmlDocument MainFileContent { get; set; }

        /// <summary>
        /// Gets or sets the fss reginum.
        /// </summary>
        public string FssRegNum { get; set; }

        /// <summary>
        /// Gets or sets the my serial.
        /// </summary>
        public string MyCertSerial { get; set; }

        /// <summary>
        /// Gets or sets the fss serial.
        /// </summary>
        public string FssCertSerial { get; set; }

        #endregion

        #region Implemented Interfaces

        #region IEndpointBehavior

        /// <summary>
        /// Добавление параметра привязки.
        /// </summary>
        /// <param name="endpoint">Конечная точка.</param>
        /// <param name="bindingParameters">Коллекция параметров привязок.</param>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Диспетчеризация поведения клиента.
        /// </summary>
        /// <param name="endpoint">Конечная точка.</param>
        /// <param name="endpointDispatcher">Конечный диспетчер.</param>
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        /// <summary>
        /// Проверка.
        /// </summary>
        /// <param name="endpoint">Конечная точка.</param>
        public void Validate(ServiceEndpoint endpoint)
        {
        }

        /// <summary>
        /// Диспетчеризация сообщений.
        /// </summary>
        /// <param name="endpoint">Конечная точка.</param>
        /// <param name="clientRuntime">Клиентская среда выполнения.</param>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The properties are copied at the moment the behavior is applied, so values set after
            // the client channel has been built do not reach the inspector.
            _messageInspector.MainFileContent = MainFileContent;
            _messageInspector.FssRegNum = FssRegNum;
            _messageInspector.MyCertSerial = MyCertSerial;
            _messageInspector.FssCertSerial = FssCertSerial;

            // The same inspector instance is added every time, so one behavior shared by several
            // endpoints shares one inspector and its data.
            clientRuntime.MessageInspectors.Add(_messageInspector);
        }

        #endregion

        #endregion

        #region Fields

        // Если создавать инспектор каждый раз внутри ApplyClientBehavior,
        // данные сообщения очищаются при завершении работы... А так, 
        // в данных сообщения появляется свойство Data, доступное для чтения...
        private readonly MessageInspector _messageInspector = new MessageInspector();

        #endregion
    }
}
