/*
 * Three exporters turn grid rows into nested nodes and attributes through calls on x.
 * ExportIno34_1078 searches _allRow3 by a unique number, and the other two take a row id. Each
 * exporter skips a row whose cells are all blank, and it checks this before it opens any node.
 * _listOneRow and _listOneRowChild2 are overwritten on every call and hold the last row read.
 * Every OpenNode is matched by a CloseNode of the same name, with inner nodes closed before their
 * parent.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.CoreLib.Xml;


namespace DrasaVex.Client.Main.Controller.BigData.Export
{
  public partial class B2BDExportRow
  {
    /// <summary>
    /// Writes one ДохРасчНал6.1 node per matching _allRow3 entry. An entry matches when any of its
    /// cells in column 1 equals uniNum by exact string comparison. No match writes nothing, and
    /// several matching entries give several nodes, in the order the query yields them.
    /// </summary>
    public void ExportIno34_1078(string uniNum)
    {
      // The query is deferred and runs only when the foreach below enumerates it.
      var ri = from w in _allRow3
               where w.Value.Any(a => (a.colNum == 1 && a.cellValue == uniNum))
               select w.Key;

      foreach (var item in ri)
      {
        // The child row is read only for the blank check below, and the attribute values come from
        // GetColValue3 with the same key.
        _listOneRowChild2 = GetRowChild2(item);

        // All returns true for an empty collection, so an empty child row is skipped just like one
        // whose cells are all null or whitespace.
        if (!_listOneRowChild2.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
        {
          x.OpenNode("ДохРасчНал6.1");
          x.AddAttribute("НомерДох", GetColValue3(item, BDFieldDict.number));
          x.AddAttribute("КодДох", GetColValue3(item, BDFieldDict.kodin));
          string sumIncomeRUB = GetColValue3(item, BDFieldDict.incomeAmountRUB);
          x.AddAttribute("СумДох", sumIncomeRUB);
          x.AddAttribute("ДатаВыпл", GetColValue3(item, BDFieldDict.outcomedate));
          x.AddAttribute("СтавкаНал", GetColValue3(item, BDFieldDict.taxRate));
          x.AddAttributeN("СумНал", GetColValue3(item, BDFieldDict.TaxAmount));
          x.AddAttributeN("СрокУпл", GetColValue3(item, BDFieldDict.taxPeriod));
          x.AddAttributeN("ОснПонСтав", GetColValue3(item, BDFieldDict.reason));

          // появилось в 1078 после 01.01.2014 г., считаем, что оно может вообще появиться в любое время
          x.AddAttributeN("НомерУникКор", GetColValue3(item, BDFieldDict.UnicNumOrig));
          x.AddAttributeN("НомерДохКор", GetColValue3(item, BDFieldDict.OldDocNum));

          // The name must match the one passed to OpenNode above.
          x.CloseNode("ДохРасчНал6.1");
        }
      }
    }

    /// <summary>
    /// Writes one СвДоход node for the row, or nothing if every cell of the row is null or
    /// whitespace.
    /// </summary>
    public void ExportIno42_1078(int rowId)
    {
      _listOneRow = GetRow(rowId);

      // Returning here, before OpenNode, leaves no node open.
      if (_listOneRow.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
        return;

      x.OpenNode("СвДоход");
      string numDoc = GetColValue(rowId, BDFieldDict.number);
      x.AddAttribute("НомерДох", numDoc);
      x.AddAttribute("ПрНаличВед", GetColValue(rowId, BDFieldDict.sign));
      x.AddAttributeN("НомерВед", GetColValue(rowId, BDFieldDict.ndoc));
      x.AddAttribute("КодДох", GetColValue(rowId, BDFieldDict.kodin));
      x.AddAttributeN("СимвДох", GetColValue(rowId, BDFieldDict.symbin));
      string sumIncomeInValute = GetColValue(rowId, BDFieldDict.incomeAmountInValute);
      // A blank amount becomes "0" only while _rp.CorrectionNumber is above zero. For example, a
      // blank amount with CorrectionNumber 1 gives "0", and with 0 the blank value is passed on
      // unchanged.
      if (String.IsNullOrWhiteSpace(sumIncomeInValute) && _rp.CorrectionNumber > 0)
        sumIncomeInValute = "0";
      x.AddAttribute("СумДох", sumIncomeInValute);
      x.AddAttribute("Валюта", GetColValue(rowId, BDFieldDict.valcode));
      x.AddAttribute("ДатаВыплДох", GetColValue(rowId, BDFieldDict.outcomedate));
      x.AddAttributeN("КурсВыплДох", GetColValue(rowId, BDFieldDict.exchange));
      x.AddAttributeN("СумДохР", GetColValue(rowId, BDFieldDict.incomeAmountRUB));
      #region Ячейка ОснОсвНал
      x.AddAttributeN("ОснОсвНал", GetColValue(rowId, BDFieldDict.OsnOsvNal));
      #endregion
      #region Ячейка ИноеОсн
      x.AddAttributeN("ИноеОсн", GetColValue(rowId, BDFieldDict.IneOsn));
      #endregion

      x.CloseNode("СвДоход");
    }

    /// <summary>
    /// is81 picks the row node name (КнПокДЛСтр or КнПокСтр) and the name of the tax attribute,
    /// which in both cases is filled from SumNDSVych. template gates НомТД for NDS_2015, СвЧастСчФ
    /// for NDS_2026, РегНомТД for NDS_2017 and NDS_2019, and СвРегНом for NDS_2021, NDS_2025 and
    /// NDS_2026.
    /// </summary>
    public void ExportNds8_81(int rowId, int rowNum, Templates template, bool is81)
    {
      String s, s1, s2, s3, s4, s5, s6;
      bool isPokup = false;

      _listOneRow = GetRow(rowId);

      if (_listOneRow.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
        return;
      if (is81)
        x.OpenNode("КнПокДЛСтр");
      else
        x.OpenNode("КнПокСтр");

      x.AddAttribute("НомерПор", GetColValue(rowId, BDFieldDict.itemNum));
      x.AddAttribute("НомСчФПрод", GetColValue(rowId, BDFieldDict.NomSchProd));
      // This overload fills s through out, and the attribute is written only when it returns true.
      if (GetColValue(rowId, BDFieldDict.DateSchProd, out s))
        x.AddAttribute("ДатаСчФПрод", s);

      s = GetColValue(rowId, BDFieldDict.NomIspSF);
      s1 = GetColValue(rowId, BDFieldDict.DateIspSF);
      s2 = GetColValue(rowId, BDFieldDict.NomKSFPr);
      s3 = GetColValue(rowId, BDFieldDict.DateKSFPr);
      s4 = GetColValue(rowId, BDFieldDict.NomIspKSF);
      s5 = GetColValue(rowId, BDFieldDict.DateIspKSF);

      // Number and date are written as a pair when either one is non-blank. For example, number
      // "5" with a blank date writes both, the date with the blank value.
      if (!(String.IsNullOrWhiteSpace(s) && String.IsNullOrWhiteSpace(s1)))
      {
        x.AddAttribute("НомИспрСчФ", s);
        x.AddAttribute("ДатаИспрСчФ", s1);
      }

      // The number is written with its own value if it is non-blank. Otherwise it is written as an
      // empty value if any of s3, s4 or s5 is non-blank, and it is left out when all four are
      // blank.
      if (!(String.IsNullOrWhiteSpace(s2)))
        x.AddAttribute("НомКСчФПрод", s2);
      else if (!(String.IsNullOrWhiteSpace(s3) && String.IsNullOrWhiteSpace(s4) && String.IsNullOrWhiteSpace(s5)))
        x.AddAttribute("НомКСчФПрод", "");

      // Mirrors the number rule above: the date is written empty when it is blank and any of s2,
      // s4 or s5 is set.
      if (!(String.IsNullOrWhiteSpace(s3)))
        x.AddAttribute("ДатаКСчФПрод", s3);
      else if (!(String.IsNullOrWhiteSpace(s2) && String.IsNullOrWhiteSpace(s4) && String.IsNullOrWhiteSpace(s5)))
        x.AddAttribute("ДатаКСчФПрод", "");

      // Same pairing rule as the first number and date pair.
      if (!(String.IsNullOrWhiteSpace(s4) && String.IsNullOrWhiteSpace(s5)))
      {
        x.AddAttribute("НомИспрКСчФ", s4);
        x.AddAttribute("ДатаИспрКСчФ", s5);
      }

      // Because && short-circuits, the out call runs only for NDS_2015, and s6 is read only when
      // that call ran.
      if (template == Templates.NDS_2015 && GetColValue(rowId, BDFieldDict.NomDeclPnP, out s6))
        x.AddAttribute("НомТД", s6);

      if (GetColValue(rowId, BDFieldDict.OKV, out s))
        x.AddAttribute("ОКВ", s);
      x.AddAttribute("СтоимПокупВ", GetColValue(rowId, BDFieldDict.StoimPok));
      if (!is81)
        x.AddAttribute("СумНДСВыч", GetColValue(rowId, BDFieldDict.SumNDSVych));
      else
        x.AddAttribute("СумНДС", GetColValue(rowId, BDFieldDict.SumNDSVych));

      // Расшифровка строки 44
      s = GetColValue(rowId, BDFieldDict.CodVidOp);
      // Если параметр s пустой, записывать КодВидОпер с пустым значением
      if (!String.IsNullOrWhiteSpace(s))
      {
        // Each ';'-separated piece becomes its own КодВидОпер node exactly as written, with no
        // trimming. Any piece found in this list sets isPokup, which later decides whether an
        // empty СвПрод is written. For example, "01;06" writes two nodes and sets isPokup.
        var vidOp = new List<string> { "01", "02", "03", "04", "05", "07", "08", "09", "10", "11", "12", "13" };
        var opers = s.Split(';');
        foreach (string opl in opers)
        {
          x.SimpleNode("КодВидОпер", opl);
          if (vidOp.Contains(opl))
            isPokup = true;
        }
      }
      else
      {
        x.SimpleNode("КодВидОпер", "");
      }

      // Cells of this row in the mapped column that carry a childCellId point to child rows.
      // Distinct writes each child row once even when several cells refer to it, and the values
      // are read from _grid_100110.
      int col = _grid[BDFieldDict.DocPdtvUplNDS].NumberColumns;
      var ri = _listOneRow.Where(c => c.colNum == col && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();
      if (ri.Count() > 0)
      {
        foreach (var item in ri)
        {
          x.OpenNode("ДокПдтвУпл");
          x.AddAttribute("НомДокПдтвУпл", GetChildColValue(rowId, item.Value, _grid_100110, BDFieldDict.NomDocPdtvUplNDS));
          x.AddAttribute("ДатаДокПдтвУпл", GetChildColValue(rowId, item.Value, _grid_100110, BDFieldDict.DatDocPdtvUplNDS));
          x.CloseNode("ДокПдтвУпл");
        }
      }
      // Part-invoice details are written only for NDS_2026, with their values read from
      // _grid_DsfPrevDoc.
      if (template == Templates.NDS_2026)
      {
        col = _grid[BDFieldDict.ChastSchFNds].NumberColumns;
        ri = _listOneRow.Where(c => c.colNum == col && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();
        if (ri.Count() > 0)
        {
          foreach (var item in ri)
          {
            x.OpenNode("СвЧастСчФ");
            x.AddAttribute("НомЧастСчФ", GetChildColValue(rowId, item.Value, _grid_DsfPrevDoc, BDFieldDict.ChastSchFNdsNomerChast));
            x.AddAttribute("ДатаЧастСчФ", GetChildColValue(rowId, item.Value, _grid_DsfPrevDoc, BDFieldDict.ChastSchFNdsDataChast));
            x.CloseNode("СвЧастСчФ");
          }
        }
      }
      // Writes one ДатаУчТов node per distinct child row, filled with DocumentDate from _grid_120.
      col = _grid[BDFieldDict.DatUcTov].NumberColumns;
      ri = _listOneRow.Where(c => c.colNum == col && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();
      if (ri.Count() > 0)
      {
        foreach (var item in ri)
        {
          x.SimpleNode("ДатаУчТов", GetChildColValue(rowId, item.Value, _grid_120, BDFieldDict.DocumentDate));
        }
      }

      col = _grid[BDFieldDict.InnKppParnProd].NumberColumns;
      ri = _listOneRow.Where(c => c.colNum == col && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();
      if (ri.Count() > 0)
      {
        foreach (var item in ri)
        {
          // Для сведений из справочника ЮЛ значения ячеек InnParnProd и KppParnProd лежат в одном родителе grid
          // и перекрывают друг друга (в заголовке одна ячейка для обоих значений). Для сведений из справочника ИП
          // ячейка, содержащая значения ИНН и КПП дошла до левой границы таблицы grid и значения InnParnProd и 
          // KppParnProd лежат в разных родителях.
          s = GetChildColValue(rowId, item.Value, _grid_130, BDFieldDict.InnParnProd);
          s3 = GetChildColValue(rowId, item.Value, _grid_130, BDFieldDict.KppParnProd);

          // A non-blank КПП selects СведЮЛ with ИННЮЛ and КПП. Otherwise СведИП is written with
          // ИННФЛ only.
          x.OpenNode("СвПрод");
          if (!string.IsNullOrWhiteSpace(s3))
          {
            x.OpenNode("СведЮЛ");
            x.AddAttribute("ИННЮЛ", s);
            x.AddAttribute("КПП", s3);
            x.CloseNode("СведЮЛ");
          }
          else
          {
            x.OpenNode("СведИП");
            x.AddAttribute("ИННФЛ", s);
            x.CloseNode("СведИП");
          }
          x.CloseNode("СвПрод");
        }
      }
      else
      {
        // With no seller child rows, an empty СвПрод is written only when an operation code from
        // the list was seen above.
        if (isPokup)
          x.SimpleNode("СвПрод", "");
      }

      #region Заполнить данные по получателю
      // Для сведений из справочника ЮЛ значения ячеек InnPlat и KppPlat лежат в одном родителе grid
      // и перекрывают друг друга (в заголовке одна ячейка для обоих значений). Для сведений из справочника ИП
      // ячейка, содержащая значения ИНН и КПП дошла до левой границы таблицы grid и значения InnPlat и 
      // KppPlat лежат в разных родителях.
      s = GetColValue(rowId, BDFieldDict.InnPlat);
      // Unlike the seller block, these values come straight from the row, not from child rows. The
      // block is written when either value is non-blank, and the КПП decides the branch, so a
      // blank ИНН with a set КПП still gives СведЮЛ with an empty ИННЮЛ.
      s1 = GetColValue(rowId, BDFieldDict.KppPlat);
      if (!(String.IsNullOrWhiteSpace(s) && String.IsNullOrWhiteSpace(s1)))
      {
        x.OpenNode("СвПос");
        if (!String.IsNullOrWhiteSpace(s1))
        {
          x.OpenNode("СведЮЛ");
          x.AddAttribute("ИННЮЛ", s);
          x.AddAttribute("КПП", s1);
          x.CloseNode("СведЮЛ");
        }
        else
        {
          x.OpenNode("СведИП");
          x.AddAttribute("ИННФЛ", s);
          x.CloseNode("СведИП");
        }
        x.CloseNode("СвПос");
      }
      #endregion

      if (template == Templates.NDS_2017 || template == Templates.NDS_2019)
      {
        col = _grid[BDFieldDict.DeclPnP].NumberColumns;
        ri = _listOneRow.Where(c => c.colNum == col && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();
        if (ri.Count() > 0)
        {
          foreach (var item in ri)
          {
            // Ячейка 67 отображается в Адаптере как одиночная ячейка, поэтому в RefVals содержится только одно значение
            x.SimpleNode("РегНомТД", GetChildColValue(rowId, item.Value, _grid_150, BDFieldDict.RegNomDeclPnP));
          }
        }
      }

      // РегНомПросл is always written for each child row, while ОКЕИ, КолТовПросл and
      // СтоимТовПросл are each added only when non-blank.
      if (template == Templates.NDS_2021 || template == Templates.NDS_2025 || template == Templates.NDS_2026)
      {
        col = _grid[BDFieldDict.ProslezhivaemostNds].NumberColumns;
        ri = _listOneRow.Where(c => c.colNum == col && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();

        if (ri.Count() > 0)
        {
          foreach (var item in ri)
          {
            x.OpenNode("СвРегНом");

            x.AddAttribute("РегНомПросл", GetChildColValue(rowId, item.Value, _grid_trace, BDFieldDict.RefNomerProslezhivaemostiNds));
            s = GetChildColValue(rowId, item.Value, _grid_trace, BDFieldDict.RefOkeiProslezhivaemostiGnivKsiNds);
            s1 = GetChildColValue(rowId, item.Value, _grid_trace, BDFieldDict.RefKolichestvoProslezhivaemostiNds);
            s2 = GetChildColValue(rowId, item.Value, _grid_trace, BDFieldDict.RefStoimostProslezhivaemostiNds);

            if (!String.IsNullOrWhiteSpace(s))
              x.AddAttribute("ОКЕИ", s);
            if (!String.IsNullOrWhiteSpace(s1))
              x.AddAttribute("КолТовПросл", s1);
            if (!String.IsNullOrWhiteSpace(s2))
              x.AddAttribute("СтоимТовПросл", s2);

            x.CloseNode("СвРегНом");
          }
        }
      }
      // Closes whichever row node was opened, chosen by the same is81 flag.
      if (is81)
        x.CloseNode("КнПокДЛСтр");
      else
        x.CloseNode("КнПокСтр");
    }
  }
}
