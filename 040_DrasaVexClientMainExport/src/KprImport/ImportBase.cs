/*
 * Serves as the shared base for the import classes. It wraps a formula calculator in helpers that
 * catch formula errors, log them and return a default value, so one bad formula does not stop an
 * import. Every message goes through AddError into the error list of the file being imported, with
 * the template node or the approximate file position added where known. Values read from a file
 * are checked and normalized against the node's declared format. Files can also be checked against
 * an xsd schema, optionally with Schematron rules, before they are processed. Nothing in this
 * class assigns fCalculator or fCurrentImportingFile, so derived code must set them before any
 * helper runs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Formula;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Enums;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using Snp.VSAX3.BF.Xml.Schema.Schematron.Extensions;
using Snp.VSAX3.Contract.Xml.Schema;
using Snp.VSAX3.Contract.Xml.Schema.Schematron.Extensions;

using DevExpress.XtraEditors.DXErrorProvider;

namespace DrasaVex.Client.Main.Export.KprImport
{
    /// <summary>
    /// Holds no construction logic: all state lives in protected fields filled by derived classes,
    /// and the helpers below assume those fields are ready.
    /// </summary>
    internal class ImportBase
    {
        /// <summary>
        /// Read-only view of fOccurs, which only derived code can change.
        /// </summary>
        internal int Occurs { get { return fOccurs; } }

        protected KprImporter fKprImporter;

        protected ImpCellsStorage fCells;

        /// <summary>
        /// Dereferenced without a null check by every Calculate* method and by RealizeDynamics, so
        /// it must be assigned before any of them is called.
        /// </summary>
        protected FormulaCalculator fCalculator;

        protected ImportResult fCurrentResult;

        /// <summary>
        /// When null, AddError records nothing, so every Log* call made before a file is current is
        /// dropped without notice.
        /// </summary>
        protected ImportedFile fCurrentImportingFile;

        protected RecognizedData fRData;

        protected MainTemplate fMainTemplate;

        protected int fOccurs;

        /// <summary>
        /// Returns null in the base class, so LogReadError and LogFormatError add no file position
        /// unless a derived reader overrides this and returns a non-empty string.
        /// </summary>
        internal virtual string GetXmlPositionString()
        {
            return null;
        }

        #region Расчет формул

        /// <summary>
        /// Only FormulaErrorException is caught: it is logged at Error level with the exception's
        /// own flags, and an empty FormulaValue is returned. Any other exception reaches the
        /// caller.
        /// </summary>
        protected FormulaValue CalculateValue(string aFormulaText )
        {
            try
            {
                return fCalculator.EvaluateFormula(aFormulaText);
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return new FormulaValue();
            }
        }

        /// <summary>
        /// Same catch-log-default pattern as the text overload, for a formula that is already
        /// compiled, so the text is not parsed again.
        /// </summary>
        protected FormulaValue CalculateValue(CompiledFormula aCompiledFormula)
        {
            try
            {
                return fCalculator.EvaluateFormula(aCompiledFormula);
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return new FormulaValue();
            }
        }

        /// <summary>
        /// Passes the write-mode flag and the imported value through to the calculator unchanged
        /// and keeps the same error handling as the other overloads.
        /// </summary>
        protected FormulaValue CalculateValue(CompiledFormula aCompiledFormula, bool aWriteMode, string aImportedValue)
        {
            try
            {
                return fCalculator.EvaluateFormula(aCompiledFormula, aWriteMode, aImportedValue);
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return new FormulaValue();
            }
        }

        /// <summary>
        /// Chooses between two sources: a non-null Key is read directly as a cell value, otherwise
        /// Expression is evaluated. A null aKeyInfo gives an empty value without logging anything.
        /// </summary>
        protected FormulaValue CalculateValue(DrasaVex.Client.Main.Export.ExchangeTemplate.KeyInfo aKeyInfo)
        {
            if (aKeyInfo == null)
            {
                return new FormulaValue();
            }

            if (aKeyInfo.Key != null)
            {
                // This branch is outside the try block, so a FormulaErrorException raised while
                // reading the cell is not caught here.
                return new FormulaValue(fCalculator.GetCellValue(aKeyInfo.Key, "", true));
            }
            else
            {
                try
                {
                    return fCalculator.EvaluateFormula(aKeyInfo.Expression);
                }
                catch (FormulaErrorException e)
                {
                    LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                    return new FormulaValue();
                }
            }
            
        }

        /// <summary>
        /// Unlike the compiled overload, this one has no null guard for the text; aDefault is
        /// returned only when evaluation throws FormulaErrorException.
        /// </summary>
        protected string CalculateString(string aFormulaText, string aDefault = "")
        {
            try
            {
                FormulaValue fr = fCalculator.EvaluateFormula(aFormulaText);
                return fr.AsString();
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return aDefault;
            }
        }

        /// <summary>
        /// A null compiled formula yields aDefault without logging, so an absent optional formula
        /// is not reported as an error.
        /// </summary>
        protected string CalculateString(CompiledFormula aCompiledFormula, string aDefault = "")
        {
            if (aCompiledFormula == null)
            {
                return aDefault;
            }

            try
            {
                FormulaValue fr = fCalculator.EvaluateFormula(aCompiledFormula);
                return fr.AsString();

            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return aDefault;
            }
        }

        /// <summary>
        /// aDefault is used only when evaluation throws; a successful evaluation is converted with
        /// AsInt(0) and ignores aDefault.
        /// </summary>
        protected int CalculateInt(string aFormulaText, int aDefault = 0)
        {
            try
            {
                FormulaValue fr = fCalculator.EvaluateFormula(aFormulaText);
                return fr.AsInt(0);
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return aDefault;
            }
        }

        private int CalculateInt(CompiledFormula aCompiledFormula, int aDefault = 0)
        {
            if (aCompiledFormula == null)
            {
                return aDefault;
            }

            try
            {
                FormulaValue fr = fCalculator.EvaluateFormula(aCompiledFormula);
                return fr.AsInt(0);
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return aDefault;
            }
        }

        /// <summary>
        /// aDefault is returned only on a caught formula error, after the error has been logged.
        /// </summary>
        protected bool CalculateBool(string aFormulaText, bool aDefault = false)
        {
            try
            {
                FormulaValue fr = fCalculator.EvaluateFormula(aFormulaText);
                return fr.AsBool();
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return aDefault;
            }
        }

        /// <summary>
        /// A null formula gives aDefault. CheckFilter relies on this overload and on its false
        /// default when a filter fails.
        /// </summary>
        protected bool CalculateBool(CompiledFormula aCompiledFormula, bool aDefault = false)
        {
            if (aCompiledFormula == null)
            {
                return aDefault;
            }

            try
            {
                FormulaValue fr = fCalculator.EvaluateFormula(aCompiledFormula);
                return fr.AsBool();
            }
            catch (FormulaErrorException e)
            {
                LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
                return aDefault;
            }
        }

        /// <summary>
        /// Blank text gives an empty CellKey without calling the calculator. A result that is not a
        /// key also gives an empty CellKey, and that case is not logged.
        /// </summary>
        protected CellKey CalculateCellKey(string aFormulaText, DrasaVex.Client.Main.Export.ExchangeTemplate.Tag aET = null)
        {
            if (DrasaVex.CoreLib.Stuff.IsNullOrWhiteSpace(aFormulaText))
            {
                return new CellKey();
            }

            try
            {
                FormulaValue fr = fCalculator.EvaluateCellKey(aFormulaText);

                if (fr.IsKey())
                {
                    return fr.AsCellKey();
                }
                else
                {
                    return new CellKey();
                }
            }
            catch (FormulaErrorException e)
            {
                // Goes through LogTemplateError so the message can name the template node; the
                // exception's flags are passed in place of that method's DebugOnly default.
                LogTemplateError(ErrorLevel.Error, "Ошибка расчета ключа: " + e.FullErrorMessage(), aET, e.Flags);
                return new CellKey();
            }
        }

        /// <summary>
        /// Compiled counterpart of the text overload: null input, a non-key result and a caught
        /// error all end in an empty CellKey.
        /// </summary>
        protected CellKey CalculateCellKey(CompiledFormula aCompiledFormula, DrasaVex.Client.Main.Export.ExchangeTemplate.Tag aET = null)
        {
            if (aCompiledFormula == null)
            {
                return new CellKey();
            }

            try
            {
                FormulaValue fr = fCalculator.EvaluateCellKey(aCompiledFormula);

                if (fr.IsKey())
                {
                    return fr.AsCellKey();
                }
                else
                {
                    return new CellKey();
                }
            }
            catch (FormulaErrorException e)
            {
                LogTemplateError(ErrorLevel.Error, "Ошибка расчета ключа: " + e.FullErrorMessage(), aET, e.Flags);
                return new CellKey();
            }
        }

        #endregion Расчет формул

        /// <summary>
        /// Copies the sheet, row and pseudo-code position from aDyn into the calculator. It has to
        /// run before formulas are evaluated for that position, or they use whatever indices were
        /// set last.
        /// </summary>
        protected void RealizeDynamics(DynContext aDyn)
        {
            fCalculator.SheetIndex = aDyn.SheetIndex;
            fCalculator.RowIndex = aDyn.RowIndex;
            fCalculator.PseudoIndex = aDyn.PseudoCode;
        }

        #region Ошибки и предупреждения

        /// <summary>
        /// Only builds the exception and does not throw it, so callers write "throw
        /// CriticalError(...)".
        /// </summary>
        internal ExchangeCriticalErrorException CriticalError(string aMessage)
        {
            return new ExchangeCriticalErrorException(aMessage);
        }
        
        internal ExchangeCriticalErrorException CriticalError(string aMessage, Exception aInnerException)
        {
            return new ExchangeCriticalErrorException(aMessage, aInnerException);
        }

        /// <summary>
        /// Sends every logging path to the current file's error list. The extra arguments are fixed
        /// as an empty string, null, 0 and 0 for all messages from this class.
        /// </summary>
        private void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
        {
            if (fCurrentImportingFile != null)
            {
                fCurrentImportingFile.Errors.Add(aLevel, aMessage, "", aFlags, null, 0, 0);
            }
        }

        /// <summary>
        /// Forwards the raise to the current file's error list and does nothing when no file is
        /// current. CheckFileByVsax calls it before adding a batch of schema errors.
        /// </summary>
        internal void RaiseErrorsCountThresholdIfExceeded(int aRaiseBy)
        {
            if (fCurrentImportingFile != null)
            {
                fCurrentImportingFile.Errors.IncreaseErrorsCountThresholdIfExceeded(aRaiseBy);
            }
        }

        internal void LogError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
        {
            AddError(aLevel, aMessage, aFlags);
        }

        /// <summary>
        /// Defaults to DebugOnly flags, unlike the other Log* methods. When a node is given, the
        /// message gets a period and then the node's path and name caption.
        /// </summary>
        internal void LogTemplateError(ErrorLevel aLevel, string aMessage, DrasaVex.Client.Main.Export.ExchangeTemplate.NodeCore aSrcNode, ErrorFlags aFlags = ErrorFlags.DebugOnly)
        {
            if (aSrcNode != null)
            {
                AddError(aLevel, aMessage.EndWith(".") + " Узел: " + aSrcNode.PathAndNameCaption(), aFlags);
            }
            else
            {
                AddError(aLevel, aMessage, aFlags);
            }
        }

        /// <summary>
        /// Adds the reader position from GetXmlPositionString when it is non-empty. Otherwise the
        /// message is stored as given.
        /// </summary>
        internal void LogReadError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
        {
            string xp = GetXmlPositionString();
            if (DrasaVex.CoreLib.Stuff.NotNullOrEmpty(xp))
            {
                AddError(aLevel, aMessage.EndWith(".") + " Приблизительное место в файле: " + xp + ".", aFlags);
            }
            else
            {
                AddError(aLevel, aMessage, aFlags);
            }
        }

        /// <summary>
        /// Builds the message in up to three parts: the text, then the node as " Узел: " for tags
        /// or " Атрибут: " for attributes, with its Note in parentheses if it has one, then the
        /// file position. Other node types add no node part.
        /// </summary>
        internal void LogFormatError(ErrorLevel aLevel, string aMessage, DrasaVex.Client.Main.Export.ExchangeTemplate.NodeCore aSrcNode, ErrorFlags aFlags = ErrorFlags.None)
        {
            string msg = aMessage.EndWith(".");

            if (aSrcNode != null)
            {
                if (aSrcNode.Type == DrasaVex.Client.Main.Export.ExchangeTemplate.NodeType.Tag)
                {
                    msg += " Узел: " + aSrcNode.Name.LocalName.Value + (aSrcNode.Note.NotNullOrEmpty() ? " (" + aSrcNode.Note + ")" : "") + ".";
                }
                else if (aSrcNode.Type == DrasaVex.Client.Main.Export.ExchangeTemplate.NodeType.Attr)
                {
                    msg += " Атрибут: " + aSrcNode.Name.LocalName.Value + (aSrcNode.Note.NotNullOrEmpty() ? " (" + aSrcNode.Note + ")" : "") + ".";
                }
            }

            string xp = GetXmlPositionString();
            if (DrasaVex.CoreLib.Stuff.NotNullOrEmpty(xp))
            {
                msg += " Приблизительное место в файле: " + xp + ".";
            }

            AddError(aLevel, msg, aFlags);
        }

        #endregion Ошибки и предупреждения

        #region Общие подпрограммы работы с файлами и данными

        /// <summary>
        /// Static, so one instance is shared by every ImportBase object. Each conversion assigns a
        /// value and reads AsString straight away instead of keeping its own instance.
        /// </summary>
        private static FormulaValue fValueForConvert = new FormulaValue();

        /// <summary>
        /// The result is true on every path, so only rValue carries information. Empty input
        /// becomes "" without any format check.
        /// </summary>
        protected bool CheckAndConvertReadedValue(DrasaVex.Client.Main.Export.ExchangeTemplate.NodeCore aExNode, string aValue, out string rValue)
        {
            if (aValue.IsNullOrEmpty())
			{
                rValue = "";
			}
			else
			{ // <Value> не пустое
                CheckAndConvertReadedValueByFormat(aExNode, aValue, out rValue);
			}

			return true;
		}

        /// <summary>
		/// Если есть фильтр - выражение, расчитывает его и возвращает значение, если выражение пустое или без условия - возвращает true
		/// </summary>
		/// <param name="aFilterExpression"></param>
		/// <returns></returns>
		protected bool CheckFilter(CompiledFormula aFilterExpression)
		{
			// A null filter or a blank filter text accepts the item. Otherwise a formula error
			// logs and returns false by CalculateBool's default, so a failing filter rejects the
			// item.
			if (aFilterExpression == null)
			{ // если фильтр не задан - вернуть true
				return true;
			}
					
			if (aFilterExpression.FormulaText.IsNullOrWhiteSpace())
			{ // выражение пустое - возвращаем true
				return true;
			}

            return CalculateBool(aFilterExpression);
		}

        /// <summary>
        /// Проверка и преобразование прочитанного значения согласно формату узла
        /// </summary>
        /// <param name="aExNode"></param>
        /// <param name="aValue"></param>
        /// <param name="rValue"></param>
        protected void CheckAndConvertReadedValueByFormat(DrasaVex.Client.Main.Export.ExchangeTemplate.NodeCore aExNode, string aValue, out string rValue)
        {
            // rValue starts as the input, so a node with no Format, or with the Inn, Kpp, Unp or
            // default type, gets the value back unchanged.
            bool x = false;
            rValue = aValue;

            if (aExNode.Format == null)
            {
                return;
            }

            switch (aExNode.Format.Type)
            {
                case ValueFormatType.Date:
                    {
                        DateTime d;
                        d = new System.DateTime();

                        // An explicit DateFormat always wins. Without one, the length chooses the
                        // pattern: 10 characters try dd.MM.yyyy, 8 try dd.MM.yy, and any other
                        // length, for example 9, fails at once.
                        if (aExNode.Format.DateFormat.NotNullOrEmpty())
                        {
                            x = System.DateTime.TryParseExact(aValue, aExNode.Format.DateFormat, Stable.Culture, System.Globalization.DateTimeStyles.None, out d);
                        }
                        else
                        {
                            if (aValue.Length == 10)
                            {
                                x = System.DateTime.TryParseExact(aValue, "dd.MM.yyyy", Stable.Culture, System.Globalization.DateTimeStyles.None, out d);
                            }
                            else if (aValue.Length == 8)
                            {
                                x = System.DateTime.TryParseExact(aValue, "dd.MM.yy", Stable.Culture, System.Globalization.DateTimeStyles.None, out d);
                            }
                            else
                            {
                                x = false;
                            }
                        }

                        if (x)
                        {
                            // A parsed date is turned back into text through the shared
                            // FormulaValue, so the output uses the calculator's date text form and
                            // not the file's pattern.
                            fValueForConvert.AssignDate(d);
                            rValue = fValueForConvert.AsString();
                        }
                        else
                        {
                            LogFormatError(ErrorLevel.Warning, "Значение '" + aValue + "' не может быть распознано как дата.", aExNode);
                            // A value that cannot be parsed is logged as a Warning and replaced
                            // with "", so the import goes on without that value.
                            rValue = "";
                        }
                        break;
                    }
                case ValueFormatType.RealNum:
                    {
                        decimal d;
                        d = 0;
                        // A number that cannot be parsed becomes "" and logs a warning. A parsed
                        // number is normalized before it is written back as text.
                        x = Stable.TryStrToDecimal(aValue, out d, 0.0m);

                        if (x)
                        {
                            d = d.Normalize();

                            fValueForConvert.AssignDecimal(d);
                            rValue = fValueForConvert.AsString();
                        }
                        else
                        {
                            LogFormatError(ErrorLevel.Warning, "Значение '" + aValue + "' не может быть распознано как число.", aExNode);
                            rValue = "";
                        }
                        break;
                    }
                case ValueFormatType.IntegerNum:
                    {
                        decimal d;
                        d = 0;
                        x = Stable.TryStrToDecimal(aValue, out d, 0.0m);

                        if (x)
                        {
                            // Math.Round with no mode rounds halves to even: 2.5 becomes 2, 3.5
                            // becomes 4 and 2.6 becomes 3.
                            fValueForConvert.AssignDecimal(Math.Round(d, 0));
                            rValue = fValueForConvert.AsString();
                        }
                        else
                        {
                            LogFormatError(ErrorLevel.Warning, "Значение '" + aValue + "' не может быть распознано как число.", aExNode);
                            rValue = "";
                        }
                        break;
                    }
                case ValueFormatType.Char:
                case ValueFormatType.Text:
                case ValueFormatType.Code:
                    {
                        rValue = aValue;
                        // A Format.Length of 0 or less turns the check off. Example: with
                        // Format.Length 10, a 12-character value logs "Длина строки (12) ..." and
                        // is cut with Left to 10 characters.
                        if (aExNode.Format.Length > 0 && aValue.Length > aExNode.Format.Length)
                        {
                            LogFormatError(ErrorLevel.Warning, "Длина строки (" + aValue.Length.ToString() + ") превышает предельно допустимую (" + aExNode.Format.Length.ToString() + ").", aExNode);
                            rValue = aValue.Left(aExNode.Format.Length);
                        }
                    }
                    break;
                case ValueFormatType.Inn:
                case ValueFormatType.Kpp:
                case ValueFormatType.Unp:
                default:
                    break;
            }
        }

        /// <summary>
        /// Only warns: the value is left as it is even when it is not in the list. An empty value
        /// and a null Enum skip the check.
        /// </summary>
        protected void CheckForEnum(DrasaVex.Client.Main.Export.ExchangeTemplate.NodeCore aExNode, string aValue)
        {
            if (aValue.IsNullOrEmpty())
            {
                return;
            }

            // The value is trimmed before Array.IndexOf, which uses exact, case-sensitive string
            // equality, so " A " matches "A" but "a" does not.
            if ((aExNode.Format.Enum != null) && (Array.IndexOf(aExNode.Format.Enum, aValue.Trim())) < 0)
            {
                LogFormatError(ErrorLevel.Warning, "Значение реквизита (" + aValue + ") не входит в список допустимых значений (" + String.Join(", ", aExNode.Format.Enum) + ").", aExNode);
            }
        }

        /// <summary>
        /// A non-empty aSchema replaces the schema name computed from the template's FileSchema
        /// formula. The name is resolved against TemplateProvider.GetSchemaFilesFolder().
        /// </summary>
        protected void CheckFileBySchema(string aFileName, DrasaVex.Client.Main.Export.ExchangeTemplate aET, string aSchema = null)
        {
            string scheme = null;
            string path = null;

            // With checking disabled, the method returns before anything is logged.
            if (aET.SchemeCheckMethod == DrasaVex.Client.Main.Export.Template.EnSchemeCheck.SchemeCheckDisabled)
            {
                return;
            }

            //Поиск имени файла xsd-схемы:
            if ((aET.SchemeCheckMethod == DrasaVex.Client.Main.Export.Template.EnSchemeCheck.SchemeCheckEnabledNoSchematron) && scheme.IsNullOrEmpty())
            {
                return;
            }

            if (aSchema.NotNullOrEmpty())
            {
                scheme = aSchema;
            }
            else
            {
                scheme = CalculateString(aET.FileSchema);
            }

            // An empty schema name ends the check with a DebugOnly warning, and the import goes on
            // without validation.
            if (scheme.IsNullOrEmpty())
            {
                LogReadError(ErrorLevel.Warning, "Для загружаемого файла либо отсутствует официально утвержденная xsd-схема, либо ее не удалось определить. Форматно-логический контроль по схеме проведен не был.", ErrorFlags.DebugOnly);
                return;
            }

            path = System.IO.Path.Combine(TemplateProvider.GetSchemaFilesFolder(), scheme);

            // A missing schema file is only a warning, so the file is still imported without
            // schema control.
            if (!System.IO.File.Exists(path))
            {
                LogReadError(ErrorLevel.Warning, "Отсутствует файл xsd-схемы " + scheme + ". Форматно-логический контроль по xsd-схеме проведен не был.");
                return;
            }

            // ForceOverThreshold lets this note be recorded even when the error count threshold
            // has been reached.
            AddError(ErrorLevel.Info, "Форматно-логический контроль производится с использованием xsd-схемы " + scheme + " (" + path + ").", ErrorFlags.DebugOnly | ErrorFlags.ForceOverThreshold | ErrorFlags.NoCurrentAffectedArea);

            long fileSize = 0;
            try
            {
                // If the size cannot be read, fileSize stays 0, so no size prompt is shown and
                // validation goes ahead.
                fileSize = new FileInfo(aFileName).Length;
            }
            catch
            {
                // не получилось определить размер файла - пропускаем
            }

            // Если файл больше 100 мегабайт, спросить у пользователя: стоит ли его обрабатывать
            if (fileSize > 100 * 1024 * 1024)
            {
                // The limit is 100 * 1024 * 1024 = 104,857,600 bytes. If the user answers No, an
                // Info message is logged and validation is skipped, but the import itself is not
                // stopped.
                if (!OiDialogs.YesNoMsgBox(@"Размер файла " + aFileName + @" составляет " + Lingua.FineBytesLengthString(fileSize) + ". Предварительный форматно-логический контроль по xsd-схеме файла такого размера может занять некоторое время." + "\n\n" + "Производить форматно-логический контроль по xsd-схеме этого файла?", "Форматно-логический контроль", System.Windows.Forms.MessageBoxDefaultButton.Button1))
                {
                    LogReadError(ErrorLevel.Info, "Форматно-логический контроль по xsd-схеме не проводился ввиду большого объема загружаемого файла.");
                    return;
                }
            }

            if (aET.SchemeCheckMethod == DrasaVex.Client.Main.Export.Template.EnSchemeCheck.SchemeCheckEnabledWithSchematron)
            {
                CheckFileByVsax(aFileName, path, false);
            }
            else
            {
                CheckFileByVsax(aFileName, path, true);
            }
        }


        /// <summary>
        /// Validates aFileName against a single schema file; the null namespace argument takes the
        /// target namespace from the schema itself. True selects the Audit validation type and
        /// false selects Xsd. At most 400 errors are collected.
        /// </summary>
        public void CheckFileByVsax(string aFileName, string aSchemaFileName, bool aUseSchematron)
        {
            try
            {
                XmlSchemaSet sc = new XmlSchemaSet();
                sc.Add(null, aSchemaFileName);

                XmlReaderSettings vs = new XmlReaderSettings();
                vs.ValidationType = ValidationType.Schema;
                vs.Schemas = sc;

                SnpXmlValidatorSettings vxmlS;

                vxmlS = new SnpXmlValidatorSettings();
                vxmlS.Settings = vs;
                vxmlS.ValidatingType = aUseSchematron ? EValidateType.Audit : EValidateType.Xsd;

                vxmlS.ErrorsLimit = 400;

                SnpXmlValidator vxmlV = new SnpXmlValidator(vxmlS);

                IVResult vr = vxmlV.Validate(new Uri(aFileName));

                // The threshold is raised by the 400-error limit before the loop, so the batch of
                // schema errors is logged after that adjustment and not before it.
                if (vr.Errors.Count > 0)
                {
                    RaiseErrorsCountThresholdIfExceeded(vxmlS.ErrorsLimit);

                    foreach (IVError err in vr.Errors)
                    {
                        LogSchemaError(err, ErrorFlags.None);
                    }
                }
            }
            catch (XmlException ex)
            {
                // XML, schema and missing-file failures are each turned into
                // ExchangeCriticalErrorException, keeping the original as the inner exception.
                // Other exception types propagate unchanged.
                throw new ExchangeCriticalErrorException("Ошибка чтения xml-файла " + ex.SourceUri + ": " + (ex.Message.EndWith(".")), ex);
            }
            catch (XmlSchemaException ex1)
            {
                throw new ExchangeCriticalErrorException("Ошибка чтения файла xsd-схемы " + ex1.SourceUri + ": " + ((ex1.Message.EndWith(".")) + " Строка " + ex1.LineNumber.ToString() + ", позиция " + ex1.LinePosition.ToString() + "."), ex1);
            }
            catch (FileNotFoundException ex2)
            {
                throw new ExchangeCriticalErrorException("Ошибка при работе с файлом " + ex2.FileName + ": " + (ex2.Message.EndWith(".")), ex2);
            }
        }

        /// <summary>
        /// Every schema error is logged as a Warning, whatever its CriticalCode. Severity, path and
        /// value are added only when non-empty.
        /// </summary>
        private void LogSchemaError(IVError aErr, ErrorFlags aFlags = ErrorFlags.None)
        {
            // Line and position are added when either one is non-zero. LineNumber 12 with
            // LinePosition 0 adds " Строка 12, позиция 0.", while 0 and 0 add nothing.
            string msg = VsaxMessagesTranslator.Translate(aErr.Message).EndWith(".") +
                        (!string.IsNullOrEmpty(aErr.CriticalCode) ? " Серьезность ошибки: " + aErr.CriticalCode + "." : "") +
                        (!string.IsNullOrEmpty(aErr.XPath) ? " Путь: " + aErr.XPath + "." : "") +
                        (!string.IsNullOrEmpty(aErr.Value) ? " Значение: " + aErr.Value + "." : "") +
                        ((aErr.LineNumber != 0 || aErr.LinePosition != 0) ? " Строка " + aErr.LineNumber.ToString() + ", позиция " + aErr.LinePosition.ToString() + "." : "");


            AddError(ErrorLevel.Warning, msg, aFlags);
        }


        #endregion Общие подпрограммы работы с файлами и данными
	}
}
