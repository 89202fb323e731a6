/*
 * Reads one XML file that holds big volumes 8, 8.1, 9, 9.1, 10, 11 and 12 and writes its records
 * into the cells and repeating sub-rows of a document slot. ImportFileToDocument creates a result
 * and unit, checks that the destination accepts this import, registers and prepares storage,
 * clears volumes 8 to 12 and then streams the file through a SAX model, flushing buffered rows at
 * the end before asking the host to reload. The root's form attribute fixes the file version, each
 * BigVol sets the current volume, and each "s" element starts a main line and resets every sub-row
 * tracker. Child elements of "s" then add sub-rows to that line. Problems are recorded as errors
 * on the imported unit or file instead of being thrown.
 */
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;

using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.BigNds {
  /// <summary>
  /// Element handlers read and write shared instance state (the current volume type, the sub-row
  /// trackers), so one instance handles one import at a time, strictly in document order.
  /// </summary>
  class RawImp : NdsImportBase {

    /// <summary>
    /// One tracker per kind of repeating child data. Each is handed to StartSubLine and the MSet*
    /// calls whenever such an element appears, and StartNewMainLine resets all eight, so counting
    /// restarts for every "s" line.
    /// </summary>
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fCustomDeclsSubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fProductTypeCodesSubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fOperCodesSubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fRetrDatesSubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fPayDocsSubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fTraderSubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fAgentActivitySubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();
    private readonly BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo fTrackingSubRow = new BigDocLikeImportBase<NdsImportBase.EnVolume>.SubRowInfo();

    /// <summary>
    /// Tells the import what to do with data already present in the target volumes. In the shown
    /// code only ClearAll is acted on; AskUser and None are turned into ClearAll before the import
    /// runs.
    /// </summary>
    public enum EnCollisionsAction {
      None = 0,
      ClearAll = 1,
      ClearAffected = 2,
      Append = 3,
      AskUser = 4
    }

    /// <summary>
    /// Values equal the year in the root's form attribute, e.g. form="nds-2019" sets f2019, which
    /// is 2019.
    /// </summary>
    private enum EnFileVersion {
        None = 0,
        f2025 = 2025,
        f2021 = 2021,
        f2019 = 2019,
        f2017 = 2017,
        f2015 = 2015
    }

    /// <summary>
    /// Ordinal numbering 1 to 7 for the BigVol type attribute values 8, 8.1, 9, 9.1, 10, 11 and 12.
    /// Each BigVol model node carries one of these as AddInfo, and N_BigVol casts it back.
    /// </summary>
    private enum EnFileVolType {
        None = 0,
        f80 = 1,
        f81 = 2,
        f90 = 3,
        f91 = 4,
        f100 = 5,
        f110 = 6,
        f120 = 7
    }

    /// <summary>
    /// fFileVersion is set from the form attribute; fFileVolType is set per BigVol and read by
    /// ProcessOperCodes to pick the target column.
    /// </summary>
    private EnFileVersion fFileVersion = EnFileVersion.None;
    private EnFileVolType fFileVolType = EnFileVolType.None;
    private int fAgent10Count = 0;
    private string fRow10Num = null;
    private string fCustomDeclNum = null;

    /// <summary>
    /// A new result is created for every import, so values from an earlier call are not kept.
    /// </summary>
    public ImportResult ImResult { get; private set; }
    public ImportedUnit ImUnit { get; private set; }
    /// <summary>
    /// Set only while ImportBigPartFile runs; element handlers add their errors to it, and it is
    /// null again afterwards.
    /// </summary>
    protected ImportedFile ImFile { get; private set; }

    public EnCollisionsAction CollisionsAction { get; set; }

    /// <summary>
    /// Public entry point. AskUser and None become ClearAll so no prompt is needed; the host is a
    /// stub, so the final reload notification has no visible effect. The returned result carries a
    /// fatal error when the destination form does not accept this file.
    /// </summary>
    public ImportResult ImportFileToDocument(DocSlot aDoc, string aFileName) {
      ImResult = null;
      if (CollisionsAction == EnCollisionsAction.AskUser || CollisionsAction == EnCollisionsAction.None) {
        CollisionsAction = EnCollisionsAction.ClearAll;
      }

      DoImportFileToDocument(aDoc, aFileName, new ImportToEditorHostStub());
      return ImResult;
    }

    /// <summary>
    /// The result and unit are created before the destination check so that a rejection has a place
    /// to record its error. When the check fails, nothing is cleared and the host is not notified.
    /// </summary>
    private void DoImportFileToDocument(DocSlot aDoc, string aFileName, IImportToEditorHost aHost = null, IWin32Window aOwner = null) {
      if (aHost == null) {
        aHost = new ImportToEditorHostStub();
      }

      fDoc = aDoc;
      ImResult = new ImportResult();
      ImUnit = ImResult.AddUnit();

      if (!RecognizeDestDoc(aDoc)) {
        ImUnit.CommonErrors.Add(ErrorLevel.Fatal, "Импорт указанного файла не предусмотрен в данную отчетную форму.");
        return;
      }

      // Volumes are registered and storage prepared before any handler writes a cell.
      RegisterVolumes();
      PrepareStorage(aDoc);

      // Setting ClearAll here, whatever the caller passed, makes the clear below run on every
      // import that passes the destination check.
      CollisionsAction = EnCollisionsAction.ClearAll;
      ImUnit.CreateDocWithSubjects();
      ImUnit.Doc.Doc = aDoc;

      if (CollisionsAction == EnCollisionsAction.ClearAll) {
        // The clear runs before the file is read, so freshly imported rows are not removed by it.
        ClearAllVolumes8_12();
      }

      // The reload request goes out even when the file import recorded errors.
      ImportBigPartFile(aFileName);
      aHost.ReloadDocumentNeeded();
    }

    /// <summary>
    /// Registers the file as a sub-file of the unit so errors raised while reading it are attached
    /// to that file. ImFile is cleared at the end so later handler calls cannot write to a finished
    /// file.
    /// </summary>
    private void ImportBigPartFile(string aFileName) {

      ImFile = ImUnit.AddFile(aFileName, EnImportedFileType.SubFile);
      try {
        // XML read errors gathered during the run arrive as one OiAggregatedException; its message
        // becomes a single fatal error on the file instead of ending the whole import.
        Stuff.AggregateXmlFileReadErrors(() => IntImportBigPartFile(aFileName));
      } catch (OiAggregatedException aExp) {
        ImFile.Errors.Add(ErrorLevel.Fatal, aExp.Message);
      }

      ImFile = null;
    }

    /// <summary>
    /// A missing file gives a fatal error and returns before scanning, so FlushBdRows is not
    /// called. The model is rebuilt on each call, and the scanner is disposed by the using block
    /// once Run returns.
    /// </summary>
    private void IntImportBigPartFile(string aFileName) {

      if (!System.IO.File.Exists(aFileName)) {
        ImFile.Errors.Add(ErrorLevel.Fatal, "Файл " + aFileName + " не найден.");
        return;
      }

      var model = GetModel();
      using (XmlScanner scanner = XmlScanner.Create(aFileName, XmlScanner.GetRegularSettings())) {
        var runner = new SaxRunner();
        runner.Run(scanner, model);
      }

      // Rows written through the U* and M* calls during the scan are flushed only after the whole
      // file has been processed.
      FlushBdRows();
    }

    /// <summary>
    /// Called first by every "s" handler. StartNewSubDoc opens the new line, then all sub-row
    /// trackers restart, so the first PayDoc, Track and other children of this line begin counting
    /// afresh instead of continuing from the previous line.
    /// </summary>
    private void StartNewMainLine() {
      StartNewSubDoc();

      fCustomDeclsSubRow.Reset();
      fProductTypeCodesSubRow.Reset();
      fOperCodesSubRow.Reset();
      fRetrDatesSubRow.Reset();
      fPayDocsSubRow.Reset();
      fTraderSubRow.Reset();
      fAgentActivitySubRow.Reset();
      fTrackingSubRow.Reset();
      fAgent10Count = 0;
      fCustomDeclNum = null;
    }

    private void StartNewPseudoDynamicLine() {
      StartNewSubDoc();
    }

    /// <summary>
    /// Maps element paths to handlers: B2RawBigPart, then BigVolumes, then one BigVol per volume
    /// type, then "s" lines and their children. BigVol nodes share one element name and are told
    /// apart by a predicate on the type attribute; the third argument is the AddInfo value. Volumes
    /// 8 and 8.1, and 9 and 9.1, use the same handlers, and "Seller" and "Buyer" both go to
    /// N_SellerOrBuyer.
    /// </summary>
    private SaxModel GetModel() {

      var model = new SaxModel() {
        Root = new SaxModelNode("B2RawBigPart", N_Root, null) {
          new SaxModelNode("BigVolumes", N_BigVolumes, null) {
            // Example: <BigVol type="8.1"> fails this predicate and matches the next node, so
            // N_BigVol receives f81.
            new SaxModelNode("BigVol", x => x.AttributeValueIs("type", "8"), N_BigVol, EnFileVolType.f80) {
              new SaxModelNode("s", N_BookLine80, null) {
                // Children are matched by name, so their order within an "s" element is free;
                // repeated children each add another sub-row.
                new SaxModelNode("PayDoc", N_PayDoc, null),
                new SaxModelNode("RetrDate", N_RetrDate, null),
                new SaxModelNode("Seller", N_SellerOrBuyer, null),
                new SaxModelNode("Cust", N_Cust, null),
                new SaxModelNode("Track", N_Track, null)
              }
            },
            new SaxModelNode("BigVol", x => x.AttributeValueIs("type", "8.1"), N_BigVol, EnFileVolType.f81) {
              new SaxModelNode("s", N_BookLine80, null) {
                new SaxModelNode("PayDoc", N_PayDoc, null),
                new SaxModelNode("RetrDate", N_RetrDate, null),
                new SaxModelNode("Seller", N_SellerOrBuyer, null),
                new SaxModelNode("Cust", N_Cust, null),
                new SaxModelNode("Track", N_Track, null)
              }
            },
            new SaxModelNode("BigVol", x => x.AttributeValueIs("type", "9"), N_BigVol, EnFileVolType.f90) {
              new SaxModelNode("s", N_BookLine90, null) {
                // WareType appears only under volumes 9 and 9.1; N_WareType filters again by
                // volume and destination form.
                new SaxModelNode("WareType", N_WareType, null),
                new SaxModelNode("Buyer", N_SellerOrBuyer, null),
                new SaxModelNode("PayDoc", N_PayDoc, null),
                new SaxModelNode("Cust", N_Cust, null),
                new SaxModelNode("Track", N_Track, null)
              }
            },
            new SaxModelNode("BigVol", x => x.AttributeValueIs("type", "9.1"), N_BigVol, EnFileVolType.f91) {
              new SaxModelNode("s", N_BookLine90, null) {
                new SaxModelNode("WareType", N_WareType, null),
                new SaxModelNode("Buyer", N_SellerOrBuyer, null),
                new SaxModelNode("PayDoc", N_PayDoc, null),
                new SaxModelNode("Cust", N_Cust, null),
                new SaxModelNode("Track", N_Track, null)
              }
            },
            new SaxModelNode("BigVol", x => x.AttributeValueIs("type", "10"), N_BigVol, EnFileVolType.f100) {
              new SaxModelNode("s", N_BookLine100, null) {
                // Rec10 exists only under volume 10 and fills the agent-activity sub-rows of
                // column 13.
                new SaxModelNode("Rec10", N_Rec100, null),
                new SaxModelNode("Track", N_Track, null)
              }
            },
            new SaxModelNode("BigVol", x => x.AttributeValueIs("type", "11"), N_BigVol, EnFileVolType.f110) {
              new SaxModelNode("s", N_BookLine110, null) {
                new SaxModelNode("Track", N_Track, null)
              }
            },
            new SaxModelNode("BigVol", x => x.AttributeValueIs("type", "12"), N_BigVol, EnFileVolType.f120) {
              new SaxModelNode("s", N_BookLine120, null)
            }
          }
        }
      };

      return model;
    }

    /// <summary>
    /// Has no work of its own; the node lets the model descend to BigVolumes.
    /// </summary>
    private void N_Root(SaxModelContext x) {
    }

    /// <summary>
    /// Checks the form attribute and sets the file version. A missing or empty value and an unknown
    /// value each give an Error with a different message, e.g. form="nds-2023" produces the message
    /// that names that value. Either way StopRunning halts the scan, so no volume in the file is
    /// read.
    /// </summary>
    private void N_BigVolumes(SaxModelContext x) {

      var lFormat = x.StringAttribute("form", "");
      switch (lFormat.Denull()) {
      case "nds-2025":  fFileVersion = EnFileVersion.f2025;  break;
      case "nds-2021":  fFileVersion = EnFileVersion.f2021;  break;
      case "nds-2019":  fFileVersion = EnFileVersion.f2019;  break;
      case "nds-2017":  fFileVersion = EnFileVersion.f2017;  break;
      case "nds-2015":  fFileVersion = EnFileVersion.f2015;  break;
      default:
        if (lFormat.IsNullOrEmpty()) {
          ImFile.Errors.Add(ErrorLevel.Error, "Отсутствует или не указана версия отчётной формы. Загрузка сведений больших разделов невозможна.");
        } else {
          ImFile.Errors.Add(ErrorLevel.Error, "Загрузка версии отчётной формы загружаемого файла (" + lFormat + ") не может быть загружена текущей версией программы. Загрузка сведений больших разделов невозможна.");
        }
        x.Runner.StopRunning();
        return;
      }
    }

    /// <summary>
    /// Turns the BigVol node's AddInfo into the file volume type and the matching EnVolume. Child
    /// handlers choose their target cells by CurrVolumeType, while ProcessOperCodes uses
    /// fFileVolType stored here. The default branch is taken only when AddInfo is not one of the
    /// seven types; it records an error and stops the scan.
    /// </summary>
    private void N_BigVol(SaxModelContext x) {
      fFileVolType = (EnFileVolType)x.AddInfo;

      var volume8type = EnVolume.None;
      switch (fFileVolType) {
      case EnFileVolType.f80:   volume8type = EnVolume.v80;   break;
      case EnFileVolType.f81:   volume8type = EnVolume.v81;   break;
      case EnFileVolType.f90:   volume8type = EnVolume.v90;   break;
      case EnFileVolType.f91:   volume8type = EnVolume.v91;   break;
      case EnFileVolType.f100:  volume8type = EnVolume.v100;  break;
      case EnFileVolType.f110:  volume8type = EnVolume.v110;  break;
      case EnFileVolType.f120:  volume8type = EnVolume.v120;  break;
      default:
        ImFile.Errors.Add(ErrorLevel.Error, "Отсутствует или указан неверно номер раздела.");
        x.Runner.StopRunning();
        break;
      }

      SetCurrentVolume(volume8type);
    }

    /// <summary>
    /// Starts a new line of volume 8 or 8.1 and writes its scalar cells through BdKey8 column
    /// numbers. Missing text attributes become "" and missing money becomes 0, so each cell is
    /// written on every line. Column 2 is filled by ProcessOperCodes as sub-rows; columns 11, 12,
    /// 13, 16 and 20 are filled by child elements.
    /// </summary>
    private void N_BookLine80(SaxModelContext x) {
      StartNewMainLine();

      // 1 - Порядковый номер (------ Имя: row_num)
      USetString(0, BdKey8(1), x.StringAttribute("num", ""));

      // 2 - Код причины изменений
      ProcessOperCodes(x.StringAttribute("oper", ""));

      // 3 - Номер счета-фактуры
      USetString(0, BdKey8(3), x.StringAttribute("inum",""));

      // 4 - Дата выдачи
      USetDate  (0, BdKey8(4), x.DateAttribute("idate"));

      // 5 - АИ - (Номер АИ)
      USetString(0, BdKey8(5), x.StringAttribute("ainum", ""));

      // 6 - Дата выдачи АИ
      USetDate  (0, BdKey8(6), x.DateAttribute("aidate"));

      // 7 - Номер корректировочного счета-фактуры
      USetString(0, BdKey8(7), x.StringAttribute("cinum", ""));

      // 8 - Дата выдачи корректировочного счета-фактуры
      USetDate  (0, BdKey8(8), x.DateAttribute("cidate"));

      // 9 - Номер АКСФ
      USetString(0, BdKey8(9), x.StringAttribute("acinum", ""));

      // 10 - Дата выдачи АКСФ (---- Имя: adj_cinum_date)
      USetDate  (0, BdKey8(10), x.DateAttribute("acidate"));

      // 14 - ИНН поставщика
      USetString(0, BdKey8(14), x.StringAttribute("mid_inn", ""));

      // 15 - КПП поставщика
      USetString(0, BdKey8(15), x.StringAttribute("mid_kpp", ""));

      // 17 - Код валюты
      USetString(0, BdKey8(17), x.StringAttribute("currcode", ""));
      // 170 - Сумма по счету-фактуре с учетом НДС
      USetMoney(0, BdKey8(18), x.NuMoneyAttribute("sumbuy170", 0));

      // 180 - Сумма НДС
      USetMoney(0, BdKey8(19), x.NuMoneyAttribute("sumtax180", 0));
    }

    /// <summary>
    /// Same pattern for volumes 9 and 9.1 via BdKey9. Columns 26 onward depend on the destination
    /// form, handled by the switch at the end; column 2 comes from ProcessOperCodes and columns 5,
    /// 12, 15, 25 and 28 from child elements.
    /// </summary>
    private void N_BookLine90(SaxModelContext x) {
      StartNewMainLine();

      // 1 - Порядковый номер (------ Имя: row_num)
      USetString(0, BdKey9(1), x.StringAttribute("num", ""));

      // 2 - Код причины изменений
      ProcessOperCodes(x.StringAttribute("oper", ""));

      // 3 - Номер счета-фактуры
      USetString(0, BdKey9(3), x.StringAttribute("inum", ""));

      // 4 - Дата выдачи
      USetDate  (0, BdKey9(4), x.DateAttribute("idate"));

      // 6 - Номер АИ
      USetString(0, BdKey9(6), x.StringAttribute("ainum", ""));

      // 7 - Дата выдачи АИ
      USetDate  (0, BdKey9(7), x.DateAttribute("aidate"));

      // 8 - Номер корректировочного счета-фактуры
      USetString(0, BdKey9(8), x.StringAttribute("cinum", ""));

      // 9 - Дата выдачи корректировочного счета-фактуры
      USetDate  (0, BdKey9(9), x.DateAttribute("cidate"));

      // 10 - Номер АКСФ
      USetString(0, BdKey9(10), x.StringAttribute("acinum", ""));

      // 11 - Дата выдачи АКСФ
      USetDate  (0, BdKey9(11), x.DateAttribute("acidate"));

      // 13 - ИНН поставщика
      USetString(0, BdKey9(13), x.StringAttribute("mid_inn", ""));

      // 14 - КПП поставщика
      USetString(0, BdKey9(14), x.StringAttribute("mid_kpp", ""));

      // 16 - Код валюты
      USetString(0, BdKey9(16), x.StringAttribute("currcode", ""));

      // 17 - Сумма по счету-фактуре с учетом НДС в валюте счета-фактуры
      USetMoney(0, BdKey9(17), x.NuMoneyAttribute("sumbuycur", 0));

      // 18 - Сумма по счету-фактуре с учетом НДС в руб. и коп.
      USetMoney(0, BdKey9(18), x.NuMoneyAttribute("sumbuyrub", 0));

      // 19 - в т.ч. по товарам (работам, услугам), имущественным правам
      USetMoney(0, BdKey9(19), x.NuMoneyAttribute("sumtr18", 0));

      // 20
      USetMoney(0, BdKey9(20), x.NuMoneyAttribute("sumtr10", 0));

      // 21
      USetMoney(0, BdKey9(21), x.NuMoneyAttribute("sumtr0", 0));

      // 22
      USetMoney(0, BdKey9(22), x.NuMoneyAttribute("sumtax18", 0));

      // 23
      USetMoney(0, BdKey9(23), x.NuMoneyAttribute("sumtax10", 0));

      // 24 - Сумма НДС по товарам, имущественным правам
      USetMoney(0, BdKey9(24), x.NuMoneyAttribute("sumtax0", 0));

      // For 2019 and 2021 destinations only columns 26 and 27 are added. A 2025 destination also
      // gets columns 29 to 32 from the rate-7 and rate-5 attributes. Other form types write none
      // of these columns. Both the return and the break leave the method.
      switch (fDestFormType) {
      case EnDocFormType.f2019:
      case EnDocFormType.f2021:
          // 26 - в т.ч. по товарам (работам, услугам), имущественным правам
          USetMoney(0, BdKey9(26), x.NuMoneyAttribute("sumtr20", 0));
          // 27 - Сумма НДС по товарам, имущественным правам
          USetMoney(0, BdKey9(27), x.NuMoneyAttribute("sumtax20", 0));
          return;

      case EnDocFormType.f2025:
          // 26 - в т.ч. по товарам (работам, услугам), имущественным правам
          USetMoney(0, BdKey9(26), x.NuMoneyAttribute("sumtr20", 0));

          // 27 - Сумма НДС по товарам, имущественным правам
          USetMoney(0, BdKey9(27), x.NuMoneyAttribute("sumtax20", 0));

          USetMoney(0, BdKey9(29), x.NuMoneyAttribute("sumtr7", 0));

          USetMoney(0, BdKey9(30), x.NuMoneyAttribute("sumtr5", 0));

          USetMoney(0, BdKey9(31), x.NuMoneyAttribute("sumtax7", 0));

          USetMoney(0, BdKey9(32), x.NuMoneyAttribute("sumtax5", 0));

          break;
      }
    }

    /// <summary>
    /// Starts a line of volume 10. The buyer INN and KPP are always written; columns 13 to 23 come
    /// from attributes only when the destination is the 2021 form. The agent-activity sub-rows in
    /// column 13 come from Rec10 children.
    /// </summary>
    private void N_BookLine100(SaxModelContext x) {
      StartNewMainLine();

      // 1 - Порядковый номер (------ Имя: row_num)
      USetString(0, BdKey10(1), fRow10Num = x.StringAttribute("num", ""));

      // 2 - Код причины изменений
      ProcessOperCodes(x.StringAttribute("oper", ""));

      // 3 - Номер счета-фактуры
      USetString(0, BdKey10(3), x.StringAttribute("inum", ""));

      // 4 - Дата выдачи
      USetDate(0, BdKey10(4), x.DateAttribute("idate"));

      // 5 - Номер АИ
      USetString(0, BdKey10(5), x.StringAttribute("ainum", ""));

      // 6 - Дата выдачи АИ
      USetDate(0, BdKey10(6), x.DateAttribute("aidate"));

      // 7 - Номер корректировочного счета-фактуры
      USetString(0, BdKey10(7), x.StringAttribute("cinum", ""));

      // 8 - Дата выдачи корректировочного счета-фактуры
      USetDate(0, BdKey10(8), x.DateAttribute("cidate"));

      // 9 - Номер АКСФ
      USetString(0, BdKey10(9), x.StringAttribute("acinum", ""));

      // 10 - Дата выдачи АКСФ
      USetDate(0, BdKey10(10), x.DateAttribute("acidate"));

      // For a 2015 destination the source date goes to key 2 given directly, not through BdKey10.
      if ( fDestFormType == EnDocFormType.f2015 ) {
        // 2 - дата исходного счета-фактуры
        USetDate(0, 2, x.DateAttribute("src_date"));
      }

      // 11 - ИНН покупателя
      USetString(0, BdKey10(11), x.StringAttribute("buyer_inn", ""));

      // 12 - КПП покупателя
      USetString(0, BdKey10(12), x.StringAttribute("buyer_kpp", ""));

      if ( fDestFormType == EnDocFormType.f2021 ) {
        // 13 - ИНН продавца
        USetString(0, BdKey10_2021(13), x.StringAttribute("seller_inn", ""));
        // 14 - КПП продавца
        USetString(0, BdKey10_2021(14), x.StringAttribute("seller_kpp", ""));
        // 15 - Номер корректируемого счета-фактуры
        USetString(0, BdKey10_2021(15), x.StringAttribute("s_inum", ""));
        // 16 - Дата выдачи корректируемого счета-фактуры
        USetDate(0, BdKey10_2021(16), x.DateAttribute("s_idate"));
        // 17 - Код валюты
        USetString(0, BdKey10_2021(17), x.StringAttribute("currcode", ""));
        // 18
        USetMoney(0, BdKey10_2021(18), x.NuMoneyAttribute("sumtot", 0));
        // 19
        USetMoney(0, BdKey10_2021(19), x.NuMoneyAttribute("sumtax", 0));
        // 20 - Стоимость товаров (работ, услуг), имущественных прав с НДС – разница стоимостей (плюс)
        USetMoney(0, BdKey10_2021(20), x.NuMoneyAttribute("difd", 0));
        // 21 - Сумма НДС от стоимости товаров (работ, услуг), имущественных прав – разница стоимостей (плюс)
        USetMoney(0, BdKey10_2021(21), x.NuMoneyAttribute("difi", 0));
        // 22 - Стоимость товаров (работ, услуг), имущественных прав с НДС – разница стоимостей (минус)
        USetMoney(0, BdKey10_2021(22), x.NuMoneyAttribute("cdifd", 0));
        // 23 - Сумма НДС от стоимости товаров (работ, услуг), имущественных прав – разница стоимостей (минус)
        USetMoney(0, BdKey10_2021(23), x.NuMoneyAttribute("cdifi", 0));
      }
    }

    /// <summary>
    /// Each Rec10 element adds one sub-row under column 13 of volume 10 and fills sub-columns 1 to
    /// 11 through BdKey10_1019. It reads the same attribute names that the 2021 form reads into
    /// main-line columns 13 to 23.
    /// </summary>
    private void N_Rec100(SaxModelContext x) {
      StartSubLine(fAgentActivitySubRow, BdKey10(13));

      MSetString(0, BdKey10_1019(1), x.StringAttribute("seller_inn", ""), fAgentActivitySubRow);
      MSetString(0, BdKey10_1019(2), x.StringAttribute("seller_kpp", ""), fAgentActivitySubRow);
      MSetString(0, BdKey10_1019(3), x.StringAttribute("s_inum", ""), fAgentActivitySubRow);
      MSetDate(0, BdKey10_1019(4), x.DateAttribute("s_idate"), fAgentActivitySubRow);
      MSetString(0, BdKey10_1019(5), x.StringAttribute("currcode", ""), fAgentActivitySubRow);
      MSetMoney(0, BdKey10_1019(6), x.NuMoneyAttribute("sumtot", 0), fAgentActivitySubRow);
      MSetMoney(0, BdKey10_1019(7), x.NuMoneyAttribute("sumtax", 0), fAgentActivitySubRow);
      MSetMoney(0, BdKey10_1019(8), x.NuMoneyAttribute("difd", 0), fAgentActivitySubRow);
      MSetMoney(0, BdKey10_1019(9), x.NuMoneyAttribute("difi", 0), fAgentActivitySubRow);
      MSetMoney(0, BdKey10_1019(10), x.NuMoneyAttribute("cdifd", 0), fAgentActivitySubRow);
      MSetMoney(0, BdKey10_1019(11), x.NuMoneyAttribute("cdifi", 0), fAgentActivitySubRow);
    }

    /// <summary>
    /// Starts a line of volume 11 with the same key-column layout as volume 10, plus intermediary
    /// INN and KPP, the operation kind code and the four difference amounts. The tracking sub-rows
    /// of column 23 come from Track children.
    /// </summary>
    private void N_BookLine110(SaxModelContext x) {
      StartNewMainLine();

      // 1 - Порядковый номер (------ Имя: row_num)
      USetString(0, BdKey11(1), x.StringAttribute("num", ""));

      // 2 - Код причины изменений
      ProcessOperCodes(x.StringAttribute("oper", ""));

      // 3 - Номер счета-фактуры
      USetString(0, BdKey11(3), x.StringAttribute("inum", ""));

      // 4 - Дата выдачи
      USetDate(0, BdKey11(4), x.DateAttribute("idate"));

      // 5 - Номер АИ
      USetString(0, BdKey11(5), x.StringAttribute("ainum", ""));

      // 6 - Дата выдачи АИ
      USetDate(0, BdKey11(6), x.DateAttribute("aidate"));

      // 7 - Номер корректировочного счета-фактуры
      USetString(0, BdKey11(7), x.StringAttribute("cinum", ""));

      // 8 - Дата выдачи корректировочного счета-фактуры
      USetDate(0, BdKey11(8), x.DateAttribute("cidate"));

      // 9 - Номер АКСФ
      USetString(0, BdKey11(9), x.StringAttribute("acinum", ""));

      // 10 - Дата выдачи АКСФ
      USetDate(0, BdKey11(10), x.DateAttribute("acidate"));

      // For a 2015 destination the source date goes to key 2 given directly, not through BdKey11.
      if ( fDestFormType == EnDocFormType.f2015 ) {
        // 2 - дата исходного счета-фактуры
        USetDate(0, 2, x.DateAttribute("src_date"));
      }

      // 11 - ИНН продавца
      USetString(0, BdKey11(11), x.StringAttribute("seller_inn", ""));
      // 12 - КПП продавца
      USetString(0, BdKey11(12), x.StringAttribute("seller_kpp", ""));
      // 13 - ИНН посредника
      USetString(0, BdKey11(13), x.StringAttribute("mid_inn", ""));
      // 14 - КПП посредника
      USetString(0, BdKey11(14), x.StringAttribute("mid_kpp", ""));
      // 15 - Код вида операции
      USetString(0, BdKey11(15), x.StringAttribute("dealcode", ""));
      // 16 - Код валюты
      USetString(0, BdKey11(16), x.StringAttribute("currcode", ""));
      // 17
      USetMoney(0, BdKey11(17), x.NuMoneyAttribute("sumtot", 0));
      // 18
      USetMoney(0, BdKey11(18), x.NuMoneyAttribute("sumtax", 0));
      // 19 - Стоимость товаров (работ, услуг), имущественных прав с НДС – разница стоимостей (плюс)
      USetMoney(0, BdKey11(19), x.NuMoneyAttribute("difd", 0));
      // 20 - Сумма НДС от стоимости товаров (работ, услуг), имущественных прав – разница стоимостей (плюс)
      USetMoney(0, BdKey11(20), x.NuMoneyAttribute("difi", 0));
      // 21 - Стоимость товаров (работ, услуг), имущественных прав с НДС – разница стоимостей (минус)
      USetMoney(0, BdKey11(21), x.NuMoneyAttribute("cdifd", 0));
      // 22 - Cумма НДС от стоимости товаров (работ, услуг), имущественных прав – разница стоимостей (минус)
      USetMoney(0, BdKey11(22), x.NuMoneyAttribute("cdifi", 0));
    }

    /// <summary>
    /// Starts a line of volume 12. The change-reason codes are read only for destinations at or
    /// above the 2025 form; this compares EnDocFormType by its numeric value, so it depends on the
    /// order of that enum.
    /// </summary>
    private void N_BookLine120(SaxModelContext x) {
      StartNewMainLine();

      if ( (int)fDestFormType >= (int)EnDocFormType.f2025 ) {
        // 2 - Код причины изменений
        ProcessOperCodes(x.StringAttribute("oper", ""));
      }

      // 1 - Номер счета-фактуры
      USetString(0, BdKey12(1), x.StringAttribute("inum", ""));

      // 2 - Дата выдачи
      USetDate(0, BdKey12(2), x.DateAttribute("idate"));

      // 3 - ИНН покупателя
      USetString(0, BdKey12(3), x.StringAttribute("buyer_inn", ""));

      // 4 - КПП покупателя
      USetString(0, BdKey12(4), x.StringAttribute("buyer_kpp", ""));

      // 5 - Код валюты
      USetString(0, BdKey12(5), x.StringAttribute("currcode", ""));

      // 6 - Стоимость товаров (работ), имущественных прав с НДС
      USetMoney(0, BdKey12(6), x.NuMoneyAttribute("sumnotax", 0));

      // 7 - Сумма НДС
      USetMoney(0, BdKey12(7), x.NuMoneyAttribute("sumtax", 0));

      // 8 - Стоимость товаров (работ), имущественных прав с НДС
      USetMoney(0, BdKey12(8), x.NuMoneyAttribute("sumtot", 0));
    }

    /// <summary>
    /// Adds a payment document sub-row for volumes 8, 8.1, 9 and 9.1; under other volumes the
    /// element is ignored. The first MSet argument matches the volume's column numbers (11 and 12
    /// for volume 8, 15 and 16 for volume 9), and the second is sub-column 1 or 2.
    /// </summary>
    private void N_PayDoc(SaxModelContext x) {
      switch (CurrVolumeType) {
      case EnVolume.v80:
        StartSubLine(fPayDocsSubRow, BdKey8(11));
        MSetString(11, 1, x.StringAttribute("num", ""), fPayDocsSubRow);
        MSetDate(12, 2, x.DateAttribute("date"), fPayDocsSubRow);
        break;
      case EnVolume.v81:
        StartSubLine(fPayDocsSubRow, BdKey8(11));
        MSetString(11, 1, x.StringAttribute("num", ""), fPayDocsSubRow);
        MSetDate  (12, 2, x.DateAttribute("date"), fPayDocsSubRow);
        break;
      case EnVolume.v90:
        StartSubLine(fPayDocsSubRow, BdKey9(15));
        MSetString(15, 1, x.StringAttribute("num", ""), fPayDocsSubRow);
        MSetDate(16, 2, x.DateAttribute("date"), fPayDocsSubRow);
        break;
      case EnVolume.v91:
        StartSubLine(fPayDocsSubRow, BdKey9(15));
        MSetString(15, 1, x.StringAttribute("num", ""), fPayDocsSubRow);
        MSetDate  (16, 2, x.DateAttribute("date"), fPayDocsSubRow);
        break;
      }
    }

    /// <summary>
    /// Acceptance dates form sub-rows of column 12, and only for volumes 8 and 8.1.
    /// </summary>
    private void N_RetrDate(SaxModelContext x) {
      switch (CurrVolumeType) {
      case EnVolume.v80:
        StartSubLine(fRetrDatesSubRow, BdKey8(12));
        MSetDate(13, 1, x.DateAttribute("date"), fRetrDatesSubRow);
        break;
      case EnVolume.v81:
        StartSubLine(fRetrDatesSubRow, BdKey8(12));
        MSetDate  (13, 1, x.DateAttribute("date"), fRetrDatesSubRow);
        break;
      }
    }

    /// <summary>
    /// Each Seller or Buyer element adds one INN/KPP sub-row, in column 13 for volumes 8 and 8.1
    /// and in column 12 for volumes 9 and 9.1.
    /// </summary>
    private void N_SellerOrBuyer(SaxModelContext x) {
      switch(CurrVolumeType) {
      case EnVolume.v80:
      case EnVolume.v81:
        StartSubLine(fTraderSubRow, BdKey8(13));
        MSetString(0, 1, x.StringAttribute("inn", ""), fTraderSubRow);
        MSetString(0, 2, x.StringAttribute("kpp", ""), fTraderSubRow);
        break;
      case EnVolume.v90:
      case EnVolume.v91:
        StartSubLine(fTraderSubRow, BdKey9(12));
        MSetString(0, 1, x.StringAttribute("inn", ""), fTraderSubRow);
        MSetString(0, 2, x.StringAttribute("kpp", ""), fTraderSubRow);
        break;
      case EnVolume.v100:
        USetString(0, BdKey10(11), x.StringAttribute("inn", ""));
        USetString(0, BdKey10(12), x.StringAttribute("kpp", ""));
        break;
      case EnVolume.v110:
        USetString(0, BdKey11( 11), x.StringAttribute("inn", ""));
        USetString(0, BdKey11( 12), x.StringAttribute("kpp", ""));
        break;
      case EnVolume.v120:
        USetString(0, BdKey12(3), x.StringAttribute("inn", ""));
        USetString(0, BdKey12(4), x.StringAttribute("kpp", ""));
        break;
      }
    }

    /// <summary>
    /// The layout of the customs declaration number depends on the destination form. For volume 8,
    /// 2017 and 2019 targets get one sub-row per Cust element, a 2015 target gets a single cell, so
    /// a later Cust overwrites an earlier one. Volume 9 uses sub-rows for 2017 and 2019 only, and
    /// other form types write nothing.
    /// </summary>
    private void N_Cust(SaxModelContext x) {
      switch (CurrVolumeType) {
      case EnVolume.v80:
      case EnVolume.v81:
        switch (fDestFormType) {
        case EnDocFormType.f2017:
        case EnDocFormType.f2019:
          StartSubLine(fCustomDeclsSubRow, BdKey8(16));
          MSetString(0, 1, x.StringAttribute("custnum", ""), fCustomDeclsSubRow);
          break;
        case EnDocFormType.f2015:
          USetString(0, BdKey8(16), x.StringAttribute("custnum", ""));
          break;
        }
        break;
      case EnVolume.v90:
      case EnVolume.v91:
        switch (fDestFormType) {
        case EnDocFormType.f2017:
        case EnDocFormType.f2019:
          StartSubLine(fCustomDeclsSubRow, BdKey9(5));
          MSetString(0, 1, x.StringAttribute("custnum", ""), fCustomDeclsSubRow);
          break;
        }
        break;
      }
    }

    /// <summary>
    /// Each Track element adds a sub-row holding the number, unit code, quantity and sum. The
    /// parent column is 20 for volume 8, 28 for volume 9, 24 through BdKey10_2021 for volume 10
    /// whatever the form, and 23 for volume 11.
    /// </summary>
    private void N_Track(SaxModelContext x) {
      switch (CurrVolumeType) {
      case EnVolume.v80:
      case EnVolume.v81:
        StartSubLine(fTrackingSubRow, BdKey8(20));
        MSetString(0, 1, x.StringAttribute("custnum", ""), fTrackingSubRow);
        MSetString(0, 2, x.StringAttribute("okei", ""), fTrackingSubRow);
        MSetDecimal(0, 3, x.NuDecimalAttribute("amount"), fTrackingSubRow);
        MSetMoney(0, 4, x.NuMoneyAttribute("sum", 0), fTrackingSubRow);
        break;
      case EnVolume.v90:
      case EnVolume.v91:
        StartSubLine(fTrackingSubRow, BdKey9(28));
        MSetString(0, 1, x.StringAttribute("custnum", ""), fTrackingSubRow);
        MSetString(0, 2, x.StringAttribute("okei", ""), fTrackingSubRow);
        MSetDecimal(0, 3, x.NuDecimalAttribute("amount"), fTrackingSubRow);
        MSetMoney(0, 4, x.NuMoneyAttribute("sum", 0), fTrackingSubRow);
        break;
      case EnVolume.v100:
        StartSubLine(fTrackingSubRow, BdKey10_2021(24));
        MSetString(0, 1, x.StringAttribute("custnum", ""), fTrackingSubRow);
        MSetString(0, 2, x.StringAttribute("okei", ""), fTrackingSubRow);
        MSetDecimal(0, 3, x.NuDecimalAttribute("amount"), fTrackingSubRow);
        MSetMoney(0, 4, x.NuMoneyAttribute("sum", 0), fTrackingSubRow);
        break;
      case EnVolume.v110:
        StartSubLine(fTrackingSubRow, BdKey11(23));
        MSetString(0, 1, x.StringAttribute("custnum", ""), fTrackingSubRow);
        MSetString(0, 2, x.StringAttribute("okei", ""), fTrackingSubRow);
        MSetDecimal(0, 3, x.NuDecimalAttribute("amount"), fTrackingSubRow);
        MSetMoney(0, 4, x.NuMoneyAttribute("sum", 0), fTrackingSubRow);
        break;
      }
    }

    /// <summary>
    /// Splits the change-reason codes on '|' and skips empty parts, so each non-empty code becomes
    /// its own sub-row. Example: "1|3||5" gives three sub-rows holding 1, 3 and 5. The column is
    /// picked by fFileVolType: 2 for volumes 8 and 9, 2 (first MSet argument 3) for 10 and 11, and
    /// 9 for volume 12, the last only for 2025 or later destinations.
    /// </summary>
    private void ProcessOperCodes(string aCodes) {
      if ( aCodes.IsNullOrEmpty() )
        return;

      foreach ( var item in aCodes.SplitToEnumerable('|') )
        if ( item.NotNullOrEmpty() ) {
          switch (fFileVolType) {
          case EnFileVolType.f80:
            StartSubLine(fOperCodesSubRow, BdKey8(2));
            MSetString(2, 1, item, fOperCodesSubRow);
            break;
          case EnFileVolType.f81:
            StartSubLine(fOperCodesSubRow, BdKey8(2));
            MSetString(2, 1, item, fOperCodesSubRow);
            break;
          case EnFileVolType.f90:
            StartSubLine(fOperCodesSubRow, BdKey9(2));
            MSetString(2, 1, item, fOperCodesSubRow);
            break;
          case EnFileVolType.f91:
            StartSubLine(fOperCodesSubRow, BdKey9(2));
            MSetString(2, 1, item, fOperCodesSubRow);
            break;
          case EnFileVolType.f100:
            StartSubLine(fOperCodesSubRow, BdKey10(2));
            MSetString(3, 1, item, fOperCodesSubRow);
            break;
          case EnFileVolType.f110:
            StartSubLine(fOperCodesSubRow, BdKey11(2));
            MSetString(3, 1, item, fOperCodesSubRow);
            break;
          case EnFileVolType.f120:
            if ( (int)fDestFormType >= (int)EnDocFormType.f2025 ) {
              StartSubLine(fOperCodesSubRow, BdKey12(9));
              MSetString(9, 1, item, fOperCodesSubRow);
            }
            break;
          }
        }
    }

    /// <summary>
    /// Product type codes go to sub-rows of column 25, only for volumes 9 and 9.1, only when the c
    /// attribute is non-empty and only for destinations at or above the 2019 form by numeric enum
    /// order.
    /// </summary>
    private void N_WareType(SaxModelContext x) {
      var lValue = x.StringAttribute("c", "");
      if (lValue.NotNullOrEmpty() && (int)fDestFormType >= (int)EnDocFormType.f2019) {
        switch (CurrVolumeType) {
        case EnVolume.v90:
          StartSubLine(fProductTypeCodesSubRow, BdKey9(25));
          MSetString(0, 1, lValue, fProductTypeCodesSubRow);
          break;
        case EnVolume.v91:
          StartSubLine(fProductTypeCodesSubRow, BdKey9(25));
          MSetString(0, 1, lValue, fProductTypeCodesSubRow);
          break;
        }
      }
    }

  }

}
