/*
 * Writes the shared parts of an ЕФС-1 XML report through the inherited fXml writer. These parts
 * are the root element with its namespaces, service information, the insurer block and an optional
 * block for an insurer reported on behalf of, the manager, per-person data, СЗВ-ТД events,
 * СЗВ-СТАЖ periods with preferential-service details, and the ДНП block. The methods are protected
 * steps for derived exporters to combine, and WriteHeader has to run before the others because it
 * fills the namespace prefix fields they all pass to fXml. Values come from the document's sender,
 * signers and records, and from form cells read through fKprCells by cell id or by sheet
 * coordinates. Static helpers turn enum values into schema codes and strip formatting from phone
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Export.Efs
{
	/*--------------------------------------------------------------*/
	internal abstract class Efs2023_CommonExport: PfrExportBase
	{
		public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
		public int MainSubDocsCount { get; protected set; }
		protected bool fIsTd;
		/// <summary>
		/// Written as the GUID node in WriteTechInfo and never assigned here, so a derived exporter
		/// has to set it before that call.
		/// </summary>
		protected Guid fFileGuid;
		/// <summary>
		/// Namespace prefixes for the ВС, АФ, УТ and ЕФС schemas. They stay null until WriteHeader
		/// assigns them, and every node written with a prefix reads them.
		/// </summary>
		protected string fVsNs;
		protected string fAfNs;
		protected string fUtNs;
		protected string fEfsNs;
		/// <summary>
		/// Characters that SweepPhone removes, leaving only the remaining characters of the number
		/// in order.
		/// </summary>
		private static readonly char[] c__CharsToDeleteFromPhone = new[] { ' ', '-', '(', ')', '+' };

		/*--------------------------------------------------------------*/
		protected override void FillSchemaInfo()
		{
			// The schema file name is paired with classic XSD checking, so the writers below must
			// produce elements in the order and with the namespaces that schema declares.
			FileResult.Schema = "sfr_efs-1_2024-01-01.xsd";
			FileResult.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
		}
		/*--------------------------------------------------------------*/
		protected void WriteHeader()
		{
			// Opens the root element and does not close it, so the caller must close it after
			// writing the body.
			fXml.OpenNode("ЭДПФР");
			fXml.AddAttribute("xmlns", "http://пф.рф/ЕФС-1/2024-01-01");
			fXml.AddAttribute("xmlns:ВС2", "http://пф.рф/ВС/типы/2017-10-23");
			fXml.AddAttribute("xmlns:АФ5", "http://пф.рф/АФ/2018-12-07");
			fXml.AddAttribute("xmlns:УТ2", "http://пф.рф/УТ/2017-08-21");
			fXml.AddAttribute("xmlns:ЕФС", "http://пф.рф/ВС/ЕФС/2024-01-01");
			fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

			// These prefixes must match the xmlns declarations above exactly. Changing a prefix in
			// only one of the two places would make every prefixed node resolve to the wrong
			// namespace.
			fVsNs = "ВС2";
			fAfNs = "АФ5";
			fUtNs = "УТ2";
			fEfsNs = "ЕФС";
		}
		/*--------------------------------------------------------------*/
		protected void WriteTechInfo()
		{
			fXml.OpenNode("СлужебнаяИнформация");
			fXml.SimpleNode(fAfNs, "GUID", fFileGuid.ToString());
			// The "zzz" specifier adds the local UTC offset, so a machine at UTC+3 writes a value
			// such as 2024-02-01T10:15:00+03:00.
			fXml.SimpleNode(fAfNs, "ДатаВремя", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));
			fXml.SimpleNode(fAfNs, "ПрограммаПодготовки", Exporter.GetVersionStringForExport());
			fXml.CloseNode();
		}
		/*--------------------------------------------------------------*/
		protected void WriteTaxpayerInfo()
		{
			// The insurer block is built from the stream's sender. The optional second block below
			// is built only from form cells.
			Person l_Tp = Doc.Stream.Sender;
			fXml.OpenNode("Страхователь");
			fXml.SimpleNode(fEfsNs, "РегНомер", l_Tp.PfrNumber);
			// A legal person gets its short or full name and a КПП from the stream. A private
			// person gets its full name and no КПП. Any other nature writes neither the name nor
			// the ИНН.
			switch (l_Tp.Nature)
			{
				case PersonNature.LegalPerson:
					fXml.SimpleNode(fEfsNs, "Наименование", l_Tp.ShortOrFullName());
					fXml.SimpleNode(fUtNs, "ИНН", l_Tp.Inn);
					fXml.SimpleNode(fUtNs, "КПП", Doc.Stream.Kpp);
					break;
				case PersonNature.PrivatePerson:
					fXml.SimpleNode(fEfsNs, "Наименование", l_Tp.Fio());
					fXml.SimpleNode(fUtNs, "ИНН", l_Tp.Inn);
					break;
			}
			if (l_Tp.OkfsCode.Denull() is "12" or "13" or "14")
				fXml.SimpleNodeN(fEfsNs, "ОКФС", l_Tp.OkfsCode); //иначе в XSD отказывало
			fXml.SimpleNodeN(fEfsNs, "ОКОГУ", l_Tp.Okogu);
			fXml.SimpleNodeN(fEfsNs, "ОКПО", l_Tp.Okpo);
			fXml.SimpleNodeN(fUtNs, "КодПоОКВЭД", l_Tp.OkvedCode);
			// ОГРН goes through SimpleNode for a legal person, while ОГРНИП goes through
			// SimpleNodeN for a private person.
			switch (l_Tp.Nature)
			{
				case PersonNature.LegalPerson:
					fXml.SimpleNode(fEfsNs, "ОГРН", l_Tp.Ogrn);
					break;
				case PersonNature.PrivatePerson:
					fXml.SimpleNodeN(fEfsNs, "ОГРНИП", l_Tp.Ogrn);
					break;
			}
			// The form cell is checked first, and the sender's stored phone is the alternative
			// passed to CaseNullOrWhiteSpace. SweepPhone then strips separators from the chosen
			// value.
			fXml.SimpleNodeN(fUtNs, "Телефон", SweepPhone(Stuff.CaseNullOrWhiteSpace(fKprCells.GetString("010092100002"), l_Tp.Phone)));
			fXml.SimpleNodeN(fUtNs, "АдресЭлПочты", Stuff.CaseNullOrWhiteSpace(fKprCells.GetString("010000200002"), l_Tp.Email));
			// The insurer category code is written only for a private person, and it is taken from
			// a form cell rather than from the sender.
			if (l_Tp.Nature == PersonNature.PrivatePerson)
				fXml.SimpleNodeN(fEfsNs, "КодКатСтрахФЛ", fKprCells.GetString("010002100002"));
			fXml.CloseNode();

			// The second insurer block is written only when this form cell reads as true.
			if (fKprCells.GetBool("010001600002"))
			{
				fXml.OpenNode("СтраховательЗаКоторого");

				PersonNature l_Nature = default;

				// The nature is inferred from the length of the ИНН cell: 10 characters gives a
				// legal person and 12 gives a private person. Any other length, including an empty
				// cell, leaves l_Nature at the enum's default value.
				switch (fKprCells.GetString("010000900002").XLength())
				{
					case 10:
						l_Nature = PersonNature.LegalPerson;
						break;
					case 12:
						l_Nature = PersonNature.PrivatePerson;
						break;
				}

				fXml.SimpleNode(fEfsNs, "РегНомер", fKprCells.GetString("010000400002"));
				switch (l_Nature)
				{
					case PersonNature.LegalPerson:
						fXml.SimpleNode(fEfsNs, "Наименование", fKprCells.GetString("010000500002"));
						fXml.SimpleNode(fUtNs, "ИНН", fKprCells.GetString("010000900002"));
						fXml.SimpleNode(fUtNs, "КПП", fKprCells.GetString("010001000002"));
						break;
					case PersonNature.PrivatePerson:
						// For a private person the name is assembled from three separate cells
						// through Stuff.Fio, instead of using a single name cell.
						fXml.SimpleNode(fEfsNs, "Наименование", Stuff.Fio(fKprCells.GetString("010000600002"), fKprCells.GetString("010000700002"), fKprCells.GetString("010000800002")));
						fXml.SimpleNode(fUtNs, "ИНН", fKprCells.GetString("010000900002"));
						break;
				}
				var l_Okfs = fKprCells.GetString("010001100002");
				// The same ОКФС filter as in the sender block applies here, but to the form cell
				// value.
				if (l_Okfs.Denull() is "12" or "13" or "14")
					fXml.SimpleNodeN(fEfsNs, "ОКФС", l_Okfs); //иначе в XSD отказывало
				fXml.SimpleNodeN(fEfsNs, "ОКОГУ", fKprCells.GetString("010001200002"));
				fXml.SimpleNodeN(fEfsNs, "ОКПО", fKprCells.GetString("010001300002"));
				fXml.SimpleNodeN(fUtNs, "КодПоОКВЭД", fKprCells.GetString("010001400002"));
				switch (l_Nature)
				{
					case PersonNature.LegalPerson:
						fXml.SimpleNode(fEfsNs, "ОГРН", fKprCells.GetString("010001500002"));
						break;
					case PersonNature.PrivatePerson:
						fXml.SimpleNodeN(fEfsNs, "ОГРНИП", fKprCells.GetString("010001500002"));
						break;
				}

				// This reads the same phone and e-mail cells as the sender block, but without the
				// sender fallback.
				fXml.SimpleNodeN(fUtNs, "Телефон", SweepPhone(fKprCells.GetString("010092100002")));
				fXml.SimpleNodeN(fUtNs, "АдресЭлПочты", fKprCells.GetString("010000200002"));
				if (l_Nature == PersonNature.PrivatePerson)
					fXml.SimpleNodeN(fEfsNs, "КодКатСтрахФЛ", fKprCells.GetString("010002000002"));
				fXml.CloseNode();
			}
		}

		/*--------------------------------------------------------------*/
		protected void WriteLeaderInfo()
		{
			string l_postName = null;
			string l_fSurname = null;
			string l_fName = null;
			string l_fPatronymic = null;

			#region SignFpa
			// Only the first signer is used. With no signer, a legal person gets a warning and the
			// names stay null, while a private person falls back to its own ФИО below.
			ExchangeSubjects.DocSign l_DocSignForFpa = Subjects.Signers.FirstOrDefault();
			if (l_DocSignForFpa != null)
			{
				// Both branches copy the same fields, so for now the signer type does not change
				// the output.
				if (l_DocSignForFpa.SignerType == KprSignType.Present)
				{
					l_postName = l_DocSignForFpa.Post; //B2PLV-2966
					l_fSurname = l_DocSignForFpa.Fio.Surname;
					l_fName = l_DocSignForFpa.Fio.Name;
					l_fPatronymic = l_DocSignForFpa.Fio.Patronymic;
				}
				else
				{
					l_postName = l_DocSignForFpa.Post; //B2PLV-2966
					l_fSurname = l_DocSignForFpa.Fio.Surname;
					l_fName = l_DocSignForFpa.Fio.Name;
					l_fPatronymic = l_DocSignForFpa.Fio.Patronymic;
				}
			}
			else if (Subjects.Tp.Nature == PersonNature.LegalPerson)
			{
				AddCommonError(ErrorLevel.Warning, "В документе отсутствуют подписи.");
			}
			#endregion

			#region Для ИП
			// For an individual entrepreneur, the taxpayer's own ФИО is used only when all three
			// name parts from the signer are empty. A blank post is replaced by the fixed title.
			if (Subjects.Tp.Nature == PersonNature.PrivatePerson)
			{
				if (l_fSurname.IsNullOrEmpty() && l_fName.IsNullOrEmpty() && l_fPatronymic.IsNullOrEmpty() && Subjects.Tp.Fio != null)
				{
					l_fSurname = Subjects.Tp.Fio.Surname;
					l_fName = Subjects.Tp.Fio.Name;
					l_fPatronymic = Subjects.Tp.Fio.Patronymic;
				}
				if (l_postName.IsNullOrWhiteSpace())
					l_postName = "Индивидуальный предприниматель";
			}
			#endregion

			fXml.OpenNode("Руководитель");
			fXml.OpenNode(fUtNs, "ФИО");
			fXml.SimpleNodeN(fUtNs, "Фамилия", l_fSurname);
			fXml.SimpleNodeN(fUtNs, "Имя", l_fName);
			fXml.SimpleNodeN(fUtNs, "Отчество", l_fPatronymic);
			fXml.CloseNode();
			// Должность goes through SimpleNode rather than SimpleNodeN, so a legal person with no
			// signer reaches it with a null post.
			fXml.SimpleNode(fUtNs, "Должность", l_postName);
			fXml.CloseNode();
		}
		/*--------------------------------------------------------------*/
		protected void Write_SzvPersonData_2023(RootRec aRec)
		{
			fXml.SimpleNode(fUtNs, "СНИЛС", aRec.Snils);
			fXml.SimpleNodeN("ИНН", aRec.Inn);
			// The ФИО is written with the wfRRN mode, using the УТ prefix for both the container
			// and its parts.
			WriteFioForPfr(aRec.Surname, aRec.Name, aRec.Patronymic, PfrExportBase.EnWriteFio.wfRRN, fUtNs, fUtNs);
			// A special birth date is written as separate parts, each passed through ZeroToNull
			// first. The day and month go through SimpleNodeN, and the year goes through
			// SimpleNode.
			if (aRec.IsSbd)
			{
				fXml.OpenNode(fUtNs, "ДатаРожденияОсобая");
				fXml.SimpleNodeN(fUtNs, "День", aRec.SbdDay.ZeroToNull());
				fXml.SimpleNodeN(fUtNs, "Месяц", aRec.SbdMonth.ZeroToNull());
				fXml.SimpleNode(fUtNs, "Год", aRec.SbdYear.ZeroToNull());
				fXml.CloseNode(fUtNs, "ДатаРожденияОсобая");
			}
			else
				fXml.SimpleNode(fUtNs, "ДатаРождения", aRec.BirthDate);
			fXml.SimpleNode("СтатусЗЛ", aRec.StatusCode);
			// Citizenship is written as the country code that CountriesDict maps from the stored
			// id.
			fXml.SimpleNode("Гражданство", CountriesDict.GetCodeByID(aRec.CitizenshipID));
		}
		/*--------------------------------------------------------------*/
		protected void Write_Szv_SzvTd_2023(RootRec aRec)
		{
			fXml.OpenNode("СЗВ-ТД");

			// The Заявления container is opened only when at least one of the two applications has
			// data. Inside it, each application is written only if it is itself non-empty.
			if (!aRec.Is_TdContAppEmpty() || !aRec.Is_TdGetAppEmpty())
			{
				fXml.OpenNode("Заявления");
				if (!aRec.Is_TdContAppEmpty())
				{
					fXml.OpenNode("ЗаявлениеОПродолжении");
					fXml.SimpleNode("Дата", aRec.Td_ContAppDate);
					// The status passes through AppStatusToCode, so a status other than Applied or
					// Cancelled is written as null.
					fXml.SimpleNode("СтатусЗаявления", AppStatusToCode(aRec.Td_ContAppStatus));
					fXml.CloseNode("ЗаявлениеОПродолжении");
				}
				if (!aRec.Is_TdGetAppEmpty())
				{
					fXml.OpenNode("ЗаявлениеОПредоставлении");
					fXml.SimpleNode("Дата", aRec.Td_GetAppDate);
					fXml.SimpleNode("СтатусЗаявления", AppStatusToCode(aRec.Td_GetAppStatus));
					fXml.CloseNode("ЗаявлениеОПредоставлении");
				}
				fXml.CloseNode("Заявления");
			}

			if (aRec.Td_Events.Any())
			{
				fXml.OpenNode("ТД");
				// Events are written in list order. Regular events and cancellations go to
				// different writers, and any other record type writes nothing.
				foreach (var l_Evt in aRec.Td_Events)
				{
					switch (l_Evt.EvRecType)
					{
						case EnEfsTdRecType.Event:
							Write_Szv_SzvTd_Event_2023(l_Evt);
							break;
						case EnEfsTdRecType.Cancel:
							Write_Szv_SzvTd_EventCancel_2023(l_Evt);
							break;
					}
				}
				fXml.CloseNode("ТД");
			}
			fXml.CloseNode("СЗВ-ТД");
		}
		/*--------------------------------------------------------------*/
		protected void Write_Szv_SzvTd_Event_2023(TdEventRec aRec)
		{
			fXml.OpenNode("Мероприятие");
			fXml.SimpleNode(fEfsNs, "UUID", aRec.Uuid);
			fXml.SimpleNode(fEfsNs, "Дата", aRec.EvDate);
			fXml.SimpleNode(fEfsNs, "Вид", EfsDicts.TdEventKindToCode(aRec.Kind));
			fXml.SimpleNodeN(fEfsNs, "РаботаКС", aRec.NorthCode);
			fXml.SimpleNodeN(fEfsNs, "Сведения", aRec.Details);
			fXml.SimpleNodeN(fEfsNs, "Должность", aRec.Post);
			fXml.SimpleNodeN(fEfsNs, "ЯвляетсяСовместителем", aRec.PartTime);
			fXml.SimpleNodeN(fEfsNs, "ВидПР", aRec.JobDescription);
			fXml.SimpleNodeN(fEfsNs, "СтруктурноеПодразделение", aRec.Division);
			fXml.SimpleNodeN(fEfsNs, "КодВФ", aRec.FuncCodeGpc);
			fXml.SimpleNodeN(fEfsNs, "КодВФпоОКЗ", aRec.FuncCode);

			// For a dismissal, the ОснованиеУвольнения block appears only when a basis type is
			// chosen. Причина is written even when no basis type is chosen.
			if (aRec.Kind == EnWjEventKind.Dismiss)
			{
				if (aRec.DismBType != EnWjDismBaseType.NotUsed)
				{
					fXml.OpenNode(fEfsNs, "ОснованиеУвольнения");

					string l_DismReasonCode = null;
					// For a labour-code basis, an empty reason code is rebuilt from the record's
					// article parts through BuildDismReasonCode(false). Other basis types fall
					// back to the literal "иное" instead.
					if (aRec.DismBType == EnWjDismBaseType.WorkCodex)
					{
						l_DismReasonCode = aRec.DismReasonCode;
						if (l_DismReasonCode.IsNullOrEmpty())
							l_DismReasonCode = aRec.BuildDismReasonCode(false);
					}
					else
					{
						//#29479 - когда оснований несколько, код причины блокируется, но по факту заполняется. Требуем через раз заполнить.
						l_DismReasonCode = aRec.DismReasonCode;
						if (l_DismReasonCode.IsNullOrEmpty())
							l_DismReasonCode = "иное";
					}
					fXml.SimpleNodeN(fEfsNs, "КодПричиныУвольнения", l_DismReasonCode);

					string l_DismBasisName = null;
					// A labour-code basis always gets the fixed law title. Other basis types use
					// the name stored on the record.
					if (aRec.DismBType == EnWjDismBaseType.WorkCodex)
						l_DismBasisName = "Трудовой кодекс Российской Федерации";
					else
						l_DismBasisName = aRec.DismBasisName;
					fXml.SimpleNodeN(fEfsNs, "НормативныйДокумент", l_DismBasisName);

					fXml.SimpleNodeN(fEfsNs, "Статья", aRec.DismBSect);
					fXml.SimpleNodeN(fEfsNs, "Часть", aRec.DismBPart);
					fXml.SimpleNodeN(fEfsNs, "Пункт", aRec.DismBPara);
					fXml.SimpleNodeN(fEfsNs, "Подпункт", aRec.DismBSubPara);
					fXml.SimpleNodeN(fEfsNs, "Абзац", aRec.DismBMiniPara);
					fXml.CloseNode(fEfsNs, "ОснованиеУвольнения");
				}
				fXml.SimpleNodeN(fEfsNs, "Причина", aRec.DismReason);
			}

			if (aRec.Kind == EnWjEventKind.Ban)
			{
				fXml.SimpleNodeN(fEfsNs, "ДатаС", aRec.BegDate);
				fXml.SimpleNodeN(fEfsNs, "ДатаПо", aRec.EndDate);
			}

			// Up to two supporting documents are written, each as its own Основание node and only
			// when that slot has data.
			if (!aRec.Bd1_IsEmpty())
			{
				fXml.OpenNode(fEfsNs, "Основание");
				fXml.SimpleNode(fEfsNs, "Наименование", aRec.Bd1_Name);
				fXml.SimpleNode(fEfsNs, "Дата", aRec.Bd1_IssueDate);
				fXml.SimpleNodeN(fEfsNs, "Серия", aRec.Bd1_Series);
				fXml.SimpleNode(fEfsNs, "Номер", aRec.Bd1_Number);
				fXml.CloseNode(fEfsNs, "Основание");
			}
			if (!aRec.Bd2_IsEmpty())
			{
				fXml.OpenNode(fEfsNs, "Основание");
				fXml.SimpleNode(fEfsNs, "Наименование", aRec.Bd2_Name);
				fXml.SimpleNode(fEfsNs, "Дата", aRec.Bd2_IssueDate);
				fXml.SimpleNodeN(fEfsNs, "Серия", aRec.Bd2_Series);
				fXml.SimpleNode(fEfsNs, "Номер", aRec.Bd2_Number);
				fXml.CloseNode(fEfsNs, "Основание");
			}

			// For a renaming event, РегНомер1 is the number from the form cell when that flag cell
			// equals 1 and the cell is not empty. Otherwise it is the sender's number. РегНомер2
			// is always the sender's number, so with the flag at 0 both nodes hold the same value.
			if (aRec.Kind == EnWjEventKind.Rename)
			{
				Person l_Sender = Doc.Stream.Sender;
				string l_RegNum1 = (fKprCells.GetInt("010001600002", 0, 0, 0) == 1)
									? fKprCells.GetString("010000400002")
									: null;
				if (l_RegNum1.IsNullOrEmpty())
					l_RegNum1 = l_Sender.PfrNumber;

				string l_RegNum2 = l_Sender.PfrNumber;
				fXml.SimpleNode(fEfsNs, "РегНомер1", l_RegNum1);
				fXml.SimpleNode(fEfsNs, "РегНомер2", l_RegNum2);
			}
			fXml.CloseNode("Мероприятие");
		}
		/*--------------------------------------------------------------*/
		protected void Write_Szv_SzvTd_EventCancel_2023(TdEventRec aRec)
		{
			fXml.OpenNode("МероприятиеОтменяемое");
			fXml.SimpleNode(fEfsNs, "UUID", aRec.Uuid);
			// In a cancellation, SrcDate is the date of the event being cancelled, and EvDate
			// becomes the cancellation date.
			fXml.SimpleNode(fEfsNs, "ДатаМероприятия", aRec.SrcDate);
			fXml.SimpleNode(fEfsNs, "ДатаОтмены", aRec.EvDate);
			fXml.SimpleNode(fEfsNs, "Вид", EfsDicts.TdEventKindToCode(aRec.Kind));
			fXml.SimpleNodeN(fEfsNs, "РаботаКС", aRec.NorthCode);
			fXml.SimpleNodeN(fEfsNs, "ЯвляетсяСовместителем", aRec.PartTime);
			fXml.CloseNode("МероприятиеОтменяемое");
		}
		/*--------------------------------------------------------------*/
		protected void Write_Szv_SzvStages_2023(RootRec aRec)
		{
			// Each stage block becomes its own СЗВ-СТАЖ element, in the order the blocks are
			// stored.
			foreach (var l_StBlock in aRec.StageBlocks)
				Write_StBlock_2023(l_StBlock);
		}
		/*--------------------------------------------------------------*/
		protected void Write_StBlock_2023(StBlockRec aRec)
		{
			fXml.OpenNode("СЗВ-СТАЖ");
			fXml.SimpleNode("ОтчетныйПериод", aRec.PeriodYear);
			fXml.SimpleNode("Тип", PfrCorrTypeToCode(aRec.CorrType));
			// The corrected period year is written only for correcting and cancelling blocks,
			// which PfrCorrTypeToCode maps to types 3 and 4.
			if (aRec.CorrType is PfrCorrType.Correcting or PfrCorrType.Cancelling)
				fXml.SimpleNode("КоррОтмПериод", aRec.CorrYear);
			foreach (StageRec l_Stage in aRec.StageRecs)
				Write_Stage_2023(l_Stage);
			fXml.CloseNode("СЗВ-СТАЖ");
		}
		/*--------------------------------------------------------------*/
		protected void Write_Stage_2023(StageRec aRec)
		{
			fXml.OpenNode("СтажевыйПериод");
			fXml.OpenNode("Период");
			fXml.SimpleNode(fUtNs, "С", aRec.BegDate);
			fXml.SimpleNode(fUtNs, "По", aRec.EndDate);
			fXml.CloseNode();
			foreach (var l_Lhota in aRec.LhotaRecs)
				Write_Lhota_2023(l_Lhota);
			fXml.CloseNode("СтажевыйПериод");
		}
		/*--------------------------------------------------------------*/
		protected void Write_Lhota_2023(LhotaRec aLhota)
		{
			fXml.OpenNode("ЛьготныйСтаж");

			// The territorial-conditions block is opened when a condition code is set, or when the
			// factor passed through Denull is non-zero.
			if (aLhota.TerrCond.NotNullOrEmpty() || aLhota.TerrFactor.Denull() != 0)
			{
				fXml.OpenNode(fEfsNs, "ТУ");
				fXml.SimpleNode(fEfsNs, "Основание", aLhota.TerrCond);
				fXml.SimpleNodeN(fEfsNs, "Коэффициент", aLhota.TerrFactor);
				fXml.SimpleNodeN(fEfsNs, "ДоляСтавки", aLhota.TerrRate);
				fXml.CloseNode();
			}

			// The enablement decides which of months, days, hours and minutes are allowed for this
			// preferential-service condition. A value counts only when it is both enabled and
			// non-null.
			var l_StageTimingEnablement = aLhota.GetStageTimingEnablement();
			if (aLhota.StageCond.NotNullOrEmpty() || aLhota.StageCond == "ВОДОЛАЗ"
				|| l_StageTimingEnablement.IsMonths && aLhota.StageMonths != null
				|| l_StageTimingEnablement.IsDays && aLhota.StageDays != null
				|| l_StageTimingEnablement.IsHours && aLhota.StageHours != null
				|| l_StageTimingEnablement.IsMins && aLhota.StageMins != null)
			{
				fXml.OpenNode(fEfsNs, "ИС");
				fXml.SimpleNodeN(fEfsNs, "Основание", aLhota.StageCond);

				// The ВОДОЛАЗ condition always writes both hours and minutes, each through Denull,
				// whatever the enablement says. Other conditions write the hours block only when
				// an enabled hours or minutes value is present.
				if (aLhota.StageCond == "ВОДОЛАЗ")
				{
					fXml.OpenNode(fVsNs, "ВыработкаВчасах");
					fXml.SimpleNode(fVsNs, "Часы", aLhota.StageHours.Denull());
					fXml.SimpleNode(fVsNs, "Минуты", aLhota.StageMins.Denull());
					fXml.CloseNode();
				}
				else
				{
					if ((l_StageTimingEnablement.IsHours && aLhota.StageHours != null) ||
						(l_StageTimingEnablement.IsMins && aLhota.StageMins != null))
					{
						fXml.OpenNode(fVsNs, "ВыработкаВчасах");

						// Once the block is open, each enabled part is passed to SimpleNodeN even
						// if its own value is null. For example, enabled hours of 120 with enabled
						// but null minutes still sends a null Минуты.
						if (l_StageTimingEnablement.IsHours)
							fXml.SimpleNodeN(fVsNs, "Часы", aLhota.StageHours);
						if (l_StageTimingEnablement.IsMins)
							fXml.SimpleNodeN(fVsNs, "Минуты", aLhota.StageMins);

						fXml.CloseNode();
					}
				}

				if ((l_StageTimingEnablement.IsMonths && aLhota.StageMonths != null) ||
					(l_StageTimingEnablement.IsDays && aLhota.StageDays != null))
				{
					fXml.OpenNode(fVsNs, "ВыработкаКалендарная");

					if (l_StageTimingEnablement.IsMonths)
						fXml.SimpleNodeN(fVsNs, "ВсеМесяцы", aLhota.StageMonths);
					if (l_StageTimingEnablement.IsDays)
						fXml.SimpleNodeN(fVsNs, "ВсеДни", aLhota.StageDays);

					fXml.CloseNode();
				}
				fXml.CloseNode();
			}
			// Additional preferential-service details are written outside the ИС block and are not
			// tied to its condition.
			fXml.SimpleNodeN(fEfsNs, "ДопСведенияИС", aLhota.StageAdd);

			if (aLhota.SpecCond.NotNullOrEmpty() || aLhota.ListPos.NotNullOrEmpty())
			{
				fXml.OpenNode(fEfsNs, "ОУТ");
				fXml.SimpleNode(fEfsNs, "Код", aLhota.SpecCond);
				fXml.SimpleNodeN(fEfsNs, "ПозицияСписка", aLhota.ListPos);
				fXml.CloseNode();
			}

			// The early-retirement enablement is looked up from the condition code and gates
			// rates, jumps, descents, calendar time and hours in the same way as above.
			var l_EarlyCondEnbl = EfsDicts.GetEarlyCondEnablement(aLhota.EarlyCond);
			if (aLhota.EarlyCond.NotNullOrEmpty()
				|| l_EarlyCondEnbl.Rate && aLhota.EarlyRate != null
				|| l_EarlyCondEnbl.Jumps && aLhota.EarlyJumps != null
				|| l_EarlyCondEnbl.Descents && aLhota.EarlyDescents != null
				|| l_EarlyCondEnbl.Months && aLhota.EarlyMonths != null
				|| l_EarlyCondEnbl.Days && aLhota.EarlyDays != null
				|| l_EarlyCondEnbl.Hours && aLhota.EarlyHours != null
				|| l_EarlyCondEnbl.Mins && aLhota.EarlyMins != null)
			{
				fXml.OpenNode(fEfsNs, "ВЛ");
				fXml.SimpleNodeN(fEfsNs, "Основание", aLhota.EarlyCond);

				if (l_EarlyCondEnbl.Hours && aLhota.EarlyHours != null
					|| l_EarlyCondEnbl.Mins && aLhota.EarlyMins != null
					|| l_EarlyCondEnbl.Jumps && aLhota.EarlyJumps != null
					|| l_EarlyCondEnbl.Descents && aLhota.EarlyDescents != null)
				{
					fXml.OpenNode(fVsNs, "ВыработкаВчасах");
					// Hours, jumps and descents all share the single Часы node, chosen in that
					// priority order. For example, with hours disabled and jumps enabled at 35,
					// Часы is 35 and any descents value is ignored.
					if (l_EarlyCondEnbl.Hours)
						fXml.SimpleNodeN(fVsNs, "Часы", aLhota.EarlyHours);
					else if (l_EarlyCondEnbl.Jumps)
						fXml.SimpleNodeN(fVsNs, "Часы", aLhota.EarlyJumps);
					else if (l_EarlyCondEnbl.Descents)
						fXml.SimpleNodeN(fVsNs, "Часы", aLhota.EarlyDescents);
					if (l_EarlyCondEnbl.Mins)
						fXml.SimpleNodeN(fVsNs, "Минуты", aLhota.EarlyMins);
					fXml.CloseNode();
				}

				if (l_EarlyCondEnbl.Months && aLhota.EarlyMonths != null
					|| l_EarlyCondEnbl.Days && aLhota.EarlyDays != null)
				{
					fXml.OpenNode(fVsNs, "ВыработкаКалендарная");
					if (l_EarlyCondEnbl.Months)
						fXml.SimpleNodeN(fVsNs, "ВсеМесяцы", aLhota.EarlyMonths);
					if (l_EarlyCondEnbl.Days)
						fXml.SimpleNodeN(fVsNs, "ВсеДни", aLhota.EarlyDays);
					fXml.CloseNode();
				}

				// The rate share is written last inside ВЛ whenever it is enabled, even if
				// EarlyRate is null.
				if (l_EarlyCondEnbl.Rate)
					fXml.SimpleNodeN(fEfsNs, "ДоляСтавки", aLhota.EarlyRate);
				fXml.CloseNode();
			}

			// The СОУТ block appears when either the assessment number or the class code is set.
			if (aLhota.SoutNumber.NotNullOrEmpty() || aLhota.SoutClassCode.NotNullOrEmpty())
			{
				fXml.OpenNode(fEfsNs, "СОУТ");
				fXml.SimpleNodeN(fEfsNs, "Номер", aLhota.SoutNumber);
				fXml.SimpleNodeN(fEfsNs, "Код", aLhota.SoutClassCode);
				fXml.CloseNode();
			}

			fXml.CloseNode();
		}
		/*--------------------------------------------------------------*/
		protected void WriteDnpNode()
		{
			// The whole ДНП element is skipped when this table reports no rows.
			if (fKprCells.GetRowsCount(60, 0, 31) == 0)
				return;
			fXml.OpenNode("ДНП");
			fXml.SimpleNode("ОтчетныйПериод", Doc.Period.Year);
			var l_Type = fKprCells.GetInt(60, 9, 2, 0, 0);
			fXml.SimpleNode("Тип", l_Type);
			// Type values 2 and 3 add the corrected period, which is read as a raw string from its
			// cell.
			if (l_Type is 2 or 3)
				fXml.SimpleNode("КоррОтмПериод", fKprCells.GetString(60, 12, 2));
			// Rows are grouped into blocks, with the emptiness of cells 2 to 7 and row
			// non-emptiness as the two predicates. Each block's header fields are read from its
			// start row, and every row in the block yields one ОУТ node.
			var l_Base = fKprCells.IteratePseudoDynamics(60, 31, 0, x => x.IsCellsEmpty(2, 3, 4, 5, 6, 7), x => x.RowNonEmpty());
			foreach (var l_Blck in l_Base)
			{
				fXml.OpenNode("ОснованиеДНП");
				fXml.SimpleNode(fEfsNs, "Подразделение", fKprCells.GetString(60, 31, 2, 0, l_Blck.StartRowIndex));
				fXml.SimpleNode(fEfsNs, "Профессия", fKprCells.GetString(60, 31, 3, 0, l_Blck.StartRowIndex));
				fXml.SimpleNode(fEfsNs, "КоличествоШтат", fKprCells.GetInt(60, 31, 4, 0, l_Blck.StartRowIndex, 0));
				fXml.SimpleNode(fEfsNs, "КоличествоФакт", fKprCells.GetInt(60, 31, 5, 0, l_Blck.StartRowIndex, 0));
				fXml.SimpleNode(fEfsNs, "Описание", fKprCells.GetString(60, 31, 6, 0, l_Blck.StartRowIndex));
				fXml.SimpleNode(fEfsNs, "Документы", fKprCells.GetString(60, 31, 7, 0, l_Blck.StartRowIndex));
				foreach (var l_Row in fKprCells.IterateRows(l_Blck))
				{
					fXml.OpenNode(fEfsNs, "ОУТ");
					fXml.SimpleNodeN(fEfsNs, "КодОснованиеВЛ", fKprCells.GetString(60, 31, 11, 0, l_Row));
					fXml.SimpleNodeN(fEfsNs, "КодОУТ", fKprCells.GetString(60, 31, 8, 0, l_Row));
					fXml.SimpleNodeN(fEfsNs, "ПозицияСписка", fKprCells.GetString(60, 31, 9, 0, l_Row));
					fXml.CloseNode();
				}
				fXml.CloseNode("ОснованиеДНП");
			}
			// Staff and actual totals are read from their own rows with a default of 0, after all
			// blocks have been written.
			fXml.SimpleNode(fEfsNs, "ВсегоШтат", fKprCells.GetInt(60, 32, 4, 0, 0, 0));
			fXml.SimpleNode(fEfsNs, "ВсегоФакт", fKprCells.GetInt(60, 33, 4, 0, 0, 0));
			fXml.CloseNode("ДНП");
		}
		/*--------------------------------------------------------------*/
		protected static string AppStatusToCode(EnTdAppState aValue)
		{
			// An Applied status maps to "1" and a Cancelled status to "0". Any other state maps to
			// null.
			return aValue switch
			{
				EnTdAppState.Applied => "1",
				EnTdAppState.Cancelled => "0",
				_ => null
			};
		}
		/*--------------------------------------------------------------*/
		protected static string PfrCorrTypeToCode(PfrCorrType aValue)
		{
			// Correction types map to codes "1" to "5" in the order listed, and any unlisted type
			// maps to null.
			return aValue switch
			{
				PfrCorrType.Source => "1",
				PfrCorrType.PensionSetting => "2",
				PfrCorrType.Correcting => "3",
				PfrCorrType.Cancelling => "4",
				PfrCorrType.OssPayment => "5",
				_ => null
			};
		}
		/*--------------------------------------------------------------*/
		protected static string SweepPhone(string aValue)
		{
			// A null or empty value is returned unchanged. Otherwise the separators are deleted,
			// so "+1 (234) 567-89" becomes "123456789".
			if (aValue.IsNullOrEmpty())
				return aValue;
			return aValue.DeleteChars(c__CharsToDeleteFromPhone);
		}
	}
	/*--------------------------------------------------------------*/
}
