/*
 * Declares a WCF service contract with two operations of the same shape. The caller passes an
 * integer code that chooses the query and one untyped object holding its arguments, and gets back
 * an untyped object.
 */
using System.ServiceModel;

namespace DrasaVex.InternalServices
{
    /// <summary>
    /// Arguments and results are typed only as object, so the compiler cannot check that an
    /// argument fits its query code.
    /// </summary>
    [ServiceContract]
    public interface IB2WcfQueries
    {
        #region Методы обеспечения обратной совместимости
        /// <summary>
        /// Метод для работы с базой данных
        /// </summary>
        /// <param name="aQueryType">Кодовый идентификатор типа вызова</param>
        /// <param name="aArgs">Объект с аргументами вызова</param>
        [UseNetDataContract]
        [OperationContract]
        object SingleCall(int aQueryType, object aArgs);
        #endregion Методы обеспечения обратной совместимости

        /// <summary>
        /// Метод для работы с базой данных
        /// </summary>
        /// <param name="aQueryType">Кодовый идентификатор типа вызова</param>
        /// <param name="aArgs">Объект с аргументами вызова</param>
        [UseNetDataContract]
        [OperationContract]
        object SingleSolverCall(int aQueryType, object aArgs);
    }
}
