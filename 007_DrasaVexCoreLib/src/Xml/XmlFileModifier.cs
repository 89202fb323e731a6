using System;
using System.IO;
using System.Text;
using System.Xml;

namespace DrasaVex.CoreLib.Xml
{
  /// <summary>
  /// Позволяет выполнять модификацию XML файла на лету (без полной загрузки его в память)
  /// </summary>
  public class XmlFileModifier
  {
    /// <summary>
    /// Внешняя информация о файле, передаваемый в хук функцию
    /// </summary>
    public class Context
    {
      /// <summary>
      /// Поток исходного файла
      /// </summary>
      public XmlReader Reader;

      /// <summary>
      /// Поток результирующего файла
      /// </summary>
      public XmlWriter Writer;

      /// <summary>
      /// Модификатор файлов
      /// </summary>
      public XmlFileModifier Modifier;
    }

    /// <summary>
    /// Имя файла протокола
    /// </summary>
    private string fLogFileName;

    /// <summary>
    /// Кодировка файла по умолчанию. Необходима например в случае, если в декларации XML не будет указана кодировка вообще (а про кодировку мы иногда забываем)
    /// </summary>
    public Encoding DefaultDestEncoding;

    /// <summary>
    /// Конструктор
    /// </summary>
    public XmlFileModifier()
    {
      /// По умолчанию пользуемся кодировкой Windows-1251
      DefaultDestEncoding = Stuff.Windows1251;
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="aDefaultEncoding">Кодировка файла по умолчанию. Необходима например в случае, если в декларации XML не будет указана кодировка вообще (а про кодировку мы иногда забываем)</param>
    public XmlFileModifier(Encoding aDefaultEncoding)
    {
      // A null argument falls back to Windows-1251, the same as the parameterless constructor.
      DefaultDestEncoding = (aDefaultEncoding == null) ? Stuff.Windows1251 : aDefaultEncoding;
    }


    /////////////////////////////////////////////////////////////////////////////
    #region Функции
    
    /// <summary>
    /// Процедура создает копию файла и у каждого встреченного тега вызывает хук для анализа возможности его удаления (или рассмотрения его потомков) 
    /// </summary>
    /// <param name="aSrcFileName">Имя исходного (модифицируемого) файла</param>
    /// <param name="aDestFileName">Имя результирующего (создается) файла</param>
    /// <param name="aElementHook">Хук, которая возвращает решение: считывать ли дальше XML файл. Задавая результаты работы хука мы управляем что попадет в результирующий xml файл, а что - не попадет. Функция принимает внешний контекст и параметры чтения и записи</param>
    public void CopyAndModifyFile(
      string aSrcFileName, 
      string aDestFileName, 
      Func<Context,EnXmlModHookAction> aElementHook
      )
    {
      // The public field may have been set to null after construction, so the fallback is repeated
      // here.
      Encoding destEncoding = DefaultDestEncoding;
      if (destEncoding == null)
      {
        destEncoding = Stuff.Windows1251;
      }

      /// Внешний контекст
      Context context = new Context() { Modifier = this };

      /// Флажок, что читать нужно "пропустить"
      bool skipping = false;
      /// Обнаружено удаление (для поддержания переносов строк)
      bool deleting = false;
      /// Актуализация уровня вложенности для случая пропуска чтения
      int depth = 0;

      EnXmlModHookAction hookAction = EnXmlModHookAction.Default;

      using (XmlTextReader reader = new XmlTextReader(aSrcFileName))
      {
        // With no resolver, external DTDs and entities are never fetched while reading.
        reader.XmlResolver = null;
        context.Reader = reader;

        bool skipRead = false;
        /// Первое прочитанное (строчное) значение
        if (!reader.Read())
          return;

        /// Пытаемся найти tag-элемент декларации файла
        if (reader.NodeType == XmlNodeType.XmlDeclaration)
        {
          /// ПЕРВАЯ строка xml файла содержит декларацию. Далее - начинаем анализировать XML файл
          while (reader.MoveToNextAttribute())
          {
            /// Первое, что нам нужно определить - это кодировка
            if (reader.Name == "encoding")
            {
              // The output keeps the declared source encoding; an unknown name falls back to the
              // current default.
              destEncoding = XmlEncodingToSystemEncoding(reader.Value, destEncoding);
            }
          }
          skipRead = false;
        }
        else
        {
          // When there is no declaration, the node just read is real content and must be handled
          // on the first loop pass instead of being read past.
          skipRead = true;
        }

        /// Создаем выходной файл
        using (XmlTextWriter writer = new XmlTextWriter(aDestFileName, destEncoding))
        {
          context.Writer = writer;
          // A declaration is always written, in the chosen encoding, whether or not the source had
          // one.
          writer.WriteStartDocument();
          if (skipRead)
          {
            writer.WriteWhitespace("\r\n");
          }
          // skipRead lets the loop process the node already sitting in the reader before
          // advancing.
          while ((skipRead) || (reader.Read()))
          {
            skipRead = false;
            switch (reader.NodeType)
            {
              case XmlNodeType.Element:
                {
                  if (skipping)
                  {
                    // Empty elements have no end tag, so they must not raise the depth while
                    // skipping.
                    if (!reader.IsEmptyElement)
                      depth++;
                  }
                  else
                  {
                    // Any new element cancels whitespace suppression from an earlier deletion.
                    deleting = false;

                    hookAction = EnXmlModHookAction.Default;
                    // Captured before the hook runs, because the hook may move the reader onto
                    // attributes.
                    bool isEmptyElement = reader.IsEmptyElement;
                    if (aElementHook != null)
                    {
                      hookAction = aElementHook(context);
                    }
                    if (hookAction == EnXmlModHookAction.Default)
                    {
                      /// Вариант: решение внешней хук-функции: оставить данный элемент и далее продолжать его чтение и модификацию
                      reader.MoveToElement();
                      ProcessElement(reader, writer);
                    }
                    else
                    if (hookAction == EnXmlModHookAction.Replaced)
                    {
                      /// Вариант: решение внешней хук-функции: элемент заменен самой хук-функцией, поэтому исходный элемент вместе с вложенными пропускаем
                      if (!isEmptyElement)
                      {
                        // Skipping starts at depth 1 and ends at the matching end tag of the
                        // replaced element.
                        skipping = true;
                        deleting = false;
                        depth = 1;
                      }
                    }
                    else
                    if (hookAction == EnXmlModHookAction.Deleted)
                    {
                      /// Вариант: решение внешней хук-функции: удалить данный элемент вместе с вложенными в него
                      if (!isEmptyElement)
                      {
                        skipping = true;
                        depth = 1;
                      }
                      // deleting drops the next whitespace node, so a removed element does not
                      // leave an empty line.
                      deleting = true;
                    }
                    else
                    if (hookAction == EnXmlModHookAction.Processed)
                    {
                      /// Внешняя хук-функция вообще пожелал сменить формат и выполнил запись модифицированного тега самостоятельно
                      continue;
                    }
                  }
                }
                break;

              case XmlNodeType.EndElement:
                {
                  if (skipping)
                  {
                    // When depth reaches zero, this end tag belongs to the skipped element itself
                    // and is not written.
                    depth--;
                    if (depth <= 0)
                    {
                      skipping = false;
                    }
                  }
                  else
                  {
                    deleting = false;
                    writer.WriteEndElement();
                  }
                }
                break;

              case XmlNodeType.Text:
                {
                  if (!skipping)
                  {
                    deleting = false;
                    writer.WriteString(reader.Value);
                  }
                }
                break;

              case XmlNodeType.CDATA:
                {
                  if (!skipping)
                  {
                    deleting = false;
                    writer.WriteCData(reader.Value);
                  }
                }
                break;

              case XmlNodeType.Comment:
                {
                  if (!skipping)
                  {
                    deleting = false;
                    writer.WriteComment(reader.Value);
                  }
                }
                break;

              case XmlNodeType.SignificantWhitespace:
                {
                  if (!skipping)
                  {
                    deleting = false;
                    writer.WriteWhitespace(reader.Value);
                  }
                }
                break;

              case XmlNodeType.Whitespace:
                {
                  if (!skipping)
                  {
                    if (!deleting)
                    {
                      writer.WriteWhitespace(reader.Value);
                    }
                    else
                    {
                      // Only the first whitespace node after a deletion is dropped; the ones after
                      // it are kept.
                      deleting = false;
                    }
                    
                  }
                }
                break;

              // These nodes are not copied; the declaration was already written by
              // WriteStartDocument.
              case XmlNodeType.EndEntity:
              case XmlNodeType.XmlDeclaration:
                break;
            }
          }
          writer.Close();
        }
        reader.Close();
      }
    }

    /// <summary>
    /// Посредник запись тега (и его атрибутов) в файл
    /// </summary>
    private void ProcessElement(XmlReader aReader, XmlWriter aWriter)
    {
      // Read before moving through the attributes, since the reader then sits on attribute nodes.
      bool isEmptyElement = aReader.IsEmptyElement;
      aWriter.WriteStartElement(aReader.Name);

      /// Перечисляем всех остальных атрибутов данного тега
      while (aReader.MoveToNextAttribute())
      {
        aWriter.WriteAttributeString(aReader.Name, aReader.Value);
      }
      if (isEmptyElement)
      {
        // Closing an empty element here keeps the writer's nesting in step, since no EndElement
        // node follows it.
        aWriter.WriteEndElement();
      }
    }


    /// <summary>
    /// Посредник для анализа и записи тега и его атрибутов, с возможностью корректировки атрибутов текущего тега (например, можно удалить какой-нибудь из них)
    /// </summary>
    public void ProcessElement(Context aContext, Func<Context, EnXmlModHookAction> aAttributeHook = null)
    {
      bool isEmptyElement = aContext.Reader.IsEmptyElement;
      EnXmlModHookAction xhResult = EnXmlModHookAction.Default;
      
      aContext.Writer.WriteStartElement(aContext.Reader.Name);

      /// Перечисляем всех остальных атрибутов данного тега
      while (aContext.Reader.MoveToNextAttribute())
      {
        // Any result other than Default drops the attribute; the hook may have written its own
        // version.
        xhResult = EnXmlModHookAction.Default;
        if (aAttributeHook != null)
        {
          /// Анализируем тег
          xhResult = aAttributeHook(aContext);
        }
        if (xhResult == EnXmlModHookAction.Default)
        {
          aContext.Writer.WriteAttributeString(aContext.Reader.Name, aContext.Reader.Value);
        }
      }
      if (isEmptyElement)
      {
        aContext.Writer.WriteEndElement();
      }
    }

    /// <summary>
    /// Функция получающая текстовое обозначение кодировки и преобразующее его в класс, отвечающий данной кодировке
    /// </summary>
    private static Encoding XmlEncodingToSystemEncoding(string aValue, Encoding aDefault=null)
    {
      switch (aValue.ToLowerInvariant())
      {
        case "utf-8": 
          // UTF-8 is written without a byte order mark.
          return Stuff.UTF8WithoutBom;
        case "windows-1251":
          return Stuff.Windows1251;
        case "utf-16":
          return Encoding.Unicode;
        case "utf-16le":
          return Encoding.Unicode;
        case "utf-16be":
          return Encoding.BigEndianUnicode;
        case "koi-8r":
          /// В .NET такой нет напрямую - но ее можно заказать по номеру кодовой страницы
          return Encoding.GetEncoding(20866);
        default:
          // Names not listed are looked up by the platform; an unknown name throws
          // ArgumentException, which selects the fallback.
          try
          {
            return Encoding.GetEncoding(aValue);
          }
          catch (ArgumentException)
          {
            if (aDefault != null)
            {
              return aDefault;
            }
            else
            {
              // По умолчанию - utf-8
              return Stuff.UTF8WithoutBom;
            }
          }
      }
    }

    /// <summary>
    /// Стереть информацию протокола (если конечно таковой был создан)
    /// </summary>
    private void ClearLog()
    {
      if (Stuff.IsNullOrEmpty(fLogFileName))
      {
        return;
      }
      if (File.Exists(fLogFileName))
      {
        File.Delete(fLogFileName);
      }
    }

    /// <summary>
    /// Записать комментарий в лог-файл (если он был определен). Если лог не определен - выводим информацию на Console.WriteLine
    /// </summary>
    private void Log(string aMessage)
    {
      Console.WriteLine(aMessage);
      if (Stuff.IsNullOrEmpty(fLogFileName))
      {
        return;
      }

      // Each message is also echoed to the console whether or not a log file is set.
      File.AppendAllText(fLogFileName, aMessage + "\r\n");
    }

    #endregion Функции

  }
}
