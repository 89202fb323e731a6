using Csla;

namespace DrasaVex.Domain.NsiOkopf.Info
{
    /// <summary>
    /// Список сведений о о классификаторе ОКОПФ
    /// </summary>
    [System.Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkopf.Info.OkopfInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class OkopfInfoList : ReadOnlyListBase<OkopfInfoList, OkopfInfo>
    {
        /// <summary>
        /// Получить все организационно-правовые формы
        /// </summary>
        /// <returns>Организационно-правовые формы</returns>
        public static OkopfInfoList GetAllOkopf()
        {
            // Each call performs a full fetch of all legal forms; results are not cached in this
            // class.
            return DataPortal.Fetch <OkopfInfoList> ();
        }
    }
}
