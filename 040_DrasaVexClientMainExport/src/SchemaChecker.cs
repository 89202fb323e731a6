using System;
using System.Xml.Schema;
using System.Xml;
using System.IO;
using System.Collections.Generic;

using Snp.VSAX3.Contract.Xml;
using Snp.VSAX3.Contract.Xml.Schema;
using Snp.VSAX3.Contract.Xml.Schema.Schematron;
using Snp.VSAX3.Contract.Xml.Schema.Schematron.Extensions;
using Snp.VSAX3.BF.Xml.Schema.Schematron.Extensions;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export
{
	public static class SchemaChecker
	{

		public static List<SchemaItem> BuildSimpleSchemataList(string aSchemaFileName)
		{
			return new List<SchemaItem>()
			{
				new SchemaItem()
				{
					TargetNamespace = null,
					SchemaFileName = aSchemaFileName
				}
			};
		}

		/// <summary>
		/// Проверка выгруженного xml-файла по схеме с помощью VSAX.
		/// Найденные ошибки добавляются в <paramref name="aErrors"/>;
		/// ошибки чтения xml-файла, схемы или отсутствие файла приводят к <see cref="ExchangeCriticalErrorException"/>.
		/// </summary>
		/// <param name="aFileName">Имя файла xml для контроля.</param>
		/// <param name="aSchemaFileName">Имя файла xsd-схемы.</param>
		/// <param name="aUseSchematron">Признак использования схематроновских правил.</param>
		/// <param name="aErrors">['in' & 'out'] Список обнаруженных ошибок.</param>
		/// <param name="aMap">['in'] Карта позиций файла.</param>
		public static void CheckFileByVsax(string aFileName, string aSchemaFileName, bool aUseSchematron, ExchangeErrorsList aErrors, ExchangeFileMap aMap = null)
		{
			IntCheckFileByVsax(aFileName, settings => settings.Add(null, aSchemaFileName), aUseSchematron, aErrors, aMap);
		}

		/// <summary>
		/// Проверка выгруженного xml-файла по схеме с помощью VSAX.
		/// Найденные ошибки добавляются в <paramref name="aErrors"/>;
		/// ошибки чтения xml-файла, схемы или отсутствие файла приводят к <see cref="ExchangeCriticalErrorException"/>.
		/// </summary>
		/// <param name="aFileName">Имя файла xml для контроля.</param>
		/// <param name="aSchemataList">Набор указаний на xsd-схемы (используется для случая XME-файлов, где имеется идентификация namespace-ов).</param>
		/// <param name="aUseSchematron">Признак использования схематроновских правил.</param>
		/// <param name="aErrors">['in' & 'out'] Список обнаруженных ошибок.</param>
		/// <param name="aMap">['in'] Карта позиций файла.</param>
		public static void CheckFileByVsax(string aFileName, List<SchemaItem> aSchemataList, bool aUseSchematron, ExchangeErrorsList aErrors, ExchangeFileMap aMap = null)
		{
			IntCheckFileByVsax(aFileName, settings =>
			{
				foreach (var item in aSchemataList)
					settings.Add(item.TargetNamespace, item.SchemaFileName);
			}, aUseSchematron, aErrors, aMap);
		}

		/// <summary>
		/// Only XmlException, XmlSchemaException and FileNotFoundException become critical exchange
		/// errors; any other exception passes through unchanged. The validator stops at 400 errors,
		/// and the list's error threshold is raised to at least the same 400 so that all reported
		/// errors fit.
		/// </summary>
		private static void IntCheckFileByVsax(string aFileName, Action<XmlSchemaSet> aAddSchemata, bool aUseSchematron, ExchangeErrorsList aErrors, ExchangeFileMap aMap = null)
		{
			try
			{
				// The schemata are read inside the try, so a missing or broken xsd is a critical error too.
				var schemaSet = new XmlSchemaSet();
				aAddSchemata(schemaSet);
				XmlReaderSettings ss = new XmlReaderSettings
				{
					ValidationType = ValidationType.Schema,
					Schemas = schemaSet
				};

				SnpXmlValidatorSettings sett = new SnpXmlValidatorSettings
				{
					ValidatingType = aUseSchematron ? EValidateType.IgnoreXSDandSchematron : EValidateType.IgnoreSchematron,
					ErrorsLimit = 400,
					Settings = ss
				};

				SnpXmlValidator v = new SnpXmlValidator(sett);
				var c = v.Validate(new Uri(aFileName));
				if (c.Errors.Count > 0)
				{
					aErrors.IncreaseErrorsCountThresholdIfExceeded(400);
					// Clears the current affected area, so schema errors are tied only to the area
					// found through the file map.
					aErrors.CurrentAffectedArea = null;
					foreach (IVError e in c.Errors)
					{
						LogSchemaError(aErrors, e, aMap, ErrorFlags.None);
					}
				}
			}
			catch (XmlException e)
			{
				throw new ExchangeCriticalErrorException("Ошибка чтения xml-файла " + e.SourceUri + ": " + e.Message.EndWith("."), e);
			}
			catch (XmlSchemaException e)
			{
				throw new ExchangeCriticalErrorException("Ошибка чтения файла xsd-схемы " + e.SourceUri + ": " + e.Message.EndWith(".") + " Строка " + e.LineNumber + ", позиция " + e.LinePosition + ".", e);
			}
			catch (FileNotFoundException e)
			{
				throw new ExchangeCriticalErrorException("Ошибка при работе с файлом " + e.FileName + ": " + e.Message.EndWith("."), e);
			}
		}

		private static void AddError(ExchangeErrorsList aErrors, Enums.ErrorLevel aLevel, string aMessage, ErrorFlags aFlags, AffectedArea aArea, int aRowNum, int aColNum)
		{
			aErrors.Add(aLevel, aMessage, "", aFlags, aArea, aRowNum, aColNum);
		}

		// Добавить ошибку схемы в список, с привязкой к области файла по карте позиций.
		private static void LogSchemaError(ExchangeErrorsList aErrors, IVError aXsdErr, ExchangeFileMap aMap, ErrorFlags aFlags = ErrorFlags.None)
		{
			string msg = VsaxMessagesTranslator.Translate(aXsdErr.Message).EndWith("." ) +
				(!aXsdErr.CriticalCode.IsNullOrEmpty()
					? " Серьезность ошибки: " + aXsdErr.CriticalCode + "."
					: "") +
				(!aXsdErr.XPath.IsNullOrEmpty()
					? " Путь: " + aXsdErr.XPath + "."
					: "") +
				(!aXsdErr.Value.IsNullOrEmpty()
					? " Значение: " + aXsdErr.Value + "."
					: "") +
				(aXsdErr.LineNumber != 0 || aXsdErr.LinePosition != 0
					? " Строка " + aXsdErr.LineNumber + ", позиция " + aXsdErr.LinePosition + " в XML-файле."
					: "");

			AffectedArea area = null;
			// Line 0 means the validator gave no position, so no map lookup is made. Without a
			// match the error stays unattached.
			if (aMap != null && aXsdErr.LineNumber > 0)
			{
				FileRange<AffectedArea> m = aMap.Search(new FilePos(aXsdErr.LineNumber, aXsdErr.LinePosition));
				if (m != null)
					area = m.Data;
			}
			AddError(aErrors, Enums.ErrorLevel.Error, msg, aFlags | ErrorFlags.SchemaCheck, area, aXsdErr.LineNumber, aXsdErr.LinePosition);
		}

		/// <summary>
		/// Проверка xml-файла по схеме с помощью VSAX с возвратом результата проверки.
		/// Ошибки чтения файлов записываются в результат как критическая ошибка.
		/// </summary>
		/// <param name="aFileName">Имя файла xml для контроля.</param>
		/// <param name="aSchemaFileName">Имя файла xsd-схемы.</param>
		/// <param name="aUseSchematron">Признак использования схематроновских правил.</param>
		/// <param name="aErrorsLimit">Предельное количество ошибок.</param>
		/// <returns>Результат проверки.</returns>
		public static SchemaCheckResult CheckFileByVsaxLight(string aFileName, string aSchemaFileName, bool aUseSchematron, int aErrorsLimit = 100)
		{
			SchemaCheckResult res = new SchemaCheckResult
			{
				FileName = aFileName,
				SchemaFileName = aSchemaFileName
			};

			// Both files are checked up front so that a missing file gives a plain message instead
			// of an exception from the validator.
			if (!File.Exists(aFileName))
			{
				res.AddCriticalError("Файл " + aFileName + " не найден.");
				return res;
			}
			if (!File.Exists(aSchemaFileName))
			{
				res.AddCriticalError("Файл " + aSchemaFileName + " не найден.");
				return res;
			}

			try
			{
				XmlSchemaSet settings = new XmlSchemaSet();
				settings.Add(null, aSchemaFileName);

				XmlReaderSettings ss = new XmlReaderSettings
				{
					ValidationType = ValidationType.Schema,
					Schemas = settings
				};

				SnpXmlValidatorSettings sett = new SnpXmlValidatorSettings
				{
					ValidatingType = aUseSchematron ? EValidateType.IgnoreXSDandSchematron : EValidateType.IgnoreSchematron,
					ErrorsLimit = (ushort)aErrorsLimit,
					Settings = ss
				};

				SnpXmlValidator v = new SnpXmlValidator(sett);
				var c = v.Validate(new Uri(aFileName));
				if (c.Errors.Count > 0)
				{
					foreach (IVError e in c.Errors)
						res.LogVsaxError(e);
				}
			}
			catch (XmlException e)
			{
				res.AddCriticalError("Ошибка чтения xml-файла " + e.SourceUri + ": " + e.Message.EndWith("."));
			}
			catch (XmlSchemaException e)
			{
				res.AddCriticalError("Ошибка чтения файла xsd-схемы " + e.SourceUri + ": " + e.Message.EndWith(".") + " Строка " + e.LineNumber + ", позиция " + e.LinePosition + ".");
			}
			catch (FileNotFoundException e)
			{
				res.AddCriticalError("Ошибка при работе с файлом " + e.FileName + ": " + e.Message.EndWith("."));
			}

			return res;
		}

		public static void AskAndCheckFileByVsax()
		{
			var formData = Forms.FileXsdCheckOptionsForm.Execute();

			// null - пользователь закрыл форму без указания файла для контроля.
			if (formData == null)
				return;

			string f = formData.FileName;

			string q = null;

			string schemaPath = TemplateProvider.GetSchemaFilesFolder();
			// AutoDetect and ProgramStorage both resolve the schema name against the program's
			// schema folder, while CustomFile uses the path as given. Any other source cancels the
			// check.
			switch (formData.Source)
			{
				case Forms.EnXsdCheckSource.AutoDetect:
					q = Path.Combine(schemaPath, formData.SchemaFile);
					break;
				case Forms.EnXsdCheckSource.ProgramStorage:
					q = Path.Combine(schemaPath, formData.SchemaFile);
					break;
				case Forms.EnXsdCheckSource.CustomFile:
					q = formData.SchemaFile;
					break;

				default:
					return;
			}

			SchemaCheckResult res = SchemaChecker.CheckFileByVsaxLight(f, q, true, 200);
			if (res == null)
				return;
			ShowResults(res);
		}

		/// <summary>
		/// A critical error is shown only in a message box, and the viewer opens only when there is
		/// no critical error.
		/// </summary>
		private static void ShowResults(SchemaCheckResult aResult)
		{
			if (aResult.CriticalError.NotNullOrEmpty())
			{
				OiDialogs.ErrorMsgBox(aResult.CriticalError, "Форматно-логический контроль");
				return;
			}

			PilotXmlViewerForm.Execute(aResult, "Баланс-2Н: Просмотр результатов форматно-логического контроля");
		}


		public class SchemaItem
		{
			public string TargetNamespace;
			public string SchemaFileName;
		}
	}
}
