/*
 * Runs one report's calculation scheme, read from the "checklist" element of the report's XML, and
 * writes the results into cell bindings. Process selects the child element named by the tag, sets
 * the mode flags and hands the element to GetElements. GetElements walks the children in order and
 * passes wizard dialogs to Master, grouped formulas to Calculate, single cells to Algorithm,
 * repeated rows to Rows and repeated sheets to Sheets. Sheets and Rows loop over dynamic sheet and
 * row numbers, share a Checkup context on _calc.Bp and pass a two-slot order array down to
 * Algorithm.
 */
using Unity;
using NLog;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Domain.Util;
using System;
using System.Linq;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.Controller.Calculate.DocCalc
{
  using DrasaVex.Client.Main.Controller.Calculate.Enums;
  using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
  using DrasaVex.Client.Main.Controller.StandardReport;
  using DrasaVex.Client.Main.Controller.VerifyKS;
  using DrasaVex.Core;
  using DrasaVex.Core.Utils;
  using System.Diagnostics;

  /// <summary>
  /// Обработка расчета файла.
  /// </summary>
  public class B2ProcessCalculate
  {
    /// <summary>
    /// Логгер.
    /// </summary>
    private readonly Logger _logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Id Отчета.
    /// </summary>
    private string _reportId;

    /// <summary>
    /// Объект расчета.
    /// </summary>
    private B2Calculate _calc;

    /// <summary>
    /// Привязка.
    /// </summary>
    private B2KeyBindingContainer _kb;

    /// <summary>
    /// Используемый отчет.
    /// </summary>
    private B2StandardReport _rep;

    /// <summary>
    /// Файл xml.
    /// </summary>
    private XElement _el;

    /// <summary>
    /// Список формул.
    /// </summary>
    private B2FormulaList _fl;

    /// <summary>
    /// Список контекстных переменных.
    /// </summary>
    private B2CalculateContextList _cc;

    /// <summary>
    /// SplashScreenManager. Если задан - процесс будет вести себя по-разному в зависимости от этого параметра. 
    /// </summary>
    private DevExpress.XtraSplashScreen.SplashScreenManager _ssm;

    /// <summary>
    /// Основной расчет ли.
    /// </summary>
    private bool _isCalc = true;

    /// <summary>
    /// Переносится ли строка.
    /// </summary>
    private bool _isMoved;

    /// <summary>
    /// Являются ли данные предыдущими.
    /// </summary>
    private bool _isDataPrevious;

    /// <summary>
    /// Объект заполнения из предыдущего отчета.
    /// </summary>
    private B2PreviosCopy _pc;

    /// <summary>
    /// Инициализация объекта расчета.
    /// </summary>
    /// <param name="reportId">Отчет.</param>
    public B2ProcessCalculate(string reportId, DevExpress.XtraSplashScreen.SplashScreenManager ssm)
    {
      _reportId = reportId;
      _calc = B2Calculate.GetNewItem(reportId, null);
      _kb = B2KeyBindingContainer.GetContainer(reportId);
      // The report must already be in B2StandardReport.ListReport, because the next line reads its
      // B2W document directly.
      _rep = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId);
      _el = _rep.B2W.Element("checklist");
      _fl = B2FormulaList.Instance;
      _cc = B2CalculateContextList.GetItem(reportId);

      if (B2LocalContext.IsDebugCalc)
        _calc.Bp.CreateDir(" - Расчёт");

      _ssm = ssm;

      // Parsing state and stored formula values for this report are cleared, so a new instance
      // does not start from an earlier run's results.
      _calc.Bp.ClearParsingClass();
      _fl.ClearFormulaValues(reportId);
    }

    public B2ProcessCalculate(string reportId) : this(reportId, null) { }

    /// <summary>
    /// Метод расчета.
    /// </summary>
    /// <param name="tag">Тег разработки.</param>
    /// <param name="pc">Объект предыдущего заполнения.</param>
    /// <param name="isCalc">Признак производимого метода. True - расчет, false - заполнение.</param>
    public bool Process(string tag, B2PreviosCopy pc = null, bool isCalc = true, bool isRefresh = true)
    {
      var stopWatch = new Stopwatch();
      stopWatch.Start();

      try
      {
        // Forms that TemplateUtils.IsInoBigData accepts get _calc.Init(true) before the scheme
        // runs.
        if (_rep != null && TemplateUtils.IsInoBigData(_rep.ReportPar.DocFormNum))
        {
          _calc.Init(true);
        }

        // These flags stay raised for the whole run and are lowered in the finally block, even
        // when a step throws.
        _kb.IsNotMark = true;
        _calc.isProcess = true;
        _kb.IsProcess = true;
        _isCalc = isCalc;
        // The tag also picks the Algorithm branch: "up_from_previous" and "data_previous" each
        // have their own branch, and every other tag uses the normal calculation.
        _isMoved = tag == "up_from_previous";
        _isDataPrevious = tag == "data_previous";
        _pc = pc;
        var binding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId);

        // A report with no checklist, or a checklist without the requested tag, counts as success.
        if (_el == null)
          return true;

        var el = _el.Element(tag);

        if (el == null)
        {
          return true;
        }

        // r is false only when a wizard step was left with Prev or Cancel.
        var r = GetElements(el, null, null);

        // Bindings are refreshed only when a report binding exists and the caller asked for a
        // refresh.
        if (binding != null)
          if (isRefresh)
            _kb.IsRefresh();

        _calc.isProcess = false;

        return r;
      }
      catch (Exception ex)
      {
        // Exceptions are logged and not rethrown, so the method then returns true as if the run
        // had finished.
        _logger.Error(ex, " Ошибка в расчете документа.");
      }
      finally
      {
        _calc.isProcess = false;
        _kb.IsProcess = false;
        _kb.IsNotMark = false;
        // Recalculation runs on every exit path, including the early returns above.
        _calc.RefreshCalc();
        stopWatch.Stop();
        _logger.Info($"Расчет по тэгу {tag}: {DateTime.Now.ToString("dd.MM.yyyy.hh:mm:ss")}, длительность: {stopWatch.Elapsed}");
      }

      return true;
    }

    /// <summary>
    /// Получение элементов схемы расчета.
    /// </summary>
    /// <param name="el">Объет XElement с схемой расчета.</param>
    /// <param name="groupRowKey">Код группы строк.</param>
    /// <param name="grouptableKey">Код группы таблиц.</param>
    public bool GetElements(XElement el, string groupRowKey, string grouptableKey)
    {
      // Children run in document order, and element names not handled below are skipped.
      foreach (var sch in el.Elements())
      {
        if (sch.Name == "master" || sch.Name == "c1_temp")
        {
          bool r;

          // The wait form is hidden so the wizard dialog can be seen. It is shown again only when
          // the step succeeded and a splash manager was given.
          if (_ssm != null && _ssm.IsSplashFormVisible)
            _ssm.CloseWaitForm();

          r = true;

          if (!Master(sch))
            r = false;

          if (_ssm != null)
            if (r)
              _ssm.ShowWaitForm();

          if (r) continue;

          // Prev or Cancel stops the walk here, so later siblings are not processed and the false
          // result reaches Process.
          return false;
        }

        if (sch.Name == "temp_calculates")
        {
          // The element's own content is not read; the formulas come from the "calculates" child
          // of the checklist root.
          Calculate("calculates");
          continue;
        }

        if (sch.Name == "algorithm" || sch.Name == "calc")
        {
          Algorithm(sch, new int?[] { 0, 0 });
          continue;
        }

        if (sch.Name == "user_added_row")
        {
          Rows(sch, new int?[] { 0, 0 }, 0, null);
          continue;
        }

        if (sch.Name == "user_added_tables")
        {
          Sheets(sch);
          continue;
        }
      }

      return true;
    }

    /// <summary>
    /// Метод расчета вычислимых формул.
    /// </summary>
    /// <param name="tag">Тег.</param>
    public void Calculate(string tag)
    {
      if (_el == null)
        return;

      var el = _el.Element(tag);

      if (el == null)
        return;

      // A false filter_b2n on the group skips all of its formulas, and each calc child can also be
      // skipped by its own filter.
      if (el.Attribute("filter_b2n") != null && !_calc.Filter(el.Attribute("filter_b2n").Value))
        return;

      var fl = B2FormulaList.Instance;

      foreach (var n in el.Elements())
      {
        if (n.Name != "calc")
        {
          continue;
        }

        if (n.Attribute("filter") != null && !_calc.Filter(n.Attribute("filter").Value))
        {
          continue;
        }

        var d = n.Attribute("key");

        if (d == null)
        {
          continue;
        }

        // A formula from the formula list for the key takes precedence, the express attribute is
        // the fallback, and a key with neither is skipped.
        var formula = fl.GetFormula(_reportId, d.Value, CalculateAttributeEnum.Value);

        if (string.IsNullOrWhiteSpace(formula))
        {
          if (n.Attribute("express") != null)
            formula = n.Attribute("express").Value;
        }

        if (string.IsNullOrWhiteSpace(formula))
        {
          continue;
        }

        _kb.SetValue(CellKey.ConvertCellNumber(d.Value), _calc.Express(formula), false, true, true, true, false, true, true);
      }
    }

    /// <summary>
    /// Расчет листов.
    /// </summary>
    /// <param name="tag">Тег группы таблиц.</param>
    public void Sheets(XElement tag)
    {
      // A custom calculation replaces the whole generic sheet loop.
      if (_calc.IsCustomCalc(tag))
      {
        _calc.CustomCalc(tag);
        return;
      }

      var key = tag.Attribute("key").Value;

      // lst holds the sheet numbers of this table group, and each pass runs every child once for
      // that sheet as numSheet, with the row number left at 0 for cells outside row groups.
      var lst = B2DynamicContainer.Instance.GetListElement(_reportId, key);

      _calc.Bp.Checkup = new B2Checkup { GroupTablekey = key, GroupRowKey = null };
      int?[] sheetOrder = new int?[] { 0, 0 };

      // The checkup context is set before this filter, so a false filter clears it before
      // returning.
      if (tag.Attribute("filter") != null && !_calc.Filter(tag.Attribute("filter").Value))
      {
        _calc.Bp.Checkup = null;
        return;
      }

      foreach (var n in lst)
      {
        foreach (var sch in tag.Elements())
        {
          if (sch.Name == "algorithm" || sch.Name == "calc")
          {
            Algorithm(sch, sheetOrder, 0, n);
            continue;
          }

          if (sch.Name == "user_added_row")
          {
            Rows(sch, sheetOrder, n, key);
            continue;
          }
        }

        // sheetOrder[0] counts sheets from zero, while Rows uses sheetOrder[1] for the row index
        // within the current sheet.
        sheetOrder[0]++;
      }

      // Dropping the Checkup context lets later top-level steps run without a table group.
      _calc.Bp.Checkup = null;
    }

    /// <summary>
    /// Расчет строк.
    /// </summary>
    /// <param name="tag">Тег группы строк.</param>
    /// <param name="orderNum">Порядковые номера.</param>
    public void Rows(XElement tag, int?[] orderNum, int sh, string groupTableKey)
    {
      if (_calc.IsCustomCalc(tag))
      {
        _calc.CustomCalc(tag);
        return;
      }

      var key = tag.Attribute("key").Value;

      // The row group is looked up inside the table group only when both keys share their first
      // two characters. With table key "T1" and row key "R1x" the prefixes differ, so the row key
      // alone is used; both keys need at least two characters.
      var gr = groupTableKey ?? key;

      if (gr.Substring(0, 2) != key.Substring(0, 2))
        gr = key;

      var lst = B2DynamicContainer.Instance.GetListElement(_reportId, gr, key, sh.ToString());

      // An empty group gets one row added and read back, so the children run at least once.
      if (lst.Count == 0)
      {
        B2DynamicContainer.Instance.AddRow(_reportId, gr, sh.ToString(), key);
        lst = B2DynamicContainer.Instance.GetListElement(_reportId, gr, key, sh.ToString());
      }

      // The row index is reset before the filter, which is checked against an empty dynamic key
      // for sheet sh and row 0.
      orderNum[1] = 0;

      if (tag.Attribute("filter") != null && !_calc.Filter(tag.Attribute("filter").Value, CellKey.MakeEmptyDynamicCellKey(sh, 0), orderNum))
        return;

      var ret = false;

      // Inside Sheets the existing Checkup only receives the row key. At top level a new one is
      // made, and ret records that this call must remove it.
      if (_calc.Bp.Checkup != null)
      {
        _calc.Bp.Checkup.GroupRowKey = key;
      }
      else
      {
        _calc.Bp.Checkup = new B2Checkup { GroupTablekey = null, GroupRowKey = key };
        ret = true;
      }

      foreach (var n in lst)
      {
        foreach (var sch in tag.Elements())
        {
          if (sch.Name == "algorithm" || sch.Name == "calc")
          {
            Algorithm(sch, orderNum, n, sh);
            continue;
          }
        }

        orderNum[1]++;
      }

      // Resetting the row index and clearing GroupRowKey leaves the sheet's Checkup as Sheets set
      // it, ready for the next child.
      orderNum[1] = 0;
      if (_calc.Bp.Checkup != null)
        _calc.Bp.Checkup.GroupRowKey = null;
      if (ret)
        _calc.Bp.Checkup = null;
    }

    /// <summary>
    /// Метод расчета ячейки.
    /// </summary>
    /// <param name="tag">Тег.</param>
    /// <param name="orderNum">Порядковые номера.</param>
    /// <param name="numRow">Номер строки.</param>
    /// <param name="numSheet">Номер таблицы.</param>
    public void Algorithm(XElement tag, int?[] orderNum, int numRow = 0, int numSheet = 0)
    {
      if (_calc.IsCustomCalc(tag))
      {
        _calc.CustomCalc(tag);
        return;
      }

      if (_isMoved)
      {
        // The cell name comes from b2n_cell when present, otherwise from cell, which must then
        // exist.
        var cell1 = tag.Attribute("b2n_cell") != null ? tag.Attribute("b2n_cell").Value : tag.Attribute("cell").Value;

        if (string.IsNullOrEmpty(cell1))
          return;

        // Literal "xxx" and "nn" runs become zeros before the name is converted with the sheet and
        // row numbers, so "A1xxx" turns into "A1000".
        cell1 = cell1.Replace("xxx", "000").Replace("nn", "00");
        var key = CellKey.ConvertCellNumber(cell1, null, numSheet, numRow);

        if (tag.Attribute("filter") != null && !_calc.Filter(tag.Attribute("filter").Value, key, orderNum))
          return;

        // In this mode an express attribute is evaluated, otherwise the value from the previous
        // report is copied; with neither, the cell is left unchanged.
        if (tag.Attribute("express") != null)
        {
          var exp = _calc.Express(tag.Attribute("express").Value, key, orderNum);
          _kb.SetValue(key, exp);
          _kb.RefreshModel(key, out _);

          return;

        }
        else
        {
          if (_pc != null)
          {
            _kb.SetValue(key, _pc.GetPrevValue(key));
            _kb.RefreshModel(key, out _);
            return;
          }
        }
      }
      else
      {
        if (_isDataPrevious)
        {
          var cell1 = tag.Attribute("b2n_cell") != null ? tag.Attribute("b2n_cell").Value : tag.Attribute("cell").Value;

          if (string.IsNullOrEmpty(cell1))
            return;

          cell1 = cell1.Replace("xxx", "000").Replace("nn", "00");
          var key = CellKey.ConvertCellNumber(cell1, null, numSheet, numRow);

          if (tag.Attribute("filter") != null && !_calc.Filter(tag.Attribute("filter").Value, key, orderNum))
            return;

          if (tag.Attribute("express") != null)
          {
            var exp = _calc.Express(tag.Attribute("express").Value, key, orderNum);
            _kb.SetValue(key, exp);
            _kb.RefreshModel(key, out _);
            return;
          }
          else
          {
            // Here the previous value is written without a model refresh. Only when no
            // previous-copy object was given does the formula list decide, first through its
            // scheme condition and then through its value formula.
            if (_pc != null)
            {
              _kb.SetValue(key, _pc.GetPrevValue(key));
              return;
            }

            var scheme = _fl.GetFormula(_reportId, cell1, CalculateAttributeEnum.Scheme);

            if (!string.IsNullOrEmpty(scheme) && !_calc.Scheme(scheme, key, orderNum))
              return;

            var formula = _fl.GetFormula(_reportId, cell1, CalculateAttributeEnum.Value);

            if (string.IsNullOrWhiteSpace(formula))
              return;

            var value = _calc.Express(_fl.GetFormula(_reportId, cell1, CalculateAttributeEnum.Value), key, orderNum);
            _kb.SetValue(key, value);
            _kb.RefreshModel(key, out _);
            return;
          }
        }
        else
        {
          var cell1 = tag.Attribute("b2n_cell") != null ? tag.Attribute("b2n_cell").Value : tag.Attribute("cell").Value;

          if (string.IsNullOrEmpty(cell1))
            return;

          cell1 = cell1.Replace("xxx", "000").Replace("nn", "00");
          var key = CellKey.ConvertCellNumber(cell1, null, numSheet, numRow);
          var binding = _kb.GetBinding(key);

          // Если качейка заполнялась вручную - не перезаписываем
          if (binding != null)
            if (binding.IsEdited)
              return;

          // A failing scheme condition clears a set or unknown calculated flag on the binding and
          // leaves the value untouched.
          var scheme = _fl.GetFormula(_reportId, cell1, CalculateAttributeEnum.Scheme);

          if (!string.IsNullOrEmpty(scheme) && !_calc.Scheme(scheme, key, orderNum))
          {
            // Если не удовлетворяет условию, снимаем галку
            if (binding != null)
            {
              if ((!binding.IsCalculated.HasValue) || binding.IsCalculated.Value)
                _kb.SetCalcFlag(key, false);
            }

            return;
          }

          string formula;
          // An express attribute on the tag takes precedence over the formula list.
          if (tag.Attribute("express") != null)
            formula = tag.Attribute("express").Value;
          else
            formula = _fl.GetFormula(_reportId, cell1, CalculateAttributeEnum.Value);

          if (binding != null)
          {
            // The calculated flag is raised before the filter check, so a cell whose filter fails
            // is still flagged when it has a formula.
            if ((!binding.IsCalculated.HasValue) || (!binding.IsCalculated.Value))
            {
              if (!string.IsNullOrWhiteSpace(formula))
                _kb.SetCalcFlag(key, true);
            }
          }

          if (tag.Attribute("filter") != null && !_calc.Filter(tag.Attribute("filter").Value, key, orderNum))
            return;

          if (string.IsNullOrWhiteSpace(formula))
            return;

          var value = _calc.Express(formula, key, orderNum);

          // In debug mode a result still containing that marker text throws instead of being
          // stored, and Process catches and logs the exception.
          if (B2LocalContext.IsDebug && value.Contains("Nfu"))
            throw new InvalidOperationException("Не произведен разбор формулы: " + _fl.GetFormula(_reportId, cell1, CalculateAttributeEnum.Value) + " / " + key);

          // Unlike the other branches, the model refresh is only queued here rather than run at
          // once.
          _kb.SetValue(key, value);
          _kb.AddNeedRefreshCell(key);
        }
      }
    }

    /// <summary>
    /// Метод обработки схемы расчета
    /// </summary>
    /// <param name="tag">Тег мастер.</param>
    public bool Master(XElement tag)
    {
      // A custom calculation's own result decides whether the walk continues.
      if (_calc.IsCustomCalc(tag))
      {
        return _calc.CustomCalc(tag);
      }

      // A false filter skips the dialog but still lets GetElements continue.
      if (tag.Attribute("filter") != null && !_calc.Filter(tag.Attribute("filter").Value))
      {
        return true;
      }

      var container = CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>();
      var wizardStepService = container.Resolve<Main.Module.Interface.WizardStep.IWizardStepService>();

      var options = new Main.Module.Interface.WizardStep.WizardStepOptions
      {
        DialogCaption = "",
        Model = _rep.GetWizardStep(tag),
        ButtonsVisible = Main.Module.Interface.WizardStep.WizardStepButtonsVisible.All
      };

      options.DialogCaption = options.Model.Caption;
      var result = wizardStepService.ShowDialog(options);
      // Prev and Cancel both return false, and any other button lets the walk continue.
      if (result.ClickedButton == Main.Module.Interface.WizardStep.WizardStepClickedButton.Prev || result.ClickedButton == Main.Module.Interface.WizardStep.WizardStepClickedButton.Cancel)
      {
        return false;
      }
      return true;
    }
  }
}
