using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Xml.Linq;

using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.SzvM
{
/// <summary>
/// Reads raw exchange files in the older layout: per-person data and a single header record for the
/// whole document.
/// </summary>
internal class RawImport_SzvM_2016 : Common.PfrRawImportBase
{
	// Фильтр допустимых групп сведений.
	protected override bool CanReadSubDocType(Common.EnB2WPfrSubDocType aSubDocType)
	{
		switch (aSubDocType)
		{
			case Common.EnB2WPfrSubDocType.pstSzvMData: return true;
			case Common.EnB2WPfrSubDocType.pstSzvMHeader: return true;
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
			case Common.EnB2WPfrSubDocType.pstSzvMData: Read_SzvMData(aDataNode, aDataType, aImPerson); break;
			case Common.EnB2WPfrSubDocType.pstSzvMHeader: Read_SzvMHeader(aDataNode, aDataType); break;
			default: break;
		}
	}
	
	// Чтение "группы сведений" pstSzvMData
	private void Read_SzvMData(XElement aDataNode, string aDataType, Common.ImPfrPerson aImPerson)
	{
		// aDataType is not used by this layout.
		var rec = default(Concrete.SzvM.SzvM_2016.RootRec); // Очередная запись подчиненной таблицы (В этой точке кода <=> Личные данные застрахованного лица).
		// Невостребованные свойства: aDataType (Коррекция отдельного многостраничного ОДВ).
		// Очередная запись таблицы, соответствующей файловой группе сведений:
		rec = new Concrete.SzvM.SzvM_2016.RootRec();
		rec.SuspendPropertyChangedEvents();
		rec.Doc = this.fDoc;
		rec.SubDocType = Concrete.SzvM.SzvM_2016.RootRec.TheSubDocType;
		rec.SubDocID = 0;
		// Атрибуты Surname, Name, Patronymic, Inn, PfrNumber:
		rec.Surname = XmlTools.StringAttribute(aDataNode, "Surname");
		rec.Name = XmlTools.StringAttribute(aDataNode, "Name");
		rec.Patronymic = XmlTools.StringAttribute(aDataNode, "Patronymic");
		rec.Inn = XmlTools.StringAttribute(aDataNode, "Inn");
		// Snils is normalised to the hyphenated form used in the database, since exported files
		// may omit the hyphens.
		rec.Snils = B2Validators.UnpackAndNormalizeSnils(XmlTools.StringAttribute(aDataNode, "PfrNumber")); // По снилсам внутри базы везде дефисы. В экспортированных XML, возможно, - нет.
		// Запись rec, подготовленная для сохранения:
		rec.ResumePropertyChangedEvents(aSuppressPendingNotification: true);
		SaveImportedSubdoc(Concrete.SzvM.SzvM_2016.RootRec.TheSubDocType, rec, aImPerson, this.fMainVolumeID);
	}
	
	// Чтение "группы сведений" pstSzvMHeader
	private void Read_SzvMHeader(XElement aDataNode, string aDataType)
	{
		// The header is a single record per document, keyed by "static"; each header node
		// overwrites its correction fields rather than adding a row.
		Concrete.SzvM.SzvMOpt_2016.RootRec rec = null; // (!) Существует в единственном экземпляре на весь документ.
		// Получить запись для редактирования:
		rec = GetSpecialSubdocForEditing("static", Domain.Enums.PfrSubDocType.SzvMHeader) as Concrete.SzvM.SzvMOpt_2016.RootRec;
		// Чтение атрибутов записи:
		rec.SuspendPropertyChangedEvents();
		// A missing or unknown CorrType falls back to an ordinary report.
		rec.CorrType = RawPfrDataTypeToCorrType(XmlTools.StringAttribute(aDataNode, "CorrType"), Domain.Enums.PfrCorrType.Source);
		rec.CorrYear = XmlTools.IntAttribute(aDataNode, "CorrYear");
		rec.CorrMonth = XmlTools.IntAttribute(aDataNode, "CorrMonth");
		rec.ResumePropertyChangedEvents(aSuppressPendingNotification: true);
		// Сохранение специальной строки:
		SetSpecialSubdoc("static", Domain.Enums.PfrSubDocType.SzvMHeader, rec);
	}
}}
