using System;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2ExportBigData
	{
		/// <summary>
		/// Must be called before ExportToXmlFormer, and CloseExport must be called after it. Null
		/// arguments mean no document or part is preselected.
		/// </summary>
		void InitExport(Guid? docId = null, string partCode = null);

		/// <summary>
		/// Выгружает данные из хранилища в XML 1.0
		/// </summary>
		/// <param name="docId">инстанс документа</param>
		/// <param name="xForm">форматтер файла 1.0</param>
		/// <param name="partCode">код секции БД</param>
		/// <param name="progressBlock">Блок для отображения прогресса</param>
		/// <param name="param"></param>
		void ExportToXmlFormer(Guid docId, XmlFormer xForm, string partCode, IProgressBlock progressBlock, string param = null);

		/// <summary>
		/// Ends the export started by InitExport.
		/// </summary>
		void CloseExport();
	}
}
