/*
 * Wraps a string that, once a name table is set, is stored as the instance returned by
 * XmlNameTable.Add, so equal names in one table share a single reference. Null and empty values
 * are treated as the same, and the setters store null for both. The static Equals overloads, which
 * the EqualTo extensions expose, compare by reference when both sides use the same table.
 * Otherwise they fall back to string equality.
 */
using System;
using System.Xml;

namespace DrasaVex.CoreLib.Xml
{
   /// <summary>
  /// Дополнительны фичи для сравнения двух XmlAtomString (на основе XmlNameTable)
  /// </summary>
  public static class _Statics_XmlAtomString
  {
    public static bool EqualTo(this XmlAtomString aValue1, XmlAtomString aValue2)
    {
      return XmlAtomString.Equals(aValue1, aValue2);
    }

    public static bool EqualTo(this XmlAtomString aValue1, string aString2, XmlNameTable aTable2)
    {
      return XmlAtomString.Equals(aValue1, aString2, aTable2);
    }


  }

 

  /// <summary>
  /// XML-значимая строка "хитро" храняшая в себе вместо строки ссылку на XmlNameTable и атомизированнуу"строку"
  /// </summary>
  public class XmlAtomString
  {
    private XmlNameTable fNameTable;
    private string fValue;

    #region Constructors

    public XmlAtomString()
    {
    }

    public XmlAtomString(string aValue)
    {
      fValue = aValue;
    }

    public XmlAtomString(string aValue, XmlNameTable aNameTable)
    {
      fNameTable = aNameTable;
      // A non-null table is required whenever aValue is non-empty, because Add is called on it.
      if (!aValue.IsNullOrEmpty()) fValue = fNameTable.Add(aValue);
    }

    public XmlAtomString(string aValue, XmlNameTable aNameTable, bool aAlreadyAtomized)
    {
      fNameTable = aNameTable;
      if (!aValue.IsNullOrEmpty())
      {
        if (aAlreadyAtomized)
        {
          // When aAlreadyAtomized is true, the value is taken as given without calling Add, so
          // reference comparison only works if the value really came from this table.
          fValue = aValue; aValue = null;
        }
        else fValue = fNameTable.Add(aValue);
      }
    }

    public XmlAtomString(XmlAtomString aSrc)
    {
      fNameTable = aSrc.fNameTable;
      fValue = aSrc.fValue;
    }

    public void Assign(XmlAtomString aSrc)
    {
      fNameTable = aSrc.fNameTable;
      fValue = aSrc.fValue;
    }

    public void Assign(XmlNameTable aNameTable, string aValue, bool aAlreadyAtomized = false)
    {
      fNameTable = aNameTable;
      if (!aValue.IsNullOrEmpty())
      {
        if (aAlreadyAtomized)
        {
          fValue = aValue; aValue = null;
        }
        else fValue = fNameTable.Add(aValue);
      }
      else fValue = null;
    }

    #endregion

    public XmlNameTable NameTable
    {
      get
      {
        return fNameTable;
      }
      set
      {
        // Setting a table re-atomizes the current value, which makes a value created without a
        // table comparable by reference afterwards.
        fNameTable = value;
        if ((fNameTable != null) && !fValue.IsNullOrEmpty()) fValue = fNameTable.Add(fValue);
      }
    }

    public string Value
    {
      get
      {
        return fValue;
      }
      set
      {
        if (value.IsNullOrEmpty()) { fValue = null; return; }
        if (fNameTable != null) fValue = fNameTable.Add(value);
        else fValue = value;
      }
    }

    public bool IsNullOrEmpty()
    {
      return fValue.IsNullOrEmpty();
    }

    /// <summary>
    /// Example: two values "a" with no table fall through to string equality and are equal, while
    /// two different references from the same table return false without comparing characters. A
    /// null instance equals one whose value is null or empty.
    /// </summary>
    public static bool Equals(XmlAtomString aValue1, XmlAtomString aValue2)
    {
      if (aValue1 != null && aValue2 != null)
      {

        if (ReferenceEquals(aValue1.fValue, aValue2.fValue)) return true;

        if (aValue1.fValue.IsNullOrEmpty() || aValue2.fValue.IsNullOrEmpty())
        {
          return aValue1.fValue.IsNullOrEmpty() && aValue2.fValue.IsNullOrEmpty();
        }

        if (aValue1.fNameTable != null && ReferenceEquals(aValue1.fNameTable, aValue2.fNameTable)) return false;
        else return aValue1.fValue == aValue2.fValue;
      }
      else
      {
        if (aValue1 == null && aValue2 == null) return true;
        if (aValue1 != null) return aValue1.fValue.IsNullOrEmpty();
        return aValue2.fValue.IsNullOrEmpty();
      }
    }

    public static bool Equals(XmlAtomString aValue1, string aString2, XmlNameTable aTable2)
    {
      if (aValue1 != null && aTable2 != null)
      {
        if (aValue1.fValue.IsNullOrEmpty() || aString2.IsNullOrEmpty())
        {
          return aValue1.fValue.IsNullOrEmpty() && aString2.IsNullOrEmpty();
        }

        // With the same table, the comparison succeeds only if aString2 is itself the table's
        // instance, such as a scanner's LocalName.
        if (aValue1.fNameTable != null && ReferenceEquals(aValue1.fNameTable, aTable2)) return ReferenceEquals(aValue1.fValue, aString2);
        else return aValue1.fValue == aString2;
      }
      else
      {
        // Without a table, a null instance equals a null or empty string, and other cases use
        // plain string equality.
        if (aValue1 == null) return aString2.IsNullOrEmpty();

        if (aValue1.fValue.IsNullOrEmpty() || aString2.IsNullOrEmpty())
        {
          return aValue1.fValue.IsNullOrEmpty() && aString2.IsNullOrEmpty();
        }

        return aValue1.fValue == aString2;
      }
    }
  }
}
