/*
 * Writes one ЕФС-1 quarterly or annual XML file in the 2023 format from the document's main
 * sub-documents and its report cells. DoExport loads the sub-document list and the cells, clears
 * the ДСВ order map and opens the file. It then writes the sections in a fixed order: header,
 * payer, the СЗВ block, the ОСС block, signatures, fill date and tech info. fXml is set only while
 * the file is open, and every writer method depends on it. In the СЗВ block, fDsvOrdersByID is
 * filled during the ЗЛ pass and read by WriteDsvNodes, so that pass must run first. fKprCells
 * feeds HasOss and all of the ОСС writers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;


//! Экспорт ЕФС-1 по формату 2023 года.
namespace DrasaVex.Client.Main.Pfr.Export.Efs
{
  /// <summary>
  /// Works on the fXml writer, the fKprCells report cells, the fEfsNs and fUtNs namespaces and the
  /// helper writers it inherits from Efs2023_CommonExport. The class itself adds the ЗЛ pass, the
  /// ДСВ registers and the ОСС section.
  /// </summary>
  internal class Exporter_EfsQuart_2023: Efs2023_CommonExport
  {
    // Типы.
    //! Информация о плательщике ОССа (ДСВ).
    protected class TDsvPerson
    {
      /// <summary>
      /// Copied from the RootRec of the person's sub-document in CollectDsvInfo, and later written
      /// as ФИО and СНИЛС in the person's РеестрДСВ entry.
      /// </summary>
      public string Surname;
      public string Name;
      public string Patronymic;
      public string Snils;

      //! id подраздела в котором хранятся данные ЗЛ.
      public long SubDocID;
    }


    //! Информация о записи реестра ДСВ ОССа.
    protected class TDsvEntry
    {
      /// <summary>
      /// Each call of CollectDsvInfo creates one TDsvPerson per sub-document. All entries from that
      /// record, even under different orders, point to the same instance.
      /// </summary>
      public TDsvPerson Person;
      /// <summary>
      /// Both sums are nullable. The writers treat null as zero through Denull when they choose
      /// which sum tags to emit.
      /// </summary>
      public decimal? WorkerSum;
      public decimal? EmployerSum;
    }


    //! Информация об ордере ДСВ ОССа.
    protected class TDsvOrder
    {
      /// <summary>
      /// Same string as the key of this order in fDsvOrdersByID. It is never null or empty, because
      /// entries without an OrderID are skipped.
      /// </summary>
      public string        OrderID;
      /// <summary>
      /// Entries keep the order in which sub-documents were visited and, within one record, the
      /// order of its DsvEntries.
      /// </summary>
      public readonly List<TDsvEntry> Entries = new List<TDsvEntry>();
    }


    //! Создание и инициализация экземпляра класса.
    internal Exporter_EfsQuart_2023()
    {
      // Данные год, квартал (не подраздел Корректировок)
      fIsTd = false;
    }


    //! Выполнение экспорта.
    protected override void DoExport()
    {
      // Обеспечение возможности прекратить экспорт.
      fProgressBlock.StopEnabled = true;

      // Прочитать список подразделов документа.
      LoadSubDocsList();

      // Загрузить ячейки отчета и сбросить информацию об ордерах.
      EnsureKprCellsLoaded();
      // The map is an instance field, so without this Clear a repeated DoExport would append
      // entries to orders left over from an earlier run.
      fDsvOrdersByID.Clear();

      // Зарегистрировать в результатах экспорта файл ФСЗВ.
      StartFileResult("Файл сведений ЕФС-1 (квартальная/годовая отчетность)",
        null, null);

      // Заполнить xml в файле ФСЗВ.
      fFileGuid = Guid.NewGuid();
      // The new GUID goes into the file name and is also kept in fFileGuid for the rest of the
      // export.
      string filePath = Path.Combine(Folder, GenerateFileNameForPfr("ЕФС-1", fFileGuid));
      using(XmlFormer xf = OpenXml(filePath, Stuff.UTF8WithoutBom))
      {
        // Начать выгрузку xml в этот файл.
        fXml = xf;
        fXml.StartXml();

        // МетаИнформация о пакете.
        WriteHeader();

        fXml.OpenNode("ЕФС-1");

        // Информация о плательщике страховых взносов.
        WriteTaxpayerInfo();

        // Сведения о застрахованных лицах.
        if(MainSubDocsCount > 0)
        {
          fXml.OpenNode("СЗВ");

          // Must come before WriteDsvNodes: this pass is what fills fDsvOrdersByID, which the
          // registers are built from.
          WriteZLNodesAndCollectDsvList();
          WriteDnpNode();
          WriteDsvNodes();

          fXml.CloseNode("СЗВ");
        }

        // Сведения об ОСС.
        if(HasOss())
        {
          fXml.OpenNode("ОСС");
          WriteOssSequence();
          fXml.CloseNode("ОСС");
        }

        // Сведения о работодателе (подписи).
        WriteLeaderInfo();

        // Дата заполнения.
        fXml.SimpleNode("ДатаЗаполнения", Doc.SignDate.CaseNullOrEmpty(DateTime.Today),
          XmlDateFormat.YmdDefis);

        fXml.CloseNode("ЕФС-1");
      
        // И информация об экспорте.
        WriteTechInfo();
        // This method never opens ЭДПФР itself, so this call pairs with an open made earlier in
        // the file. The tech info is written after ЕФС-1 is closed, so it sits outside ЕФС-1 but
        // inside ЭДПФР.
        fXml.CloseNode("ЭДПФР");

        // Закрыть ФСЗВ.
        fXml.EndXml();
        // The reference is dropped before the using block disposes the former, so no method can
        // write into it afterwards.
        fXml = null;
      }

      // Closes the file result that StartFileResult registered at the start of the export.
      EndFile(true);
    }


    //! Переопределеят способ отображения прогресса перед выполнением экспорта.
    protected override void InitializeProgressBlock()
    {
      // A visible bar is used because the ЗЛ pass reports progress over the range from 0.1 to 0.9.
      fProgressBlock.IsProgressBarVisible = true;
    }


    //! Прочитать список подразделов документа.
    private void LoadSubDocsList()
    {
      // ЗЛ пишутся из подразделов Main.
      var list = DocContext.QuerySubdocs("main", new List<PfrSubDocType>(){PfrSubDocType.Efs2023}, true);
      // Both the list and its count are kept. DoExport uses the count to decide whether the СЗВ
      // node is written at all.
      MainSubDocs = list;
      MainSubDocsCount = list.Count;
    }


    //! Запись тегов СЗВ > ЗЛ.
    protected void WriteZLNodesAndCollectDsvList()
    {
      // One variable is reused for every sub-document. A failed cast leaves it null, and that
      // sub-document is then skipped.
      RootRec r = null;

      // По списку подразделов.
      foreach(var sd in MainSubDocs.IterateWithProgressInRange(
        fProgressBlock, 0.1, 0.9).WhereAllowedBySolver(this, Doc))
      {
        // Если текущий тип документа не к этому типу файла, то ничего не делаем.
        var tp = sd.SubDocType;
        // Only Efs2023 sub-documents are handled. Any other type falls through the switch and is
        // ignored.
        switch(tp)
        {
          case PfrSubDocType.Efs2023:
            r = DocContext.ReadSubDoc(sd.ID, false) as RootRec;
            if (r != null)
            {
              // Within one sub-document, the ЗЛ node is written first and its ДСВ entries are
              // collected after it.
              Write_SzvItem_2023(sd, r);
              CollectDsvInfo(sd, r);
            }
            break;
        }
      }

      // Checked once after the loop. If the user pressed stop, BreakExport is called in place of
      // continuing to the ДНП and ДСВ parts.
      if (fProgressBlock.IsStopPressed(true))
      {
        BreakExport();
      }
    }


    //! Запись узла "ЗЛ".
    protected void Write_SzvItem_2023(SubDocBaseItem aSubDoc, RootRec aRec)
    {
      // A record with neither the TD flag nor the stage flag gets no ЗЛ node here. If it has ДСВ
      // entries, it can still appear in a ДСВ register.
      if (aRec.IsSzvTd || aRec.IsSzvStage)
      {
        // The sub-document range stays open for the whole ЗЛ node and is closed when the using
        // block ends.
        using(OpenSubdocRange(aSubDoc.ID, "main"))
        {
          fXml.OpenNode("ЗЛ");
          Write_SzvPersonData_2023(aRec);

          // Cведения о сотруднике, представленные только кадровыми мероприятиями.
          if(aRec.IsSzvTd)
          {
            Write_Szv_SzvTd_2023(aRec);
          }

          // Cведения о сотруднике, представленные нестраховыми периодами.
          if(aRec.IsSzvStage)
          {
            Write_Szv_SzvStages_2023(aRec);
          }

          fXml.CloseNode("ЗЛ");
        }
      }
    }


    //! Получение информации о страхователе для строк в списке.
    protected void CollectDsvInfo(SubDocBaseItem aSubDoc, RootRec aRec)
    {
      // Формируем список реестра.
      if(aRec.IsDsv && aRec.DsvEntries.Count > 0)
      {
        // Создаем запись плательщика ОССа (ДСВ).
        TDsvPerson dsvPerson = new TDsvPerson();
        dsvPerson.Surname   = aRec.Surname;
        dsvPerson.Name      = aRec.Name;
        dsvPerson.Patronymic= aRec.Patronymic;
        dsvPerson.Snils     = aRec.Snils;

        // Запоминаем где хранится информация о ЗЛ.
        dsvPerson.SubDocID = aSubDoc.ID;

        foreach(DsvEntryRec drr in aRec.DsvEntries)
        {
          // An entry without an OrderID cannot be matched to an order, so it is dropped from every
          // register.
          if (drr.OrderID.NotNullOrEmpty())
          {
            // Создаем запись реестра.
            TDsvEntry entryPerson = new TDsvEntry();
            entryPerson.Person  = dsvPerson;
            entryPerson.WorkerSum  = drr.WorkerSum;
            entryPerson.EmployerSum = drr.EmployerSum;

            // Добавляем запись в реестр объединений.

            // объединение определяется ордером и статейным кодом,
            // тк ордер уникален для всех объединений, то ордер достаточен для определения объединения.
            TDsvOrder order = fDsvOrdersByID.GetValueDef(drr.OrderID);
            if (order == null)
            {
              order = new TDsvOrder();
              order.OrderID = drr.OrderID;
              fDsvOrdersByID.Add(drr.OrderID, order);
            }

            order.Entries.Add(entryPerson);
          }
        }
      }
    }


    //! Запись узлов <ДСВ> для каждого ордера и его записей для ЗЛ.
    protected void WriteDsvNodes()
    {
      var r =  DocContext.GetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, false) as DsvOrdersRootRec;
      // If the special orders sub-document is missing or of another type, no ДСВ node is written,
      // even when entries were collected.
      if (r == null)
        return; // Не был загружен список.

      
      // The orders record is recalculated with the document id and database name and stored back
      // with SetSpecialSubdoc before any of its sums are read below.
      r.RecalcTotalSumsByPersonalEntries(DocContext.DocId, DocContext.DbName);
      DocContext.SetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, r);

      // One ДСВ node is written per order in r.Orders. Collected orders whose ID matches none of
      // these orders are not written.
      foreach(DsvOrderRec dsvOrder in r.Orders)
      {
        fXml.OpenNode("ДСВ");

        fXml.OpenNode("ПлатежноеПоручение");
        fXml.OpenNode("Реквизиты");
        fXml.SimpleNode("Дата", dsvOrder.Date, XmlDateFormat.YmdDefis);
        fXml.SimpleNode("Номер", dsvOrder.Number);
        fXml.CloseNode("Реквизиты");
        fXml.SimpleNode("ДатаИсполнения", dsvOrder.ExecDate, XmlDateFormat.YmdDefis);
        fXml.SimpleNode("СуммаИтогоПП", dsvOrder.Sum);
        fXml.CloseNode("ПлатежноеПоручение");

        fXml.SimpleNode("Период", dsvOrder.PeriodYear);
        fXml.SimpleNode("НомерРеестра", dsvOrder.ReestrNumber);

        // Tag choice: if both sums are non-zero, both tags are written. If only the employer sum
        // is non-zero, only its tag is written. Otherwise the worker tag is written. Example:
        // worker null and employer 500 gives only СуммаВсегоВзносовРаботодателя 500; both zero
        // gives СуммаВсегоДСВРаботника 0.
        if(dsvOrder.WorkerSum.Denull() != 0 && dsvOrder.EmployerSum.Denull() != 0)
        {
          fXml.SimpleNode("СуммаВсегоДСВРаботника", dsvOrder.WorkerSum.Denull());
          fXml.SimpleNode("СуммаВсегоВзносовРаботодателя", dsvOrder.EmployerSum.Denull());
        }
        else if(dsvOrder.EmployerSum.Denull() != 0) // ДСВ работодателя
        {
          fXml.SimpleNode("СуммаВсегоВзносовРаботодателя", dsvOrder.EmployerSum.Denull());
        }
        else
        {
          fXml.SimpleNode("СуммаВсегоДСВРаботника", dsvOrder.WorkerSum.Denull());
        }

        fXml.SimpleNode("КоличествоЗЛвРеестре", dsvOrder.PersonsCount);

        fXml.OpenNode("РеестрДСВ");
  
        // Looks up the persons collected under this order's ID. If none match, РеестрДСВ is still
        // written but left empty.
        TDsvOrder dsvPersons = fDsvOrdersByID.GetValueDef(dsvOrder.OrderID.Denull());
        if(dsvPersons!=null)
        {
          foreach(TDsvEntry entryPerson in dsvPersons.Entries)
          {
            // Reopens the range of the sub-document the person came from, around that person's
            // register entry.
            using( OpenSubdocRange(entryPerson.Person.SubDocID, "main") )
            {
              fXml.OpenNode("ЗЛ");

              // ФИО and СНИЛС use the fUtNs namespace. The sum tags below are written without an
              // explicit namespace.
              fXml.OpenNode(fUtNs, "ФИО");
              fXml.SimpleNode(fUtNs, "Фамилия", entryPerson.Person.Surname);
              fXml.SimpleNode(fUtNs, "Имя", entryPerson.Person.Name);
              fXml.SimpleNode(fUtNs, "Отчество", entryPerson.Person.Patronymic);
              fXml.CloseNode();

              fXml.SimpleNode(fUtNs, "СНИЛС", entryPerson.Person.Snils);

              // Applies the same sum rule as the order totals, here to one person's entry.
              if(entryPerson.WorkerSum.Denull() != 0 && entryPerson.EmployerSum.Denull() != 0)
              {
                fXml.SimpleNode("СуммаДСВРаботника", entryPerson.WorkerSum.Denull());
                fXml.SimpleNode("СуммаВзносовРаботодателя", entryPerson.EmployerSum.Denull());
              }
              else if(entryPerson.EmployerSum.Denull() != 0) // ДСВ работодателя
              {
                fXml.SimpleNode("СуммаВзносовРаботодателя", entryPerson.EmployerSum.Denull());
              }
              else
              {
                fXml.SimpleNode("СуммаДСВРаботника", entryPerson.WorkerSum.Denull());
              }

              fXml.CloseNode("ЗЛ");
            }
          }
        }
  
        fXml.CloseNode("РеестрДСВ");

        fXml.CloseNode("ДСВ");
      }
    }


    //! Проверка наличия листов в файле ОСС.
    protected bool HasOss()
    {
      // The sheets are tested one by one. The first non-empty sheet returns true, and false is
      // returned only when all four are empty.
      if(!fKprCells.IsSheetEmpty(9))
        return true;
      if(!fKprCells.IsSheetEmpty(12))
        return true;
      if(!fKprCells.IsSheetEmpty(20))
        return true;
      if(!fKprCells.IsSheetEmpty(19))
        return true;

      return false;
    }


    //! Генерация тегов ОСС.
    protected void WriteOssSequence()
    {
      fXml.SimpleNode("НомерКорректировки", fKprCells.GetString("090003100003"));

      fXml.OpenNode("Период");
      string strQuart = null;
      // The period code is the number of the last month of the reporting period: Quart1 gives
      // "03", Quart3 gives "09", and Quart4 (the year) gives "12". Any other month value also falls
      // back to "12".
      switch(Doc.Period.Month)
      {
      case B2WMonth.Quartal1: strQuart = "03"; break;
      case B2WMonth.Quartal2: strQuart = "06"; break;
      case B2WMonth.Quartal3: strQuart = "09"; break;
      case B2WMonth.Quartal4: strQuart = "12"; break;
      default: strQuart = "12"; break;
      }
      fXml.SimpleNode("Код", strQuart);
      fXml.SimpleNode("Год", Doc.Period.Year);
      fXml.CloseNode();

      // The termination mark is written only when that cell holds exactly "1". Any other value
      // omits the node.
      if(fKprCells.GetString("090003200003") == "1")
      {
        fXml.SimpleNode("ОтметкаОПрекращении", "1");
      }

      fXml.OpenNode("Численность");
      // Values here are read from single cells by key strings. The last two use the nullable
      // getters paired with SimpleNodeN.
      fXml.SimpleNode("Среднесписочная", fKprCells.GetInt("090003300003"));
      fXml.SimpleNode("РабПоОбСоцСтрах", fKprCells.GetInt("090003400003"));
      fXml.SimpleNodeN("РабИнв", fKprCells.GetNuInt("090003500003"));
      fXml.SimpleNodeN("РабОпас", fKprCells.GetNuInt("090003600003"));
      fXml.CloseNode();

      WriteRssv();
      Write_IschStrahVznos();
      Write_Rpo();
    }


    //! Запись тегов РССВ.
    protected void WriteRssv()
    {
      fXml.OpenNode("РССВ");

      // Every call reads sheet 9 at the given row: column 3 goes to ВсегоСНачала, column 7 to
      // НаКонец, and columns 4 to 6 to the three months. Rows 7, 8, 9, 10 and 19 give the five sum
      // nodes.
      Write_SumsForPeriods("СуммаВыплИн", 9, 7, 3, 7, 4, 5, 6);
      Write_SumsForPeriodsN("СуммаНеПодлОбл", 9, 8, 3, 7, 4, 5, 6);
      Write_SumsForPeriods("БазаИсч", 9, 9, 3, 7, 4, 5, 6);
      Write_SumsForPeriodsN("СуммаИнв", 9, 10, 3, 7, 4, 5, 6);

      // Tariffs are written with 2 decimal places; the combined rate with discount and surcharge
      // uses 3.
      fXml.SimpleNode("СтраховойТариф", fKprCells.GetDecimal("090001100003"),
        2, true);

      fXml.SimpleNodeN("СкидкаТариф", fKprCells.GetNuDecimal("090001200003"),
        2, true);

      fXml.SimpleNodeN("НадбавкаТариф", fKprCells.GetNuDecimal("090001300003"),
        2, true);

      fXml.SimpleNodeN("Льгота", fKprCells.GetNuInt("090001600003"));

      fXml.SimpleNode("ТарифУчСкидНадб", fKprCells.GetDecimal("090001500003"),
        3, true);

      Write_SumsForPeriods("ИсчислСтрахВзн", 9, 19, 3, 7, 4, 5, 6);

      // ОблБаза is written only when sheet 12 has data. Its total row and its two tables all come
      // from that sheet.
      if(!fKprCells.IsSheetEmpty(12))
      {
        fXml.OpenNode("ОблБаза");
        fXml.SimpleNode("Тип", fKprCells.GetString("120000500022"));
        
        fXml.OpenNode("Всего");
        // The total uses row 2, with row index 0 because it is a single row.
        Write_GrSumsVed(12, 2, 0);
        fXml.CloseNode("Всего");

        // Основные ВЭД.
        int count = fKprCells.GetRowsCount(12, 0, 3);
        for(int i = 0; i < count; i++)
        {
          if(!fKprCells.IsRowEmpty(12, 0, 3, i))
          {
            fXml.OpenNode("ОсновнойВЭД");
            fXml.SimpleNode(fEfsNs, "НаименованиеВЭД", fKprCells.GetString(12, 3, 21, 0, i));
            fXml.SimpleNode(fUtNs, "КодПоОКВЭД", fKprCells.GetString(12, 3, 1, 0, i));
            fXml.SimpleNode(fEfsNs, "Подразделение", fKprCells.GetString(12, 3, 22, 0, i));
            fXml.SimpleNode(fEfsNs, "СтраховойТариф", fKprCells.GetDecimal(12, 3, 3, 0, i), 2, true);
            fXml.SimpleNodeN("СкидкаТариф", fKprCells.GetNuDecimal(12, 3, 4, 0, i), 2, true);
            fXml.SimpleNodeN("НадбавкаТариф", fKprCells.GetNuDecimal(12, 3, 5, 0, i), 2, true);
            fXml.SimpleNode("ТарифУчСкидНадб", fKprCells.GetDecimal(12, 3, 19, 0, i), 3, true);
            Write_GrSumsVed(12, 3, i);
            fXml.CloseNode("ОсновнойВЭД");
          }
        }// Основные ВЭД.

        // СКЕ.
        count = fKprCells.GetRowsCount(12, 0, 1);
        for(int i = 0; i < count; i++)
        {
          if(!fKprCells.IsRowEmpty(12, 0, 1, i))
          {
            fXml.OpenNode("СКЕ");
            fXml.SimpleNode(fEfsNs, "НаименованиеВЭД", fKprCells.GetString(12, 1, 21, 0, i));
            fXml.SimpleNode(fUtNs, "КодПоОКВЭД", fKprCells.GetString(12, 1, 1, 0, i));
            fXml.SimpleNode(fEfsNs, "Подразделение", fKprCells.GetString(12, 1, 22, 0, i));
            fXml.SimpleNode(fEfsNs, "СтраховойТариф", fKprCells.GetDecimal(12, 1, 3, 0, i), 2, true);
            Write_GrSumsVed(12, 1, i);
            fXml.CloseNode("СКЕ");
          }
        } // СКЕ.

        fXml.CloseNode("ОблБаза");
      }

      fXml.CloseNode("РССВ");
    }


    //! Запись тегов СуммаВыплИн/БазаИсч/СуммаИнв/ИсчислСтрахВзн.
    protected void Write_SumsForPeriods(string aNodeName, int aSheet, int aRow,
      int aColTotal, int aColStart, int aCol1, int aCol2, int aCol3)
    {
      // Each value is read with a zero default, so all five child tags are always written, with 0
      // for cells that have no value.
      fXml.OpenNode(aNodeName);
      fXml.SimpleNode(fEfsNs, "ВсегоСНачала",
        fKprCells.GetMoney(aSheet, aRow, aColTotal, 0, 0, new decimal()));
      fXml.SimpleNode(fEfsNs, "НаКонец",
        fKprCells.GetMoney(aSheet, aRow, aColStart, 0, 0, new decimal()));
      fXml.SimpleNode(fEfsNs, "ПервыйМесяц",
        fKprCells.GetMoney(aSheet, aRow, aCol1, 0, 0, new decimal()));
      fXml.SimpleNode(fEfsNs, "ВторойМесяц",
        fKprCells.GetMoney(aSheet, aRow, aCol2, 0, 0, new decimal()));
      fXml.SimpleNode(fEfsNs, "ТретийМесяц",
        fKprCells.GetMoney(aSheet, aRow, aCol3, 0, 0, new decimal()));
      fXml.CloseNode();
    }


    //! Условная печать тегов СуммаВыплИн/БазаИсч/СуммаИнв/ИсчислСтрахВзн.
    protected void Write_SumsForPeriodsN(string aNodeName, int aSheet, int aRow,
      int aColTotal, int aColStart, int aCol1, int aCol2, int aCol3)
    {
      // The node is written only if at least one of its five cells has a non-empty string.
      // Example: if all five are empty, no СуммаНеПодлОбл or СуммаИнв node appears.
      if(fKprCells.GetString(aSheet, aRow, aColTotal).NotNullOrEmpty()
        || fKprCells.GetString(aSheet, aRow, aColStart).NotNullOrEmpty()
        || fKprCells.GetString(aSheet, aRow, aCol1).NotNullOrEmpty()
        || fKprCells.GetString(aSheet, aRow, aCol2).NotNullOrEmpty()
        || fKprCells.GetString(aSheet, aRow, aCol3).NotNullOrEmpty())
      {
        Write_SumsForPeriods(aNodeName, aSheet, aRow,
          aColTotal, aColStart, aCol1, aCol2, aCol3);
      }
    }
    
    
    //! Запись тегов "База" и "Исчислено".
    protected void Write_GrSumsVed(int aSheet, int aRow, int aRowIndex)
    {
      // Column map for row aRow: СНачала uses 6 and 10, НаКонец uses 23 and 24, and the months use
      // 7 to 9 for Всего and 11 to 13 for СуммаИнв.
      fXml.OpenNode(fEfsNs, "База");

      fXml.OpenNode(fEfsNs, "СНачала");
      fXml.SimpleNode(fEfsNs, "Всего",
        fKprCells.GetMoney(aSheet, aRow, 6, 0, aRowIndex, new decimal()));
      fXml.SimpleNodeN(fEfsNs, "СуммаИнв",
        fKprCells.GetNuMoney(aSheet, aRow, 10, 0, aRowIndex));
      fXml.CloseNode();

      fXml.OpenNode(fEfsNs, "НаКонец");
      fXml.SimpleNode(fEfsNs, "Всего",
        fKprCells.GetMoney(aSheet, aRow, 23, 0, aRowIndex, new decimal()));
      fXml.SimpleNodeN(fEfsNs, "СуммаИнв",
        fKprCells.GetNuMoney(aSheet, aRow, 24, 0, aRowIndex));
      fXml.CloseNode();

      fXml.OpenNode(fEfsNs, "ПервыйМесяц");
      fXml.SimpleNode(fEfsNs, "Всего",
        fKprCells.GetMoney(aSheet, aRow, 7, 0, aRowIndex, new decimal()));
      fXml.SimpleNodeN(fEfsNs, "СуммаИнв",
        fKprCells.GetNuMoney(aSheet, aRow, 11, 0, aRowIndex));
      fXml.CloseNode();

      fXml.OpenNode(fEfsNs, "ВторойМесяц");
      fXml.SimpleNode(fEfsNs, "Всего",
        fKprCells.GetMoney(aSheet, aRow, 8, 0, aRowIndex, new decimal()));
      fXml.SimpleNodeN(fEfsNs, "СуммаИнв",
        fKprCells.GetNuMoney(aSheet, aRow, 12, 0, aRowIndex));
      fXml.CloseNode();

      fXml.OpenNode(fEfsNs, "ТретийМесяц");
      fXml.SimpleNode(fEfsNs, "Всего",
        fKprCells.GetMoney(aSheet, aRow, 9, 0, aRowIndex, new decimal()));
      fXml.SimpleNodeN(fEfsNs, "СуммаИнв",
        fKprCells.GetNuMoney(aSheet, aRow, 13, 0, aRowIndex));
      fXml.CloseNode();

      fXml.CloseNode(fEfsNs, "База");

      // Исчислено reads columns 18, 25, 26, 27, 16 and 17, in the order of the tags below.
      fXml.OpenNode(fEfsNs, "Исчислено");
      fXml.SimpleNode(fEfsNs, "ВсегоСНачала",
        fKprCells.GetMoney(aSheet, aRow, 18, 0, aRowIndex, new decimal()));
      fXml.SimpleNode(fEfsNs, "НаКонец",
        fKprCells.GetMoney(aSheet, aRow, 25, 0, aRowIndex, new decimal()));
      fXml.SimpleNode(fEfsNs, "ВсегоЗаТриМес",
        fKprCells.GetMoney(aSheet, aRow, 26, 0, aRowIndex, new decimal()));
      fXml.SimpleNode(fEfsNs, "ПервыйМесяц",
        fKprCells.GetMoney(aSheet, aRow, 27, 0, aRowIndex, new decimal()));
      fXml.SimpleNode(fEfsNs, "ВторойМесяц",
        fKprCells.GetMoney(aSheet, aRow, 16, 0, aRowIndex, new decimal()));
      fXml.SimpleNode(fEfsNs, "ТретийМесяц",
        fKprCells.GetMoney(aSheet, aRow, 17, 0, aRowIndex, new decimal()));
      fXml.CloseNode(fEfsNs, "Исчислено");
    }


    //! Запись тегов ИсчСтрахВзнос.
    protected void Write_IschStrahVznos()
    {
      // Without data on sheet 20 the whole ИсчСтрахВзнос node is omitted, not written empty.
      if(fKprCells.IsSheetEmpty(20))
        return;

      fXml.OpenNode("ИсчСтрахВзнос");

      // По таблице.
      foreach(int i in fKprCells.IterateNonEmptyRows(20, 1))
      {
        fXml.OpenNode("Запись");

        fXml.OpenNode("Организация");
        fXml.SimpleNode("РегНомер", fKprCells.GetString(20, 1, 2, 0, i));
        fXml.SimpleNode(fUtNs, "ИНН", fKprCells.GetString(20, 1, 3, 0, i));
        fXml.SimpleNodeN(fUtNs, "КПП", fKprCells.GetString(20, 1, 16, 0, i));
        fXml.SimpleNode(fUtNs, "КодПоОКВЭД", fKprCells.GetString(20, 1, 4, 0, i));
        fXml.CloseNode();

        // The total worker count defaults to 0 when its cell has no value.
        fXml.SimpleNode("РабОбщ", fKprCells.GetInt(20, 1, 5, 0, i, 0));
        fXml.SimpleNodeN("РабИнв", fKprCells.GetNuInt(20, 1, 17, 0, i));

        fXml.OpenNode("СНачала");
        fXml.SimpleNode(fEfsNs, "ВыплРаб",
          fKprCells.GetMoney(20, 1, 6, 0, i, new decimal()));
        fXml.SimpleNodeN(fEfsNs, "ВыплИнв",
          fKprCells.GetNuMoney(20, 1, 7, 0, i));
        fXml.CloseNode();

        fXml.OpenNode("ПервыйМесяц");
        fXml.SimpleNode(fEfsNs, "ВыплРаб",
          fKprCells.GetMoney(20, 1, 8, 0, i, new decimal()));
        fXml.SimpleNodeN(fEfsNs, "ВыплИнв",
          fKprCells.GetNuMoney(20, 1, 9, 0, i));
        fXml.CloseNode();

        fXml.OpenNode("ВторойМесяц");
        fXml.SimpleNode(fEfsNs, "ВыплРаб",
          fKprCells.GetMoney(20, 1, 10, 0, i, new decimal()));
        fXml.SimpleNodeN(fEfsNs, "ВыплИнв",
          fKprCells.GetNuMoney(20, 1, 11, 0, i));
        fXml.CloseNode();

        fXml.OpenNode("ТретийМесяц");
        fXml.SimpleNode(fEfsNs, "ВыплРаб",
          fKprCells.GetMoney(20, 1, 12, 0, i, new decimal()));
        fXml.SimpleNodeN(fEfsNs, "ВыплИнв",
          fKprCells.GetNuMoney(20, 1, 13, 0, i));
        fXml.CloseNode();

        // Base tariff and combined rate default to 0 when their cells have no value. Discount and
        // surcharge are read with the nullable getters.
        fXml.SimpleNode("СтраховойТариф",
          fKprCells.GetDecimal(20, 1, 14, 0, i, new decimal()), 2, true);
        fXml.SimpleNodeN("СкидкаТариф",
          fKprCells.GetNuDecimal(20, 1, 18, 0, i), 2, true);
        fXml.SimpleNodeN("НадбавкаТариф",
          fKprCells.GetNuDecimal(20, 1, 19, 0, i), 2, true);
        fXml.SimpleNode("ТарифУчСкидНадб",
          fKprCells.GetDecimal(20, 1, 15, 0, i, new decimal()), 3, true);

        fXml.CloseNode("Запись");
      }// По таблице.

      fXml.CloseNode("ИсчСтрахВзнос");
    }


    //! Запись тегов РПО.
    protected void Write_Rpo()
    {
      // Unlike ИсчСтрахВзнос, РПО has no emptiness check and is written whenever ОСС is, with
      // every value read from sheet 19 by key string.
      fXml.OpenNode("РПО");
      fXml.SimpleNode("ОбщЧисл", fKprCells.GetInt("190000300003"));
      fXml.SimpleNode("ПрошЧисл", fKprCells.GetInt("190000400003"));

      fXml.OpenNode("Результат");
      fXml.SimpleNode("КоличРабМест", fKprCells.GetInt("190001100003"));
      fXml.OpenNode("Оценки");
      fXml.SimpleNode("Всего", fKprCells.GetInt("190001100004"));
      fXml.OpenNode("Классы");
      fXml.SimpleNode("Класс1", fKprCells.GetInt("190001100005"));
      fXml.SimpleNode("Класс2", fKprCells.GetInt("190001100006"));
      fXml.OpenNode("Класс3");
      fXml.SimpleNode("Подкласс3.1", fKprCells.GetInt("190001100007"));
      fXml.SimpleNode("Подкласс3.2", fKprCells.GetInt("190001100008"));
      fXml.SimpleNode("Подкласс3.3", fKprCells.GetInt("190001100009"));
      fXml.SimpleNode("Подкласс3.4", fKprCells.GetInt("190001100010"));
      fXml.CloseNode("Класс3");
      fXml.SimpleNode("Класс4", fKprCells.GetInt("190001100011"));
      fXml.CloseNode("Классы");
      fXml.CloseNode("Оценки");
      fXml.CloseNode("Результат");

      fXml.CloseNode("РПО");
    }


    //! Список ордеров ДСВ ОССа.
    protected readonly Dictionary<string, TDsvOrder> fDsvOrdersByID
      = new Dictionary<string, TDsvOrder>();
  }
}
