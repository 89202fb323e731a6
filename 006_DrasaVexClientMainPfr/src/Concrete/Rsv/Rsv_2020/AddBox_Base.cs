namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020 {
	#region AddBox_Base
	/// <summary>
	/// Страницы формы <см cref="AddBox"/>.
	/// </summary>
	internal class AddBox_Base : DrasaVex.Client.Main.Pfr.SDCore.SDBox<AddRec> {
	}
	#endregion AddBox_Base
}
