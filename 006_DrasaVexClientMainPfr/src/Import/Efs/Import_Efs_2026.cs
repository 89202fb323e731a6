/*
 * Imports ЕФС-1 XML files into a PFR document. For each selected file, an XglRunner walks a node
 * model, and the handler methods do three things: copy insurer, ДНП and ОСС values into the KPR
 * cell storage c, save one person subdocument per ЗЛ element, and collect DSV payment orders and
 * registry lines on the side. After each file, PostProcessDsv writes the collected orders to a
 * special subdocument, matches every registry line to a person subdocument by SNILS or by full
 * name, creates DSV-only subdocuments where nothing matches, and stores the DSV entries in them.
 * PrepareImport has to run before LoadDocumentData, because it binds c and clears the lists the
 * handlers share. The constructor flag chooses between the TD model and the quarterly model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;



namespace DrasaVex.Client.Main.Pfr.Import.Efs
{
  internal class Import_Efs_2026 : PfrImportBase2
  {
    /// <summary>
    /// Name of the form element nested under both root elements in each model; FormName returns it
    /// as well.
    /// </summary>
    protected const string cFormName = "ЕФС-1";
    override protected string FormName() => cFormName;

    /// <summary>
    /// The initial values match the TD case, but the constructor assigns both this field and
    /// fSubDocType in each branch, so these defaults only matter until it runs.
    /// </summary>
    protected int      fTemplateNum = 961;
    /// <summary>
    /// Subdocument type used when saving every person record, including DSV-only records.
    /// CanFillFilePerson also uses it to decide which records it accepts.
    /// </summary>
    protected PfrSubDocType fSubDocType = PfrSubDocType.EfTd2023;
    /// <summary>
    /// Chooses the node model in LoadDataFromFile: BuildModel_Td when true, BuildModel_Quart
    /// otherwise.
    /// </summary>
    protected bool     fIsTd = true;

    /// <summary>
    /// Reporting period values, copied from fDoc.Period in PrepareImport.
    /// </summary>
    protected int             fRepYear;
    protected B2WMonth        fRepMonth;
    protected DateTime        fRepDate = default(DateTime);
    protected string          fPlaceCode;
    protected bool            fIsKprPartLoaded;
    /// <summary>
    /// Alias of fKprCells, bound in PrepareImport after EnsureKprCellsCreated. Every node handler
    /// writes through it, so it is null if handlers run before PrepareImport.
    /// </summary>
    protected IKprCellsStorage c;
    /// <summary>
    /// Reset to None at the start of each file and set by Node_Root. The RSSV readers compare it
    /// with f2023 to choose between the НаНачало/НаКонец and Льгота60/Льгота element names.
    /// </summary>
    protected EnFileFormat    fFileFormat;

    /// <summary>
    /// Orders gathered over all files of one import and cleared only in PrepareImport. Each file's
    /// CreateAndSaveOrdersList therefore writes every order read so far, not only the ones from
    /// that file.
    /// </summary>
    protected readonly List<TOrder>         fDsvOrders        = new List<TOrder>();
    /// <summary>
    /// Registry lines from the current file only; LoadDataFromFile clears the list after that
    /// file's post-processing.
    /// </summary>
    protected readonly List<TDsvEntry>      fDsvEntries       = new List<TDsvEntry>();
    /// <summary>
    /// Every person entry registered during the import, both those saved from ЗЛ nodes and DSV-only
    /// ones. PostProcessDsv assigns IDs to the new ones from this list.
    /// </summary>
    protected readonly List<TImportedSubDoc> fImportedSubDocs  = new List<TImportedSubDoc>();
    /// <summary>
    /// Lookup indexes used when linking registry lines. Several entries may share one key.
    /// PostProcessDsv empties both at its end, after linking.
    /// </summary>
    protected readonly MultiMap<string, TImportedSubDoc> fImportedSubDocsBySnils = new MultiMap<string, TImportedSubDoc>();
    protected readonly MultiMap<string, TImportedSubDoc> fImportedSubDocsByFio   = new MultiMap<string, TImportedSubDoc>();
    /// <summary>
    /// Previous registration number taken from the first rename event that carries two different
    /// non-empty numbers. PostFileImport writes it to a cell.
    /// </summary>
    protected string fRegNumber1;


    /// <summary>
    /// The flag selects the subdocument type and template number as a pair: TD gets EfTd2023 and
    /// 961, otherwise Efs2023 and 963.
    /// </summary>
    internal Import_Efs_2026(bool aIsTd)
    {
      fIsTd = aIsTd;
      if(fIsTd) {
        fSubDocType = PfrSubDocType.EfTd2023;
        fTemplateNum = 961;
      } else {
        fSubDocType = PfrSubDocType.Efs2023;
        fTemplateNum = 963;
      }
    }


    /// <summary>
    /// Passes through the file list from CommonAskFileNames; a null result is returned as null.
    /// </summary>
    protected override IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
    {
      IReadOnlyList<string> xFiles = CommonAskFileNames(aDoc, aOwner);
      if(xFiles == null)
        return null;
      return xFiles;
    }


    /// <summary>
    /// Binds c to the freshly ensured KPR cells before any handler can write. It also clears all
    /// per-import lists so that a reused instance starts empty. The period fields come from the
    /// target document; BeginDate is denulled into fRepDate.
    /// </summary>
    protected override void PrepareImport()
    {
      fRepYear = fDoc.Period.Year;
      fRepMonth = fDoc.Period.Month;
      fRepDate = fDoc.Period.BeginDate.Denull();

      this.EnsureKprCellsCreated();
      c = fKprCells;

      // очищаем списки
      fDsvOrders.Clear();
      fDsvEntries.Clear();
      fImportedSubDocs.Clear();
      fImportedSubDocsBySnils.Clear();
      fImportedSubDocsByFio.Clear();
    }


    /// <summary>
    /// Main load loop. It starts the optional mass importer first, then runs LoadDataFromFile once
    /// per file. Afterwards it lets the mass importer's cells replace fKprCells when it returns
    /// any, and saves the cells only when fKprCells is not null.
    /// </summary>
    protected override void LoadDocumentData(IProgressBlock aProgress)
    {
      // выполняем импорт данных из файлов
      if(MassKprImporter != null)
        fDataForMassKprImporter = MassKprImporter.StartImport();

      // fImFile and fCurrFileBookmark hold the current file and its ItemID2 only while that file
      // is processed. Both are reset after the file, so nothing after the loop sees a stale file.
      foreach(var xEn in ProgressManager.IterateFilesListWithProgress(fImUnit.Files, aProgress, x=>x.FileName)) {
        IProgressBlock xProg = xEn.Progress;
        fImFile = xEn.Item;
        fCurrFileBookmark = fImFile.ItemID2.ToString();

        xProg.SubCaption = "Загрузка из файла: " + fImFile.FileName;
        LoadDataFromFile(fImFile.FileName);

        fCurrFileBookmark = null;
        fImFile = null;
      }

      // запихиваем данные в документ  
      if(MassKprImporter != null) {
        // A null result keeps the cells that the handlers filled through c.
        var xCells = MassKprImporter.FinishImportAndGetCells(fDataForMassKprImporter);
        if(xCells != null) {
          fKprCells = xCells;
        }
      }
      if(fKprCells != null) {
        SaveKprCells();
      }
    }


    /// <summary>
    /// A new model is built for every file. fFileFormat starts at None, so if no root element
    /// matches it stays None and the RSSV readers take the non-2023 element names.
    /// </summary>
    protected void LoadDataFromFile(string aFileName)
    {
      XglModel xModel;
      if(fIsTd) {
        xModel = BuildModel_Td();
      } else {
        xModel = BuildModel_Quart();
      }

      fFileFormat = EnFileFormat.None;

      // The scanner is disposed when the runner finishes or throws. In the throwing case the DSV
      // post-processing below does not run for this file.
      using(XmlScanner xScanner = XmlScanner.Create(aFileName)) {
        XglRunner xRunner = new XglRunner();
        xRunner.Run(xScanner, xModel);
      }

      // после импорта файла - делаем постобработку
      this.PostProcessDsv();
      this.fDsvEntries.Clear();
    }


    /// <summary>
    /// TD model: either of the two root element names leads to the same subtree. The extra argument
    /// 1 or 2 on the insurer nodes reaches Node_Strah as AddInfo. LoadAsDom makes each handler
    /// receive the whole element as DomNode. This model has no ДСВ or ОСС nodes, so no orders or
    /// registry lines are collected.
    /// </summary>
    protected XglModel BuildModel_Td()
    {
      var xModel = new XglModel();
      xModel.Roots = new List<XglModelNode>() {
        new XglModelNode("ЭДСФР", Node_Root) {
          new XglModelNode(cFormName) {
            new XglModelNode("Страхователь", XglNodeFlags.LoadAsDom, Node_Strah, 1),
            new XglModelNode("СтраховательЗаКоторого", XglNodeFlags.LoadAsDom, Node_Strah, 2),
            new XglModelNode("СЗВ") {
              new XglModelNode("ЗЛ", XglNodeFlags.LoadAsDom, Node_ZL),
              new XglModelNode("ДНП", XglNodeFlags.LoadAsDom, Node_Dnp),
            },
          },
        },
        new XglModelNode("ЭДПФР", Node_Root) {
          new XglModelNode(cFormName) {
            new XglModelNode("Страхователь", XglNodeFlags.LoadAsDom, Node_Strah, 1),
            new XglModelNode("СтраховательЗаКоторого", XglNodeFlags.LoadAsDom, Node_Strah, 2),
            new XglModelNode("СЗВ") {
              new XglModelNode("ЗЛ", XglNodeFlags.LoadAsDom, Node_ZL),
              new XglModelNode("ДНП", XglNodeFlags.LoadAsDom, Node_Dnp),
            },
          },
        },
      };

      return xModel;
    }

    /// <summary>
    /// Quarterly model: the same tree as the TD model, plus ДСВ registry nodes under СЗВ and an ОСС
    /// node under the form element.
    /// </summary>
    protected XglModel BuildModel_Quart()
    {
      var xModel = new XglModel();
      xModel.Roots = new List<XglModelNode>() {
        new XglModelNode("ЭДСФР", Node_Root) {
          new XglModelNode(cFormName) {
            new XglModelNode("Страхователь", XglNodeFlags.LoadAsDom, Node_Strah, 1),
            new XglModelNode("СтраховательЗаКоторого", XglNodeFlags.LoadAsDom, Node_Strah, 2),
            new XglModelNode("СЗВ") {
              new XglModelNode("ЗЛ", XglNodeFlags.LoadAsDom, Node_ZL),
              new XglModelNode("ДНП", XglNodeFlags.LoadAsDom, Node_Dnp),
              new XglModelNode("ДСВ", XglNodeFlags.LoadAsDom, Node_Dsv),
            },
            new XglModelNode("ОСС", XglNodeFlags.LoadAsDom, Node_Oss),
          },
        },
        new XglModelNode("ЭДПФР", Node_Root) {
          new XglModelNode(cFormName) {
            new XglModelNode("Страхователь", XglNodeFlags.LoadAsDom, Node_Strah, 1),
            new XglModelNode("СтраховательЗаКоторого", XglNodeFlags.LoadAsDom, Node_Strah, 2),
            new XglModelNode("СЗВ") {
              new XglModelNode("ЗЛ", XglNodeFlags.LoadAsDom, Node_ZL),
              new XglModelNode("ДНП", XglNodeFlags.LoadAsDom, Node_Dnp),
              new XglModelNode("ДСВ", XglNodeFlags.LoadAsDom, Node_Dsv),
            },
            new XglModelNode("ОСС", XglNodeFlags.LoadAsDom, Node_Oss),
          },
        },
      };

      return xModel;
    }


    /// <summary>
    /// Called for the root element. It maps the namespace URI to a file format: two URIs give
    /// f2026, one gives f2024 and one gives f2023. Any other namespace falls back to f2026, so only
    /// the one listed URI switches the readers to 2023 element names.
    /// </summary>
    protected void Node_Root(XglModelContext aContext)
    {
      switch(aContext.Xml.NameSpaceURI) {
        case "http://пф.рф/ЕФС-1/2026-06-01":
        case "http://пф.рф/ЕФС-1/2026-01-01":
          fFileFormat = EnFileFormat.f2026;
          break;
        case "http://пф.рф/ЕФС-1/2024-01-01":
          fFileFormat = EnFileFormat.f2024;
          break;
        case "http://пф.рф/ЕФС-1/2022-09-22":
          fFileFormat = EnFileFormat.f2023;
          break;
        default:
          fFileFormat = EnFileFormat.f2026;
          break;
      }
    }


    /// <summary>
    /// Writes insurer data into c. The main node (AddInfo 1) only supplies contact data and the
    /// category code and then returns. The other node supplies the registration, identification and
    /// classifier fields.
    /// </summary>
    protected void Node_Strah(XglModelContext aContext)
    {
      var xNode = aContext.DomNode;
      if(xNode == null)
        return;
      // Any AddInfo other than the int 1, including 2 or a missing value, is handled as the second
      // insurer node.
      bool xIsMain = aContext.AddInfo is int && (int)aContext.AddInfo == 1;

      if(xIsMain) {
        // это основная информация

        c.SetValue("010092100002", xNode.StringElement("Телефон"));       // телефион страхователя
        c.SetValue("010000200002", xNode.StringElement("АдресЭлПочты"));  // адрес эл. почты страхователя
        c.SetValue("010002100002", xNode.StringElement("КодКатСтрахФЛ")); // код категории страхователя - физ. лина - до 2023/04 - "04-0092100000001", с 2023/04 - "04-0002100000001"
        return;
      }

      // не основная информация
      c.SetValue("010001600002", 1);                                              // признак не субъект МСП
      c.SetValue("010000400002", xNode.StringElement("РегНомер"));                // регистрационный номер страхователя в ПФР (08-0000400000002)
      c.SetValue("010000900002", xNode.StringElement("ИНН"));                     // ИНН страхователя (04-0000900000002)
      c.SetValue("010001000002", xNode.StringElement("КПП"));                     // КПП страхователя (04-0001000000002)

      // An INN of exactly 12 characters is taken as an individual entrepreneur, whose name is
      // split into three person cells and whose OGRNIP goes to the OGRN cell. Any other length,
      // for example 10, is treated as an organisation whose name is stored whole.
      if(xNode.StringElement("ИНН").XLength() != 12) {
        c.SetValue("010000500002", xNode.StringElement("Наименование"));            // наименование сокращенное страхователя (однострочное) (04-0000500000002)
        c.SetValue("010001500002", xNode.StringElement("ОГРН"));                    // ОГРН страхователя (04-0001500000002)
      } else {
        string xName = xNode.StringElement("Наименование");
        // Exactly three elements of the split are read, with "" passed as the filler, so a name
        // with fewer parts relies on SplitN supplying empty strings.
        string[] xNameArr = xName.SplitN(' ', 3, "");
        c.SetValue("010000600002", xNameArr[0]);            // Фамилия индивидуального предпринимателя (04-0000600000002)
        c.SetValue("010000700002", xNameArr[1]);            // Имя индивидуального предпринимателя (04-0000700000002)
        c.SetValue("010000800002", xNameArr[2]);            // Отчество индивидуального предпринимателя (04-0000800000002)
        c.SetValue("010001500002", xNode.StringElement("ОГРНИП"));                  // ОГРНИП страхователя (как в заявлении о регистрации) (04-0001500000002)
      }

      c.SetValue("010001100002", xNode.StringElement("ОКФС"));                    // ОКФС страхователя (физическое лицо) (04-0001100000002)
      c.SetValue("010001200002", xNode.StringElement("ОКОГУ"));                   // ОКОГУ страхователя (физическое лицо) (04-0001200000002)
      c.SetValue("010001300002", xNode.StringElement("ОКПО"));                    // ОКПО страхователя (физическое лицо) (04-0001300000002)
      c.SetValue("010001400002", xNode.StringElement("КодПоОКВЭД"));              // код по ОКВЭД, соответствующий осуществляемой страхователем деятельности (физическое лицо) (04-0001400000002)
      c.SetValue("010092100002", xNode.StringElement("Телефон"));                 // телефион страхователя (для версии <= 2023.04.01.3)
      c.SetValue("010000200002", xNode.StringElement("АдресЭлПочты"));            // адрес эл. почты страхователя (для версии <= 2023.04.01.3)
      c.SetValue("010002000002", xNode.StringElement("КодКатСтрахФЛ"));           // код категории страхователя - физ. лина - до 2023/04 - "04-0092100000001", с 2023/04 - "04-0002100000001" (для версии <= 2023.04.01.3)
    }


    /// <summary>
    /// Builds one person record per ЗЛ element from identity, birth date, citizenship and the
    /// optional СЗВ-ТД and СЗВ-СТАЖ blocks, then saves and indexes it. The record is created before
    /// the null check, so a missing DomNode only discards it.
    /// </summary>
    protected void Node_ZL(XglModelContext aContext)
    {
      var xRec = new RootRec(fIsTd, false);

      var xNode = aContext.DomNode;
      if(xNode == null)
        return;
      xRec.Snils = xNode.StringElement("СНИЛС");
      xRec.Inn = xNode.StringElement("ИНН");
      var xFio = xNode.SelectSingleNode("ФИО");
      if(xFio != null) {
        xRec.Surname = xFio.StringElement("Фамилия");
        xRec.Name = xFio.StringElement("Имя");
        xRec.Patronymic = xFio.StringElement("Отчество");
      }
      // When the special birth date element exists, day, month and year go to separate fields and
      // BirthDate is left unset. FillFilePerson then passes no birth date.
      var xSbdNode = xNode.SelectSingleNode("ДатаРожденияОсобая");
      if(xSbdNode != null) {
        // особая дата рождения
        xRec.IsSbd = true;
        xRec.SbdDay = xSbdNode.IntElement("День");
        xRec.SbdMonth = xSbdNode.IntElement("Месяц");
        xRec.SbdYear = xSbdNode.IntElement("Год");
      } else {
        // обычная дата рождения
        xRec.IsSbd = false;
        xRec.BirthDate = xNode.DateElement("ДатаРождения", XmlDateFormat.YmdDefis);
      }
      xRec.StatusCode = xNode.StringElement("СтатусЗЛ");
      var xCitizenship = xNode.StringElement("Гражданство");
      // The code "000" maps directly to ID 990. Other codes are turned into an integer with 0 as
      // fallback and then into a three-character numeric code before the dictionary lookup. If the
      // lookup finds no country, CitizenshipID is left unset.
      if(xCitizenship == "000") {
        xRec.CitizenshipID = 990;
      } else if(xCitizenship.NotNullOrEmpty()) {
        xCitizenship = Stable.ToNumCode(Stable.StableToInt(xCitizenship, 0), 3);
        var xCountry = CountriesDict.RecognizeCountry(xCitizenship);
        if(xCountry != null)
          xRec.CitizenshipID = xCountry.Id;
      }
      var xSzvTd = xNode.SelectSingleNode("СЗВ-ТД");
      if(xSzvTd != null) {
        LoadSzvTd(xRec, xSzvTd);
      }
      // Each СЗВ-СТАЖ element sets IsSzvStage and adds one block, so several reporting blocks can
      // sit in one record.
      foreach(var xNodeStage in xNode.SelectNodes("СЗВ-СТАЖ")) {
        xRec.IsSzvStage = true;
        var xBlockRec = LoadStageBlock(xNodeStage);
        if(xBlockRec != null)
          xRec.StageBlocks.Add(xBlockRec);
      }
      // RegisterImportedSubdoc copies xRec.SubDocID into the index entry, so it runs after
      // SaveImportedSubdoc has stored the record.
      SaveImportedSubdoc(fSubDocType, xRec, fMainVolumeID, true);
      RegisterImportedSubdoc(xRec);
    }


    /// <summary>
    /// Marks the record as TD and reads the optional application statuses and the labour events.
    /// Both applications and the ТД block may be missing, and then their fields keep their
    /// defaults.
    /// </summary>
    protected void LoadSzvTd(RootRec aRec, XglNode aNode)
    {
      aRec.IsSzvTd = true;
      // сведения о заявлениях
      var xAppNode = aNode.SelectSingleNode("Заявления");
      if(xAppNode != null) {
        var xAppOnCont = xAppNode.SelectSingleNode("ЗаявлениеОПродолжении");
        if(xAppOnCont != null) {
          aRec.Td_ContAppDate = xAppOnCont.DateElement("Дата", XmlDateFormat.YmdDefis);
          aRec.Td_ContAppStatus = AppStatusCodeToEnum(xAppOnCont.StringElement("СтатусЗаявления"));
        }
        var xAppOnGet = xAppNode.SelectSingleNode("ЗаявлениеОПредоставлении");
        if(xAppOnGet != null) {
          aRec.Td_GetAppDate = xAppOnGet.DateElement("Дата", XmlDateFormat.YmdDefis);
          aRec.Td_GetAppStatus = AppStatusCodeToEnum(xAppOnGet.StringElement("СтатусЗаявления"));
        }
      }
      // сведения о трудовой деятельности
      var xTrdNode = aNode.SelectSingleNode("ТД");
      if(xTrdNode != null) {
        // Events keep document order. Regular and cancelling events go into the same list, told
        // apart by EvRecType. A node with any other name produces no record.
        foreach(var xEv in xTrdNode.SelectAnyOfNodes("Мероприятие", "МероприятиеОтменяемое")) {
          TdEventRec xEventRec = null;
          switch(xEv.LocalName) {
            case "Мероприятие":
              xEventRec = LoadTdEvent(xEv);
              break;
            case "МероприятиеОтменяемое":
              xEventRec = LoadTdEventCancel(xEv);
              break;
          }
          if(xEventRec != null)
            aRec.Td_Events.Add(xEventRec);
        }
      }
    }

    /// <summary>
    /// Reads one regular labour event, including the dismissal basis and up to two basis documents.
    /// Side effect: for a rename event it can set fRegNumber1 for the whole import.
    /// </summary>
    protected TdEventRec LoadTdEvent(XglNode aNode)
    {
      TdEventRec xResult = new TdEventRec();
      xResult.EvRecType = EnEfsTdRecType.Event;
      xResult.Uuid = aNode.StringElement("UUID");
      xResult.EvDate = aNode.DateElement("Дата", XmlDateFormat.YmdDefis);
      xResult.Kind = EfsDicts.TdEventKindFromCode(aNode.StringElement("Вид"));
      xResult.NorthCode = aNode.StringElement("РаботаКС");
      xResult.Details = aNode.StringElement("Сведения");
      xResult.Post = aNode.StringElement("Должность");
      xResult.PartTime = aNode.StringElement("ЯвляетсяСовместителем");
      xResult.JobDescription = aNode.StringElement("ВидПР");
      xResult.Division = aNode.StringElement("СтруктурноеПодразделение");
      xResult.FuncCodeGpc = aNode.StringElement("КодВФ");
      xResult.FuncCode = aNode.StringElement("КодВФпоОКЗ");

      // Основания увольнения
      var xBdiscNode = aNode.SelectSingleNode("ОснованиеУвольнения");
      if(xBdiscNode != null) {
        xResult.DismBasisName = xBdiscNode.StringElement("НормативныйДокумент");
        var xDismReasonCode = xBdiscNode.StringElement("КодПричиныУвольнения");
        // Classification order: the code "ИНОЕ" (any case) gives Other. Otherwise, a document name
        // equal to one of four spellings of the labour code gives WorkCodex. Otherwise, an empty
        // reason code gives Other. A non-empty code with another document name leaves DismBType at
        // its default.
        if(string.Equals(xDismReasonCode, "ИНОЕ", StringComparison.InvariantCultureIgnoreCase))
          xResult.DismBType = EnWjDismBaseType.Other;
        else if(xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "Трудовой кодекс Российской Федерации", StringComparison.InvariantCultureIgnoreCase))
          xResult.DismBType = EnWjDismBaseType.WorkCodex;
        else if(xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "Трудовой кодекс", StringComparison.InvariantCultureIgnoreCase))
          xResult.DismBType = EnWjDismBaseType.WorkCodex;
        else if(xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "ТК", StringComparison.InvariantCultureIgnoreCase))
          xResult.DismBType = EnWjDismBaseType.WorkCodex;
        else if(xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "ТК РФ", StringComparison.InvariantCultureIgnoreCase))
          xResult.DismBType = EnWjDismBaseType.WorkCodex;
        else if(xDismReasonCode.IsNullOrEmpty())
          xResult.DismBType = EnWjDismBaseType.Other;

        // The raw reason code is stored whatever branch was taken above, including "ИНОЕ".
        xResult.DismReasonCode = xDismReasonCode;

        xResult.DismBSect = xBdiscNode.StringElement("Статья");
        xResult.DismBPart = xBdiscNode.StringElement("Часть");
        xResult.DismBPara = xBdiscNode.StringElement("Пункт");
        xResult.DismBSubPara = xBdiscNode.StringElement("Подпункт");
        xResult.DismBMiniPara = xBdiscNode.StringElement("Абзац");
      }
      xResult.DismReason = aNode.StringElement("Причина");
      xResult.BegDate = aNode.DateElement("ДатаС", XmlDateFormat.YmdDefis);
      xResult.EndDate = aNode.DateElement("ДатаПо", XmlDateFormat.YmdDefis);

      // документы - наименование - номер - дата выдачи
      var xDocIndex = 0;
      // Only the first two Основание elements are kept, in Bd1 and Bd2. A third and later ones are
      // counted but ignored.
      foreach(var xBdoc in aNode.SelectNodes("Основание")) {
        xDocIndex++;
        if(xDocIndex == 1) {
          xResult.Bd1_Name = xBdoc.StringElement("Наименование");
          xResult.Bd1_IssueDate = xBdoc.DateElement("Дата", XmlDateFormat.YmdDefis);
          xResult.Bd1_Series = xBdoc.StringElement("Серия");
          xResult.Bd1_Number = xBdoc.StringElement("Номер");
        } else if(xDocIndex == 2) {
          xResult.Bd2_Name = xBdoc.StringElement("Наименование");
          xResult.Bd2_IssueDate = xBdoc.DateElement("Дата", XmlDateFormat.YmdDefis);
          xResult.Bd2_Series = xBdoc.StringElement("Серия");
          xResult.Bd2_Number = xBdoc.StringElement("Номер");
        }
      }

      // Only the first qualifying rename event is used, because the check needs fRegNumber1 to
      // still be empty. Equal or missing numbers are ignored. Example: РегНомер1 "A", РегНомер2
      // "B" sets "A"; a later event with "C" and "D" changes nothing.
      if(xResult.Kind == EnWjEventKind.Rename && fRegNumber1.IsNullOrEmpty()) {
        // между отчетами в этом году была смена регистрационного номера
        var xRegNumber1 = aNode.StringElement("РегНомер1");
        var xRegNumber2 = aNode.StringElement("РегНомер2");
        if(xRegNumber1.NotNullOrEmpty()
          && xRegNumber2.NotNullOrEmpty()
          && xRegNumber1 != xRegNumber2
        )
          fRegNumber1 = xRegNumber1;
      }

      return xResult;
    }

    /// <summary>
    /// Cancelling event: SrcDate holds the date of the event being cancelled and EvDate the
    /// cancellation date, the reverse of what a reader might expect from the field names. Position,
    /// dismissal and document fields stay empty.
    /// </summary>
    protected TdEventRec LoadTdEventCancel(XglNode aNode)
    {
      TdEventRec xResult = new TdEventRec();
      xResult.EvRecType = EnEfsTdRecType.Cancel;
      xResult.Uuid = aNode.StringElement("UUID");
      xResult.SrcDate = aNode.DateElement("ДатаМероприятия", XmlDateFormat.YmdDefis);
      xResult.EvDate = aNode.DateElement("ДатаОтмены", XmlDateFormat.YmdDefis);
      xResult.Kind = EfsDicts.TdEventKindFromCode(aNode.StringElement("Вид"));
      xResult.NorthCode = aNode.StringElement("РаботаКС");
      xResult.PartTime = aNode.StringElement("ЯвляетсяСовместителем");
      return xResult;
    }


    /// <summary>
    /// One СЗВ-СТАЖ block: reporting year, correction type from its code, the corrected or
    /// cancelled year, and every stage period in document order.
    /// </summary>
    protected StBlockRec LoadStageBlock(XglNode aNode)
    {
      var xBlock = new StBlockRec();
      xBlock.PeriodYear = aNode.IntElement("ОтчетныйПериод"); 
      xBlock.CorrType = PfrCorrTypeFromCode(aNode.StringElement("Тип"));
      xBlock.CorrYear = aNode.IntElement("КоррОтмПериод");
      foreach(var xNodeStage in aNode.SelectNodes("СтажевыйПериод")) {
        var xStageRec = LoadStage(xNodeStage);
        if(xStageRec != null)
          xBlock.StageRecs.Add(xStageRec);
      }
      return xBlock;
    }

    /// <summary>
    /// A stage without a Период element keeps default dates but is still added, along with its
    /// preferential-service records.
    /// </summary>
    protected StageRec LoadStage(XglNode aNode)
    {
      var xResult = new StageRec();
      var xNodePeriod = aNode.SelectSingleNode("Период");
      if(xNodePeriod != null) {
        xResult.BegDate = xNodePeriod.DateElement("С", XmlDateFormat.YmdDefis);
        xResult.EndDate = xNodePeriod.DateElement("По", XmlDateFormat.YmdDefis);
      }
      foreach(var xNodeLhota in aNode.SelectNodes("ЛьготныйСтаж")) {
        var xLhotaRec = LoadLhota(xNodeLhota);
        if(xLhotaRec != null)
          xResult.LhotaRecs.Add(xLhotaRec);
      }
      return xResult;
    }

    /// <summary>
    /// Builds one preferential-service record from the optional ТУ, ИС, ОУТ, ВЛ and СОУТ
    /// sub-elements. Each missing sub-element leaves its fields null or empty. The record itself is
    /// returned even when everything is absent.
    /// </summary>
    protected LhotaRec LoadLhota(XglNode aNode)
    {
      var xLhota = new LhotaRec();
      var xTu = aNode.SelectSingleNode("ТУ");
      if(xTu != null) {
        xLhota.TerrCond = xTu.StringElement("Основание");
        xLhota.TerrFactor = xTu.NuDecimalElement("Коэффициент");
        xLhota.TerrRate = xTu.NuDecimalElement("ДоляСтавки");
      }
      var xIs = aNode.SelectSingleNode("ИС");
      if(xIs != null) {
        xLhota.StageCond = xIs.StringElement("Основание");
        var xStHoursNode = xIs.SelectSingleNode("ВыработкаВчасах");
        if(xStHoursNode != null) {
          xLhota.StageHours = xStHoursNode.NuIntElement("Часы");
          xLhota.StageMins = xStHoursNode.NuIntElement("Минуты");
        }
        var xStCalendarNode = xIs.SelectSingleNode("ВыработкаКалендарная");
        if(xStCalendarNode != null) {
          xLhota.StageMonths = xStCalendarNode.NuIntElement("ВсеМесяцы");
          xLhota.StageDays = xStCalendarNode.NuIntElement("ВсеДни");
        }
      }
      xLhota.StageAdd = aNode.StringElement("ДопСведенияИС");
      var xOut = aNode.SelectSingleNode("ОУТ");
      if(xOut != null) {
        xLhota.SpecCond = xOut.StringElement("Код");
        xLhota.ListPos = xOut.StringElement("ПозицияСписка");
      }
      var xVl = aNode.SelectSingleNode("ВЛ");
      if(xVl != null) {
        xLhota.EarlyCond = xVl.StringElement("Основание");
        var xVlHoursNode = xVl.SelectSingleNode("ВыработкаВчасах");
        if(xVlHoursNode != null) {
          var xHours = xVlHoursNode.NuIntElement("Часы");
          xLhota.EarlyMins = xVlHoursNode.NuIntElement("Минуты");
          if(xHours.HasValue) {
            // The hour count under ВЛ goes to one field only, chosen by the enablement flags of
            // the early-retirement condition in the order hours, jumps, descents. If no flag is
            // set, the count is dropped; minutes are stored in every case.
            var xVlEn = EfsDicts.GetEarlyCondEnablement(xLhota.EarlyCond);
            if(xVlEn.Hours)
              xLhota.EarlyHours = xHours;
            else if(xVlEn.Jumps)
              xLhota.EarlyJumps = xHours;
            else if(xVlEn.Descents)
              xLhota.EarlyDescents = xHours;
          }
        }
        var xVlCalendarNode = xVl.SelectSingleNode("ВыработкаКалендарная");
        if(xVlCalendarNode != null) {
          xLhota.EarlyMonths = xVlCalendarNode.NuIntElement("ВсеМесяцы");
          xLhota.EarlyDays = xVlCalendarNode.NuIntElement("ВсеДни");
        }
        xLhota.EarlyRate = xVl.NuDecimalElement("ДоляСтавки");
      }
      var xSout = aNode.SelectSingleNode("СОУТ");
      if(xSout != null) {
        xLhota.SoutNumber = xSout.StringElement("Номер");
        xLhota.SoutClassCode = xSout.StringElement("Код");
      }
      return xLhota;
    }


    /// <summary>
    /// Fills the ДНП part of c: the document type, the corrected period, one table row per basis
    /// and per extra ОУТ entry, and the totals.
    /// </summary>
    protected void Node_Dnp(XglModelContext aContext)
    {
      var xNode = aContext.DomNode;
      if(xNode == null)
        return;

      var xDnp = xNode.StringElement("Тип");
      // Only the codes "1", "2" and "3" set the type cell; any other value, or a missing one,
      // leaves it untouched.
      switch(xDnp.Denull()) {
        case "1":
          c.SetValue("600000900002", 1);                                              // основной
          break;
        case "2":
          c.SetValue("600000900002", 2);                                              // корректирующий
          break;
        case "3":
          c.SetValue("600000900002", 3);                                              // отменяющий
          break;
      }

      c.SetValue("600001200002", xNode.StringElement("КоррОтмПериод"));       // отчетный период корректировки/отмены

      // Rows are shared across bases. A basis starts a new row, its first ОУТ shares that row, and
      // every further ОУТ takes the next row. Example: basis A with three ОУТ fills rows 0–2, with
      // A's own fields on row 0, and basis B with one ОУТ lands on row 3. A basis with no ОУТ
      // still uses one row.
      int xRowIndex = -1;
      foreach(var xMain in xNode.SelectNodes("ОснованиеДНП")) {
        xRowIndex++;
        bool xFirst = true;
        
        c.SetValue(60, 31, 2, xMain.StringElement("Подразделение"), 0, xRowIndex);
        c.SetValue(60, 31, 3, xMain.StringElement("Профессия"), 0, xRowIndex);
        c.SetValue(60, 31, 4, xMain.NuIntElement("КоличествоШтат"), 0, xRowIndex);
        c.SetValue(60, 31, 5, xMain.NuIntElement("КоличествоФакт"), 0, xRowIndex);
        c.SetValue(60, 31, 6, xMain.StringElement("Описание"), 0, xRowIndex);
        c.SetValue(60, 31, 7, xMain.StringElement("Документы"), 0, xRowIndex);

        foreach(var xOut in xMain.SelectNodes("ОУТ")) {
          if(xFirst) {
            xFirst = false;
          } else {
            xRowIndex++;
          }
          c.SetValue(60, 31, 11, xOut.StringElement("КодОснованиеВЛ"), 0, xRowIndex);
          c.SetValue(60, 31, 8, xOut.StringElement("КодОУТ"), 0, xRowIndex);
          c.SetValue(60, 31, 9, xOut.StringElement("ПозицияСписка"), 0, xRowIndex);
        }
      }

      // The totals are written once per ДНП node, after all rows.
      c.SetValue("600003200004", xNode.NuIntElement("ВсегоШтат"));
      c.SetValue("600003300004", xNode.NuIntElement("ВсегоФакт"));
    }


    /// <summary>
    /// Fills the ОСС part of c: correction number, the termination mark, headcounts, and the
    /// optional РССВ, ИсчСтрахВзнос and РПО blocks. Each of these is skipped when its element is
    /// missing.
    /// </summary>
    protected void Node_Oss(XglModelContext aContext)
    {
      var xNode = aContext.DomNode;
      if(xNode == null)
        return;

      // первая страница
      c.SetValue("090003100003", xNode.StringElement("НомерКорректировки"));            // номер корректировки

      // где запись ОтметкаОПрекращении равна 1, - это переход на заявительный порядок с момента предоставления первого заявления о переходе на заявительный порядок, аналог "досрочного закрытия" в СЗВ-СТАЖ.
      if(xNode.StringElement("ОтметкаОПрекращении").Denull() == "1")
        c.SetValue("090003200003", "1");       // применение обратного перехода - основной - делаем эквивалентно "досрочному закрытию" из СЗВ-СТАЖ

      var xPartList = xNode.SelectSingleNode("Численность");
      if(xPartList != null) {
        c.SetValue("090003300003", xPartList.NuIntElement("Среднесписочная"));          // Численность работников застрахованных лиц по ОСС - основной
        c.SetValue("090003400003", xPartList.NuIntElement("РабПоОбСоцСтрах"));        // Численность работников застрахованных лиц по ОСС по общему социальному страхованию
        c.SetValue("090003500003", xPartList.NuIntElement("РабИнв"));                 // Численность работников застрахованных лиц по ОСС - инвалиды
        c.SetValue("090003600003", xPartList.NuIntElement("РабОпас"));                // Численность работников застрахованных лиц по ОСС - опасные условия труда
      }

      var xRssvNode = xNode.SelectSingleNode("РССВ");
      if(xRssvNode != null)
        ReadNode_Rssv(xRssvNode);

      var xIschStrahVzn = xNode.SelectSingleNode("ИсчСтрахВзнос");
      if(xIschStrahVzn != null)
        ReadNode_IschStrahVznos(xIschStrahVzn);

      var xRpoNode = xNode.SelectSingleNode("РПО");
      if(xRpoNode != null)
        ReadNode_Rpo(xRpoNode);
    }

    /// <summary>
    /// Reads the РССВ block. Five sum groups go to rows 7–10 and 19 of sheet 9, all in the same
    /// column layout. The rate fields go to named cells. The optional ОблБаза block fills sheet 12:
    /// row 2 for the total, row 3 repeated per main activity and row 1 repeated per СКЕ entry.
    /// </summary>
    protected void ReadNode_Rssv(XglNode aNode)
    {
      // Выплаты без удержаний
      Read_Rssv_SumsForPeriods(aNode, "СуммаВыплИн", 9, 7, 3, 7, 4, 5, 6);
      // Выплаты, не относимые к объекту обложения
      Read_Rssv_SumsForPeriods(aNode, "СуммаНеПодлОбл", 9, 8, 3, 7, 4, 5, 6);
      // Сумма выплат, награфда, вознаграждения, учитываемые при определении базы для начисления страховых взносов в ПФР (начало периода)
      Read_Rssv_SumsForPeriods(aNode, "БазаИсч", 9, 9, 3, 7, 4, 5, 6);
      // Из базы для начисления страховых взносов в ПФР выделяются суммы выплат в пользу лиц - инвалидов (начало периода)
      Read_Rssv_SumsForPeriods(aNode, "СуммаИнв", 9, 10, 3, 7, 4, 5, 6);

      // Основной страховой тариф
      c.SetValue("090001100003", aNode.NuDecimalElement("СтраховойТариф"));
      // скидка к основному тарифу
      c.SetValue("090001200003", aNode.NuDecimalElement("СкидкаТариф"));
      // надбавка к основному тарифу
      c.SetValue("090001300003", aNode.NuDecimalElement("НадбавкаТариф"));
      // льгота по страховым взносам
      if(fFileFormat == EnFileFormat.f2023)
        c.SetValue("090001600003", aNode.NuIntElement("Льгота60"));
      else
        c.SetValue("090001600003", aNode.NuIntElement("Льгота"));
      // итоговый тариф
      c.SetValue("090001500003", aNode.NuDecimalElement("ТарифУчСкидНадб"));

      // исчисленные страховые взносы
      Read_Rssv_SumsForPeriods(aNode, "ИсчислСтрахВзн", 9, 19, 3, 7, 4, 5, 6);

      // облагаемая база - сводные данные
      var xBase = aNode.SelectSingleNode("ОблБаза");
      if(xBase != null) {
        // EXCEL: Признак указывает на состав базы: выплаты работникам страховщика по договорам об оказании услуг перевозки, в том числе в составе формированного поезда; выплаты работникам страховщика иных лиц по договорам об оказании услуг перевозки.
        c.SetValue("120000500022", xBase.StringElement("Тип"));
        // период с начала
        var xAll = xBase.SelectSingleNode("Всего");
        if(xAll != null) {
          // The totals row is written at row index 0.
          Read_Rssv_GrSumsVed(xAll, 12, 2, 0);
        }
        // ОКВЭД - основные
        int xRowIndex = -1;
        foreach(var xOkved in xBase.SelectNodes("ОсновнойВЭД")) {
          xRowIndex++;
          c.SetValue(12, 3, 21, xOkved.StringElement("НаименованиеВЭД"), 0, xRowIndex);
          c.SetValue(12, 3, 1, xOkved.StringElement("КодПоОКВЭД"), 0, xRowIndex);
          c.SetValue(12, 3, 22, xOkved.StringElement("Подразделение"), 0, xRowIndex);
          c.SetValue(12, 3, 3, xOkved.NuDecimalElement("СтраховойТариф"), 0, xRowIndex);
          c.SetValue(12, 3, 4, xOkved.NuDecimalElement("СкидкаТариф"), 0, xRowIndex);
          c.SetValue(12, 3, 5, xOkved.NuDecimalElement("НадбавкаТариф"), 0, xRowIndex);
          c.SetValue(12, 3, 19, xOkved.NuDecimalElement("ТарифУчСкидНадб"), 0, xRowIndex);
          // данные за период с начала, за первый месяц, за второй, за третий и "на начало/конец"
          Read_Rssv_GrSumsVed(xOkved, 12, 3, xRowIndex);
        }
        // ОКВЭД - допольнительные
        {
          xRowIndex = -1;
          // СКЕ rows carry only the base rate; discount, surcharge and final rate are not read for
          // them.
          foreach(var xOkved in xBase.SelectNodes("СКЕ")) {
            xRowIndex++;
            c.SetValue(12, 1, 21, xOkved.StringElement("НаименованиеВЭД"), 0, xRowIndex);
            c.SetValue(12, 1, 1, xOkved.StringElement("КодПоОКВЭД"), 0, xRowIndex);
            c.SetValue(12, 1, 22, xOkved.StringElement("Подразделение"), 0, xRowIndex);
            c.SetValue(12, 1, 3, xOkved.NuDecimalElement("СтраховойТариф"), 0, xRowIndex);
            // данные за период с начала, за первый месяц, за второй, за третий и "на начало/конец"
            Read_Rssv_GrSumsVed(xOkved, 12, 1, xRowIndex);
          }
        }
      }
    }

    /// <summary>
    /// Writes one sum group of five values into a single row without a row index. For 2023 files
    /// the start-of-period sum fills aColStart; other formats put the end-of-period sum in the same
    /// column. Nothing is written when the element is missing.
    /// </summary>
    protected void Read_Rssv_SumsForPeriods(XglNode aParentNode, string aNodeName, int aSheet, int aRow, int aColTotal, int aColStart, int aCol1, int aCol2, int aCol3)
    {
      var xNode = aParentNode.SelectSingleNode(aNodeName);
      if(xNode != null) {
        c.SetValue(aSheet, aRow, aColTotal, xNode.NuMoneyElement("ВсегоСНачала"));
        if(fFileFormat == EnFileFormat.f2023)
          c.SetValue(aSheet, aRow, aColStart, xNode.NuMoneyElement("НаНачало"));
        else
          c.SetValue(aSheet, aRow, aColStart, xNode.NuMoneyElement("НаКонец"));
        c.SetValue(aSheet, aRow, aCol1, xNode.NuMoneyElement("ПервыйМесяц"));
        c.SetValue(aSheet, aRow, aCol2, xNode.NuMoneyElement("ВторойМесяц"));
        c.SetValue(aSheet, aRow, aCol3, xNode.NuMoneyElement("ТретийМесяц"));
      }
    }

    /// <summary>
    /// Fills one row of the base table. Under База, five total/disabled-person pairs go to the
    /// column pairs 6/10, 23/24, 7/11, 8/12 and 9/13. Under Исчислено, the calculated amounts go to
    /// columns 18, 25, 26, 27, 16 and 17, so the second and third months sit left of the first.
    /// </summary>
    protected void Read_Rssv_GrSumsVed(XglNode aParentNode, int aSheet, int aRow, int aRowIndex)
    {
      var xParentNode = aParentNode.SelectSingleNode("База");
      if(xParentNode != null) {
        Read_Rssv_GrSumsVed_Pair(xParentNode, "СНачала", aSheet, aRow, aRowIndex, 6, 10);
        if(fFileFormat == EnFileFormat.f2023)
          Read_Rssv_GrSumsVed_Pair(xParentNode, "НаНачало", aSheet, aRow, aRowIndex, 23, 24);
        else
          Read_Rssv_GrSumsVed_Pair(xParentNode, "НаКонец", aSheet, aRow, aRowIndex, 23, 24);
        Read_Rssv_GrSumsVed_Pair(xParentNode, "ПервыйМесяц", aSheet, aRow, aRowIndex, 7, 11);
        Read_Rssv_GrSumsVed_Pair(xParentNode, "ВторойМесяц", aSheet, aRow, aRowIndex, 8, 12);
        Read_Rssv_GrSumsVed_Pair(xParentNode, "ТретийМесяц", aSheet, aRow, aRowIndex, 9, 13);
      }

      var xResNode = aParentNode.SelectSingleNode("Исчислено");
      if(xResNode != null) {
        c.SetValue(aSheet, aRow, 18, xResNode.NuMoneyElement("ВсегоСНачала"), 0, aRowIndex);
        if(fFileFormat == EnFileFormat.f2023)
          c.SetValue(aSheet, aRow, 25, xResNode.NuMoneyElement("НаНачало"), 0, aRowIndex);
        else
          c.SetValue(aSheet, aRow, 25, xResNode.NuMoneyElement("НаКонец"), 0, aRowIndex);
        c.SetValue(aSheet, aRow, 26, xResNode.NuMoneyElement("ВсегоЗаТриМес"), 0, aRowIndex);
        c.SetValue(aSheet, aRow, 27, xResNode.NuMoneyElement("ПервыйМесяц"), 0, aRowIndex);
        c.SetValue(aSheet, aRow, 16, xResNode.NuMoneyElement("ВторойМесяц"), 0, aRowIndex);
        c.SetValue(aSheet, aRow, 17, xResNode.NuMoneyElement("ТретийМесяц"), 0, aRowIndex);
      }
    }

    /// <summary>
    /// Writes a total and its disabled-person share into two columns of the same row, and nothing
    /// when the element is missing.
    /// </summary>
    protected void Read_Rssv_GrSumsVed_Pair(XglNode aParentNode, string aNodeName, int aSheet, int aRow, int aRowIndex, int aColTotal, int aColInv)
    {
      var xNode = aParentNode.SelectSingleNode(aNodeName);
      if(xNode != null) {
        c.SetValue(aSheet, aRow, aColTotal, xNode.NuMoneyElement("Всего"), 0, aRowIndex);
        c.SetValue(aSheet, aRow, aColInv, xNode.NuMoneyElement("СуммаИнв"), 0, aRowIndex);
      }
    }

    /// <summary>
    /// One row of sheet 20, row 1, per Запись, in document order. The optional organisation details
    /// only fill their four columns when that element exists; the counts, period sums and rates are
    /// read for every record.
    /// </summary>
    protected void ReadNode_IschStrahVznos(XglNode aNode)
    {
      int xRowIndex = -1;
      foreach(var xData in aNode.SelectNodes("Запись")) {
        xRowIndex++;
        var xOrg = xData.SelectSingleNode("Организация");
        if(xOrg != null) {                                 // Справочная информация об организации за пределами РФ
          c.SetValue(20, 1, 2, xOrg.StringElement("РегНомер"), 0, xRowIndex);             // Регистрационный номер страхователя
          c.SetValue(20, 1, 3, xOrg.StringElement("ИНН"), 0, xRowIndex);                  // ИНН
          c.SetValue(20, 1, 16, xOrg.StringElement("КПП"), 0, xRowIndex);                 // КПП
          c.SetValue(20, 1, 4, xOrg.StringElement("КодПоОКВЭД"), 0, xRowIndex);           // Код по ОКВЭД, соответствующий основному виду деятельности страхователя за пределами РФ
        }
        c.SetValue(20, 1, 5, xData.NuIntElement("РабОбщ"), 0, xRowIndex);                   // Общее количество застрахованных  работников за пределами РФ
        c.SetValue(20, 1, 17, xData.NuIntElement("РабИнв"), 0, xRowIndex);                  // В том числе количество  застрахованных работников-инвалидов

        Read_IschStrahVznos_Pair(xData, "СНачала", 20, 1, xRowIndex, 6, 7);                 // Всего выплат с начала периода – всего, в том числе работникам-инвалидам
        Read_IschStrahVznos_Pair(xData, "ПервыйМесяц", 20, 1, xRowIndex, 8, 9);             // За первый месяц отчетного периода

        Read_IschStrahVznos_Pair(xData, "ВторойМесяц", 20, 1, xRowIndex, 10, 11);           // За второй месяц отчетного периода
        Read_IschStrahVznos_Pair(xData, "ТретийМесяц", 20, 1, xRowIndex, 12, 13);           // За третий месяц отчетного периода

        // Страховой тариф
        c.SetValue(20, 1, 14, xData.NuDecimalElement("СтраховойТариф"), 0, xRowIndex);       // страховой тариф
        c.SetValue(20, 1, 18, xData.NuDecimalElement("СкидкаТариф"), 0, xRowIndex);          // скидка
        c.SetValue(20, 1, 19, xData.NuDecimalElement("НадбавкаТариф"), 0, xRowIndex);        // надбавка
        c.SetValue(20, 1, 15, xData.NuDecimalElement("ТарифУчСкидНадб"), 0, xRowIndex);      // страховой тариф с учетом скидки и надбавки
      }
    }

    /// <summary>
    /// Same as Read_Rssv_GrSumsVed_Pair, but for the ВыплРаб and ВыплИнв element names.
    /// </summary>
    protected void Read_IschStrahVznos_Pair(XglNode aParentNode, string aNodeName, int aSheet, int aRow, int aRowIndex, int aColTotal, int aColInv)
    {
      var xNode = aParentNode.SelectSingleNode(aNodeName);
      if(xNode != null) {
        c.SetValue(aSheet, aRow, aColTotal, xNode.NuMoneyElement("ВыплРаб"), 0, aRowIndex);
        c.SetValue(aSheet, aRow, aColInv, xNode.NuMoneyElement("ВыплИнв"), 0, aRowIndex);
      }
    }


    /// <summary>
    /// Copies the РПО headcounts and the special-assessment percentages into fixed cells. Nested
    /// levels (Результат, Оценки, Классы, Класс3) are each optional, and a missing level skips
    /// everything below it.
    /// </summary>
    protected void ReadNode_Rpo(XglNode aNode)
    {
      c.SetValue("190000300003", aNode.NuIntElement("ОбщЧисл"));           // общая численность работников в организации
      c.SetValue("190000400003", aNode.NuIntElement("ПрошЧисл"));          // численность работников, прошедших спецоценку условий труда

      var xRes = aNode.SelectSingleNode("Результат");
      if(xRes != null) {
        c.SetValue("190001100003", xRes.NuIntElement("КоличРабМест"));   // количество рабочих мест, на которых проводилась специальная оценка условий труда

        var xProc = xRes.SelectSingleNode("Оценки");                          // Доли отнесения условий труда на рабочих местах к классам (подклассам) условий труда
        if(xProc != null) {
          c.SetValue("190001100004", xProc.NuIntElement("Всего"));          // Всего %
          var xCells = xProc.SelectSingleNode("Классы");
          if(xCells != null) {
            c.SetValue("190001100005", xCells.NuIntElement("Класс1"));        // оптимальный %
            c.SetValue("190001100006", xCells.NuIntElement("Класс2"));        // допустимый %
            var xLevel3 = xCells.SelectSingleNode("Класс3");
            if(xLevel3 != null) {
              c.SetValue("190001100007", xLevel3.NuIntElement("Подкласс3.1"));  // Вредный 1 % (3.1)
              c.SetValue("190001100008", xLevel3.NuIntElement("Подкласс3.2"));  // Вредный 2 %(3.2)
              c.SetValue("190001100009", xLevel3.NuIntElement("Подкласс3.3"));  // Вредный 3 %(3.3)
              c.SetValue("190001100010", xLevel3.NuIntElement("Подкласс3.4"));  // Вредный 4 %(3.4)
            }
            c.SetValue("190001100011", xCells.NuIntElement("Класс4"));        // опасный %
          }
        }
      }
    }


    /// <summary>
    /// Writes the previous registration number captured from a rename event into its cell; it does
    /// nothing while none was captured.
    /// </summary>
    protected void PostFileImport()
    {
      if(fRegNumber1.NotNullOrEmpty()) {
        c.SetValue("010002000002", fRegNumber1);
      }
    }

    /// <summary>
    /// Accepts only records of the subdocument type chosen in the constructor.
    /// </summary>
    protected override bool CanFillFilePerson(ISDRootRecord aRecord)
    {
      if(aRecord.SubDocType == fSubDocType)
        return true;
      return false;
    }
    /// <summary>
    /// Copies identity data for person matching. Records that are not RootRec are ignored.
    /// </summary>
    protected override void FillFilePerson(ISDRootRecord aRecord, ImpFilePerson aFilePerson)
    {
      var xRec = aRecord as RootRec;
      if(xRec == null)
        return;
      aFilePerson.Surname = xRec.Surname;
      aFilePerson.Name = xRec.Name;
      aFilePerson.Patronymic = xRec.Patronymic;
      aFilePerson.Inn = xRec.Inn;
      aFilePerson.Snils = xRec.Snils;
      // A special birth date has no single DateTime, so the birth date is only passed for ordinary
      // dates.
      if(!xRec.IsSbd)
        aFilePerson.BirthDate = xRec.BirthDate;
      aFilePerson.CizizenshipID = xRec.CitizenshipID;
    }


    /// <summary>
    /// Maps the application status code "1" to Applied and "0" to Cancelled. Empty and unknown
    /// codes give None.
    /// </summary>
    protected EnTdAppState AppStatusCodeToEnum(string aCode)
    {
      if(aCode.IsNullOrEmpty())
        return EnTdAppState.None;
      switch(aCode) {
        // Согласно "Классификаторы и кодификаторы к формату ЭДСФР Версия: 1.1 от 16.07.2019"
        case "1":
          return EnTdAppState.Applied;
        case "0":
          return EnTdAppState.Cancelled;
      }
      return EnTdAppState.None;
    }

    /// <summary>
    /// Maps the СЗВ-СТАЖ type codes "1"–"5" to correction types. Empty and unknown codes give None.
    /// </summary>
    private static PfrCorrType PfrCorrTypeFromCode(string aValue)
    {
      if(aValue.IsNullOrEmpty())
        return PfrCorrType.None;
      switch(aValue) {
        case "1":   return PfrCorrType.Source;
        case "2":   return PfrCorrType.PensionSetting;
        case "3":   return PfrCorrType.Correcting;
        case "4":   return PfrCorrType.Cancelling;
        case "5":   return PfrCorrType.OssPayment;
        default:    return PfrCorrType.None;
      }
    }


    /// <summary>
    /// Index entry for a person subdocument, used to link DSV registry lines. Entries from ЗЛ nodes
    /// carry the saved ID; DSV-only entries start with IsNew true and SubDocID 0 until
    /// PostProcessDsv numbers them.
    /// </summary>
    protected class TImportedSubDoc
    {
      public bool IsNew;          // Данных по сотруднику нет в поданных ранее файлах, в этом перечне надо будет зарегистрировать подвкладку
      public long SubDocID;
      public string Surname;
      public string Name;
      public string Patronymic;
      public string Snils;
    }
    /// <summary>
    /// Payment order read from one ДСВ node. ID links the stored order record with each person's
    /// DsvEntryRec.
    /// </summary>
    protected class TOrder
    {
      public string ID;
      public DateTime? Date;
      public DateTime? ExecDate;
      public string Number;
      public string ReestrNumber;
      public decimal? Sum;
      public decimal? WorkerSum;
      public decimal? EmployerSum;
      public int? PersonsCount;
      public int? PeriodYear;
    }
    /// <summary>
    /// One registry line of a ДСВ node, together with its order and, after linking, the person
    /// entry that will receive it.
    /// </summary>
    protected class TDsvEntry
    {
      public TOrder Order;
      public string Surname;
      public string Name;
      public string Patronymic;
      public string Snils;
      public decimal? WorkerSum;
      public decimal? EmployerSum;
      public TImportedSubDoc LinkedSubDoc;

      /// <summary>
      /// Compares all three name parts ignoring case with the invariant culture. Two null parts
      /// count as equal, so entries lacking the same parts still match.
      /// </summary>
      public bool IsSameFio(TImportedSubDoc aSrc)
      {
        if(!string.Equals(Surname, aSrc.Surname, StringComparison.InvariantCultureIgnoreCase))
          return false;
        if(!string.Equals(Name, aSrc.Name, StringComparison.InvariantCultureIgnoreCase))
          return false;
        if(!string.Equals(Patronymic, aSrc.Patronymic, StringComparison.InvariantCultureIgnoreCase))
          return false;
        return true;
      }
    }
    /// <summary>
    /// The numeric values equal the format year. None marks a file whose root element was not
    /// recognised.
    /// </summary>
    protected enum EnFileFormat
    {
      None = 0,
      f2023 = 2023,
      f2024 = 2024,
      f2026 = 2026,
    }
    /// <summary>
    /// Adds the order even when it has no registry. Then it makes one TDsvEntry per ЗЛ in
    /// РеестрДСВ, each pointing at that order.
    /// </summary>
    protected void Node_Dsv(XglModelContext aContext)
    {
      var xNode = aContext.DomNode;
      if(xNode == null)
        return;
      var xOrder = Read_Dsv_Order(xNode);
      if(xOrder == null)
        return;
      this.fDsvOrders.Add(xOrder);

      var xDsvReestr = xNode.SelectSingleNode("РеестрДСВ");
      if(xDsvReestr != null) {
        foreach(var xDsvNode in xDsvReestr.SelectNodes("ЗЛ")) {
          var xEntry = new TDsvEntry();
          xEntry.Order = xOrder;
          var xFio = xDsvNode.SelectSingleNode("ФИО");
          if(xFio != null) {
            xEntry.Surname = xFio.StringElement("Фамилия");
            xEntry.Name = xFio.StringElement("Имя");
            xEntry.Patronymic = xFio.StringElement("Отчество");
          }
          xEntry.Snils = xDsvNode.StringElement("СНИЛС");
          xEntry.WorkerSum = xDsvNode.NuMoneyElement("СуммаДСВРаботника");
          xEntry.EmployerSum = xDsvNode.NuMoneyElement("СуммаВзносовРаботодателя");
          this.fDsvEntries.Add(xEntry);
        }
      }
    }

    /// <summary>
    /// Builds an order from the payment order requisites and the registry totals. The payment-order
    /// part is optional and leaves Date, Number, ExecDate and Sum null when missing.
    /// </summary>
    protected TOrder Read_Dsv_Order(XglNode aNode)
    {
      var xResult = new TOrder();
      // A new lowercased GUID is made for every order read, so importing the same file twice
      // produces separate order IDs.
      xResult.ID = Guid.NewGuid().ToString().XToLower();  // предполагаем, что в документах ПФ по ДСВ нету ID или он не совпадает с Guid

      // информация о платежном поручении
      var xOrderPay = aNode.SelectSingleNode("ПлатежноеПоручение");
      if(xOrderPay != null) {
        var xSnpNode = xOrderPay.SelectSingleNode("Реквизиты");
        if(xSnpNode != null) {
          xResult.Date = xSnpNode.DateElement("Дата", XmlDateFormat.YmdDefis);
          xResult.Number = xSnpNode.StringElement("Номер");
        }
        xResult.ExecDate = xOrderPay.DateElement("ДатаИсполнения", XmlDateFormat.YmdDefis);
        xResult.Sum = xOrderPay.NuMoneyElement("СуммаИтогоПП");
      }
      // информация о реестре
      xResult.PeriodYear = aNode.NuIntElement("Период");
      xResult.ReestrNumber = aNode.StringElement("НомерРеестра");
      xResult.WorkerSum = aNode.NuMoneyElement("СуммаВсегоДСВРаботника");
      xResult.EmployerSum = aNode.NuMoneyElement("СуммаВсегоВзносовРаботодателя");
      xResult.PersonsCount = aNode.NuIntElement("КоличествоЗЛвРеестре");

      return xResult;
    }

    /// <summary>
    /// Indexes a subdocument saved from a ЗЛ node. The SNILS index is used only with a non-empty
    /// SNILS, and the name index only when FioKey yields a key, meaning all three name parts are
    /// present.
    /// </summary>
    protected TImportedSubDoc RegisterImportedSubdoc(RootRec aRec)
    {
      var xResult = new TImportedSubDoc();
      xResult.IsNew = false;
      xResult.SubDocID = aRec.SubDocID;
      xResult.Surname = aRec.Surname;
      xResult.Name = aRec.Name;
      xResult.Patronymic = aRec.Patronymic;
      xResult.Snils = aRec.Snils;

      this.fImportedSubDocs.Add(xResult);
      var xFioKey = FioKey(xResult.Surname, xResult.Name, xResult.Patronymic);
      if(xResult.Snils.NotNullOrEmpty())
        fImportedSubDocsBySnils.Add(xResult.Snils, xResult);
      if(xFioKey.NotNullOrEmpty()) {
        fImportedSubDocsByFio.Add(xFioKey, xResult);
      }

      return xResult;
    }
    /// <summary>
    /// Registers a DSV-only person entry with SubDocID 0. It is indexed at once, so later registry
    /// lines of the same file can link to it: with the same SNILS and name, or with the same name
    /// and no SNILS.
    /// </summary>
    protected TImportedSubDoc RegisterNewDsvOnlySubDoc(TDsvEntry aEntry)
    {
      var xResult = new TImportedSubDoc();
      xResult.IsNew = true;
      xResult.SubDocID = 0;
      xResult.Surname = aEntry.Surname;
      xResult.Name = aEntry.Name;
      xResult.Patronymic = aEntry.Patronymic;
      xResult.Snils = aEntry.Snils;

      this.fImportedSubDocs.Add(xResult);
      var xFioKey = FioKey(xResult.Surname, xResult.Name, xResult.Patronymic);
      if(xResult.Snils.NotNullOrEmpty())
        fImportedSubDocsBySnils.Add(xResult.Snils, xResult);
      if(xFioKey.NotNullOrEmpty()) {
        fImportedSubDocsByFio.Add(xFioKey, xResult);
      }

      return xResult;
    }

    /// <summary>
    /// Runs after every file. It stops without linking or saving DSV data when the orders
    /// subdocument can't be obtained. Otherwise it links lines, numbers new entries, groups lines
    /// by person and appends DSV entries to new or existing subdocuments. In the TD model no ДСВ
    /// nodes exist, so it rewrites the orders list and stores nothing else.
    /// </summary>
    protected void PostProcessDsv()
    {
      // сначала создаем, сохраняем и регистрируем список платежных поручений
      if(!CreateAndSaveOrdersList())
        return;

      // связываем записи о ДСВ с подвкладками
      this.LinkDsvEntriesToImportedSubDocs();

      // очищаем списки ФИО и СНИЛС - чтобы будет понятно, что после этого они на могут использоваться.
      this.fImportedSubDocsByFio.Clear();
      this.fImportedSubDocsBySnils.Clear();

      // если какие-то записи остались без привязки - создаем новые подвкладки
      var xMaxId = fImportedSubDocs.Where(x => !x.IsNew).Select(x => x.SubDocID).MaxOrDefault(0);
      foreach(var xSubDoc in fImportedSubDocs) {
        if(xSubDoc.IsNew) {
          xMaxId++;
          xSubDoc.SubDocID = xMaxId;
        }
      }

      // заполняем информацию о ДСВ в подвкладках (которые затем сохраняем).
      // сначала для подвкладок копим записи в мультимаппе по ИД подвкладок
      var xGroupsBySubDoc = new MultiMap<long, TDsvEntry>();
      foreach(var xEntry in this.fDsvEntries) {
        if(xEntry.LinkedSubDoc != null)
          xGroupsBySubDoc.Add(xEntry.LinkedSubDoc.SubDocID, xEntry);
      }
      // потом перебираем группы (обрабатывая подвкладку) и записи
      foreach(var xGroup in xGroupsBySubDoc.AllCoupledValues()) {
        // берем информацию о подвкладке из первой записи в группе
        var xSrc = xGroup.FirstOrDefault;
        var xDestSubDoc = xSrc.LinkedSubDoc;
        // для новых подвкладок создаем подвкладки
        if(xDestSubDoc.IsNew) {
          var xNewRec = new RootRec(fIsTd, false);
          xNewRec.Surname = xSrc.Surname;
          xNewRec.Name = xSrc.Name;
          xNewRec.Patronymic = xSrc.Patronymic;
          xNewRec.Snils = xSrc.Snils;
          xNewRec.IsDsv = true;
          foreach(var xDsvEntry in xGroup) {
            var xEntry = new DsvEntryRec();
            xEntry.OrderID = xDsvEntry.Order.ID;
            xEntry.WorkerSum = xDsvEntry.WorkerSum;
            xEntry.EmployerSum = xDsvEntry.EmployerSum;
            xNewRec.DsvEntries.Add(xEntry);
          }

          // сохраняем новую подвкладку
          SaveImportedSubdoc(fSubDocType, xNewRec, fMainVolumeID, true);
        } else {
          // существующую подвкладку - загружаем, добавляем информацию и выполняем обычное сохранение. 
          var xSubDocID = xDestSubDoc.SubDocID;
          // An existing subdocument is read back and the entries are appended to it. If the read
          // does not yield a RootRec, this group's entries are not stored.
          var xRec = fDocContext.ReadSubDoc(xSubDocID) as RootRec;
          if(xRec != null) {
            xRec.IsDsv = true;
            foreach(var xDsvEntry in xGroup) {
              var xEntry = new DsvEntryRec();
              xEntry.OrderID = xDsvEntry.Order.ID;
              xEntry.WorkerSum = xDsvEntry.WorkerSum;
              xEntry.EmployerSum = xDsvEntry.EmployerSum;
              xRec.DsvEntries.Add(xEntry);
            }

            fDocContext.SaveExistingSubDoc(xRec);
          }
        }
      }
    }

    /// <summary>
    /// Replaces the order list in the special orders subdocument with every order in fDsvOrders and
    /// writes it back. It returns false after adding an error when the subdocument is unavailable.
    /// </summary>
    protected bool CreateAndSaveOrdersList()
    {
      // получаем заглавную вкладку
      var xParRec = fDocContext.GetSpecialSubdocForEditing("static", PfrSubDocType.Efs2023_Orders) as DsvOrdersRootRec;
      if(xParRec == null) {
        AddError(ErrorLevel.Error, "Ошибка получения вкладки со списком платежных поручений ДСВ. Сведения ДСВ не были загружены.", ErrorFlags.DocSpecFormat);
        return false;
      }

      // The list is cleared and refilled, so after the last file it holds the orders of all files
      // in the import.
      xParRec.Orders.Clear();
      foreach(var xOrder in this.fDsvOrders) {
        // Any order without an ID gets a lowercased GUID before it is stored, so lines can refer
        // to it.
        if(xOrder.ID.IsNullOrEmpty())
          xOrder.ID = Guid.NewGuid().ToString().XToLowerInvariant();
        var xOrderRec = new DsvOrderRec();
        xOrderRec.OrderID = xOrder.ID;
        xOrderRec.Date = xOrder.Date;
        xOrderRec.ExecDate = xOrder.ExecDate;
        xOrderRec.Number = xOrder.Number;
        xOrderRec.ReestrNumber = xOrder.ReestrNumber;
        xOrderRec.Sum = xOrder.Sum;
        xOrderRec.WorkerSum = xOrder.WorkerSum;
        xOrderRec.EmployerSum = xOrder.EmployerSum;
        xOrderRec.PersonsCount = xOrder.PersonsCount.Denull();
        xOrderRec.PeriodYear = xOrder.PeriodYear;
        xParRec.Orders.Add(xOrderRec);
      }

      // The subdocument is written back before linking, and the DsvEntryRec order IDs refer to it.
      fDocContext.SetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, xParRec);
      return true;
    }

    /// <summary>
    /// Gives every registry line a LinkedSubDoc, creating a DSV-only entry when no match is found.
    /// New entries are indexed immediately, so matching depends on the order of the lines.
    /// </summary>
    protected void LinkDsvEntriesToImportedSubDocs()
    {
      foreach(var xEntry in this.fDsvEntries) {
        // предполагаем, что если есть СНИЛС - то он уникальный и определяет человека - и не важно, что там с прочей инфой.
        if(xEntry.Snils.NotNullOrEmpty()) {
          // Пытаемся найти сотрудника по СНИЛС в новых подвкладках
          var xScan = fImportedSubDocsBySnils.GetValues(xEntry.Snils);
          var xSnilsCnt = xScan.Count;
          if(xSnilsCnt > 0) {
            foreach(var xSubDoc in xScan) {
              if(xEntry.IsSameFio(xSubDoc)) {
                xEntry.LinkedSubDoc = xSubDoc;
                break;
              }
            }
          }
        } else {
          // предполагаем, что если СНИЛС отсутствует - то и человек скорее всего новый.
          var xFioKey = FioKey(xEntry.Surname, xEntry.Name, xEntry.Patronymic);
          if(xFioKey.NotNullOrEmpty()) {
            // поискали по ФИО - на случай, если у человека нету СНИЛС.
            var xScan = fImportedSubDocsByFio.GetValues(xFioKey);
            var xFioCnt = xScan.Count;
            // With a single candidate, the line links only if the candidate has no SNILS. That
            // candidate can be a DSV-only entry created for an earlier line, so repeated lines
            // without SNILS for the same name share one subdocument.
            if(xFioCnt == 1) {
              var xValue = xScan.FirstOrDefault;
              if(xValue.Snils.IsNullOrEmpty()) { // только если у записи из СЗВ нету СНИЛСа
                xEntry.LinkedSubDoc = xValue;
              }
            } else {
              // With several candidates, only an entry that has no saved ID and no SNILS, that is,
              // a DSV-only one, is taken, and the first such one wins. With zero candidates the
              // loop does nothing.
              foreach(var xValue in xScan) {
                // новая запись
                if(xValue.SubDocID == 0 && xValue.Snils.IsNullOrEmpty()) {
                  xEntry.LinkedSubDoc = xValue;
                  break;
                }
              }
            }
          }
        }

        //если к записи из реестра не привязана подкладка - существующая или новая - создаем новую, которая будет содержать ДСВ но не иметь других данных
        if(xEntry.LinkedSubDoc == null) {
          xEntry.LinkedSubDoc = RegisterNewDsvOnlySubDoc(xEntry);
        }
      }
    }

    /// <summary>
    /// Builds a case-insensitive name key. Example: ("Ab", "Cd", "Ef") gives "ab|cd|ef". It returns
    /// null if any part is null or empty, which keeps incomplete names out of the name index.
    /// </summary>
    protected static string FioKey(string aSurname, string aName, string aPatronymic)
    {
      if(aSurname.NotNullOrEmpty() && aName.NotNullOrEmpty() && aPatronymic.NotNullOrEmpty())
        return (aSurname + "|" + aName + "|" + aPatronymic).ToLowerInvariant();
      return null;
    }

  }
}
