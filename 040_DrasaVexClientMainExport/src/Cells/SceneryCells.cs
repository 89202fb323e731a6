using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using XException = System.InvalidOperationException;

namespace DrasaVex.Client.Main.Export.Cells
{
	/// <summary>
	/// Класс для загрузки значений 12-символьных ячеек экспортируемых шаблонов.
	/// Эти ячейки описываются полностью и их содержимое относится не к 
	/// экспортируемому файлу, а к управлению процессом экспорта.
	/// </summary>
	public class SceneryCells
	{
		/// <summary>
		/// Словарь ячеек "фиксированного шаблона".
		/// </summary>
		private readonly Dictionary<string, string> fCells = new Dictionary<string, string>();


		public SceneryCells()
		{
		}

		/// <summary>
		/// Захватить из файла шаблона номер <paramref name="aTemplateNumber"/> 
		/// 12-символьные ячейки.
		/// </summary>
		/// <param name="aTemplateNumber">Номер основного файла-шаблона.</param>
		public void Load(int aTemplateNumber)
		{
			string name = TemplateProvider.GetMainTemplateFileName(aTemplateNumber);
			if (name.IsNullOrEmpty())
				throw Error("Файл описания номер " + aTemplateNumber + " не найден.");

			Load(name);
		}

		/// <summary>
		/// <inheritdoc cref="Load(int)"/>
		/// </summary>
		/// <param name="aFileName">Имя основного файла-шаблона.</param>
		public void Load(string aFileName)
		{
			if (!File.Exists(aFileName))
				throw Error("Файл описания " + aFileName + " не найден.");
			XDocument doc;
			try
			{
				// DTDs are parsed, but with a null XmlResolver external entities and DTD files are
				// not fetched.
				XmlReaderSettings settings = new XmlReaderSettings
				{
					DtdProcessing = DtdProcessing.Parse,
					XmlResolver = null
				};
				using (XmlReader reader = XmlReader.Create(aFileName, settings))
					doc = XDocument.Load(reader);
			}
			catch (Exception e)
			{
				// Any read or parse failure, not only an XML error, is turned into a
				// StaticTemplateCellsErrorException carrying the original message.
				throw Error("Ошибка загрузки файла описания " + aFileName + "\n\n: " + e.Message);
			}

			Load(doc);
		}

		/// <summary>
		/// <inheritdoc cref="Load(int)"/>
		/// </summary>
		/// <param name="aXml">Основной файл-шаблон.</param>
		public void Load(XDocument aXml)
		{
			fCells.Clear();

			if (aXml.Root.Name != "package")
				throw Error("Неверная структура файла описания: отсутствует узел /package.");

			XElement s = aXml.Root.Element("templates");
			if (s == null)
				throw Error("Неверная структура файла описания выгрузки: отсутствует узел /package/templates.");

			// All templates are read before masters, and only the first value for a key is kept,
			// so a template cell wins over a master cell with the same key.
			foreach (XElement doc in s.Elements("template"))
				ParseSheet(doc);

			s = aXml.Root.Element("masters");
			if (s != null)
				foreach (XElement doc in s.Elements("master"))
					ParseSheet(doc);
		}


		/// <summary>
		/// Признак наличия записи в словаре ячеек <paramref name="aKey12"/>.
		/// </summary>
		/// <param name="aKey12">Код ячейки.</param>
		public bool ContainsKey(string aKey12)
		{
			return fCells.ContainsKey(aKey12);
		}

		/// <summary>
		/// Получить из словаря ячеек <paramref name="aKey12"/>.
		/// </summary>
		/// <param name="aKey12">Код ячейки.</param>
		/// <param name="rValue">Значение ячейки.</param>
		public bool TryGetValue(string aKey12, out string rValue)
		{
			return fCells.TryGetValue(aKey12, out rValue);
		}

		private void ParseSheet(XElement aNode)
		{
			XElement s = aNode.Element("columns");
			if (s != null)
				foreach (XElement col in s.Elements("column"))
					foreach (XElement cel in col.Elements("cell"))
						ParseCell(cel);

			s = aNode.Element("rows");
			if (s != null)
				foreach (XElement row in s.Elements("row"))
					foreach (XElement cel in row.Elements("cell"))
						ParseCell(cel);
		}

		/// <summary>
		/// A cell is skipped when its key is missing or not exactly 12 characters long, or when its
		/// value is empty or only whitespace. Stored values are trimmed.
		/// </summary>
		private void ParseCell(XElement aNode)
		{
			string key = aNode.StringAttribute("key", "");
			if (key.IsNullOrEmpty())
				return;

			if (key.Length != 12)
				return;

			string val = aNode.Value;
			if (val.IsNullOrWhiteSpace())
				return;

			if (!fCells.ContainsKey(key))
				fCells.Add(key, val.Trim());
		}

		private StaticTemplateCellsErrorException Error(string aMessage, XNode aNode = null)
		{
			return new StaticTemplateCellsErrorException(aMessage, aNode);
		}


		public string Dump()
		{
			if (fCells.Count == 0)
				return "";
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> it in fCells)
			{
				sb.AppendLine("[" + it.Key + "]: [" + it.Value + "]");
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// GetNodePath always returns an empty string, so FullErrorMessage never adds the location
	/// part.
	/// </summary>
	public class StaticTemplateCellsErrorException : XException
	{
		public string Path;

		public StaticTemplateCellsErrorException(string aMessage, XNode aNode = null)
			: base(aMessage)
		{
			if (aNode != null)
				Path = GetNodePath(aNode);
		}

		/// <summary>
		/// Adds a period only when the message lacks one. For example, "Bad node" becomes "Bad
		/// node."
		/// </summary>
		public string FullErrorMessage()
		{
			return

				Message + (Message.EndsWith(".") ? "" : ".") +
				(!Path.IsNullOrEmpty() ? " Место в файле: " + Path : "");
		}

		private string GetNodePath(XNode aNode)
		{
			return "";
		}
	}
}
