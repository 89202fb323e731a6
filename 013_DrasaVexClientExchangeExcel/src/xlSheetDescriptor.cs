/*
 * Base class for sheet descriptions, holding the clear-before-load flag and two factories that
 * build ColRefDBType column descriptors.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using System;

namespace DrasaVex.Client.Exchange.Excel {
  public abstract class xlSheetDescriptor {
    public bool clearBeforeLoad = false;

    protected static ColRefDBType crt(string c, string ck = "", string p = "", string t = "",
      Action<cellType> getquoter = null, Func<cellType, string> f = null) =>
        new ColRefDBType { colRef = c, cellKey = ck, bigDataPart = p, dataType = t, action = getquoter, func = f };

    /// <summary>
    /// Addresses a column by number cn and sub-column scn instead of by a cell key.
    /// </summary>
    protected static ColRefDBType crt2(string c, int cn, int scn = 0, string p = "", string t = "",
      Action<cellType> a = null, Func<cellType, string> f = null) =>
      new ColRefDBType { colRef = c, colNo = cn, subColNo = scn, dataType = t, action = a, func = f, bigDataPart = p };
  }
}
