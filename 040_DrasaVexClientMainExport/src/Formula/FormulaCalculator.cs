/*
 * Evaluates parsed formula trees against a cell storage for three modes (export, import and
 * document calculation), and checks the variables that formulas use without evaluating them. A
 * factory picks the mode and the storage. Each Evaluate method parses the text or takes a compiled
 * tree and records the formula text for error messages. EvaluateItem then dispatches each node by
 * type to literal, cell-key, function, macro or variable evaluators. Cell reads and writes unmask
 * keys with the current Sheet, Row, Pseudo and MultiFiles indexes, which callers save and restore
 * in stack order through KeepIndexes and ReleaseIndexKeeper. Hosts plug in through delegate
 * fields, and the Raise helpers return empty or "not implemented" results when a delegate is
 * unset.
 */
using System;
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export.Formula
{
    internal partial class FormulaCalculator
    {
        // Диалект формулы, используется в зависимости от того, какой модуль
        // документ заполняет, что влияет на область определённых ключей и прочего.
        public FormulaDialect Dialect = FormulaDialect.Generic;

        // Режим выполнения
        public FormulaMacrosMode MacrosMode = FormulaMacrosMode.Export;

        // Экспортирумый документ (ID).
        public Guid DocID;

        // Данные об отчётном периоде документа и его подписанте, извлечённые из подписей XML-ного документа.
        public DocSigns Signs;

        // Подразделы декларации - для получения их ID, по требованию расчётной формулы.
        public ExchangeSubjects Subjects { get; set; }

        // Основной шаблон, используется для работы с файлами
        public MainTemplate MainTemplate;

        // Индексы (координата) при многообразии выгрузки строк из шаблона.
        public int SheetIndex;
        /// <summary>
        /// The constructor sets all four indexes to -1. Every cell access passes all four to Unmask
        /// or UnmaskedClone, and each IndexsesKeeper saves them from here.
        /// </summary>
        public int RowIndex;
        public int PseudoIndex;
        public int MultiFilesIndex;

        // Основная переменная, через которую обрабатывается всё что выгружается в XML-ку
        private Cells.IKprCellsStorage fCells;

        // Переменные для формул           
        private VariableStorage fVars;
        /// <summary>
        /// Holds only what SetMacroVariable and GetMacroVariable store. Variable items in formulas
        /// are looked up in fVars instead. Cleanup clears both stores.
        /// </summary>
        private VariableStorage fMacroVars;
        /// <summary>
        /// Set for the duration of each evaluation so that Error, DebugOnlyError and
        /// ReportDebugOnlyError can attach the formula text to their exceptions. It is reset to ""
        /// once evaluation returns.
        /// </summary>
        private string fCurrentFormulaText;

        // Система для временных сохранений и восстановлений FormulaCalculator.RowIndex/SheetIndex/PseudoIndex/MultiFilesIndex.
        private List<IndexsesKeeper> fIndexesKeepers;
        /// <summary>
        /// Counts the pooled keepers that are currently handed out; the slots below this position
        /// are in use. The list only grows and is reused, so a keeper object is recycled after it
        /// is released.
        /// </summary>
        private int fIndexesKeepersPos;

        // Значение импортируемой ячейки для макросов импорта.
        private string fImportedValue;

        // Параметры для передачи функции: описания событий генерируемых формулой
        public delegate void OnLogErrorHandler(ErrorLevel aLevel, string aMessage);
        /// <summary>
        /// Called through LogError only when a handler is assigned; otherwise the message is
        /// dropped.
        /// </summary>
        public OnLogErrorHandler OnLogError;

        public delegate void OnDebugOnlyErrorHandler(ErrorLevel aLevel, string aMessage);
        public OnDebugOnlyErrorHandler OnDebugOnlyError;

        public delegate void OnFileIDOccuredHandler(string aFileID);
        /// <summary>
        /// Raised through RaiseOnFileIDOccured, which does nothing when no handler is assigned.
        /// </summary>
        public OnFileIDOccuredHandler OnFileIDOccured;

        public delegate string OnGetCurrentFileNameHandler();
        /// <summary>
        /// When no handler is assigned, RaiseOnGetCurrentFileName returns "".
        /// </summary>
        public OnGetCurrentFileNameHandler OnGetCurrentFileName;

        public delegate void OnExternalValueNeedHandler(string aName, FormulaValue aValue);
        /// <summary>
        /// The handler fills the passed FormulaValue in place. Without a handler, that value keeps
        /// whatever it held.
        /// </summary>
        public OnExternalValueNeedHandler OnExternalValueNeed;

        public delegate void OnFileCreateOccuredHandler(int aTemplateNum, out string rFileName, out string rErrorMessage);
        /// <summary>
        /// Without a handler, RaiseOnFileCreateOccured returns an empty file name and a "not
        /// implemented" error text, so callers must check rErrorMessage.
        /// </summary>
        public OnFileCreateOccuredHandler OnFileCreateOccured;

        public delegate void OnFileLoadOccuredHandler(int aTemplateNum, string aFileName, out string rErrorMessage);
        /// <summary>
        /// Without a handler, only rErrorMessage is set, and it gets the "not implemented" text.
        /// </summary>
        public OnFileLoadOccuredHandler OnFileLoadOccured;

        public delegate void OnAttachedFileAddHandler(B2WAttachmentType aType, string aFileNameWithoutExt, out string rFileName);
        /// <summary>
        /// Without a handler, rFileName comes back as "".
        /// </summary>
        public OnAttachedFileAddHandler OnAttachedFileAdd;

        public delegate void OnAddExternalFileHandler(string aSrcFileName, string aDestFile, FileType aFileType);
        /// <summary>
        /// Without a handler, the request is ignored.
        /// </summary>
        public OnAddExternalFileHandler OnAddExternalFile;

        // Кэш контекстов документов предыдущих корректировок.
        private Dictionary<Guid, DocumentContext> fPrevAdjustments;
        // Кэш контекстов первоначальных документов в цепи корректировок. 
        private Dictionary<Guid, DocumentContext> fPrimaryDocs;

        // Фабричный метод (конструктор) для создания калькулятора, обрабатывающего декларацию.
        public static FormulaCalculator CreateForKprExport(Cells.IKprCellsStorage aCells, ExchangeSubjects aExportSubjects)
        {
            // Export mode keeps the Generic dialect. In this mode, macros always receive
            // aWriteMode as false (see FindAndCallFunction).
            FormulaCalculator result = new FormulaCalculator();
            result.MacrosMode = FormulaMacrosMode.Export;

            result.fCells = aCells;

            // A null aExportSubjects is replaced by an empty set, so the next lines never read Doc
            // through a null reference.
            result.Subjects = aExportSubjects ?? new ExchangeSubjects();
            result.DocID = result.Subjects.Doc.ID;
            // Replaces the empty DocSigns that the constructor made with signs derived from the
            // subjects.
            result.Signs = DocSigns.CreateFromSubjects(result.Subjects);
        
            return result;
        }

        // Фабричный метод (конструктор) для создания калькулятора, на этапе импорта файла.
        public static FormulaCalculator CreateForKprImport(Cells.IKprCellsStorage aCells)
        {
            // Import is the only mode in which FindAndCallFunction passes the caller's write flag
            // through to macro handlers. DocID stays Guid.Empty and the dialect stays Generic.
            FormulaCalculator result = new FormulaCalculator();
            result.MacrosMode = FormulaMacrosMode.Import;

            result.fCells = aCells;

            result.Subjects = new ExchangeSubjects();
            result.Signs = new DocSigns();

            return result;
        }

        // Фабричный метод (конструктор) для создания калькулятора, обрабатывающего документ при его загрузке или сохранении.
        public static FormulaCalculator CreateForDocCalculations(Guid aDocID, IKprCellsStorage aCells)
        {
            // Document calculation switches to the ReportCalculator dialect and takes the document
            // ID directly, since there are no subjects to read it from.
            FormulaCalculator result = new FormulaCalculator();
            result.Dialect = FormulaDialect.ReportCalculator;
            result.MacrosMode = FormulaMacrosMode.Calculator;
            result.fCells = aCells;
            result.Subjects = new ExchangeSubjects();
            result.DocID = aDocID;
            result.Signs = new DocSigns();       

            return result;
        }

        // Конструктор. Должен быть доступен только фабрикам.
        private FormulaCalculator()
        {
            // The constructor is private, so a calculator always comes from one of the factories,
            // which set fCells and the mode. The indexes start at -1 until a caller assigns them
            // or uses KeepIndexes.
            fVars = new VariableStorage(false);
            fMacroVars = new VariableStorage(false);
            this.Subjects = new ExchangeSubjects();
            this.MainTemplate = null;

            fCurrentFormulaText = "";
            SheetIndex = -1;
            RowIndex = -1;
            PseudoIndex = -1;
            MultiFilesIndex = -1;

            this.Signs = new DocSigns();

            fIndexesKeepers = new List<IndexsesKeeper>();
            fIndexesKeepersPos = 0;

            fImportedValue = null;
        }

        // Очистка от предыдущих данных.
        public void Cleanup()
        {
            // After Cleanup, fCells is null, so cell reads return their default and cell writes
            // are dropped (see GetCellValueFrom and SetCellValueTo). DocID, Subjects, the indexes
            // and the document-context caches are not touched.
            this.fCells = null;
            this.fVars.Clear();
            this.fMacroVars.Clear();
            this.Signs.Clear();
        }

        // Функция для получения результата вычисления простой формулы (без списка формул).
        public FormulaValue EvaluateFormula(string aFormulaText)
        {
            // Parses the text on every call. For repeated use, CompileFormula parses once and
            // keeps the tree. The root is evaluated with aCellKeyNeed and aWriteMode both false,
            // so a CellKey root yields the cell's contents.
            FormulaValue result;

            fCurrentFormulaText = aFormulaText;
            FormulaParser parser = new FormulaParser();
            FormulaItem rootItem = parser.ParseFormula(aFormulaText);

            result = EvaluateItem(rootItem);
            fCurrentFormulaText = "";

            return result;
        }

        /// <summary>
        /// Static, because parsing needs no calculator state. The text is kept alongside the tree
        /// so that evaluation errors can quote it.
        /// </summary>
        public static CompiledFormula CompileFormula(string aFormulaText)
        {
            FormulaItem rootItem = ParseFormula(aFormulaText);
            return new CompiledFormula(aFormulaText, rootItem);
        }

        /// <summary>
        /// Same evaluation as the string overload, but it skips parsing by using the stored tree.
        /// </summary>
        public FormulaValue EvaluateFormula(CompiledFormula aCompiledFormula)
        {
            FormulaValue result;

            fCurrentFormulaText = aCompiledFormula.FormulaText;
            result = EvaluateItem(aCompiledFormula.RootItem);
            fCurrentFormulaText = "";

            return result;
        }

        /// <summary>
        /// Lets import macros see the imported cell value and, in Import mode, write through
        /// aWriteMode. The root is evaluated with aCellKeyNeed false.
        /// </summary>
        public FormulaValue EvaluateFormula(CompiledFormula aCompiledFormula, bool aWriteMode, string aImportedValue)
        {
            FormulaValue result = null;

            fCurrentFormulaText = aCompiledFormula.FormulaText;

            // The previous value is saved and restored in finally. An exception, or a nested call
            // of this overload made from inside a handler, therefore leaves the outer
            // fImportedValue as it was.
            string oldImportedValue = fImportedValue;
            try
            {
                // Значение последнего тэга для области макросов импорта.
                // Устанавливается перед каждым вычислением формулы, в нём и содержимое импортируемой ячейки.
                fImportedValue = aImportedValue;

                // Считаем формулу в режиме присваивания.
                result = EvaluateItem(aCompiledFormula.RootItem, false, aWriteMode);
            }
            finally
            {
                fImportedValue = oldImportedValue;
            }

            fCurrentFormulaText = "";
            return result;
        }

        /// <summary>
        /// Evaluates with aCellKeyNeed true. EvaluateItem passes this flag only to the CellKey
        /// branch, so a CellKey root returns the key itself rather than the cell's contents.
        /// </summary>
        public FormulaValue EvaluateCellKey(string aFormulaText)
        {
            FormulaValue result;

            fCurrentFormulaText = aFormulaText;
            FormulaParser parser = new FormulaParser();
            FormulaItem rootItem = parser.ParseFormula(aFormulaText);

            result = EvaluateItem(rootItem, true);
            fCurrentFormulaText = "";

            // Если содержимое значения формулы выглядит как обычный номер заполняемой ячейки,
            // и формула была не "закавычена", то переклассифицируем
            // результат в ключ ячейки.
            if (result.Type == FormulaValueType.String && CellKeys.RecognizeCellKey(result.AsString()) != RecognizeCellKeyResult.None)
            {
                // A string result that CellKeys.RecognizeCellKey accepts is re-typed as a cell
                // key. A quoted literal comes back as a String item and takes the same test, while
                // a string that is not recognised stays a plain string.
                result.AssignCellKey(result.AsString());
            }

            return result;
        }

        public FormulaValue EvaluateCellKey(CompiledFormula aCompiledFormula)
        {
            FormulaValue result;

            fCurrentFormulaText = aCompiledFormula.FormulaText;
            result = EvaluateItem(aCompiledFormula.RootItem, true);
            fCurrentFormulaText = "";

            // Если содержимое значения формулы выглядит как обычный номер заполняемой ячейки,
            // и формула была не "закавычена", то переклассифицируем
            // результат в ключ ячейки.
            if (result.Type == FormulaValueType.String && CellKeys.RecognizeCellKey(result.AsString()) != RecognizeCellKeyResult.None)
            {
                // Same re-typing as in the string overload, applied to the result of a precompiled
                // tree.
                result.AssignCellKey(result.AsString());
            }

            return result;
        }

        /// <summary>
        /// Builds a StringLiteral root directly, without parsing, so evaluation returns aText
        /// verbatim even if it looks like an expression. The recorded formula text is aText
        /// prefixed with "#".
        /// </summary>
        public static CompiledFormula CompileAsStringConstant(string aText)
        {
            FormulaItem rootItem = new FormulaItem();
            rootItem.Type = FormulaItemType.StringLiteral;
            rootItem.Name = aText;

            return new CompiledFormula("#" + aText, rootItem);
        }

        public void SetMacroVariable(string aName, string aValue)
        {
            // Stores the value as a string in fMacroVars. EvaluateItem_Variable reads fVars, not
            // this store.
            fMacroVars.SetStringVariable(aName, aValue);
        }

        public string GetMacroVariable(string aName)
        {
            FormulaValue varValue = null;

            // A missing name yields "" rather than an error, so a caller cannot tell an unset
            // variable from an empty one.
            if (fMacroVars.TryGetVariable(aName, out varValue))
            {
                return varValue.AsString();
            }

            // Возвращаем пустую строку в случае обращения к не существующей локальной переменной
            return "";
        }

        // Проверка согласованности описаний переменных при формулах.
        public static void CheckForConsistency(ConsistencyCheckingContext aContext, CompiledFormula aFormula)
        {
            // A null formula passes the check without any error being recorded.
            if (aFormula == null)
                return;

            CheckItemForConsistency(aContext, aFormula.RootItem);
        }

        // Для парсинга строк с формулами и CellKey.
        private static FormulaItem ParseFormula(string aFormulaText)
        {
            FormulaParser parser = new FormulaParser();
            return parser.ParseFormula(aFormulaText);
        }

        // Конструирование исключений обычных ошибок, к порождению которых приводят такие исключительные события как
        // неверный ввод пользователя, неверный формат ввода и т.д.
        private FormulaErrorException Error(string aMessage, FormulaItem aItem = null)
		{
            // The error position is the item's Position, or -1 when no item is given. The
            // ErrorFlags.None flag marks this as a user-level error.
            if (aItem != null)
                return new FormulaErrorException(aMessage, fCurrentFormulaText, aItem.Position, "", ErrorFlags.None);
            else
                return new FormulaErrorException(aMessage, fCurrentFormulaText, -1, "", ErrorFlags.None);
		}

        // Конструирование исключений отладочных ошибок, к порождению которых могут приводить только ошибки спроектированного
        // поведения самого приложения, категорически недопустимые во время тестирования и эксплуатации.
        private FormulaErrorException DebugOnlyError(string aMessage, FormulaItem aItem = null)
		{
            // Built like Error, but flagged DebugOnly so handlers can tell application faults from
            // user input errors.
            if (aItem != null)
                return new FormulaErrorException(aMessage, fCurrentFormulaText, aItem.Position, "", ErrorFlags.DebugOnly);
            else
                return new FormulaErrorException(aMessage, fCurrentFormulaText, -1, "", ErrorFlags.DebugOnly);
        }

        // В отличие от функции DebugOnlyError, которая конструирует и возвращает объект исключения, здесь
        // исключение сразу бросается, но только в режиме разработки.
        private void ReportDebugOnlyError(string aMessage, FormulaItem aItem = null)
		{
            // Outside development mode this method returns silently. Each caller then carries on
            // with its fallback, usually an empty FormulaValue.
            if (B2Stuff.IsDevelopmentMode())
            {
                if (aItem != null)
                    throw new FormulaErrorException(aMessage, fCurrentFormulaText, aItem.Position, "", ErrorFlags.DebugOnly);
                else
                    throw new FormulaErrorException(aMessage, fCurrentFormulaText, -1, "", ErrorFlags.DebugOnly);
            }
        }

        /// <summary>
        /// Only builds the exception; the caller has to throw it.
        /// </summary>
        private FormulaErrorException ListNotImplementedError(FormulaItem aItem = null)
        {
            return Error("Списочные переменные будут реализованы в следующих версиях программы.", aItem);
        }

		/// <summary>
		/// Dispatches on the node type. aCellKeyNeed reaches only the CellKey branch. aWriteMode
		/// reaches functions, identifiers, macros and variables. An unknown type gives an empty
		/// value, or throws in development mode.
		/// </summary>
		internal FormulaValue EvaluateItem(FormulaItem aItem, bool aCellKeyNeed = false, bool aWriteMode = false)
		{
			FormulaValue result;

			switch(aItem.Type)
			{
                case FormulaItemType.None:
                    result = new FormulaValue();
                break;

				case FormulaItemType.CellKey:
                    result = EvaluateItem_CellKey(aItem, aCellKeyNeed);
                break;
				
                case FormulaItemType.String:
					result = EvaluateItem_String(aItem);
				break;
				
                case FormulaItemType.StringLiteral:
					result = EvaluateItem_StringLiteral(aItem);
				break;

                case FormulaItemType.NumberLiteral:
					result = EvaluateItem_NumberLiteral(aItem);
				break;
				
                case FormulaItemType.Function:
					result = EvaluateItem_Function(aItem, aWriteMode);
				break;

                case FormulaItemType.Identifier:
					result = EvaluateItem_Identifier(aItem, aWriteMode);
				break;

                case FormulaItemType.Macros:
                    result = EvaluateItem_Macros(aItem, aWriteMode);
                break;

                case FormulaItemType.Variable:
                    result = EvaluateItem_Variable(aItem, aWriteMode);
                break;

                case FormulaItemType.ArrayItem:
                    result = EvaluateItem_ArrayItem(aItem);
                break;
				
                default:
					ReportDebugOnlyError("Неизвестный тип значения [" + aItem.Type.ToString() + "].", aItem);
					result = new FormulaValue();
				break;
            }

			return result;
        }

        private FormulaValue EvaluateItem_CellKey(FormulaItem aItem, bool aCellKeyNeed = false)
        {
            FormulaValue result;
            // Read path: a cell reference evaluates to the cell's stored string.
            if (!aCellKeyNeed)
            {
                switch (aItem.PrevDocAccess)
                {
                    case PrevDocAccess.CurrentDoc:
                        // The key is a fresh object, so it is unmasked in place (aPreserveKey
                        // false) rather than cloned.
                        CellKey key = new CellKey(aItem.Name);
                        result = new FormulaValue(IntGetCellValue(key, "", false));
                        break;

                    // References to earlier documents are not evaluated here. In release builds
                    // the result is an empty value; in development mode an exception is thrown.
                    case PrevDocAccess.PrevDoc:
                        ReportDebugOnlyError("Работа с документами прошлых периодов будет реализована в следующих версиях.", aItem);
                        result = new FormulaValue();
                        break;

                    case PrevDocAccess.ForcedPrevDoc:
                        ReportDebugOnlyError("Работа с документами прошлых периодов будет реализована в следующих версиях.", aItem);
                        result = new FormulaValue();
                        break;

                    // Any other access kind is read from the current document, the same as
                    // CurrentDoc.
                    default:
                        key = new CellKey(aItem.Name);
                        result = new FormulaValue(IntGetCellValue(key, "", false));
                        break;
                }
            }
            else
            {
                // Key path: the value carries the raw key name and its document-access kind, and
                // no cell is read.
                result = new FormulaValue(aItem.Name, aItem.PrevDocAccess);
            }
            return result;
        }        

        private FormulaValue EvaluateItem_StringLiteral(FormulaItem aItem)
        {
            return new FormulaValue(aItem.Name);
        }

        private FormulaValue EvaluateItem_String(FormulaItem aItem)
        {
            return new FormulaValue(aItem.Name);
        }

        private FormulaValue EvaluateItem_NumberLiteral(FormulaItem aItem)
        {
            // The literal's text is converted with StrToDecimal, using 0.0m as its default
            // argument.
            return new FormulaValue(aItem.Name.StrToDecimal(0.0m));
        }

        private static FunctionHandler FindFunctionHandler(string aName)
        {
            FunctionHandler handler;
            // Looks up the static function table by exact key and returns null when the name is
            // absent.
            bool found = cListOfFunctions_Functions.TryGetValue(aName, out handler);
            if (!found)
                return null;
            else
                return handler;
        }

        private static MacrosHandler FindMacrosHandler(string aName)
        {
            MacrosHandler handler;
            // Looks up the static macro table, which is separate from the function table.
            bool found = cListOfFunctions_Macroses.TryGetValue(aName, out handler);
            if (!found)
                return null;
            else
                return handler;
        }

        /// <summary>
        /// Looks in the function table first and in the macro table only when that fails, so a name
        /// found in both always runs as a function. rResult is allocated if null, and the handler
        /// writes into it. Returns false when neither table has the name.
        /// </summary>
        private bool FindAndCallFunction(string aFunctionName, FormulaItem aItem, bool aWriteMode, ref FormulaValue rResult)
        {
            FunctionHandler functionHandler = FindFunctionHandler(aFunctionName);
            if (functionHandler != null)
            {
                if (rResult == null)
                    rResult = new FormulaValue();

                ArgumentsList argsList = new ArgumentsList(aItem, this);
                functionHandler(this, aItem, argsList, rResult);

                return true;
            }
            else
            {
                MacrosHandler macrosHandler = FindMacrosHandler(aFunctionName);
                if (macrosHandler != null)
                {
                    if (rResult == null)
                        rResult = new FormulaValue();

                    // Outside Import mode, macros always receive aWriteMode as false, so export
                    // and calculation can only read through macros. fImportedValue is null unless
                    // the import overload of EvaluateFormula has set it.
                    if (this.MacrosMode != FormulaMacrosMode.Import)
                        aWriteMode = false;

                    ArgumentsList argsList = new ArgumentsList(aItem, this);
                    macrosHandler(this, aItem, argsList, aWriteMode, fImportedValue, rResult);

                    return true;
                }
                else
                    return false;
            }

        }

		#region Item type evaluation helpers...

        /// <summary>
        /// Returns an empty value when the name is unknown; in development mode it throws instead.
        /// </summary>
        private FormulaValue EvaluateItem_Function(FormulaItem aItem, bool aWriteMode)
        {
            FormulaValue result = new FormulaValue();
            if (!FindAndCallFunction(aItem.Name, aItem, aWriteMode, ref result))
                ReportDebugOnlyError("Неверное имя функции: " + aItem.Name + ".", aItem);

            return result;
        }

        /// <summary>
        /// Macro names are looked up with a "$" prefix: a Macros item named X is searched as "$X"
        /// in both tables.
        /// </summary>
        private FormulaValue EvaluateItem_Macros(FormulaItem aItem, bool aWriteMode)
        {
            FormulaValue result = new FormulaValue();
            if (!FindAndCallFunction("$" + aItem.Name, aItem, aWriteMode, ref result))
                ReportDebugOnlyError("Неверное имя функции: $" + aItem.Name + ".", aItem);
            
            return result;
        }

        /// <summary>
        /// Identifiers are resolved exactly like function calls, using the bare name.
        /// </summary>
        private FormulaValue EvaluateItem_Identifier(FormulaItem aItem, bool aWriteMode)
        {
            FormulaValue result = new FormulaValue();
            if (!FindAndCallFunction(aItem.Name, aItem, aWriteMode, ref result))
                ReportDebugOnlyError("Неверное имя функции: " + aItem.Name + ".", aItem);
            return result;
        }
        
        /// <summary>
        /// A Variable item is first tried as a function or macro named "$" plus its name. Only if
        /// neither exists is fVars searched by the bare name. For example, an item named Total
        /// first looks for the "$Total" handler and then for variable "Total".
        /// </summary>
        private FormulaValue EvaluateItem_Variable(FormulaItem aItem, bool aWriteMode)
        {
            FormulaValue result = new FormulaValue();

            if (FindAndCallFunction("$" + aItem.Name, aItem, aWriteMode, ref result))
                return result;

            // Если запрошенная переменная не найдена, то его значение пустое.
            FormulaValue varValue = null;
            // Assign copies the stored value into the fresh result. A missing variable leaves the
            // result empty in release builds.
            if (fVars.TryGetVariable(aItem.Name, out varValue))
                result.Assign(varValue);
            else
                ReportDebugOnlyError("Переменная или функция $" + aItem.Name + " не найдена.", aItem);

            return result;
        }

        /// <summary>
        /// List items are not evaluated: the result is always empty, and development mode throws.
        /// </summary>
        private FormulaValue EvaluateItem_ArrayItem(FormulaItem aItem)
        {
            ReportDebugOnlyError("Поддержка списочных переменных будет реализована в следующих версиях.", aItem);
            return new FormulaValue();
        }


		#endregion Item type evaluation helpers...


        private string IntGetCellValue(CellKey aKey, string aDefault = "", bool aPreserveKey = true)
        {
			return GetCellValueFrom(fCells, aKey, aDefault, aPreserveKey);
        }

		/// <summary>
		/// With aPreserveKey true, a clone is unmasked and the caller's key is left unchanged. With
		/// false, the caller's key itself is unmasked with the current indexes and stays changed
		/// afterwards. A null storage returns aDefault.
		/// </summary>
		private string GetCellValueFrom(IKprCellsStorage aCells, CellKey aKey, string aDefault = "", bool aPreserveKey = true)
		{
			if (aCells != null)
            {
                if (aPreserveKey)

                    return aCells.GetString(aKey.UnmaskedClone(SheetIndex, RowIndex, PseudoIndex, MultiFilesIndex), aDefault);
                else
                {
                    aKey.Unmask(SheetIndex, RowIndex, PseudoIndex, MultiFilesIndex);

                    return aCells.GetString(aKey, aDefault);
                }
            }
			else
			{
				return aDefault;
			}
		}

        private void IntSetCellValue(CellKey aKey, string aValue, bool aPreserveKey=true)
        {
            SetCellValueTo(fCells, aKey, aValue, aPreserveKey);
        }

		/// <summary>
		/// Mirrors GetCellValueFrom, including the in-place unmasking when aPreserveKey is false.
		/// With a null storage, the write is silently dropped.
		/// </summary>
		private void SetCellValueTo(IKprCellsStorage aCells, CellKey aKey, string aValue, bool aPreserveKey = true)
		{
			if (aCells != null)
            {
                if (aPreserveKey)

                    aCells.SetString(aKey.UnmaskedClone(SheetIndex, RowIndex, PseudoIndex, MultiFilesIndex), aValue);
                else
                {
                    aKey.Unmask(SheetIndex, RowIndex, PseudoIndex, MultiFilesIndex);

                    aCells.SetString(aKey, aValue);
                }
            }
        }

        /// <summary>
        /// Public wrapper, so handlers and callers read through the same unmasking as formula
        /// evaluation.
        /// </summary>
        public string GetCellValue(CellKey aKey, string aDefault = "", bool aPreserveKey = true)
        {
            return IntGetCellValue(aKey, aDefault, aPreserveKey);
        }

        public void SetCellValue(CellKey aKey, string aValue, bool aPreserveKey = true)
        {
            IntSetCellValue(aKey, aValue, aPreserveKey);
        }

        /// <summary>
        /// Reads with "" as the cell default. aDefault is handed to StrToDecimal, not to the cell
        /// read.
        /// </summary>
        public decimal GetDecimalCellValue(CellKey aKey, decimal aDefault = 0, bool aPreserveKey = true)
        {
            string value = IntGetCellValue(aKey, "", aPreserveKey);
            return value.StrToDecimal(aDefault);
        }

        /// <summary>
        /// Unmasks the given key in place with all four current indexes.
        /// </summary>
        public void UnmaskKey(CellKey aKey)
        {
            aKey.Unmask(SheetIndex, RowIndex, PseudoIndex, MultiFilesIndex);
        }

        /// <summary>
        /// Returns an unmasked copy and leaves aKey as it was.
        /// </summary>
        public CellKey UnmaskKeyClone(CellKey aKey)
        {
            return aKey.UnmaskedClone(SheetIndex, RowIndex, PseudoIndex, MultiFilesIndex);
        }


        /// <summary>
        /// Forcibly transforms a raw cell key to the index used by the storage. We don't do this just as a general
        /// measure, because it requires initialized SheetIndex, RowIndex, etc; whereas raw index representation
        /// is constructed by the importer, which doesn't initialize the calculator.
        /// </summary>
        /// <param name="aKey">The raw index (preliminary "screen" index).</param>
        public void ConvertScreenToDb(CellKey aKey)
        {
            // fCells is read without a null check, so the storage must be set. When the storage
            // reports no misordering, the key is left unchanged.
            if (fCells.IsScreenToDbMisordering)
            {
                int sheetIndex, rowIndex;
               
                // The raw sheet and row, together with their indexes, are mapped by the storage.
                // Only SheetIndex and RowIndex on the key are replaced.
                fCells.ScreenToDb_SheetAndRowIndex(aKey.Sheet, aKey.SheetIndex, aKey.Row, aKey.RowIndex, out sheetIndex, out rowIndex);
                
                aKey.SheetIndex = sheetIndex;
                aKey.RowIndex = rowIndex;
            }
        }
        private void LogError(ErrorLevel aLevel, string aMessage)
		{
            if (this.OnLogError != null)
            {
                this.OnLogError(aLevel, aMessage);
            }
        }

        private void RaiseOnFileIDOccured(string aFileID)
		{
            if (this.OnFileIDOccured != null)
            {
                this.OnFileIDOccured(aFileID);
            }
        }

        private string RaiseOnGetCurrentFileName()
        {
            if (this.OnGetCurrentFileName != null)
            {
                return this.OnGetCurrentFileName();
            }
            else
            {
                return "";
            }
        }

        private void RaiseOnExternalValueNeed(string aName, FormulaValue aValue)
        {
            if (this.OnExternalValueNeed != null)
            {
                this.OnExternalValueNeed(aName, aValue);
            }
        }

        private void RaiseOnFileCreateOccured(int aTemplateNum, out string rFileName, out string rErrorMessage)
        {
            if (this.OnFileCreateOccured != null)
            {
                this.OnFileCreateOccured(aTemplateNum, out rFileName, out rErrorMessage);
            }
            else
            {
                rFileName = "";
                rErrorMessage = "Данная функция не реализована.";
            }
        }

        private void RaiseOnFileLoadOccured(int aTemplateNum, string aFileName, out string rErrorMessage)
        {
            if (this.OnFileLoadOccured != null)
            {
                this.OnFileLoadOccured(aTemplateNum, aFileName, out rErrorMessage);
            }
            else
            {
                rErrorMessage = "Данная функция не реализована.";
            }
        }

        private void RaiseOnAttachedFileAdd(B2WAttachmentType aType, string aFileNameWithoutExt, out string rFileName)
        {
            if (this.OnAttachedFileAdd != null)
            {
                this.OnAttachedFileAdd(aType, aFileNameWithoutExt, out rFileName);
            }
            else
            {
                rFileName = "";
            }
        }

        private void RaiseOnAddExternalFile(string aSrcFileName, string aDestFile, FileType aFileType)
        {
            if (this.OnAddExternalFile != null)
            {
                this.OnAddExternalFile(aSrcFileName, aDestFile, aFileType);
            }
        }


		#region ParseNextDelimitedRangeLexem...
        /// <summary>
        /// Разбор элемента заданного в виде разделённого списка с диапазонами
        /// </summary>
        internal static bool ParseNextDelimitedRangeLexem(string aText, ref int aPos, out bool rIsRange, 
            out string rValue1, out string rValue2,
            char aGroupsDelimiter = ',', char aRangeDelimiter = '-')
        {
            // Разбираем на основе аргумента aPos, вырезаем очередную 
            // строку и сдвигаем указатель aPos на следующий элемент.
            if (aText.IsNullOrEmpty() || aPos >= aText.Length)
            {
                // Returns false for null or empty text, or once aPos has passed the end. A
                // trailing delimiter therefore produces no extra empty element: after "5," the
                // position lands at the end and the next call returns false.
                rIsRange = false;
                rValue1 = "";
                rValue2 = "";
                return false;
            }
            // The element ends at the next group delimiter, or at the end of the text when there
            // is none.
            int pos = aText.IndexOf(aGroupsDelimiter, aPos);
            if (pos < 0)
                pos = aText.Length;

            int rangePos = -1;
            // The range delimiter is searched only strictly inside the element, from its second
            // character up to the one before last. A leading or trailing dash is therefore kept as
            // part of the value: "-5" and "5-" come back as single values.
            if (pos - aPos >= 3)
                rangePos = aText.IndexOf(aRangeDelimiter, aPos + 1, pos -  aPos - 2);

            bool isRange;
            string value1, value2 = "";

            // Example, with "1-3,5" and aPos 0: pos is 3 and the search covers index 1 only,
            // finding 1. value1 is "1" and value2 is "3". With "1--2", the search finds index 1,
            // so value2 is "-2".
            if (rangePos > aPos && rangePos < pos-1)
            {
                isRange = true;
                value1 = aText.Substring(aPos, rangePos - aPos);
                value2 = aText.Substring(rangePos + 1, pos - rangePos - 1);
            }
            else
            {
                isRange = false;
                // Continuing the example, the next call starts at aPos 4, finds no comma so pos is
                // 5, and returns the single value "5". An empty group such as the start of ",5"
                // yields "" and true.
                value1 = aText.Substring(aPos, pos - aPos);
            }

            // Moves past the delimiter. At the end of the text this sets aPos to Length + 1, which
            // the next call treats as finished.
            aPos = pos + 1;

          
            rIsRange = isRange;
            rValue1 = value1;
            rValue2 = value2;
            return true;

        }
        #endregion

        internal bool CollectAffectedAreaTo(CompiledFormula aFormula, ref AffectedArea rArea, bool aConvertScreenToDb)
        {
            // Returns true when a current-document cell key was found and added to rArea.
            return CollectAffectedAreaFromItem(aFormula.RootItem, ref rArea, aConvertScreenToDb);
        }

        /// <summary>
        /// Searches depth-first and stops at the first usable cell key, so each call adds at most
        /// one cell area. For F(A, B), where both are current-document keys, only A is added.
        /// Variables, identifiers, literals, earlier-document keys and empty keys contribute
        /// nothing.
        /// </summary>
        private bool CollectAffectedAreaFromItem(FormulaItem aItem, ref AffectedArea rArea, bool aConvertScreenToDb)
        {
            if (aItem == null)
                return false;

            switch (aItem.Type)
            {
                case FormulaItemType.CellKey:
                    if (aItem.PrevDocAccess != PrevDocAccess.CurrentDoc)
                        return false;
                    CellKey key = new CellKey(aItem.Name);
                    if (key.IsEmpty())
                        return false;
                    // The fresh key is unmasked in place with the current indexes, and only then
                    // converted from screen to storage order. So the area depends on the indexes
                    // set at call time.
                    UnmaskKey(key);
                    if (aConvertScreenToDb)
                        ConvertScreenToDb(key);
                    // rArea is created on first use, so a caller may pass null.
                    if (rArea == null)
                        rArea = new AffectedArea(AffectedItem.NewKprCellArea(key));
                    else
                        rArea.Add(AffectedItem.NewKprCellArea(key));
                    return true;

                case FormulaItemType.Function:
                case FormulaItemType.Macros:
                    if (aItem.Args != null)
                    {
                        foreach (FormulaItem arg in aItem.Args)
                        {
                            // An argument that yields nothing does not stop the search; the next
                            // argument is tried.
                            if (CollectAffectedAreaFromItem(arg, ref rArea, aConvertScreenToDb))
                                return true;
                        }
                    }
                    return false;

                default:
                    return false;
            }
        }

        public IndexsesKeeper KeepIndexes()
        {
            // The pool grows only when every existing keeper is in use, so nested keeps reuse
            // earlier objects.
            while (fIndexesKeepersPos >= fIndexesKeepers.Count)
            {
                fIndexesKeepers.Add(new IndexsesKeeper());
            }
            IndexsesKeeper result = fIndexesKeepers[fIndexesKeepersPos];
            fIndexesKeepersPos++;

            // The current indexes are stored in the keeper before any overload changes them.
            result.IntStoreIndexes(this);
            return result;
        }

        public IndexsesKeeper KeepIndexes(int aNewSheetIndex, int aNewRowIndex)
        {
            IndexsesKeeper result = KeepIndexes();

            // The indexes are saved first and then overwritten. PseudoIndex and MultiFilesIndex
            // keep their current values.
            SheetIndex = aNewSheetIndex;
            RowIndex = aNewRowIndex;

            return result;
        }

        public IndexsesKeeper KeepIndexes(int aNewSheetIndex, int aNewRowIndex, int aNewPseudoIndex)
        {
            IndexsesKeeper result = KeepIndexes();

            // MultiFilesIndex keeps its current value.
            SheetIndex = aNewSheetIndex;
            RowIndex = aNewRowIndex;
            PseudoIndex = aNewPseudoIndex;

            return result;
        }

        internal void ReleaseIndexKeeper()
        {
            // Only lowers the pool position, so releases must come in reverse order of the keeps.
            // Releasing more times than keeping throws IndexOutOfRangeException.
            if (fIndexesKeepersPos > 0)
                fIndexesKeepersPos--;
            else
                throw new IndexOutOfRangeException("Несбалансированное освобождение FormulaCalculator.IndexKeeper.");
        }


        // Проверка согласованности описаний переменных при формулах: итемы и функции
        private static void CheckItemForConsistency(ConsistencyCheckingContext aContext, FormulaItem aItem)
        {
            // Null items are skipped. Literals, strings and cell keys are accepted without
            // descending further.
            if (aItem == null)
                return;
            switch (aItem.Type)
            {
                case FormulaItemType.Function:
                    CheckFunctionCallForConsistency(aContext, aItem, aItem.Name, false);
                    break;

                case FormulaItemType.Identifier:
                    // Идентификатор проверяется так же как обычная функция
                    CheckFunctionCallForConsistency(aContext, aItem, aItem.Name, false);
                    break;

                case FormulaItemType.Macros:
                    // Macros are checked under their "$"-prefixed name, matching how
                    // EvaluateItem_Macros looks them up.
                    CheckFunctionCallForConsistency(aContext, aItem, "$" + aItem.Name, false);
                    break;

                case FormulaItemType.Variable:
                    // Здесь может встретиться как локальная переменная калькулятора, так и функция.
                    CheckFunctionCallForConsistency(aContext, aItem, "$" + aItem.Name, true);
                    break;

                case FormulaItemType.ArrayItem:
                    // List items are reported through AdditionalError; they are not evaluated.
                    aContext.AdditionalError("Списочная переменная (не поддерживается): " + aItem.Name + "[" + aItem.ArrayIndex + "].");
                    break;

                case FormulaItemType.None:
                    // Пустой итем
                    break;

                case FormulaItemType.String:
                    // Строковая формула, всё в порядке
                    break;

                case FormulaItemType.StringLiteral:
                    // Строковой литерал, всё в порядке
                    break;

                case FormulaItemType.NumberLiteral:
                    // Литерал числа, всё в порядке
                    break;

                case FormulaItemType.CellKey:
                    // Ячейка ключа, всё в порядке
                    break;

                default:
                    // Unknown item types are reported instead of thrown, so the check keeps
                    // walking the rest of the tree.
                    aContext.AdditionalError("Неизвестный тип значения [" + aItem.Type.ToString() + "].");
                    break;
            }
        }

        // Проверка согласованности описаний переменных при формулах. Сам вызов функции
        private static void CheckFunctionCallForConsistency(ConsistencyCheckingContext aContext, FormulaItem aItem, string aFunctionName, bool aCanBeVariable)
        {
            bool knonwFunction;

            bool isVariableCreate = false;
            bool isVariable = false;
            string woText = "";
            int init_index = 0;

            // A name counts as known when either the function table or the macro table has it.
            FunctionHandler functionHandler = FindFunctionHandler(aFunctionName);
            if (functionHandler != null)
                knonwFunction = true;
            else
            {
                MacrosHandler macrosHandler = FindMacrosHandler(aFunctionName);
                knonwFunction = (macrosHandler != null);
            }


            // Only calls without arguments can stand for a variable. A "$"-prefixed name is tried
            // as given and then without the "$": "$Total" checks "$Total" and then "Total".
            if (aItem.ArgsCount == 0 && !aFunctionName.IsNullOrEmpty())
            {
                isVariable = aContext.HasVariable(aFunctionName);
                if (!isVariable && aFunctionName[0] == '$')
                {
                    isVariable = aContext.HasVariable(aFunctionName.XSubstring(1));
                }
            }

            // init_index is the number of leading arguments that are not checked recursively. For
            // SETVARIABLE, the name from the first argument is recorded with a "$" prefix. For
            // $PROPSET and $PROPGET it is recorded as given.
            switch (aFunctionName.XToUpperInvariant())
            {
                case "SETVARIABLE":
                       isVariableCreate = true;
                       woText = CheckConsistency_GetVarNameArg(aContext, aItem);
                       if (!woText.IsNullOrEmpty())
                           woText = "$" + woText;
                       init_index = 1;
                break;

                case "$PROPSET":
                case "$PROPGET":
                    woText = CheckConsistency_GetVarNameArg(aContext, aItem);
                    isVariableCreate = true;
                    init_index = 1;
                break;

                case "$SENDER":
                case "$TAXPAYER":
                case "$TAXPAYERFIO":
                case "$TAXPAYERADDRESSP":
                case "$TAXPAYERADDRESSU":
                case "$TAXPAYERADDRESS":
                case "$TAXPAYERIDENTITYCARD":
                case "$DOCUMENT":
                    init_index = 1;
                break;

                case "$PRESENTIDENTITYCARD":
                    init_index = 2;
                break;

                case "$DOCUMENTSIGNS":
                    init_index = 3;
                break;
            }           

            // Precedence: variable creation, then known function, then known variable (Variable
            // items only), then unknown function. If the variable name could not be read, woText
            // is empty and the call is judged as an ordinary function.
            if (isVariableCreate && !woText.IsNullOrEmpty())
            {
                // Создаётся новая переменная
                aContext.FunctionFound(aFunctionName, false);
                aContext.VariableFound(woText);

                // Остальные аргументы будем обрабатывать
            }
            else if (knonwFunction)
            {
                // Это одна из известных функций, обрабатываем аргументы в том числе. 
                aContext.FunctionFound(aFunctionName, false);
            }
            else if (aCanBeVariable && isVariable)
            {
                // Это известная переменная, аргументы не обрабатываются.
                return;
            }
            else
            {
                // Какая-то неизвестная функция, обрабатываем аргументы тоже
                aContext.FunctionFound(aFunctionName, true);
            }

            // Arguments from init_index on are checked, so nested expressions can declare or use
            // variables. For example, SetVariable(Name, Expr) checks only Expr.
            if (aItem.ArgsCount > init_index)
            {
                // Обрабатываем аргументы подходящей функции, обрабатываем потому что они могут содержать 
                // подвыражения с указанием переменных.
                for (int i = init_index; i < aItem.ArgsCount; i++)
                    CheckItemForConsistency(aContext, aItem.Arg(i));
            }
        }

        private static string CheckConsistency_GetVarNameArg(ConsistencyCheckingContext aContext, FormulaItem aItem)
        {
            string result = "";
            // The name is taken from the first argument. A missing argument or an unsupported
            // argument type records an error and returns "".
            if (aItem != null && aItem.Args != null && aItem.Args.Count >= 1)
            {
                FormulaItem argument = aItem.Args[0];
                switch (argument.Type)
                {
                    case FormulaItemType.String:
                    case FormulaItemType.StringLiteral:
                    case FormulaItemType.NumberLiteral:
                    // Any literal, number or identifier is accepted, and its Name text becomes the
                    // variable name.
                    case FormulaItemType.Identifier:
                        result = aItem.Arg(0).Name;
                        return result;

                    case FormulaItemType.None:
                        aContext.AdditionalError("Не удалось получить имя создаваемой переменной.");
                        return "";

                    default:
                        // Ошибка генерится ниже
                        break;
                }
                // Reached for argument types such as CellKey, Function or Variable. The message
                // includes the argument's Name.
                aContext.AdditionalError("Не удалось получить имя создаваемой переменной (" + argument.Name + ").");
                return "";

            }
            else
            {
                aContext.AdditionalError("Не удалось получить имя создаваемой переменной.");
                return "";
            }
        }

        #region DocumentContext caching functions...
        /// <summary>
        /// Snapshots DocID and fCells. Together with SetCurrentDocContext, it lets a caller switch
        /// the calculator to another document's cells and back.
        /// </summary>
        private DocumentContext GetCurrentDocContext()
        {
            DocumentContext result = new DocumentContext();
            result.DocID = DocID;
            result.Cells = fCells;
            return result;
        }

        /// <summary>
        /// Overwrites DocID and fCells, so cell reads and writes go to the given context until it
        /// is switched back.
        /// </summary>
        private void SetCurrentDocContext(DocumentContext aContext)
        {
            DocID = aContext.DocID;
            fCells = aContext.Cells;
        }

        private DocumentContext GetPrevAdjustmentContext(Guid aDocID)
        {
            DocumentContext result = null;

            // The cache dictionary is created on first use.
            Stuff.EnsureCreated(ref fPrevAdjustments);
            if (fPrevAdjustments.TryGetValue(aDocID, out result))
                return result;

            // A null result (no previous adjustment) is cached too, so each document ID is queried
            // only once.
            result = BuildPrevAdjustmentContext(aDocID);
            fPrevAdjustments.Add(aDocID, result);

            return result;
        }

        private DocumentContext BuildPrevAdjustmentContext(Guid aDocID)
        {
            DocumentContext result = new DocumentContext();

            // Ищем предыдущую корректировку.
            result.DocID = WcfDocQueries.GetPrevAdjustment_Solo(aDocID).Denull();

            // Отсутствие предыдущей корректировки - опустим обращение к несуществующему документу
            if (result.DocID.NotEmpty())
            {
                // The cells of the document that was found are loaded into a new storage for this
                // context.
                result.Cells = RoCellsStorage.LoadFromDoc(result.DocID);
                return result;
            }
            else
            {
                // A null result tells callers there is no previous adjustment to read from.
                return null;
            }
        }

        private DocumentContext GetPrimaryDocContext(Guid aDocID)
        {
            DocumentContext result = null;

            // Created on first use, separately from the previous-adjustment cache.
            Stuff.EnsureCreated(ref fPrimaryDocs);
            if (fPrimaryDocs.TryGetValue(aDocID, out result))
                return result;

            // As with adjustments, a null result is cached, so a missing primary document is not
            // queried again.
            result = BuildPrimaryDocContext(aDocID);
            fPrimaryDocs.Add(aDocID, result);

            return result;
        }

        private DocumentContext BuildPrimaryDocContext(Guid aDocID)
        {
            DocumentContext result = new DocumentContext();

            // Ищем первоначальный документ.
            result.DocID = WcfDocQueries.GetPrimaryDoc_Solo(aDocID).Denull();

            // Отсутствие первоначального документа - опустим обращение к несуществующему документу
            if (result.DocID.NotEmpty())
            {
                // The cells of the primary document are loaded into a new storage for this
                // context.
                result.Cells = RoCellsStorage.LoadFromDoc(result.DocID);
                return result;
            }
            else
            {
                return null;
            }
        }

        #endregion DocumentContext caching functions

        /// <summary>
        /// Assigns each argument in turn, so the result is the last argument's value: for arguments
        /// 1, 2 and 3 it is 3. With no arguments, the result is left as the caller passed it.
        /// </summary>
        private static void F_Equal(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            for (int i = 0; i < aArgs.Count; i++)
                aResult.Assign(aArgs.GetValue(i));
        }

    }
}
