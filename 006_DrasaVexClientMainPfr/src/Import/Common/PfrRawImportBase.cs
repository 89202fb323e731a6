/*
 * Imports a raw XML file with a B2RawDoc root into an existing document slot.
 * ImportRawFileToDocument resets the per-run state and calls PerformImport. PerformImport opens
 * and checks the file, confirms that its template and period match the target document, then
 * clears or prepares the main volume. It then walks each PfrSubDoc node and passes the ones a
 * subclass accepts to the abstract reader. Person attributes are parsed into ImPfrPerson, and
 * SaveImportedSubdoc resolves each file person ID to a database person once per import. Static
 * cell values come from sub-document data nodes or, failing that, from the root KprCells node, and
 * are saved after the loop.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Common
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.IO;
	using System.Windows.Forms;

	using System.Xml;
	using System.Xml.Linq;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Xml;

	using DrasaVex.Client.UserInterface;
	using DrasaVex.Client.Main.Common;
	using DrasaVex.Client.Main.Common.Records;
	using DrasaVex.Client.Main.Common.Dicts;
	using DrasaVex.Client.Main.Export;
	using DrasaVex.Client.Main.Export.Cells;
	using DrasaVex.Client.Main.Export.Import;
	using DrasaVex.Client.Main.Export.Raw;
	using DrasaVex.Client.Main.Pfr.Implementers;
	using DrasaVex.Client.Main.Pfr.SDCore;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.Events;
	using DrasaVex.Domain.Queries;

	using DrasaVex.Domain.QueryRecords.Pfr;
	using DrasaVex.Domain.QueryRecords.TrRecords;

	/// <summary>
	/// Subclasses supply CanReadSubDocType and ReadSubDocFromDataNode and may override the virtual
	/// hooks. All working state sits in instance fields that each ImportRawFileToDocument call
	/// overwrites, so one instance carries the state of one import at a time.
	/// </summary>
	internal abstract class PfrRawImportBase : IPfrRawImportBase
	{
		/// <summary>
		/// SilentMode defaults to true. While it or StrictMode is set, a template mismatch fails
		/// the import instead of asking the user. StrictMode alone also turns a period mismatch
		/// into an error.
		/// </summary>
		public bool SilentMode = true;
		public bool StrictMode;
		/// <summary>
		/// Copied into fPersonLinkOptions.CreateIfNotFound only at the start of each import, so
		/// changing it during an import has no effect until the next call.
		/// </summary>
		public bool CreatePersonsIfNotFound;

		// Имя открываемого файла
		protected string fFileName;

		// Документ, в который идет загрузка
		protected DocSlot fDoc;

		//код шаблонной формы
		protected int fTemplateNum;

		// Контекст документа, в который идет загрузка. Создается вначале Import, делается InvalidateCache.
		protected PfrDocContext fDocContext;

		//содержит считанный корневой подузел B2RawDoc/Header
		protected RawFileHeader fHeader;

		/// <summary>
		/// Taken from the sender of the document stream. It is the employer passed to person
		/// lookups and used to build the temporary person records in SaveImportedSubdoc.
		/// </summary>
		protected Guid fEmployerID;

		//результат загрузки
		//сразу создается и в процессе загрузки к нему добавляются ошибки,
		//а в конце ему присваиваются остальные свойства (по факту загрузки)
		protected RawImportResult fImResult;

		/// <summary>Загруженный импортируемый файл</summary>
		protected XDocument fXml;

		/// <summary>
		/// Nothing in this class sets it. When a subclass sets it to true, PerformImport calls
		/// PrepareDocumentBeforeAppendingImport instead of deleting every sub-document of the main
		/// volume.
		/// </summary>
		protected bool fIsAppendingImport = false;

		/// <summary>ID тома "main" текущего документа</summary>
		protected Int32 fMainVolumeID;

		/// <summary>ID тома "static" текущего документа</summary>
		protected Int32 fStaticVolumeID;

		/// <summary>Хранилище статических ячеек, загружаемых из файла</summary>
		protected IKprCellsStorage fKprCells;

		/// <summary>Источник файла - загружен из B2-Win или из B2-Next</summary>
		protected EnRawFileSource fFileSource;

		/// <summary>Шкала измерения данных в загружаемом файле (0, 1, 2)</summary>
		protected Int32 fSrcScale;

		/// <summary>Данные по статическим ячейкам уже загружены</summary>
		protected bool fIsKprCellsLoaded = false;

		// Используются при загрузке узла PfrSubDoc
		protected ImPfrPerson fImPerson;
		/// <summary>
		/// Recreated on each import from CreatePersonsIfNotFound and passed unchanged to every
		/// FindOrCreatePersonForRawImport call of that import.
		/// </summary>
		protected PfrRawPersonImportOptions fPersonLinkOptions;
		/// <summary>
		/// Counts PfrSubDoc nodes whose type CanReadSubDocType rejected. It is reset to zero at the
		/// start of each import and is never decremented.
		/// </summary>
		public Int32 NonReadedSubDocsCount;

		// Сопоставление ID: в файле --> в БД, для кэширования правил разрешения дублей ФЛ
		protected readonly Dictionary<String, Guid> fFileToDbPersonIDs = new Dictionary<String, Guid>();

		protected PfrRawImportBase()
		{}

		//Реализация основного метода интерфейса
		RawImportResult IPfrRawImportBase.ImportRawFileToDocument(DocSlot aDoc, String aFileName, IProgressBlock aProgress)
		{
			// PerformImport and the methods it calls use aProgress without a null check, so they
			// rely on this call leaving a usable block in the ref parameter.
			ProgressManager.EnsureProgressPresent(ref aProgress);

			fDoc = aDoc;
			fFileName = aFileName;
			// IsHeaderMatchesDestinationDoc later compares this number with the template number
			// read from the file.
			fTemplateNum = fDoc.DocForm.FormNum;
			fEmployerID = fDoc.Stream.Sender.TaxpayerID;

			fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
			// Invalidating the cache means the volume lookups and special sub-documents of this
			// run are read fresh rather than left over from an earlier use of the same context.
			fDocContext.InvalidateCache();

			// Every per-run structure is recreated or cleared here: the cell store, the result,
			// the unread counter and the person-ID cache. Nothing carries over from a previous
			// import on the same instance.
			fKprCells = new ImpCellsStorage();
			fImResult = new RawImportResult();
			NonReadedSubDocsCount = 0;
			fFileToDbPersonIDs.Clear();
			fPersonLinkOptions = new PfrRawPersonImportOptions();
			fPersonLinkOptions.CreateIfNotFound = CreatePersonsIfNotFound;

			// The boolean from PerformImport is dropped. The caller learns the outcome only from
			// the fields of fImResult.
			PerformImport(aProgress);
			return fImResult;
		}

		/// <summary>
		/// Returns false only on the early validation returns, each of which has already called
		/// MarkError. It returns true even after a caught exception, so the real outcome is
		/// IsCompleted, AbortedByUser and ErrorMessage on fImResult.
		/// </summary>
		protected virtual bool PerformImport(IProgressBlock aProgress)
		{
			Boolean wasLoaded = false;
			XElement iData = null;
			String tSubDocDataType = null;
			XElement tPersonNode = null;

			aProgress.SetAppearance(true, 1, 3);
			aProgress.StopEnabled = true;
			aProgress.Position = 0;
			aProgress.SubCaption = @"Подготовка к загрузке";

			try
			{
				try
				{
					// Running these before the file is opened makes a document with no main volume
					// or no implementer fail with a critical error before any file is read. Both
					// are run again after the clearing step.
					FindRequiredVolumes();
					PopulateDocumentIfNeed();

					PrepareImport();

					aProgress.Position = 0.03;
					// Each of these three checks records its own error message. An early return
					// still runs FinalizeImport through the finally block, but it skips the reload
					// event because wasLoaded is still false.
					if (!OpenXmlFile(fFileName)) //технически B2-XML код взаимодействия OpenXmlFile, CheckFileSignature и ReadHeader не нужен в принципе
						return false;
					if (!CheckFileSignature())
						return false;
					if (!ReadHeader())
						return false;

					// The scale is stored before the header comparison because RescaleValue reads
					// it later, while each KprCells node is parsed.
					fSrcScale = fHeader.Doc.Scale;
					if (!IsHeaderMatchesDestinationDoc())
						return false;

					XElement subDocNode = GetPfrSubDocsNode();
					if (subDocNode == null)
						return false;
					// Used only as the denominator of the progress fraction inside the loop.
					Int32 allSubDocCount = subDocNode.Elements("PfrSubDoc").Count();

					aProgress.Position = 0.07;

					if (fIsAppendingImport)
					{
						aProgress.SubCaption = @"Подготовка документа к дозагрузке";
						PrepareDocumentBeforeAppendingImport();
					}
					else
					{
						aProgress.SubCaption = @"Очистка и подготовка документа к загрузке";
						ClearDocumentBeforeImport();
					}

					//для исключения ошибки вычисления volumes при пустой структуре в PfrSubDoc следующие команды смещены
					wasLoaded = true;
					// NeedReload is set as soon as the document may have been changed. If a later
					// step throws, the caller still knows to reload. Volumes are resolved again so
					// that fMainVolumeID and fStaticVolumeID reflect the document as it stands
					// after clearing.
					fImResult.NeedReload = true;
					FindRequiredVolumes();
					PopulateDocumentIfNeed();

					aProgress.SubCaption = @"Загрузка сведений...";
					aProgress.Position = 0.1;
					// progressStart is disposed when the loop ends. The loop itself moves
					// aProgress directly.
					using (IProgressBlock progressStart = ProgressManager.CreateProjected(aProgress, 0.1, 0.9))
					{
						Int32 subDocNumber = 0;

						fImPerson = null;

						foreach (var s in subDocNode.Elements("PfrSubDoc"))
						{
							subDocNumber++;
							// With 3 sub-documents the position goes 0.25, 0.5, 0.75, so adding 1
							// to the count keeps the bar below 1 until the saving step.
							aProgress.Position = (Double)subDocNumber / (allSubDocCount + 1);

							EnB2WPfrSubDocType subDocType = EnB2WPfrSubDocType.None;
							// Reset for every node, so a rejected or person-less node never hands
							// the previous node's person to the reader.
							fImPerson = null;
							subDocType = (EnB2WPfrSubDocType)s.IntAttribute("type");

							if (CanReadSubDocType(subDocType))
							{
								wasLoaded = true;
								tPersonNode = s.Element("PfrPerson");
								// This is null when the PfrPerson node is missing, its id is
								// trivial or its surname is blank. The reader then receives null,
								// and SaveImportedSubdoc saves the sub-document with Guid.Empty as
								// its person.
								fImPerson = ReadPersonFromNode(tPersonNode);

								// Читаем тек. СП в БД
								iData = s.Element("Data");
								// An accepted node without a Data child still counts as loaded,
								// but nothing is read from it.
								if (iData != null)
								{
									tSubDocDataType = iData.StringAttribute("type");
									ReadSubDocFromDataNode(subDocType, iData, tSubDocDataType, fImPerson);
								}
							}
							else
								NonReadedSubDocsCount++;
						}
					}

					//если статические ячейки не были загружены из полей связанных сведений (в B2-W при выгрузке может не быть таких узлов),
					//то загружаем их из узла PfrDoc/KprCells (там, в файлах внутреннего формата из B2-W они сохраняются только при
					//полной выгрузке документа и отсутствии сведений)
					if (!fIsKprCellsLoaded)
					{
						// This fallback runs only if no reader called
						// LoadKprCellsFromPfrSubDocDataNode with a node that held a KprCells
						// child.
						var xKprCellsNode = fXml.Root.Element("KprCells");
						if (xKprCellsNode != null)
							LoadKprCellsFromKprCellsNode(xKprCellsNode);
					}

					aProgress.SubCaption = @"Сохранение сведений...";
					aProgress.Position = 0.9;

					// This runs even if no cells were loaded. A failed save throws a critical
					// error, which the catch below turns into ErrorMessage, leaving IsCompleted
					// false.
					SaveKprCells();
					fImResult.IsCompleted = true;
					// wasLoaded is already true at this point, so NeedReload stays true on
					// success.
					fImResult.NeedReload = wasLoaded;
				}
				catch (ExchangeCriticalErrorException ex)
				{
					// Critical and fatal exchange errors only record their message. Exception
					// types not listed here propagate to the caller after FinalizeImport has run.
					MarkError(ex.Message);
				}
				catch (ExchangeFatalErrorException ex)
				{
					MarkError(ex.Message);
				}
				catch (ExchangeBreakCurrentDocException)
				{
					// Both break exceptions mark the result as aborted by the user and set no
					// error message.
					fImResult.AbortedByUser = true;
				}
				catch (ExchangeBreakAllDocsException)
				{
					fImResult.AbortedByUser = true;
				}
				catch (XmlException ex)
				{
					MarkError(@"Ошибка формата XML, строка " + ex.LineNumber + ", позиция " + ex.LinePosition + @": " + ex.Message);
				}
				catch (IOException ex)
				{
					MarkError(@"Ошибка при чтении файла: " + ex.Message.EndWith(@"."));
				}
			}
			finally
			{
				// Runs on every path: early returns, caught exceptions and uncaught ones.
				FinalizeImport();
			}

			// The reload event is published only once the document may have been changed and it
			// has a non-empty ID. The event is raised on the main thread.
			if ((wasLoaded) &&
				(fDoc != null) &&
				(!fDoc.ID.IsEmpty()))
			{
				ProgressManager.InvokeInMainThread(() => DocumentReloadNeedEvent.PublishMe(fDoc.ID));
			}

			return true;
		}


		/// <summary>Возвращает признак того, что данный имплементатор может обработать указанный СубДокумент</summary>
		/// <param name="aSubDocType">Тип СП</param>
		/// <returns>Признак того, что данный имплементатор может обработать указанный СП</returns>
		protected abstract bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType);

		/// <summary>
		/// Called for each accepted node that has a Data child. It receives the Data element, its
		/// type attribute string and the person parsed from the sibling PfrPerson node, which may
		/// be null.
		/// </summary>
		protected abstract void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType, XElement aDataNode, String aDataType, ImPfrPerson aImPerson);

		/// <summary>Читает информацию о ФЛ из узла в формате файла внутреннего формата (того же для B2-W и B2-N)</summary>
		/// <param name="aNode">Узел</param>
		/// <returns>Объект с информацией о ФЛ</returns>
		protected ImPfrPerson ReadPersonFromNode(XElement aNode)
		{
			// Returns null in three cases: the node is missing, its id is trivial, or its surname
			// is blank. In none of these cases is a partial record built.
			if (aNode == null)
				return null;

			String filePersonID = aNode.StringAttribute("id");
			if (IsTrivialFilePersonID(filePersonID))
				return null;

			String surname = aNode.StringAttribute("surname");
			if (surname.IsNullOrWhiteSpace())
				return null;

			ImPfrPerson rec = new ImPfrPerson();
			rec.FilePfrPersonID = filePersonID;
			rec.Surname = aNode.StringAttribute("surname");
			rec.Name = aNode.StringAttribute("name");
			rec.Patronymic = aNode.StringAttribute("patronymic");
			rec.Snils = aNode.StringAttribute("pfr_number");
			rec.Inn = aNode.StringAttribute("inn");
			rec.ForeignInn = aNode.StringAttribute("inn_foreign");
			rec.TabNumber = aNode.StringAttribute("tab_number");
			rec.DismissDate = aNode.DateAttribute("dismiss_date", XmlDateFormat.YmdDefis);
			rec.BirthDate = aNode.DateAttribute("birth_date", XmlDateFormat.YmdDefis);

			rec.BirthPlaceType = (PfrBirthPlaceType)aNode.IntAttribute("bp_type");
			rec.BirthCountry = aNode.StringAttribute("bp_country");
			rec.BirthRegion = aNode.StringAttribute("bp_region");
			rec.BirthDistrict = aNode.StringAttribute("bp_district");
			rec.BirthCity = aNode.StringAttribute("bp_city");

			XElement tSubNode;

			// Denull turns a missing gender into a value the switch can take. Any value other than
			// "m" or "f" leaves Gender unchanged.
			switch (aNode.StringAttribute("gender").Denull())
			{
				case "m":
					rec.Gender = BioGender.Male;
					break;
				case "f":
					rec.Gender = BioGender.Female;
					break;
			}

			rec.CitizenshipCountryId = CountriesDict.RecognizeCountryAndGetId(aNode.StringAttribute("ctz_code"), 0);

			// A missing attribute reads as -1 and falls to the default branch. For example, "20"
			// gives ForAgent, while 9 to 19 and any other unlisted value give None.
			Int32 tResident = aNode.IntAttribute("resident_status", -1);
			switch (tResident)
			{
				case 0: rec.ResidentStatus = PfrResidentStatus.Resident; break;
				case 1: rec.ResidentStatus = PfrResidentStatus.NonResident; break;
				case 2: rec.ResidentStatus = PfrResidentStatus.NRSpecialist; break;
				case 3: rec.ResidentStatus = PfrResidentStatus.NRAssistant; break;
				case 4: rec.ResidentStatus = PfrResidentStatus.NRRefugee; break;
				case 5: rec.ResidentStatus = PfrResidentStatus.Patent; break;
				case 6: rec.ResidentStatus = PfrResidentStatus.ResSpecialist; break;
				case 7: rec.ResidentStatus = PfrResidentStatus.Remote; break;
				case 8: rec.ResidentStatus = PfrResidentStatus.NREaes; break;
				case 20: rec.ResidentStatus = PfrResidentStatus.ForAgent; break;
				default: rec.ResidentStatus = PfrResidentStatus.None; break;
			}

			// Only the exact string "1" counts as true.
			rec.IsActualAddress = aNode.StringAttribute("is_actual_address") == "1";
			rec.HomePhone = aNode.StringAttribute("home_phone");
			rec.WorkPhone = aNode.StringAttribute("work_phone");
			rec.ForeignCountryId = CountriesDict.RecognizeCountryAndGetId(aNode.StringAttribute("foreign_country_code"), 0);

			tSubNode = aNode.Element("Passport");
			if (tSubNode != null)
			{
				// Values from the B2W source are translated through the passport-type dictionary,
				// and values from B2N are used as they are. With an Undef source, DocType is not
				// assigned at all.
				if (fFileSource == EnRawFileSource.B2W)
				{
					rec.Passport.DocType = PassportTypesDict.GetIDByB2WID(tSubNode.IntAttribute("type_id"));
				}
				else if (fFileSource == EnRawFileSource.B2N)
				{
					rec.Passport.DocType = tSubNode.IntAttribute("type_id");
				}

				rec.Passport.Series = tSubNode.StringAttribute("series");
				rec.Passport.Number = tSubNode.StringAttribute("number");
				rec.Passport.IssueDate = tSubNode.DateAttribute("date");
				rec.Passport.IssueOrg = tSubNode.StringAttribute("org");
				rec.Passport.IssueOrgCode = tSubNode.StringAttribute("org_code");
			}

			// Registration and actual addresses use the same attribute names and are mapped field
			// for field in the same way.
			tSubNode = aNode.Element("RegAddress");

			if (tSubNode != null)
			{
				rec.RegAddress.KladrCode = tSubNode.StringAttribute("kladr_code");
				rec.RegAddress.AddressType = (PfrAddressType)tSubNode.IntAttribute("addr_type");
				rec.RegAddress.ZipCode = tSubNode.StringAttribute("post_index");

				rec.RegAddress.CountryId = CountriesDict.RecognizeCountryAndGetId(tSubNode.StringAttribute("c_code"));
				rec.RegAddress.RegionId = RegionsDict.RegionIdByRegionCode(tSubNode.StringAttribute("r_code"));

				rec.RegAddress.Area = tSubNode.StringAttribute("area");
				rec.RegAddress.City = tSubNode.StringAttribute("city");
				rec.RegAddress.Locality = tSubNode.StringAttribute("point");
				rec.RegAddress.Street = tSubNode.StringAttribute("street");
				rec.RegAddress.House = tSubNode.StringAttribute("house");
				rec.RegAddress.Build = tSubNode.StringAttribute("build");
				rec.RegAddress.Apartment = tSubNode.StringAttribute("flat");

				rec.RegAddress.AbArea = tSubNode.StringAttribute("ab_area");
				rec.RegAddress.AbCity = tSubNode.StringAttribute("ab_city");
				rec.RegAddress.AbLocality = tSubNode.StringAttribute("ab_point");
				rec.RegAddress.AbStreet = tSubNode.StringAttribute("ab_street");
				rec.RegAddress.AbHouse = tSubNode.StringAttribute("ab_house");
				rec.RegAddress.AbBuild = tSubNode.StringAttribute("ab_build");
				rec.RegAddress.AbApartment = tSubNode.StringAttribute("ab_flat");

				rec.RegAddress.NonStruct = tSubNode.StringAttribute("non_struct");
			}

			tSubNode = aNode.Element("ActualAddress");
			if (tSubNode != null)
			{
				rec.ActualAddress.KladrCode = tSubNode.StringAttribute("kladr_code");
				rec.ActualAddress.AddressType = (PfrAddressType)tSubNode.IntAttribute("addr_type");
				rec.ActualAddress.ZipCode = tSubNode.StringAttribute("post_index");

				rec.ActualAddress.CountryId = CountriesDict.RecognizeCountryAndGetId(tSubNode.StringAttribute("c_code"));
				rec.ActualAddress.RegionId = RegionsDict.RegionIdByRegionCode(tSubNode.StringAttribute("r_code"));

				rec.ActualAddress.Area = tSubNode.StringAttribute("area");
				rec.ActualAddress.City = tSubNode.StringAttribute("city");
				rec.ActualAddress.Locality = tSubNode.StringAttribute("point");
				rec.ActualAddress.Street = tSubNode.StringAttribute("street");
				rec.ActualAddress.House = tSubNode.StringAttribute("house");
				rec.ActualAddress.Build = tSubNode.StringAttribute("build");
				rec.ActualAddress.Apartment = tSubNode.StringAttribute("flat");

				rec.ActualAddress.AbArea = tSubNode.StringAttribute("ab_area");
				rec.ActualAddress.AbCity = tSubNode.StringAttribute("ab_city");
				rec.ActualAddress.AbLocality = tSubNode.StringAttribute("ab_point");
				rec.ActualAddress.AbStreet = tSubNode.StringAttribute("ab_street");
				rec.ActualAddress.AbHouse = tSubNode.StringAttribute("ab_house");
				rec.ActualAddress.AbBuild = tSubNode.StringAttribute("ab_build");
				rec.ActualAddress.AbApartment = tSubNode.StringAttribute("ab_flat");

				rec.ActualAddress.NonStruct = tSubNode.StringAttribute("non_struct");
			}

			return rec;
		}

		/// <summary>
		/// A null, blank or "0" ID never takes part in person matching. SaveImportedSubdoc neither
		/// looks such a person up nor caches it.
		/// </summary>
		protected static bool IsTrivialFilePersonID(String aID)
		{
			if (aID.IsNullOrWhiteSpace()) //трудно поверить - B2-Win теперь генерирует новые id ФЛ при каждом сохранении документа
				return true;

			//Если в PFR_REPORT_PERSONS локальный ID был задан как 0, то в PFR_SUBDOCUMENTS-записях таких людей эти нули проставляются в SUBD_PERSON.
			//При разгрузке такого документа надо понимать, что это не хорошо, это 'грязные' данные из БД
			if (aID == "0")
				return true;

			return false;
		}

		// Пользовательские подклассы РСВ могут перегружать эти методы, добавляя логику, или
		// просто вызывать наследованное поведение

		// Также, они могут перегружать методы подготовки и финализации, и методы
		// установки характеристик параметров обработки (строгость загрузки и т.п.)
		protected virtual void FindRequiredVolumes()
		{
			// Only the main volume is required. A missing static volume leaves fStaticVolumeID at
			// 0 without an error.
			fMainVolumeID = fDocContext.FindVolumeByCode("main");
			fStaticVolumeID = fDocContext.FindVolumeByCode("static");

			if (fMainVolumeID == 0)
				throw CriticalError("Не удается найти основной том документа. Загрузка невозможна.");
		}

		protected virtual void PopulateDocumentIfNeed()
		{
			// Both throws in these hooks are ExchangeCriticalErrorException, which PerformImport
			// catches and records as ErrorMessage.
			if (fDocContext.DocImplementer == null)
				throw CriticalError("Не удается найти обработчик для данной отчетной формы.");

			fDocContext.DocImplementer.AddNecessarySubDocs(fDocContext);
		}

		/// <summary>
		/// Empty hooks for subclasses. PrepareImport runs before the file is opened, and
		/// FinalizeImport runs in the finally block of PerformImport.
		/// </summary>
		protected virtual void PrepareImport()
		{}

		protected virtual void FinalizeImport()
		{}

		protected virtual void ClearDocumentBeforeImport()
		{
			// Deletes the sub-documents of the main volume only. The static volume is not touched
			// here.
			WcfPfrDocQueries.DeleteAllSubDocs_Solo(fDocContext.DbName, fMainVolumeID);
		}

		protected virtual void PrepareDocumentBeforeAppendingImport()
		{}

		protected Boolean OpenXmlFile(string aFileName)
		{
			// A missing file is reported as an error message rather than as an exception.
			if (!File.Exists(aFileName))
			{
				MarkError(@"Файл " + aFileName + @" не найден.");
				return false;
			}

			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// DTD processing is ignored and the resolver is null, so loading does not fetch
				// external DTDs or entities. Any failure while loading is reported and returns
				// false.
				settings.DtdProcessing = DtdProcessing.Ignore;
				settings.XmlResolver = null;
				using (XmlReader reader = XmlReader.Create(aFileName, settings))
					fXml = XDocument.Load(reader);
			}
			catch (XmlException ex)
			{
				MarkError(@"Ошибка формата XML, строка " + ex.LineNumber + @", позиция " + ex.LinePosition + @": " + ex.Message);
				return false;
			}
			catch (Exception ex)
			{
				MarkError(@"Ошибка загрузки файла " + aFileName + "\n\n: " + ex.Message);
				return false;
			}

			return true;
		}

		protected Boolean CheckFileSignature()
		{
			if (fXml.Root.Name != @"B2RawDoc")
			{
				MarkError(@"Не найден корневой узел B2RawDoc. Вероятно, загружаемый файл не является файлом внутреннего формата документов Баланса-2.");
				return false;
			}

			// A file without a Source element is accepted with an Undef source. Passport types are
			// then not set, RawCertTypeIDToCertTypeID returns 0 or null, and RescaleValue changes
			// nothing.
			fFileSource = EnRawFileSource.Undef;
			var t = fXml.Root.Element("Source");
			if (t != null)
			{
				switch (t.StringAttribute("app"))
				{
					case "B2W":
						fFileSource = EnRawFileSource.B2W;
						break;
					case "B2N":
						fFileSource = EnRawFileSource.B2N;
						break;
					default:
						MarkError(@"Неизвестный источник файла внутреннего формата (" + t.StringAttribute("app") + "). Загрузка невозможна.");
						return false;
				}
			}

			t = fXml.Root.Element("PfrSubDocs");
			if (t == null)
			{
				MarkError(@"Не найден узел /B2RawDoc/PfrSubDocs. Вероятно, загружаемый файл не содержит сведений персонифицированного учета. Загрузка невозможна.");
				return false;
			}

			return true;
		}

		private Boolean ReadHeader()
		{
			String errorMessage = null;
			RawFileHeader t = new RawFileHeader();
			// ReadFromXml reports the reason through errorMessage, which becomes the import's
			// error.
			if (!t.ReadFromXml(fXml, out errorMessage))
			{
				MarkError(errorMessage);
				return false;
			}

			fHeader = t;

			return true;
		}

		private Boolean IsHeaderMatchesDestinationDoc()
		{
			// A template number from a B2W file is first converted, so both sides of the
			// comparison use the same numbering.
			Int32 xTemplateNum = fHeader.Template.TemplateNum;
			if (fHeader.Source.App == EnRawFileSource.B2W)
				xTemplateNum = TemplateProvider.ConvertTemplateNumFromB2WToB2N(xTemplateNum);

			if (xTemplateNum != fTemplateNum)
			{
				String message = "Отчетная форма загружаемого файла не соответствует текущему документу." +
					"\n\n" +
					"Отчетная форма загружаемого файла: " + fHeader.Template.Name + " (" + xTemplateNum + ").\n" +
					"Отчетная форма текущего документа: " + fDoc.DocForm.NavigatorName + " (" + fTemplateNum + ").";

				if (StrictMode || SilentMode)
				{
					MarkError(message);
					return false;
				}

				// Reached only when neither StrictMode nor SilentMode is set. The dialog defaults
				// to No, and answering No ends the import without an error message.
				if (!OiDialogs.YesNoMsgBox(
						message + "\n\nЗагрузка не рекомендуется. Продолжение загрузки возможно только при полном понимании, что именно делается." +
						"\n\nПродолжать загрузку? (Не рекомендуется)", "Загрузка", MessageBoxDefaultButton.Button2))
				{
					return false;
				}
			}

			Boolean periodIsMatches = false;

			// A missing period type always fails, whatever the mode.
			if (fHeader.TimePeriod.MonthID == B2WMonth.None)
			{
				MarkError(@"Не найдена информация о типе периода загружаемого документа. Загрузка невозможна.");
				return false;
			}
			if (fHeader.TimePeriod.MonthID == B2WMonth.None)
			{
				periodIsMatches = (fDoc.Period.Month == B2WMonth.None);
			}
			else
			{
				// Year 0 is treated as "no year". The period then matches only if both year and
				// month equal those of the document.
				if (fHeader.TimePeriod.Year == 0)
				{
					MarkError(@"Не найдена информация о годе загружаемого документа. Загрузка невозможна.");
					return false;
				}

				periodIsMatches = (fHeader.TimePeriod.Year == fDoc.Period.Year) && (fHeader.TimePeriod.MonthID == fDoc.Period.Month);
			}

			if (!periodIsMatches)
			{
				String message = "Период отчетности загружаемого файла не соответствует текущему документу." +
					"\n\n" +
					"Период отчетности загружаемого файла: " + PeriodsDict.YearAndMonthToString(fHeader.TimePeriod.Year, fHeader.TimePeriod.MonthID) + ".\n" +
					"Период отчетности текущего документа: " + fDoc.Period.Caption() + ".";

				// Outside StrictMode a period mismatch is accepted and the import goes on.
				if (StrictMode)
				{
					MarkError(message);
					return false;
				}
			}

			return true;
		}

		protected XElement GetPfrSubDocsNode()
		{
			var subDocNode = fXml.Root.Element("PfrSubDocs");

			if (subDocNode == null)
			{
				MarkError("Не найден узел /B2RawDoc/PfrSubDocs. Вероятно, загружаемый файл не содержит сведений персонифицированного учета. Загрузка невозможна.");
				return null;
			}

			return subDocNode;
		}

		/// <summary>
		/// Example: two sub-documents share file person "17". The first calls
		/// FindOrCreatePersonForRawImport and caches the ID it gets, and the second takes that ID
		/// from fFileToDbPersonIDs. If the lookup returns no ID, nothing is cached, the same file
		/// ID is looked up again next time, and this sub-document is saved with Guid.Empty.
		/// </summary>
		protected void SaveImportedSubdoc(PfrSubDocType aSubDocType, ISDRootRecord aRecord, ImPfrPerson aImPerson, Int32 aVolumeId)
		{
			Guid dbPersonId = Guid.Empty;

			if ((aImPerson != null) && (!IsTrivialFilePersonID(aImPerson.FilePfrPersonID)))
			{
				if (fFileToDbPersonIDs.ContainsKey(aImPerson.FilePfrPersonID))
				{
					fFileToDbPersonIDs.TryGetValue(aImPerson.FilePfrPersonID, out dbPersonId);
				}
				else
				{
					// A temporary record is built for the employer, filled from the file data and
					// flagged as fully changed before it is sent for matching.
					TrPfrPerson tempData = new TrPfrPerson(fEmployerID);
					aImPerson.SaveToRecord(tempData);
					tempData.MarkAllChanged();
					PfrRawPersonImportResult tRes = WcfPfrPersonQueries.FindOrCreatePersonForRawImport(fEmployerID, tempData, fPersonLinkOptions);
					if ((tRes != null) && tRes.PfrPersonID.NotNullOrEmpty())
					{
						dbPersonId = tRes.PfrPersonID.Value;
						fFileToDbPersonIDs.Enrich(aImPerson.FilePfrPersonID, dbPersonId);
					}
				}
			}
			fDocContext.SaveNewSubDoc_WithContent(aVolumeId, aSubDocType, dbPersonId, aRecord);
		}

		protected void SetSpecialSubdoc(String aVolumeCode, PfrSubDocType aSubDocType, ISDRootRecord aRecord)
		{
			fDocContext.SetSpecialSubdoc(aVolumeCode, aSubDocType, aRecord);
		}

		protected ISDRootRecord GetSpecialSubdoc(String aVolumeCode, PfrSubDocType aSubDocType)
		{
			return fDocContext.GetSpecialSubdoc(aVolumeCode, aSubDocType, false);
		}

		protected ISDRootRecord GetSpecialSubdocForEditing(String aVolumeCode, PfrSubDocType aSubDocType)
		{
			return fDocContext.GetSpecialSubdocForEditing(aVolumeCode, aSubDocType, false);
		}

		/// <summary>
		/// Recreates the store only if it is null, so cells already set in it are kept.
		/// </summary>
		protected void EnsureKprCellsCreated()
		{
			if (fKprCells == null)
				fKprCells = new ImpCellsStorage();
		}

		protected void SaveKprCells()
		{
			EnsureKprCellsCreated();

			// The cast requires fKprCells to be an ImpCellsStorage. Any other IKprCellsStorage
			// assigned by a subclass would throw InvalidCastException here.
			ImpCellsStorage nastyStore = (ImpCellsStorage)fKprCells;

			String errorMsg;
			if (!nastyStore.SaveToExistingDoc(fDoc.ID, fDoc.DocForm.FormNum, out errorMsg))
				throw this.CriticalError(errorMsg + @". Загрузка прервана.");
		}

		/// <summary>
		/// Returns false when the node has no KprCells child. Once any call succeeds, PerformImport
		/// skips the root-level KprCells fallback.
		/// </summary>
		protected bool LoadKprCellsFromPfrSubDocDataNode(XElement aNode)
		{
			XElement tNode = aNode.Element("KprCells");
			if (tNode == null)
				return false;
			else
				return LoadKprCellsFromKprCellsNode(tNode);
		}

		/// <summary>
		/// Each c element has a key k, a value v and a type t. Elements whose key does not parse
		/// are skipped without an error. The loaded flag is set even if no c elements were present.
		/// </summary>
		private bool LoadKprCellsFromKprCellsNode(XElement aNode)
		{
			//Хотя технически считывание ячеек можно было бы перенести в SDCore, меня это смущает - читатели классов Sd должны выполнять работу в
			//соответствии со стандартом KrdB2WPfrReportPattern.xml, метод же SDCore.ДанныеПФС.ЗагрузитьКлассПоУзлу не умеет работать в соответствии с паттерном.
			CellKey iCell;

			foreach (var iNode in aNode.Elements("c"))
			{
				var tKeyStr = iNode.StringAttribute("k");
				var tValue = iNode.StringAttribute("v");
				var tType = iNode.StringAttribute("t");

				iCell = ParseUniKey(tKeyStr);
				if (iCell != null)
				{
					TransformKeyForSomeNastyCases(iCell);
					RescaleValue(ref tValue, iCell, tType);
					fKprCells.SetString(iCell, tValue);
				}
			}
			fIsKprCellsLoaded = true;
			return true;
		}
		private static char[] cUniKeyDelimiter = { ':' };

		/// <summary>
		/// The key must split on ':' into exactly five parts, each converted to an integer. For
		/// example, "1:2:3:4:5" gives CellKey(1, 2, 3, 4, 5), while "1:2:3" gives null.
		/// </summary>
		private static CellKey ParseUniKey(string aKeyStr)
		{
			var tArr = aKeyStr.Split(cUniKeyDelimiter);
			if ((tArr == null) || (tArr.Length != 5))
				return null;

			Stable.StableToInt(tArr[0]);
			CellKey tResult = new CellKey(Stable.StableToInt(tArr[0]), Stable.StableToInt(tArr[1]), Stable.StableToInt(tArr[2]), Stable.StableToInt(tArr[3]), Stable.StableToInt(tArr[4]));
			return tResult;
		}

		private void TransformKeyForSomeNastyCases(CellKey aKey)
		{
		}

		/// <summary>
		/// Values from B2N are left unchanged. A B2W file with a scale above 0 throws a critical
		/// error that aborts the whole import. A B2W file with scale 0, or an Undef source, also
		/// leaves the value as it is.
		/// </summary>
		private void RescaleValue(ref string aValue, CellKey aKey, string aSrcType)
		{
			//если файл импортируется из B2-Next, никакого масштабирования значений не надо
			if (fFileSource == EnRawFileSource.B2N)
				return;

			//если файл импортируется, но не в тысячах рублей - масштабирование не надо
			if ((fFileSource == EnRawFileSource.B2W) && (fSrcScale > 0))
				throw CriticalError("Импорт из файла внутреннего формата персучетных форм в тысячах рублей не поддерживается.");
		}

		/// <summary>
		/// Example: "2.5" with aScale 1 becomes 2500, and with -1 it becomes 0.0025. Empty,
		/// unparsable and zero values are left untouched, as is any scale other than ±1 and ±2.
		/// </summary>
		private void ScaleValue(ref string aValue, int aScale)
		{
			if (aValue.IsNullOrEmpty())
				return;

			Decimal value;

			if (Stable.TryStrToDecimal(aValue, out value) && (value != 0))
			{
				Boolean converted = true;

				switch (aScale)
				{
					case 1: value *= 1000;
						break;
					case -1: value /= 1000;
						break;
					case 2: value *= 1000000;
						break;
					case -2: value /= 1000000;
						break;
					default: converted = false;
						break;
				}

				if (converted)
					aValue = Stable.StableToStringWithoutTrailingZeroes(value);
			}
		}

		//-- блок вспомогательных static функций преобразования разных значений атрибутов в тот вид, в котором их можно сохранить в записи

		//Преобразует код пола во внутренний формат загружаемого файла в значение enum'а BioGender
		protected static BioGender? RawGenderCodeToGender(String aCode)
		{
			if (aCode.NotNullOrEmpty())
			{
				switch (aCode)
				{
					case "m":
						return BioGender.Male;
					case "f":
						return BioGender.Female;
				}
			}
			return null;
		}

		/// <summary>
		/// Accepts both the mnemonic and the numeric codes. Anything unlisted, including null and
		/// "3", returns aDefault.
		/// </summary>
		protected static PfrCorrType RawPfrDataTypeToCorrType(String aCode, PfrCorrType aDefault = PfrCorrType.Source)
		{
			switch (aCode)
			{
				case "src":
				case "1": return PfrCorrType.Source;

				case "pens":
				case "2": return PfrCorrType.PensionSetting;

				case "corr":
				case "4": return PfrCorrType.Correcting;

				case "cancel":
				case "5": return PfrCorrType.Cancelling;

				case "add":         //этого условия нет в RSV007MWTemplateReader
				case "6": return PfrCorrType.Additional;

				case "spec":
				case "7": return PfrCorrType.Especial;

				case "oss_pay":     //этого условия нет в RSV007MWTemplateReader
				case "8": return PfrCorrType.OssPayment;
			}
			return aDefault;
		}

		/// <summary>
		/// The numeric codes differ from RawPfrDataTypeToCorrType. Here "0" means Source and "1"
		/// means Correcting, whereas there "1" means Source.
		/// </summary>
		protected static PfrCorrType RawNdflCorrTypeToCorrType(String aCode, PfrCorrType aDefault = PfrCorrType.Source)
		{
			switch (aCode)
			{
				case "src":
				case "0":
					return PfrCorrType.Source;
				case "corr":
				case "1":
					return PfrCorrType.Correcting;
				case "cancel":
				case "2":
					return PfrCorrType.Cancelling;
			}
			return aDefault;
		}

		/// <summary>
		/// B2N IDs pass through unchanged, and B2W IDs go through the passport-type dictionary. An
		/// Undef source gives 0.
		/// </summary>
		protected Int32 RawCertTypeIDToCertTypeID(Int32 aValue)
		{
			switch (fFileSource)
			{
				case EnRawFileSource.B2N:
					return aValue;
				case EnRawFileSource.B2W:
					return PassportTypesDict.GetIDByB2WID(aValue);
				default:
					return 0;
			}
		}

		/// <summary>
		/// Null input gives null, and an Undef source also gives null rather than 0.
		/// </summary>
		protected Int32? RawCertTypeIDToCertTypeID(Int32? aValue)
		{
			if (aValue != null)
			{
				switch (fFileSource)
				{
					case EnRawFileSource.B2N:
						return aValue;
					case EnRawFileSource.B2W:
						return PassportTypesDict.GetIDByB2WID((Int32)aValue);
				}
			}

			return null;
		}
		//+ блок вспомогательных static функций преобразования разных значений

		protected void MarkError(String aErrorMessage)
		{
			fImResult.ErrorMessage = aErrorMessage;
		}

		/// <summary>
		/// Only builds the exception. Callers must throw it themselves, as in throw
		/// CriticalError(...).
		/// </summary>
		protected ExchangeCriticalErrorException CriticalError(String aMessage)
		{
			return new ExchangeCriticalErrorException(aMessage);
		}
	}
}
