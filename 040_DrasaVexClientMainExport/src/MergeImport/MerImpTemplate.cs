/*
 * Reads an XML merge-import template into a tree of MerImpNode objects. The static ReadFromXmlFile
 * wraps the instance method. The instance method checks that the file exists, loads it with line
 * info and hands the document to ReadFromXmlDoc. ReadFromXmlDoc requires a root named package and
 * parses each child element through the recursive ReadNodeFromXml. The first problem found stops
 * parsing, leaves a message in LastError and is reported as false or null.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Export.Formula;


namespace DrasaVex.Client.Main.Export.MergeImport {
  //
  // Описание шаблона сшивки
  //
  internal class MerImpTemplate {
    /// <summary>
    /// Replaced with a new list on each ReadFromXmlDoc call, so after a failed read it holds only
    /// the root nodes parsed before the error.
    /// </summary>
    public List<MerImpNode> Nodes;  // Список обработчиков корневого уровня
    /// <summary>
    /// Set on every failure path; ReadFromXmlDoc first clears it to null, so it is null after a
    /// successful document read.
    /// </summary>
    public string LastError;  // Последняя ошибка (чтения)
    
    //
    // Если XML-файл правильный, то вернуть его описатель, если нет - то null + rErrorMessage
    //
    public static MerImpTemplate ReadFromXmlFile(string aFileName, out string rErrorMessage) {
      rErrorMessage = null;
      MerImpTemplate lRes = new MerImpTemplate();
      // On failure the half-filled template is dropped, so callers get either a fully read
      // template or null plus the message.
      if (!lRes.ReadFromXmlFile(aFileName)) {
        rErrorMessage = lRes.LastError;
        return null;
      }

      return lRes;
    }

    //
    // Прочесть XML-файл описания, вернуть признак ошибки, и если ошибка, то ее текст в LastError
    //
    public bool ReadFromXmlFile(string aFileName) {
      XDocument lXml = null;
      if (!File.Exists(aFileName)) {
        LastError = "Файл " + aFileName + " не найден.";
        return false;
      }
      try {
        // SetLineInfo keeps line positions on the loaded elements, which the node position text
        // appended to later error messages can draw on.
        lXml = XDocument.Load(aFileName, LoadOptions.SetLineInfo);
      } catch (XmlException lExc) {
        LastError = "Ошибка формата XML, строка " + lExc.LineNumber + ", позиция " + lExc.LinePosition + ": " + 
          lExc.Message;
        return false;
      } catch (IOException lExc) {
        LastError = "Ошибка при чтении файла: " + lExc.Message.EndWith(".");
        return false;
      }

      return ReadFromXmlDoc(lXml);
    }


    //
    // Интерпретировать прочитанный XML-файл как описание задачи
    //
    public bool ReadFromXmlDoc(XDocument aXml) {
      LastError = null;

      if (aXml.Root == null) {
        LastError = "Xml-файл описания пуст.";
        return false;
      }

      if (aXml.Root.Name.LocalName != "package") {
        LastError = "Корневой узел должен называться package.";
        return false;
      }

      MerImpNode lNode;
      Nodes = new List<MerImpNode>();
      // Every child element of the root must parse as a valid node; the first invalid one aborts
      // the whole read.
      foreach (XElement lNodeElt in aXml.Root.Elements()) {
        lNode = ReadNodeFromXml(lNodeElt, EnNodeLevel.Root);
        if (lNode == null) {
          return false;
        }

        Nodes.Add(lNode);
      }

      return true;
    }

    //
    // Прочитать узел описания из xml-узла
    //
    private MerImpNode ReadNodeFromXml(XElement aNode, EnNodeLevel aLevel) {
      // A node is checked in a fixed order: element name, nesting level, operation or
      // criteria_union, key, then children. The first problem sets LastError and returns null, and
      // each caller up the recursion passes that null on.
      MerImpNode lRes = new MerImpNode();

      // Расшифровка самого узла
      switch (aNode.Name.LocalName.Denull()) {
        case "template":
          lRes.NodeType = EnMiNodeType.Table;
          break;
        case "row":
          lRes.NodeType = EnMiNodeType.Row;
          break;
        case "cell":
          lRes.NodeType = EnMiNodeType.Cell;
          break;
        default:
          LastError = "Имя узла '" + aNode.Name.LocalName + "' не является допустимым. " + aNode.GetNodePostionString();
          return null;
      }

      // Проверка допустимости уровня узла, в соответствие с его типом
      if (lRes.NodeType == EnMiNodeType.Table) {
        // aLevel is the parent's level: template is allowed only directly under package, row under
        // package or template, and cell under package, template or row.
        if (aLevel != EnNodeLevel.Root) {
          LastError = "Неправильная подчинённость узла template. " + aNode.GetNodePostionString();
          return null;
        }
      } else if (lRes.NodeType == EnMiNodeType.Row) {
        if (aLevel != EnNodeLevel.Root && aLevel != EnNodeLevel.Table) {
          LastError = "Неправильная подчинённость узла row. " + aNode.GetNodePostionString();
          return null;
        }
      } else if (lRes.NodeType == EnMiNodeType.Cell) {
        if (aLevel != EnNodeLevel.Root && aLevel != EnNodeLevel.Table && aLevel != EnNodeLevel.Row) {
          LastError = "Неправильная подчинённость узла cell. " + aNode.GetNodePostionString();
          return null;
        }
      }

      // В зависимости от типа узла читаем из атрибутов фильтр operation или criteria_union
      if (aNode.HasAttribute("criteria_union") && aNode.HasAttribute("operation")) {
        LastError = "Одновременно возможно наличие либо criteria_union, либо operation. " + aNode.GetNodePostionString();
        return null;
      }

      // Читаем operation
      if (aNode.HasAttribute("operation")) {
        string lArg = aNode.StringAttribute("operation", "").Denull();
        // An operation value may carry an argument in parentheses. For "add(;)" the '(' is at 3
        // and the ')' at 5, so OpArg is the substring from 4 of length 5-3-1=1, that is ";", and
        // the name becomes "add". If the ')' is missing, the argument runs to the end of the
        // string.
        int lIdxArgB = lArg.XIndexOf('(', 1);
        // A '(' found at position 0 is not taken as an argument start, because the test needs an
        // index above zero.
        if (lIdxArgB > 0) {
          int lIdxArgE = lArg.XIndexOf(')', lIdxArgB + 1);
          if (lIdxArgE < 0) {
            lIdxArgE = lArg.Length;
          }

          lRes.OpArg = lArg.XSubstring(lIdxArgB + 1, lIdxArgE - lIdxArgB - 1);
          lArg = lArg.Left(lIdxArgB);
        }

        // The name is matched case-sensitively against the four allowed values; anything else is
        // an error.
        switch (lArg.XTrim().Denull()) {
          case "sum":
            lRes.Operation = EnMiOperation.Sum;
            break;
          case "add":
            lRes.Operation = EnMiOperation.Append;
            // add without an argument, or with empty parentheses, gets a comma as its default
            // argument.
            if (lRes.OpArg.IsNullOrEmpty()) {
              lRes.OpArg = ",";
            }

            break;
          case "set":
            lRes.Operation = EnMiOperation.Set;
            break;
          case "del":
            lRes.Operation = EnMiOperation.Del;
            break;
          default:
            LastError = "Неизвестное значение operation. " + aNode.GetNodePostionString();
            return null;
        }
      } else if (aNode.HasAttribute("criteria_union")) {
        // operation is accepted on any node type, but a filter expression only on template and
        // row. With criteria_union, Operation keeps its default enum value.
        if (lRes.NodeType != EnMiNodeType.Table && lRes.NodeType != EnMiNodeType.Row) {
          LastError = "Тип criteria_union возможен только для template или row. " + aNode.GetNodePostionString();
          return null;
        }

        lRes.CriteriaStr = aNode.StringAttribute("criteria_union", "");
        if (lRes.CriteriaStr.IsNullOrWhiteSpace()) {
          LastError = "Значение criteria_union не указано. " + aNode.GetNodePostionString();
          return null;
        }

        try {
          // The formula is compiled while the template loads, so a formula error is reported then,
          // together with the formula text and the error position.
          lRes.Criteria = FormulaCalculator.CompileFormula(lRes.CriteriaStr);
        } catch (FormulaErrorException lExc) {
          LastError = "Ошибка в формуле criteria_union [" + lRes.CriteriaStr + "] [" + lExc.Position + "]: " + 
                      lExc.Message.EndWith(".") + " " + aNode.GetNodePostionString();
          lRes.Criteria = null;
          return null;
        }
      } else {
        LastError = "Необходимо наличие operation или criteria_union. " + aNode.GetNodePostionString();
        return null;
      }

      // Ключ обязательный
      if (!aNode.HasAttribute("key")) {
        LastError = "Необходимо наличие key. " + aNode.GetNodePostionString();
        return null;
      }

      // The key is required. KeyStr keeps the raw text, and a CellKey is built only when
      // CellKeys.RecognizeCellKey returns anything other than None.
      string lKeyStr = aNode.StringAttribute("key", "");
      lRes.KeyStr = lKeyStr;

      if (CellKeys.RecognizeCellKey(lKeyStr) != RecognizeCellKeyResult.None) {
        lRes.Key = new CellKey(lKeyStr);
      } else {
        LastError = "Ошибка в атрибуте key. " + aNode.GetNodePostionString();
        return null;
      }

      // Вычисляем добавочный уровень на основании узла
      EnNodeLevel lNextLevel = aLevel;  // Уровень для следующего шага
      bool lCanHaveChilds = false;
      switch (lRes.NodeType) {
        case EnMiNodeType.Table:
          lNextLevel = EnNodeLevel.Table;
          lCanHaveChilds = true;
          break;
        case EnMiNodeType.Row:
          lNextLevel = EnNodeLevel.Row;
          lCanHaveChilds = true;
          break;
        case EnMiNodeType.Cell:
          lNextLevel = EnNodeLevel.Cell;
          break;
      }


      // Only template and row nodes read children. Child elements of a cell are never parsed, so
      // they are ignored without an error, and its Childs stays null.
      if (lCanHaveChilds) {
        lRes.Childs = new List<MerImpNode>();
        MerImpNode lChildNode;
        foreach (XElement lChildElt in aNode.Elements()) {
          lChildNode = ReadNodeFromXml(lChildElt, lNextLevel);
          if (lChildNode == null) {
            return null;
          }

          lRes.Childs.Add(lChildNode);
        }
      }

      return lRes;
    }

    // Уровень родительского узла
    private enum EnNodeLevel {
      None,
      Root,
      Table,
      Row,
      Cell
    }
  }
}
