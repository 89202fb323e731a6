/*
 * Keeps an ordered list of document signers plus an optional signer-type filter, and answers
 * counts and position lookups over them. The filter is stateful. CountType installs it as a side
 * effect, and after that CountWithFilter and GetItem see only signers of the listed types, while
 * AddNew hands out filter types by position. Clear and FirstSign remove the filter again.
 * FindAnyOfTypesOrAddNew ignores the filter and works with indexes into the full list.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;


namespace DrasaVex.Client.Main.Export.Formula
{
  internal class DocSigns
  {
    private readonly List<ExchangeSubjects.DocSign> fSigns = new List<ExchangeSubjects.DocSign>();
    /// <summary>
    /// An empty array means no filter; the array is only ever replaced as a whole, never edited in
    /// place.
    /// </summary>
    private KprSignType[] fFilter = new KprSignType[0];

    public DocSigns()
    {
    }

    /// <summary>
    /// Copies the signer references from aSubjects.Signers into a new list that starts with no
    /// filter; later additions here do not touch aSubjects.Signers, but the DocSign objects
    /// themselves are shared.
    /// </summary>
    public static DocSigns CreateFromSubjects(ExchangeSubjects aSubjects)
    {
      DocSigns rNewObj = new DocSigns();
      foreach (ExchangeSubjects.DocSign dSign in aSubjects.Signers) {
        rNewObj.fSigns.Add(dSign);
      }
      return rNewObj;
    }

    public int Count
    {
      get { return fSigns.Count; }
    }

    public int CountWithFilter()
    {
      if (IsFilterEmpty()) {
        return fSigns.Count;
      }
      int rResult = 0;
      foreach (var dItem in fSigns) {
        if (Array.FindIndex(fFilter, t => t == dItem.SignerType) >= 0) {
          rResult++;
        }
      }
      return rResult;
    }

    public ExchangeSubjects.DocSign AddNew()
    {
      ExchangeSubjects.DocSign rSign = new ExchangeSubjects.DocSign();
      fSigns.Add(rSign);
      // The type comes from the filter slot that matches the new sign's position in the whole
      // list: with filter [A, B] and an empty list, the first sign added gets A, the second gets B
      // and a third keeps its default type.
      if (fFilter.Length > 0) {
        if (fSigns.Count <= fFilter.Length) {
          rSign.SignerType = fFilter[fSigns.Count - 1];
        }
      }
      return rSign;
    }

    public ExchangeSubjects.DocSign AddNew(ExchangeSubjects.DocSign aSign)
    {
      fSigns.Add(aSign);
      if (fFilter.Length > 0) {
        if (fSigns.Count <= fFilter.Length) {
          // Overwrites any SignerType the caller already set on aSign whenever its position falls
          // within the filter.
          aSign.SignerType = fFilter[fSigns.Count - 1];
        }
      }
      return aSign;
    }

    /// <summary>
    /// Grows the list through AddNew until aIndex exists, so the new signs pick up filter types as
    /// described above; for example, aIndex 2 on an empty list adds three signs and returns the
    /// last one.
    /// </summary>
    public ExchangeSubjects.DocSign AddAtIndex(int aIndex)
    {
      if (aIndex < 0) {
        return null;
      }
      while (aIndex >= fSigns.Count) {
        AddNew();
      }
      return fSigns[aIndex];
    }

    public ExchangeSubjects.DocSign GetItem(int aIndex)
    {
      // The bound is checked against the unfiltered count, so while a filter is active an index
      // below Count can still find no match and return null.
      if ((aIndex < 0) || (aIndex >= fSigns.Count)) {
        return null;
      }
      if (IsFilterEmpty()) {
        return fSigns[aIndex];
      }
      // Returns the aIndex-th matching signer, counting from zero: with types [1, 2, 1] and filter
      // [1], GetItem(1) skips the type-2 signer and returns the third one.
      int rIndex = -1;
      foreach (var dItem in fSigns) {
        if (Array.FindIndex(fFilter, t => t == dItem.SignerType) >= 0) {
          rIndex++;
          if (rIndex >= aIndex) {
            return dItem;
          }
        }
      }
      return null;
    }

    public void Clear()
    {
      fSigns.Clear();
      ClearFilter();
    }

    public bool IsFilterEmpty()
    {
      return fFilter.Length == 0;
    }

    public void ClearFilter()
    {
      if (!IsFilterEmpty()) {
        fFilter = new KprSignType[0];
      }
    }

    public int CountType(KprSignType[] aTypes)
    {
      // Cloned, so later changes to the caller's array do not alter the stored filter.
      fFilter = (KprSignType[])aTypes.Clone();
      int rCnt = 0;
      foreach (var dItem in fSigns) {
        if (Array.FindIndex(fFilter, t => t == dItem.SignerType) >= 0) {
          rCnt++;
        }
      }
      return rCnt;
    }

    public int CountType(string aTypes)
    {
      return CountType(ParseSignTypesList(aTypes));
    }

    private static KprSignType[] ParseSignTypesList(string aTypes)
    {
      // Makes two passes over the split items: the first counts the entries that
      // Stable.TryStrToInt accepts in order to size the array, and the second fills it, so
      // accepted entries keep their order from the text.
      string[] dItems = Stuff.Denull(aTypes).Split(new[] { ',' });
      int dCount = 0;
      int dNum;
      foreach (string item in dItems) {
        if (Stable.TryStrToInt(item, out dNum, 0)) {
          dCount++;
        }
      }
      if (dCount == 0) {
        return new KprSignType[0];
      }
      KprSignType[] rRes = new KprSignType[dCount];
      int i = -1;
      foreach (string item in dItems) {
        if (Stable.TryStrToInt(item, out dNum, 0)) {
          i++;
          rRes[i] = (KprSignType)dNum;
        }
      }
      return rRes;
    }

    public int FindAnyOfTypesOrAddNew(string aTypes)
    {
      KprSignType[] dFoundTypes = ParseSignTypesList(aTypes);
      int dFoundTypesCount = dFoundTypes.Length;
      int dI = -1;
      // Scans the full list, ignoring any filter, and returns the index of the first signer whose
      // type matches any of the parsed types.
      foreach (var dItem in fSigns) {
        dI++;
        for (int dj = 0; dj < dFoundTypesCount; dj++) {
          if (dItem.SignerType == dFoundTypes[dj]) {
            return dI;
          }
        }
      }
      // With no match, appends a sign that gets the first parsed type, or keeps its default type
      // when nothing parsed, and returns its index; it is added directly rather than through
      // AddNew, so the filter does not set its type.
      ExchangeSubjects.DocSign dNewSign = new ExchangeSubjects.DocSign();
      if (dFoundTypesCount > 0) {
        dNewSign.SignerType = dFoundTypes[0];
      }
      fSigns.Add(dNewSign);
      return fSigns.Count - 1;
    }

    public ExchangeSubjects.DocSign FirstSign()
    {
      // Drops any filter first, then returns the first signer, creating one if the list is empty.
      ClearFilter();
      if (Count == 0) {
        return AddNew();
      }
      return fSigns[0];
    }
  }
}
