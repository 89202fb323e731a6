using System;

namespace DrasaVex.Domain.ReportStream
{
    /// <summary>
    /// Класс определяет информацию о потоке отчетности
    /// В дополнении, для данного класса определены поля, используемые для формирования XML файла
    /// </summary>
    [Serializable]
    public class ReportStreamForlList
    {
        #region ReportStreamForXmlList

        /// <summary>
        /// КПП отделения, в котором зарегистрирован поток отчетности
        /// </summary>
        public string DeleveredKpp { get; set; }

        /// <summary>
        /// Код вышестоящего отделения ПФР.
        /// </summary>
        public string StateOfficeCode { get; set; }

        #endregion ReportStreamForXmlList
    }
}
