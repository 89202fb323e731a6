/*
 * Builds normalized string keys and validity checks used when linking file persons by SNILS, INN,
 * passport or full name. The key builders trim and upper-case their input, and the FIO-based keys
 * join fields with '|' so composite keys keep a fixed field order. The GetMultiplicy methods
 * classify how many distinct non-blank values a set of candidates holds. The HasGood and HasEnough
 * checks decide whether a person carries data sufficient to be matched on a given field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Solver;
using DrasaVex.Domain.Util;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
  static class LinkUtils
  {
    /// <summary>
    /// Returns true when any bit of aFlag is set in aValue, so for a multi-bit aFlag a partial
    /// overlap is enough, unlike Enum.HasFlag, which needs all bits.
    /// </summary>
    internal static bool OiHasFlag(this PersonLinkFieldSet aValue, PersonLinkFieldSet aFlag)
    {
      return (aValue & aFlag) != 0;
    }

    /// <summary>
    /// Removes the c_SnilsDeleteChars characters before trimming, so separator variants of one
    /// SNILS map to the same key.
    /// </summary>
    internal static string SnilsKey(string aValue)
    {
      return Stuff.XTrim(Stuff.DeleteChars(Stuff.Denull(aValue), c_SnilsDeleteChars));
    }

    internal static string InnKey(string aValue)
    {
      return Stuff.XTrim(Stuff.Denull(aValue));
    }

    internal const int cPassportDigitsThreshold = 5;

    /// <summary>
    /// Counts every character except spaces, so dashes and letters count too: "45 06 1" gives 5 and
    /// passes the threshold.
    /// </summary>
    internal static bool HasEnoughPassportSerNum(FilePerson aPerson)
    {
      int _dc = 0;
      if (Stuff.NotNullOrEmpty(aPerson.SerNum))
        foreach (char _ch in aPerson.SerNum)
          if (_ch != ' ')
            _dc++;
      return _dc >= cPassportDigitsThreshold;
    }

    internal static string PassportKey(FilePerson aPerson)
    {
      return Stuff.XTrim(Stuff.DeleteChar(Stuff.Denull(aPerson.SerNum), '-').ToUpper());
    }

    internal static string PassportKey(string aSerNum)
    {
      return
        Stuff.XTrim(Stuff.DeleteChar(Stuff.Denull(aSerNum), '-').ToUpper());
    }

    private static readonly char[] cPassportNumDeleteChars = new[] { ' ', '-' };

    /// <summary>
    /// A single space is inserted between the cleaned series and number before the outer trim and
    /// upper-casing, so the two parts stay apart in the key.
    /// </summary>
    internal static string PassportKey(string aSeries, string aNumber)
    {
      return Stuff.XTrim(
        Stuff.Denull(Stuff.XTrim(Stuff.DeleteChars(aSeries, cPassportNumDeleteChars))) + " " +
        Stuff.Denull(Stuff.XTrim(Stuff.DeleteChars(aNumber, cPassportNumDeleteChars)))).ToUpper();
    }

    internal static bool HasEnoughFio(FilePerson aPerson)
    {
      // The patronymic is not required; the surname needs at least 2 characters and the name at
      // least 3, as measured by Stuff.XLength.
      if (Stuff.XLength(aPerson.Surname) >= 2 &&
          Stuff.XLength(aPerson.Name) >= 3)
        return true;
      else
        return false;
    }

    internal static string FioKey(string aSurname, string aName, string aPatronymic, bool aStrict)
    {
      string _res =
        Stuff.XTrim(Stuff.Denull(aSurname)) + "|" +
        Stuff.XTrim(Stuff.Denull(aName)) + "|" +
        Stuff.XTrim(Stuff.Denull(aPatronymic));
      // Upper-casing uses the Russian culture so Cyrillic letters fold consistently regardless of
      // the machine's culture.
      _res = _res.ToUpper(Stable.RussianLangCulture);
      // In non-strict mode "Ёлкин", "Иван", "Петрович" and "Елкин", "Иван", "Петрович" both yield
      // "ЕЛКИН|ИВАН|ПЕТРОВИЧ".
      if (!aStrict) //## Ё и Е не различаются
        _res = _res.Replace('Ё', 'Е');
      return _res;
    }

    internal static string FioKey(FilePerson aPerson, bool aStrict)
    {
      return FioKey(aPerson.Surname, aPerson.Name, aPerson.Patronymic, aStrict);
    }

    internal static string FioAndBirthDateKey(FilePerson aPerson, bool aStrict)
    {
      string _res = FioKey(aPerson.Surname, aPerson.Name, aPerson.Patronymic, aStrict);
      // The '|' is appended even without a birth date, so every key of this kind has the same
      // number of fields.
      if (Stuff.NotNullOrEmpty(aPerson.BirthDate))
        _res += "|" + aPerson.BirthDate.StableToString();
      else
        _res += "|";
      return _res;
    }

    internal static string FioAndPassportKey(FilePerson aPerson, bool aStrict)
    {
      string _res = FioKey(aPerson.Surname, aPerson.Name, aPerson.Patronymic, aStrict);
      _res += "|" + PassportKey(aPerson);
      return _res;
    }

    /// <summary>
    /// Returns None when all values are blank, One when every non-blank value equals the first one
    /// after trimming, and Multi as soon as a different value appears: ["A","A",""] gives One, and
    /// ["A","B"] gives Multi and stops the loop.
    /// </summary>
    internal static EnMultiFlag GetMultiplicy(IEnumerable<string> aList)
    {
      EnMultiFlag _mf = EnMultiFlag.None;
      string _singleVal = null;
      foreach (string _val in aList)
      {
        string _sVal = Stuff.XTrim(_val);
        if (!Stuff.IsNullOrEmpty(_sVal))
        {
          if (Stuff.IsNullOrEmpty(_singleVal))
          {
            _singleVal = _sVal;
            _mf = EnMultiFlag.One;
          }
          else if (_singleVal != _sVal)
          {
            _mf = EnMultiFlag.Multi;
            break;
          }
        }
      }
      return _mf;
    }

    internal static EnMultiFlag GetMultiplicyForImport(IEnumerable<string> aList)
    {
      EnMultiFlag _mf = EnMultiFlag.None;
      string _singleVal = null;
      bool _nullDetected = false;
      foreach (string _val in aList)
      {
        string _sVal = Stuff.XTrim(_val);
        // Blank values are remembered rather than ignored, so ["A",""] gives OneOrNulls instead of
        // One; a Multi result stays Multi whatever blanks occur.
        if (Stuff.IsNullOrEmpty(_sVal))
          _nullDetected = true;
        else if (Stuff.IsNullOrEmpty(_singleVal))
        {
          _singleVal = _sVal;
          _mf = EnMultiFlag.One;
        }
        else if (_singleVal != _sVal)
        {
          _mf = EnMultiFlag.Multi;
          break;
        }
      }

      if (_mf == EnMultiFlag.One)
        if (_nullDetected)
          _mf = EnMultiFlag.OneOrNulls;

      return _mf;
    }

    internal static bool HasGoodSnils(FilePerson aItem)
    {
      return HasGoodSnils(aItem.Snils);
    }

    internal static bool HasGoodSnils(string aValue)
    {
      if (Stuff.IsNullOrWhiteSpace(aValue))
        return false;
      if (!B2Validators.ValidateSnils(aValue, false, true, true))
        return false;
      return true;
    }

    internal static bool HasVeryGoodSnils(string aValue)
    {
      if (Stuff.IsNullOrWhiteSpace(aValue))
        return false;
      if (!B2Validators.ValidateSnils(aValue, false, true, true))
        return false;
      return true;
    }

    internal static bool HasGoodInn(FilePerson aItem) { return HasGoodInn(aItem.Inn); }

    internal static bool HasGoodInn(string aValue)
    {
      if (Stuff.IsNullOrWhiteSpace(aValue))
        return false;
      if (!B2Validators.ValidateInn(aValue, B2Validators.InnType.AutoDetect, false, true, true))
        return false;
      return true;
    }

    internal static bool HasVeryGoodInn(string aValue)
    {
      if (Stuff.IsNullOrWhiteSpace(aValue))
        return false;
      // Same check as HasGoodInn but with the last three validator flags set to false instead of
      // false, true, true.
      if (!B2Validators.ValidateInn(aValue, B2Validators.InnType.AutoDetect, false, false, false))
        return false;
      return true;
    }

    internal static string GetPassportCaptionForGrid(ISDPersonLinkSource aRoot)
    {
      // Prefers the combined series-and-number field; the separate series and number are used only
      // when the combined one is empty.
      if (aRoot == null)
        return null;
      string _ser = aRoot.PersonPassportSeriesAndNumber;
      if (_ser.NotNullOrEmpty())
        return Stuff.Combine(_ser, " ",
                             PassportTypesDict.GetAbbrevNameByID(aRoot.PersonPassportCertType));

      return Stuff.Combine(aRoot.PersonPassportSeries, " ", aRoot.PersonPassportNumber, PassportTypesDict.GetAbbrevNameByID(aRoot.PersonPassportCertType));
    }

    private static char[] c_SnilsDeleteChars = new[] { '-', ' ' };

  }
}
