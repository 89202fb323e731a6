/*
 * Holds the parts of a postal address as settable strings and writes them as one element, one line
 * per part. The text parts, from district through flat, are escaped when read, while country code,
 * postal index and region code are returned raw. Print opens the tag and emits the lines that
 * getStr builds in a fixed order, skipping any that come back null or empty, then closes the tag.
 * Subclasses such as АдрОрг_Оборот supply the tag name.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco
{
  public class ТипАдрес : alcoNoXMLStringer
  {
    #region строки

    /// <summary>
    /// The backing fields keep the raw input; escaping happens only in the getters, so every read
    /// escapes the stored value again from scratch.
    /// </summary>
    private string кодСтраны;
    private string индекс;
    private string кодРегион;
    private string район;
    private string город;
    private string населПункт;
    private string улица;
    private string дом;
    private string корпус;
    private string литера;
    private string кварт;

    #endregion

    #region описание полей

    public string КодСтраны
    {
      get { return кодСтраны; }
      set { кодСтраны = value; }
    }

    public string Индекс
    {
      get { return индекс; }
      set { индекс = value; }
    }
    public string КодРегион
    {
      get { return кодРегион; }
      set { кодРегион = value; }
    }

    public string Район
    {
      get { return ecranedString(район); }
      set { район = value; }
    }

    public string Город
    {
      get { return ecranedString(город); }
      set { город = value; }
    }
    public string НаселПункт
    {
      get { return ecranedString(населПункт); }
      set { населПункт = value; }
    }

    public string Улица
    {
      get { return ecranedString(улица); }
      set { улица = value; }
    }

    public string Дом
    {
      get { return ecranedString(дом); }
      set { дом = value; }
    }

    public string Корпус
    {
      get { return ecranedString(корпус); }
      set { корпус = value; }
    }

    public string Литера
    {
      get { return ecranedString(литера); }
      set { литера = value; }
    }

    public string Кварт
    {
      get { return ecranedString(кварт); }
      set { кварт = value; }
    }

    #endregion

    /// <summary>
    /// The order of these lines sets the output order. The last argument is true only for КодСтраны
    /// and КодРегион.
    /// </summary>
    private IEnumerable<string> getStr()
    {
      yield return formPropValue("КодСтраны", КодСтраны, true);
      yield return formPropValue("Индекс", Индекс, false);
      yield return formPropValue("КодРегион", КодРегион, true);
      yield return formPropValue("Район", Район, false);
      yield return formPropValue("Город", Город, false);
      yield return formPropValue("НаселПункт", НаселПункт, false);
      yield return formPropValue("Улица", Улица, false);
      yield return formPropValue("Дом", Дом, false);
      yield return formPropValue("Корпус", Корпус, false);
      yield return formPropValue("Литера", Литера, false);
      yield return formPropValue("Кварт", Кварт, false);
    }

    public override IEnumerable<string> Print(LineCounter lc)
    {
      yield return tagOpen(lc);
      foreach (string item in getStr())
      {
        // Null or empty results from formPropValue are dropped rather than written out as blank
        // lines.
        if (string.IsNullOrEmpty(item))
          continue;
        yield return item;
      }
      yield return tagClose;
    }

  }
}
