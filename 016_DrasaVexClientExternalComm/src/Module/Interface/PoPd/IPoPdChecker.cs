using System;

namespace DrasaVex.Client.ExternalComm.Module.Interface.PoPd
{
    /// <summary>
    /// Проверка документа в программе "ПО ПД"
    /// </summary>
    public interface IPoPdChecker
    {
        /// <summary>
        /// Проверить документ и вывести результат
        /// </summary>
        /// <param name="docId">StreamLine-идентификатор документа</param>
        void ValidateDocAndShowResult(Guid docId);
    }
}
