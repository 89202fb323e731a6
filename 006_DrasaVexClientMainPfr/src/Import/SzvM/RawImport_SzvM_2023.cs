using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Xml.Linq;

using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.SzvM
{
/// <summary>
/// Reads raw exchange files in the newer layout: per-person data and the table 3 cell set.
/// </summary>
internal class RawImport_SzvM_2023 : Common.PfrRawImportBase
{
	// Фильтр допустимых групп сведений.
	protected override bool CanReadSubDocType(Common.EnB2WPfrSubDocType aSubDocType)
	{
		switch (aSubDocType)
		{
			case Common.EnB2WPfrSubDocType.pstSzvMData2023: return true;
			case Common.EnB2WPfrSubDocType.pstSzvMKpr2023: return true;
			default: return false;
		}
	}
	
	// Дешифрация групп сведений.
	protected override void ReadSubDocFromDataNode(
		Common.EnB2WPfrSubDocType aSubDocType, 
		XElement aDataNode, 
		string aDataType,
		Common.ImPfrPerson aImPerson)
	{
		switch (aSubDocType)
		{
			case Common.EnB2WPfrSubDocType.pstSzvMData2023: Read_SzvMData2023(aDataNode, aDataType, aImPerson); break;
			// Cell data goes straight into the cell cache instead of becoming a subdocument.
			case Common.EnB2WPfrSubDocType.pstSzvMKpr2023: this.LoadKprCellsFromPfrSubDocDataNode(aDataNode); break;
			default: break;
		}
	}
	
	// Чтение "группы сведений" pstSzvMData2023
	private void Read_SzvMData2023(XElement aDataNode, string aDataType, Common.ImPfrPerson aImPerson)
	{
		var rec = default(Concrete.SzvM.SzvM_2023.RootRec); // Очередная запись подчиненной таблицы (В этой точке кода <=> Личные данные застрахованного лица).
		// Невостребованные свойства: aDataType (Коррекция отдельного многостраничного ОДВ).
		// Очередная запись таблицы, соответствующей файловой группе сведений:
		rec = new Concrete.SzvM.SzvM_2023.RootRec();
		rec.SuspendPropertyChangedEvents();
		rec.Doc = this.fDoc;
		// Saved under the same subdocument type as the XML import, so records from both sources
		// share one table.
		rec.SubDocType = Domain.Enums.PfrSubDocType.SzvMData;
		rec.SubDocID = 0;
		// Атрибуты Surname, Name, Patronymic, Inn, PfrNumber, IsCancelling, Income:
		rec.Surname = XmlTools.StringAttribute(aDataNode, "Surname");
		rec.Name = XmlTools.StringAttribute(aDataNode, "Name");
		rec.Patronymic = XmlTools.StringAttribute(aDataNode, "Patronymic");
		rec.Inn = XmlTools.StringAttribute(aDataNode, "Inn");
		// Snils is normalised to the hyphenated database form; exported files may store it without
		// hyphens.
		rec.Snils = B2Validators.UnpackAndNormalizeSnils(XmlTools.StringAttribute(aDataNode, "PfrNumber")); // По снилсам внутри базы везде дефисы. В экспортированных XML, возможно, - нет.
		rec.IsCancelling = XmlTools.BoolAttribute(aDataNode, "IsCancelling");
		rec.Income = XmlTools.MoneyAttribute(aDataNode, "Income");
		
		// Запись rec, подготовленная для сохранения:
		rec.ResumePropertyChangedEvents(aSuppressPendingNotification: true);
		SaveImportedSubdoc(Domain.Enums.PfrSubDocType.SzvMData, rec, aImPerson, this.fMainVolumeID);
	}
}}
