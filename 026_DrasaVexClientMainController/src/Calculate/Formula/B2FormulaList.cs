using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Controller.Calculate.Formula
{
    /// <summary>
    /// Кэш вычисленного значения формулы
    /// </summary>
    public class B2FormulaCashe
    {
        //Формула
        public string Formula;

        //Форма
        public string ReportId;

        //Значение
        public object Value;
    }

    /// <summary>
    /// Класс синглетона, хранит список статических формул отчетов
    /// </summary>
    public class B2FormulaList
    {
        /// <summary>
        /// Экземпляр синглетона
        /// </summary>
        private static B2FormulaList _instance;
        /// <summary>
        /// Список формул
        /// </summary>
        public List<B2Formula> FormulaList;
        /// <summary>
        /// Кэш вычислений
        /// </summary>
        public List<B2FormulaCashe> FormulaCashList;
        /// <summary>
        /// Возвращаемый список результата поиска
        /// </summary>
        private List<B2Formula> _result;
        /// <summary>
        /// Функция доступа к созданию единственного экземпляра
        /// </summary>
        /// <returns></returns>
        public static B2FormulaList Instance
        {
            // Created on first access and then shared. There is no locking, so the first access is
            // expected from a single thread. The constructor is public, so other instances can
            // still be created and they have their own lists.
            get { return _instance ?? (_instance = new B2FormulaList()); }
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        public B2FormulaList()
        {
            FormulaList = new List<B2Formula>();
            _result = new List<B2Formula>();
            FormulaCashList = new List<B2FormulaCashe>();
        }

        /// <summary>
        /// Поиск формулы
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="template">Шаблон ВВОД-ВЫВОД форм: NN00000322003XXX02</param>
        /// <param name="formulaType"></param>
        /// <param name="rez">Список найденных формул</param>
        /// <param name="isFirst">Первый проход для оптимизации построения дерева</param>
        /// <returns></returns>
        public bool FindFormula(string reportId, string template, List<CalculateAttributeEnum> formulaType, out List<B2Formula> rez, bool isFirst=false)
        {
            // Only the top-level call resets the accumulated result. Recursive calls append to it,
            // and this accumulation is what stops the recursion from revisiting a formula.
            if (isFirst)
            {
                _result.Clear();
            }
            // The template needs at least 12 characters. Every pattern below reads up to index 11,
            // and a shorter template throws. For template "abcdefghijkl" the patterns are:
            // "abNNEFGHIJKL", "abcdefgXXXKL", "abNNefgXXXKL" and "IFEXISTTABLE(#ab".
            StringBuilder s1000 = new StringBuilder(template.Length);
            s1000.Append(template.Substring(0, 2)).Append("NN").Append(template.Substring(4, 8).ToUpper());

            StringBuilder s111 = new StringBuilder(template.Length);
            s111.Append(template.Substring(0, 7)).Append("XXX").Append(template.Substring(10, 2).ToUpper());

            StringBuilder s1111 = new StringBuilder(template.Length);
            s1111.Append(template.Substring(0, 2)).Append("NN").Append(template.Substring(4, 3)).Append("XXX").Append(template.Substring(10, 2).ToUpper());

            StringBuilder s2 = new StringBuilder(template.Length);
            s2.Append("IFEXISTTABLE(#" + template.Substring(0, 2));

            // A formula matches if its upper-cased text contains any of these: the exact template,
            // the template with "NN" as characters 3-4, the template with "XXX" as characters
            // 8-10, both of these replacements together, or an IFEXISTTABLE reference to the same
            // two-character prefix.
            string[] mas =  {template.ToUpper(), s1000.ToString(), s111.ToString(), s1111.ToString(), s2.ToString()};

            // A null formulaType means all attributes are accepted.
            rez = FormulaList.Where(f => f.ReportId == reportId && 
                (formulaType == null || formulaType.Contains(f.Attribute)) &&
                (f.Formula.ToUpper().IndexOf(mas[0]) != -1 || f.Formula.ToUpper().IndexOf(mas[1]) != -1 ||
                 f.Formula.ToUpper().IndexOf(mas[2]) != -1 || 
                 (f.Formula.ToUpper().IndexOf(mas[3]) != -1) || 
                 (f.Formula.ToUpper().IndexOf(mas[4]) != -1)
                )).ToList();
            

            // On no match, rez is an empty list and the accumulated result is left untouched.
            if (!rez.Any())
            {
                return false;
            }

            if (rez.Count > 0)
            {
                // Formulas already collected are dropped, so cyclic references between cells
                // terminate.
                rez = rez.Where(r => !_result.Contains(r)).ToList();
                _result.AddRange(rez);
                // Each new formula's own cell may feed other formulas, so the search repeats for
                // that cell. It skips the cell being searched to avoid an immediate self-call. The
                // out argument overwrites rez, so the loop iterates a copy made by ToList.
                foreach (var reportFormula in rez.Where(r => r.KeyTemplate != template).ToList())
                {
                    FindFormula(reportId, reportFormula.KeyTemplate, formulaType, out rez);
                }//Обход всех формул, связанных с формулами в ячейках обнаруженных таблиц
            }
            // Nested calls return an empty rez. Only the top-level call hands back the full
            // accumulated set.
            rez.Clear();
            if (isFirst)
            {
                rez.AddRange(_result);
            }
            return true;
        }

        /// <summary>
        /// Добавление из Cls формулы в список
        /// Если формула для этого события шаблона уже есть, повторно не добавляется
        /// </summary>
        /// <param name="form">Копия класса формула</param>
        public void AddFormula(B2Formula form)
        {
            // Only one formula is kept per report, template and attribute, and later additions are
            // ignored. A formula whose stored text is empty or whitespace counts as absent, so a
            // second entry can be added for the same key.
            if (string.IsNullOrWhiteSpace(GetFormula(form.ReportId, form.KeyTemplate, form.Attribute)))
            {
                // Every stored formula gets an Id. A missing Id is filled with a new GUID string,
                // which changes the passed-in object.
                if (string.IsNullOrEmpty(form.Id))
                {
                    form.Id = System.Guid.NewGuid().ToString();
                }
                FormulaList.Add(form);
            }
        }
        
        /// <summary>
        /// Получить формулу для конкретного события из шаблона
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="keyTemplate"></param>
        /// <param name="typeAttribute"></param>
        public string GetFormula(string reportId, string keyTemplate, CalculateAttributeEnum typeAttribute)
        {
            // The lookup goes through the shared instance, not this one.
            var rez = Instance.FormulaList.FirstOrDefault(f => f.ReportId == reportId &&
                                                      f.KeyTemplate == keyTemplate &&
                                                      f.Attribute == typeAttribute);
            if (rez == null)
            {
                return null;
            }
            return rez.Formula;
        }

        /// <summary>
        /// Добавить формулу в кэш вычислений
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="formula">Формула</param>
        /// <param name="value">Значение, которое возвращает функция</param>
        public void AddFormulaValue(string reportId, string formula, object value)
        {
            // Formulas that still hold "NN"/"XXX" placeholders, and VALIDATE calls, are never
            // stored. Their value depends on more than the formula text and report.
            if (formula.Contains("nn") || formula.Contains("NN") || formula.Contains("xxx") || formula.Contains("XXX") ||
                formula.Contains("VALIDATE"))
            { 
                return;
            }
            
            // The cache holds at most one entry per formula text and report. A repeat call
            // overwrites the stored value.
            List<B2FormulaCashe> rez = FormulaCashList.Where(f => f.Formula == formula && f.ReportId == reportId).ToList();
            if (!rez.Any())
            {
                FormulaCashList.Add(new B2FormulaCashe {Formula = formula, Value = value, ReportId = reportId});
            }
            else
            {
                rez.First().Value = value;
            }
        }

        /// <summary>
        /// Получить значение формулы из кэша вычислений
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="formula">Формула</param>
        /// <param name="cell">Ячейка, от которой инициируется расчет</param>
        /// <returns>Значение</returns>
        public object GetFormulaValue(string reportId, string formula, string cell = null)
        {
            // A miss is forced for placeholder formulas, VALIDATE calls and never-cached
            // functions. It is also forced when the triggering cell is a 28-digit string whose
            // last 16 digits are not all zero. In that case the value is computed fresh rather
            // than reused across cells.
            if (formula.Contains("nn") || formula.Contains("NN") || formula.Contains("xxx") || formula.Contains("XXX") ||
                formula.Contains("VALIDATE") || B2BaseFunctionList.IsNonCash(formula) ||
                (!string.IsNullOrWhiteSpace(cell) && (cell.Length == 28 && cell.IsDigitalString() && cell.Substring(12, 16) != "0000000000000000")))
            {
                return null;
            }
            // A null result means the value is not cached. It cannot be told apart from a cached
            // null value.
            var rez = FormulaCashList.Where(f => f.Formula == formula && f.ReportId == reportId).ToList();
            if (!rez.Any())
            {
                return null;
            }
            return rez.First().Value;
        }

        /// <summary>
        /// Очищает список формул для определенной формы из кэша
        /// </summary>
        /// <param name="reportId">Отчет</param>
        public void ClearFormulaValues(string reportId)
        {
            // Drops every cached value of the report so the next evaluation recomputes it. Formula
            // definitions are kept.
            FormulaCashList.RemoveAll(w => w.ReportId == reportId);
        }
    }

}
