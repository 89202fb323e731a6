namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
    /// <summary>класс объекта Корневой объект (NDFL)</summary>
    internal class RootBox_Base : DrasaVex.Client.Main.Pfr.SDCore.SDRootBox<RootRec>
    {
        /// <summary>Конструктор</summary>
        public RootBox_Base() : base()
        {
        }
    }
}
