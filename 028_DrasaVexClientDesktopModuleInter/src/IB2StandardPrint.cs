using System;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    /// <summary>
    /// Интерфейс печати сдачи в стандартном формате.
    /// </summary>
    public interface IB2StandardPrint
    {
        /// <summary>
        /// Печать стандартного формата.
        /// </summary>
        /// <param name="docId">Идентификатор документа.</param>
        void StandardPrint(Guid docId);
    }
}
