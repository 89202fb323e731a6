/*
 * Holds six shared static tables that map strings to integers; none has an initializer, so each
 * stays null until other code assigns it.
 */
using System.Collections.Generic;

internal class LookupTables
{
    internal static System.Collections.Generic.Dictionary<string, int> StringIndexes;
    internal static System.Collections.Generic.Dictionary<string, int> StringCodes;
    internal static Dictionary<string, int> StringRanks;
    internal static Dictionary<string, int> StringWeights;
    internal static Dictionary<string, int> StringLevels;
    internal static Dictionary<string, int> StringSlots;
}
