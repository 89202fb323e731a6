using System;
using System.Xml;
using System.Xml.Linq;

namespace DrasaVex.CoreLib.Xml
{
  /// <summary>
  /// Информация об отображаемом в текущий момент состоянии документа
  /// </summary>
  public class XmlDomPercentInfo
  {
    /// <summary>
    /// Максимальное количество анализируемых строк документа.
    /// Если количество строк в документе больше этого значения - то позиция каждого тега - это просто порядковый номер строки, а не отдельного тега
    /// </summary>
    private const uint cMaxLinesCount = 8000;

    /// <summary>
    /// Накопительный массив длин строк
    /// </summary>
    private ulong[] fLen;

    /// <summary>
    /// Актуальное количество строк в [fLen]
    /// </summary>
    private int fLinesCount;

    /// <summary>
    /// Ёмкость массива [fLen] в строках
    /// </summary>
    private int fLinesCapacity;

    /// <summary>
    /// Общая (итоговая) длина документа
    /// </summary>
    private ulong fTotalLength;

    /// <summary>
    /// Достигнуто ограничение количества анализируемых строк?
    /// </summary>
    private bool fIsMaxLinesCountReached;

    /// <summary>
    /// Фактическое количество строк в документе (для классификации позиции, когда достигнуто ограничение на число анализируемых строк)
    /// </summary>
    private uint fRealLinesCount;

    /// <summary>
    /// Анализ XML документа
    /// </summary>
    public void BuildInfo(XDocument aXml)
    {
      // Positions are read through IXmlLineInfo, so they are only non-zero when the document was
      // loaded with line info; otherwise every node reports line 0 and is ignored.
      IXmlLineInfo lineInfo = null;
      foreach (var xNode in aXml.Root.DescendantNodesAndSelf())
      {
        lineInfo = xNode;
        if (lineInfo != null)
        {
          RegisterInfo(xNode, lineInfo);
        }
      }

      /// Преобразует значения в [fLen] из строковой длины в смещение относительно начала документа (после вызова сможем определить, сколько процентов документа считано, разделив смещение места опроса на общую длину)
      PostBuild();
    }

    /// <summary>
    /// Доля (в процентах) прочитанного документа (смещения текущей позиции относительно общей длины документа)
    /// </summary>
    public double GetPercent(XNode aNode)
    {
      double result = 0;
      IXmlLineInfo lineInfo = aNode;
      if (lineInfo == null)
      {
        return 0;
      }
      // The cast keeps negative values from wrapping only because line and column numbers are
      // never negative.
      uint lineNumber = (uint)(lineInfo.LineNumber);
      uint pos = (uint)lineInfo.LinePosition;

      if (fIsMaxLinesCountReached)
      {
        // Past the line limit the fraction is just line number over the highest line seen,
        // ignoring the column.
        result = (double)lineNumber / (double)fRealLinesCount;
      }
      else
      {
        var line = lineInfo.LineNumber;
        if (line <= 0)
        {
          return 0;
        }
        if (line > fLinesCount)
        {
          return 1;
        }

        // Column numbers start at 1, hence the minus one: a node at column 5 of a line starting at
        // offset 120 gives 124.
        ulong offset = fLen[line - 1] + (ulong)pos - 1;
        // Dividing by total length plus one keeps the result below 1 for a node on the last
        // counted line.
        result = (double)offset / (double)(fTotalLength + 1);
        if (result > 1)
        {
          return 1;
        }
      }

      if (result > 1)
      {
        return 1;
      }
      if (result < 0)
      {
        return 0;
      }
      return result;
    }

    /// <summary>
    /// Records, per line, the furthest end position of any node seen there, as an estimate of that
    /// line's length.
    /// </summary>
    private void RegisterInfo(XNode aNode, IXmlLineInfo aInfo)
    {
      uint lineNumber = (uint)(aInfo.LineNumber);
      uint pos = (uint)aInfo.LinePosition;

      if (lineNumber == 0)
      {
        return;
      }

      // Once the limit has been passed, only the highest line number is tracked, which later
      // serves as the divisor.
      if (fIsMaxLinesCountReached)
      {
        if (lineNumber > fRealLinesCount)
        {
          fRealLinesCount = lineNumber;
        }
        return;
      }

      /// Ограничение количества анализируемых строк
      if (lineNumber > cMaxLinesCount)
      {
        // Dropping the array means GetPercent and PostBuild must not touch fLen while this flag is
        // set.
        fIsMaxLinesCountReached = true;

        /// Запоминаем сколько максимально строк мы обработали (выяснили)
        fRealLinesCount = lineNumber;

        /// Очищаем, больше оно нам не понадобится
        fLen = null;

        return;
      }

      int lineIndex = (int)lineNumber;
      NeedCount(lineIndex);


      ulong posInLine = pos;

      /// Анализируем текст
      switch (aNode.NodeType)
      {
        case XmlNodeType.Element:
          {
            XElement element = (XElement)aNode;
            // An element's text length is estimated from its name written twice plus a fixed
            // allowance for brackets and slash; the attributes are not counted.
            posInLine = posInLine + (ulong)(2 * Stuff.XLength(element.Name.LocalName)) + 7;
          }
          break;
        case XmlNodeType.Text:
          {
            XText text = (XText)aNode;
            posInLine = posInLine + (ulong)Stuff.XLength(text.Value);
          }
          break;
      }
      // Several nodes may share a line, so only the largest end position is kept.
      if (fLen[lineIndex-1] < posInLine)
      {
        fLen[lineIndex-1] = posInLine;
      }

    }

    /// <summary>
    /// Гарантировано заказывает фиксированное количество строк в [fLen], увеличивая при необходимости размер массива
    /// </summary>
    private void NeedCount(int aValue)
    {
      // Lines already counted are reused; fLinesCount only grows.
      if (fLinesCount >= aValue)
      {
        return;
      }
      if (fLinesCapacity < aValue)
      {
        // Увеличение размеров массива
        int capacity = fLinesCapacity;
        while (capacity < aValue)
        {
          // Growth starts at 100 slots, then doubles; for line 250 the capacity goes 100, 200,
          // 400.
          if (capacity < 100)
          {
            capacity = 100;
          }
          else
          {
            capacity = capacity * 2;
          }
        }
        Array.Resize(ref fLen, capacity);
        fLinesCapacity = capacity;
      }
      fLinesCount = aValue;
    }

    /// <summary>
    /// После того как сформирован массив длин строк в документе - заменяем их на смещения относительно начала документа
    /// </summary>
    private void PostBuild()
    {
      if (fIsMaxLinesCountReached)
        return;
      if (fLinesCount == 0)
      {
        fTotalLength = 0;
        return;
      }
      // Turns per-line lengths into starting offsets in place; after the loop fLen[i] holds the
      // sum of lengths of lines 0 to i-1, and line 0 keeps its own length as its start.
      ulong current = fLen[0];
      for (int i = 1; i < fLinesCount; i++)
      {
        ulong tmp = fLen[i];
        fLen[i] = current;
        current = current + tmp;
      }
      fTotalLength = current;
    }
  }
}
