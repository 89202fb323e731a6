using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;

namespace DrasaVex.CoreLib.XmlPath
{    
  /*----------------------------------------------------
   * Функции работы с XML через XPath.
   * 1.Получение елемента
   * 2.Получение последующего элемента
   * 3.Полуение атрибута елемента
   * 4.Полуение значения елемента
   *---------------------------------------------------*/


  public class XmlUtils
  {
    /// <summary>
    /// Получить елемент из зовантжееного кода
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public static XElement GetElement(XElement parent, string path)
    {
      // The path is relative to parent, and the call returns null when nothing matches.
      return parent.XPathSelectElement(path);
    }


    /// <summary>
    /// Получить колекцию елементов из зовантажееного кода
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public static IEnumerable<XElement> GetElements(XElement parent, string path)
    {
      return parent.XPathSelectElements(path);
    }



    /// <summary>
    /// Получить первый  непустой елемент из зовантажееного кода по заданному пути.
    /// </summary>
    /// <param name="parent">рачитель путя</param>
    /// <param name="path">путь до елемента</param>
    /// <param name="attributeCondition">Атребут елемента, можно использывать для точного поиска елемента</param>
    /// <param name="condition">значение атрибута,если задан атрибут для условия </param>
    public static XElement GetFirstElement(XElement parent, string path, string attributeCondition = null, string condition = null)
    {
      if (string.IsNullOrEmpty(attributeCondition))
      {
        return parent.XPathSelectElements(path).FirstOrDefault();
      }

      // The attribute value is compared exactly and case-sensitively. A null condition matches no
      // element, because an attribute Value is never null.
      return parent.XPathSelectElements(path).FirstOrDefault(a => a.Attribute(attributeCondition) != null
                   && a.Attribute(attributeCondition).Value == condition);
    }

    /// <summary>
    /// Получить атрибут елемента
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="path"></param>
    /// <param name="attr"></param>
    ///<return>Значение атрибута или null</return>
    public static string GetAtribute(XElement parent, string path, string attr)
    {
      // Any failure gives null, including no matching element, an absent attribute or an invalid
      // path.
      try
      {
        return parent.XPathSelectElement(path).Attribute(attr).Value;
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// Получить значение елемента
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="path"></param>
    /// <param name="ns">префикс: уникальный идентификатор</param> 
    ///<return>Значение елемента или null</return>
    public static string GetElementValue(XElement parent, string path, XmlNamespaceManager ns = null)
    {
      // Gives null on a missing element or an invalid path, the same as GetAtribute. ns resolves
      // the prefixes used in the path.
      try
      {
        string value = null;
        if (ns == null)
        {
          // Value joins the text of all descendants, not only the direct text.
          value = parent.XPathSelectElement(path).Value;
        }
        else
        {
          value = parent.XPathSelectElement(path, ns).Value;
        }
        return value;
      }
      catch (Exception) 
      {
        return null;
      }
     
    }

    /// <summary>
    /// Получить елемент с загрузочного XML кода по полному пути
    /// </summary>
    /// <param name="doc">загрузочный код</param>
    /// <param name="path">путь к елементу</param>
    /// <returns>елемент</returns>
    public static XPathNavigator GetElement(XPathDocument doc, string path)
    {
      // The navigator starts at the document root, so the path is resolved from there. The result
      // is null when nothing matches.
      return doc.CreateNavigator().SelectSingleNode(path);
    }

    /// <summary>
    /// Получить значение елемента с загрузочного XML кода
    /// </summary>
    /// <param name="doc">загрузочный код</param>
    /// <param name="path">путь к елементу</param>
    /// <param name="wher">условие</param>
    /// <param name="delime">конкатинация со стрингом</param>
    /// <returns></returns>
    public static string GetValue(XPathDocument doc, string path, string wher = "", string delime = "")
    {
      // wher is appended as a predicate: path "a/b" with wher "@id='1'" gives "a/b[@id='1']". A
      // blank or whitespace-only wher is ignored.
      XPathNavigator value = doc.CreateNavigator().SelectSingleNode(path + (!string.IsNullOrWhiteSpace(wher) ? "[" + wher + "]" : ""));
      if (value != null)
      {
        // delime is prefixed only when a node is found. An absent node gives "", so it cannot be
        // told apart from an empty value without a delime.
        return delime + value.Value;
      }
      else
      {
        return "";
      }
      
    }

    /// <summary>
    /// Получить значение атрибута елемента с загрузочного XML кода
    /// </summary>
    /// <param name="doc">загрузочный код</param>
    /// <param name="path">путь к елементу</param>
    /// <param name="wher">условие</param>
    /// <param name="delime">конкатинация со стрингом</param>
    /// <returns></returns>
    public static String GetValueAttr(XPathDocument doc, string path, string attr, string wher = "", string delime = "")
    {
      XPathNavigator value = doc.CreateNavigator().SelectSingleNode(path + (!string.IsNullOrWhiteSpace(wher) ? "[" + wher + "]" : ""));
      if (value != null)
      {
        // GetAttribute with an empty namespace finds only unprefixed attributes and returns ""
        // when the attribute is absent.
        return delime + value.GetAttribute(attr, "");
      }
      else
      {
        return "";
      }
    }

    /// <summary>
    /// Получить значение атрибута елемента с загрузочного XML кода
    /// </summary>
    /// <param name="doc">загрузочный код</param>
    /// <param name="path">путь к елементу</param>
    /// <param name="attr">атрибут елемента</param>
    /// <param name="man">префикс: уникальный идентификатор</param>
    /// <returns></returns>
    public static string GetValueAttr(XPathDocument doc, string path, string attr, XmlNamespaceManager man)
    {
      // man resolves prefixes in the path only; the attribute is still looked up with no
      // namespace.
      XPathNavigator value = doc.CreateNavigator().SelectSingleNode(path, man);
      if (value != null)
      {
        return value.GetAttribute(attr, "");
      }
      else
      {
        return "";
      }
    }

    /// <summary>
    /// Получить значение атрибута елемента с загрузочного XML кода
    /// </summary>
    /// <param name="doc">XPathNavigator выбраного елемента</param>
    /// <param name="attr">атрибут елемента</param> 
    /// <returns></returns>
    public static string GetValueAttr(XPathNavigator doc, string attr)
    {
      string output = doc.GetAttribute(attr, "");
      return output != null ? output : "";
    }

    public static string GetValueAttrChild(XPathNavigator doc, string path)
    {
      // The path is resolved from the navigator's current node.
      XPathNavigator mes = doc.SelectSingleNode(path);
      if (mes != null)
      {
        string a = mes.Value;
        return a != null ? a : "";
      }
      else
      {
        return "";
      }
    }

  }
}
