using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// Cell access and highlighting for calculation dictionary cells.
	/// </summary>
	public interface IB2WReportBinding
	{
		// функция стандартизированного доступа к значениям прочитанных ячеек
		bool CellView(string cell, PartEngineType partType = PartEngineType.DynamicGrid);
		
		// функция окраски работы с ячейкой расчетного справочника
		void CellPaint(List<string> cellStd);

		// функция снятия окраски редактирования ячейки расчетного справочника
		void CellPaintClear();

	}
}
