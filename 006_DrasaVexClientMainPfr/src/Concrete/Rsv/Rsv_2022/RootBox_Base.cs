namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022 {
    using DrasaVex.Client.Main.Pfr.SDCore;

    /// <inheritdoc />
    /// <summary>
    /// Корневой элемент
    /// </summary>
    internal class RootBox_Base: SDRootBox<RootRec> {

    }
}
