/*
 * Typed read and write accessors over PfrCellsStorage, which keeps every cell as text addressed by
 * a PfrKey and five numeric coordinates; here those coordinates default to 0. Each getter fetches
 * the raw string with GetValue and parses it with Stable or ConvertUtils. The plain form returns a
 * caller-supplied default when parsing reports failure, and the Nu form returns null instead. Each
 * setter formats its value to text and calls the storage's string SetValue. Most nullable setters
 * call RemoveValue when given no value, so nothing is stored for a null. Enums are stored as their
 * integer value.
 */
using System;
using DrasaVex.CoreLib;
using Meta = DrasaVex.CoreLib.Meta;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils
{
    internal static class CellsStorageEx
    {

        /// <summary>
        /// Passes no default, so GetValue's own null default is what a missing cell yields; the
        /// text comes back exactly as stored, with no trimming or parsing.
        /// </summary>
        public static string GetString(this PfrCellsStorage aStorage, PfrKey aKey,
                                       int aTableNum = 0,
                                       int aLineNum = 0,
                                       int aMiniNum = 0,
                                       int aMicroNum = 0,
                                       int aNanoNum = 0
                                      )
        {
            return aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }




        /// <summary>
        /// Parses with Stable.TryStrToInt, and aDefault is used only when that call reports
        /// failure. So a cell holding "0" gives 0 even when aDefault is 7, while a failed parse
        /// gives 7.
        /// </summary>
        public static int GetInt(this PfrCellsStorage aStorage, PfrKey aKey,
                                 int aTableNum = 0,
                                 int aLineNum = 0,
                                 int aMiniNum = 0,
                                 int aMicroNum = 0,
                                 int aNanoNum = 0,
                                 int aDefault = 0
                                )
        {
            int r;

            return Stable.TryStrToInt(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0) ? r : aDefault;
        }


        /// <summary>
        /// Uses the same parse as GetInt, but failure gives null rather than a default, so callers
        /// can tell a stored zero from a cell that is absent or does not parse.
        /// </summary>
        public static int? GetNuInt(this PfrCellsStorage aStorage, PfrKey aKey,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            int r;

            return Stable.TryStrToInt(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0) ? r : default(int?);
        }


        /// <summary>
        /// Formats with Stable.StableToString and writes the result at the six-part address,
        /// replacing whatever text that address held before.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, int aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            aStorage.SetValue(aKey, Stable.StableToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }


        /// <summary>
        /// Null removes the cell rather than writing a marker, so the storage holds no entry for a
        /// null int; any other value takes the same path as the non-nullable overload.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, int? aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            if (aValue.HasValue)
            {
                aStorage.SetValue(aKey, Stable.StableToString(aValue.Value), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
            else
            {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
        }



        /// <summary>
        /// Has the same body as GetDecimal: it parses with Stable.TryStrToDecimal and returns
        /// aDefault only when that parse reports failure, so a stored "0" still gives 0.
        /// </summary>
        public static decimal GetMoney(this PfrCellsStorage aStorage, PfrKey aKey,
                                       int aTableNum = 0,
                                       int aLineNum = 0,
                                       int aMiniNum = 0,
                                       int aMicroNum = 0,
                                       int aNanoNum = 0,
                                       decimal aDefault = 0m
                                      )
        {
            decimal r;

            return Stable.TryStrToDecimal(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0.0m) ? r : aDefault;
        }


        /// <summary>
        /// Returns null when Stable.TryStrToDecimal reports failure, which keeps an absent amount
        /// distinct from an amount of zero.
        /// </summary>
        public static decimal? GetNuMoney(this PfrCellsStorage aStorage, PfrKey aKey,
                                          int aTableNum = 0,
                                          int aLineNum = 0,
                                          int aMiniNum = 0,
                                          int aMicroNum = 0,
                                          int aNanoNum = 0
                                         )
        {
            decimal r;

            return Stable.TryStrToDecimal(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0.0m) ? r : default(decimal?);
        }





        /// <summary>
        /// Parses the cell text as decimal. aDefault is returned only on a failed parse, never in
        /// place of a successfully parsed value.
        /// </summary>
        public static decimal GetDecimal(this PfrCellsStorage aStorage, PfrKey aKey,
                                         int aTableNum = 0,
                                         int aLineNum = 0,
                                         int aMiniNum = 0,
                                         int aMicroNum = 0,
                                         int aNanoNum = 0,
                                         decimal aDefault = 0m
                                        )
        {
            decimal r;

            return Stable.TryStrToDecimal(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0.0m) ? r : aDefault;
        }


        /// <summary>
        /// Same parse as GetDecimal, but a failed parse becomes null instead of a default.
        /// </summary>
        public static decimal? GetNuDecimal(this PfrCellsStorage aStorage, PfrKey aKey,
                                            int aTableNum = 0,
                                            int aLineNum = 0,
                                            int aMiniNum = 0,
                                            int aMicroNum = 0,
                                            int aNanoNum = 0
                                           )
        {
            decimal r;

            return Stable.TryStrToDecimal(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0.0m) ? r : default(decimal?);
        }


        /// <summary>
        /// Writes the decimal as text via Stable.StableToString, replacing any previous value at
        /// this address; GetDecimal, GetMoney and their Nu forms all read it back with the same
        /// parser.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, decimal aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            aStorage.SetValue(aKey, Stable.StableToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }


        /// <summary>
        /// A null value deletes the cell; a present value is written exactly as the non-nullable
        /// decimal overload would write it.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, decimal? aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            if (aValue.HasValue)
            {
                aStorage.SetValue(aKey, Stable.StableToString(aValue.Value), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
            else
            {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
        }



        /// <summary>
        /// Parses with Stable.TryStrToDbl; aDefault, 0 unless the caller passes another value,
        /// comes back only when the parse reports failure.
        /// </summary>
        public static double GetDouble(this PfrCellsStorage aStorage, PfrKey aKey,
                                       int aTableNum = 0,
                                       int aLineNum = 0,
                                       int aMiniNum = 0,
                                       int aMicroNum = 0,
                                       int aNanoNum = 0,
                                       double aDefault = 0.00
                                      )
        {
            double r;

            return Stable.TryStrToDbl(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0d) ? r : aDefault;
        }


        /// <summary>
        /// Returns null instead of a default when Stable.TryStrToDbl reports failure.
        /// </summary>
        public static double? GetNuDouble(this PfrCellsStorage aStorage, PfrKey aKey,
                                          int aTableNum = 0,
                                          int aLineNum = 0,
                                          int aMiniNum = 0,
                                          int aMicroNum = 0,
                                          int aNanoNum = 0
                                        )
        {
            double r;

            return Stable.TryStrToDbl(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0d) ? r : default(double?);
        }


        /// <summary>
        /// Stores the double as text from Stable.StableToString, so the stored form is whatever
        /// that formatter produces and GetDouble parses it back.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, double aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            aStorage.SetValue(aKey, Stable.StableToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }


        /// <summary>
        /// A null value removes the cell; otherwise it takes the same path as the non-nullable
        /// double overload.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, double? aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            if (aValue.HasValue)
            {
                aStorage.SetValue(aKey, Stable.StableToString(aValue.Value), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
            else
            {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
        }


        /// <summary>
        /// Unlike the numeric getters it takes no default. The stored text, or null when no cell
        /// matches, is handed straight to Stable.StrToDate, and its result is returned as is.
        /// </summary>
        public static DateTime? GetDate(this PfrCellsStorage aStorage, PfrKey aKey,
                                        int aTableNum = 0,
                                        int aLineNum = 0,
                                        int aMiniNum = 0,
                                        int aMicroNum = 0,
                                        int aNanoNum = 0
                                       )
        {
            return Stable.StrToDate(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum));
        }



        /// <summary>
        /// Formats the date with Stable.StableToString, so GetDate's Stable.StrToDate is the
        /// matching reader for the stored text.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, DateTime aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            aStorage.SetValue(aKey, Stable.StableToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }


        /// <summary>
        /// A null date deletes the cell rather than storing text; a present date is written as in
        /// the non-nullable overload.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, DateTime? aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            if (aValue.HasValue)
            {
                aStorage.SetValue(aKey, Stable.StableToString(aValue.Value), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
            else
            {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
        }




        /// <summary>
        /// Only the trimmed texts "0" and "1" are recognised by ConvertUtils.StrToBool. Any other
        /// text, and an empty or missing cell, gives aDefault, so a cell holding "2" does not read
        /// as true.
        /// </summary>
        public static bool GetBool(this PfrCellsStorage aStorage, PfrKey aKey,
                                   int aTableNum = 0,
                                   int aLineNum = 0,
                                   int aMiniNum = 0,
                                   int aMicroNum = 0,
                                   int aNanoNum = 0,
                                   bool aDefault = false
                                  )
        {
            return ConvertUtils.StrToBool(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), aDefault);
        }



        /// <summary>
        /// Returns null for anything other than "0" or "1", so an unset flag stays distinguishable
        /// from false.
        /// </summary>
        public static bool? GetNuBool(this PfrCellsStorage aStorage, PfrKey aKey,
                                      int aTableNum = 0,
                                      int aLineNum = 0,
                                      int aMiniNum = 0,
                                      int aMicroNum = 0,
                                      int aNanoNum = 0
                                     )
        {
            return ConvertUtils.StrToNuBool(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum));
        }



        /// <summary>
        /// Writes "1" or "0", the only two forms that GetBool and GetNuBool recognise.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, bool aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            aStorage.SetValue(aKey, ConvertUtils.BoolToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }


        /// <summary>
        /// Does not branch on null as the other nullable setters do.
        /// ConvertUtils.BoolToString(null) returns null, and the storage's SetValue stores only
        /// non-empty text and otherwise calls RemoveValue, so a null ends up removing the cell.
        /// </summary>
        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, bool? aValue,
                                    int aTableNum = 0,
                                    int aLineNum = 0,
                                    int aMiniNum = 0,
                                    int aMicroNum = 0,
                                    int aNanoNum = 0
                                   )
        {
            aStorage.SetValue(aKey, ConvertUtils.BoolToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }





        /// <summary>
        /// Reads the cell as an int and turns it into T through Meta.NumericCastTo&lt;T&gt;; T is
        /// only constrained to struct. If the int parse reports failure, aDefault is returned
        /// without any conversion.
        /// </summary>
        public static T GetEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey,
                                   int aTableNum = 0,
                                   int aLineNum = 0,
                                   int aMiniNum = 0,
                                   int aMicroNum = 0,
                                   int aNanoNum = 0,
                                   T aDefault = default(T)
                                  )
          where T : struct
        {
            int r;

            return Stable.TryStrToInt(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0) ? Meta.NumericCastTo<T>.From(r) : aDefault;
        }


        /// <summary>
        /// Converts through NumericCastTo&lt;T?&gt; rather than NumericCastTo&lt;T&gt;, and returns
        /// null when the int parse reports failure.
        /// </summary>
        public static T? GetNuEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey,
                                      int aTableNum = 0,
                                      int aLineNum = 0,
                                      int aMiniNum = 0,
                                      int aMicroNum = 0,
                                      int aNanoNum = 0
                                     )
          where T : struct
        {
            int r;

            return Stable.TryStrToInt(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), out r, 0) ? Meta.NumericCastTo<T?>.From(r) : default(T?);
        }


        /// <summary>
        /// Stores the numeric value of T, obtained via NumericCastTo&lt;int&gt;, rather than a
        /// name, so GetEnum and GetNuEnum can read it back with their int parse.
        /// </summary>
        public static void SetEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey, T aValue,
                                      int aTableNum = 0,
                                      int aLineNum = 0,
                                      int aMiniNum = 0,
                                      int aMicroNum = 0,
                                      int aNanoNum = 0
                                     )
          where T : struct
        {
            int r = Meta.NumericCastTo<int>.From(aValue);
            aStorage.SetValue(aKey, Stable.StableToString(r), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
        }


        /// <summary>
        /// A null value deletes the cell; a present value is converted to int and stored exactly as
        /// in the non-nullable SetEnum.
        /// </summary>
        public static void SetEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey, T? aValue,
                                      int aTableNum = 0,
                                      int aLineNum = 0,
                                      int aMiniNum = 0,
                                      int aMicroNum = 0,
                                      int aNanoNum = 0
                                     )
          where T : struct
        {
            if (aValue.HasValue)
            {
                int r = Meta.NumericCastTo<int>.From(aValue.Value);
                aStorage.SetValue(aKey, Stable.StableToString(r), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
            else
            {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
        }

    }

}
