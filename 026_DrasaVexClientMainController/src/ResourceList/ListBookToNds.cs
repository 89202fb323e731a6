/*
 * Holds fixed lookup tables that map each section code of a purchase or sales book, plus a pair of
 * source and target template codes, to a list of row keys and code strings. The static constructor
 * builds every table once: it creates the lists, fills the section-name list and each row list,
 * and only then registers the lists in the variant table. Some row lists are registered under
 * several template pairs, so those triples share one list instance. Callers use the public lookups
 * to get a section name, the row list for a section and template pair, the source templates
 * available for a target, or whether a section is available for a target at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.BigData;

namespace DrasaVex.Client.Main.Controller.ResourceList
{
    /// <summary>
    /// класс хранит табличные части для книг покупок продаж
    /// </summary>
    public static class ListBookToNds
    {
        /// <summary>
        /// Список словарей
        /// Item1 - Раздел
        /// Item2 - шаблонФром
        /// Item3 - шаблонТо
        /// Item4 - Словарь листа
        /// </summary>
        private static readonly List<Tuple<string, string, string, List<TwoString>>> _listVariant;

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_ListVariant()
        {
            // Each tuple is one variant: Item1 is the section code, Item2 the source template,
            // Item3 the target template, and Item4 the row list, stored by reference. GetDict only
            // finds a variant when all three strings match exactly. With the entries added here,
            // no two tuples have the same three strings, so a variant is never hidden behind an
            // earlier duplicate.
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("8", "597", "752", Dict_8_597_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("9", "598", "752", Dict_9_598_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("8.1", "801", "752", Dict_81_801_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("9.1", "802", "752", Dict_91_802_752));
            // Sections "10" and "11" have the same source template "803". They differ only by
            // section code and by the row list attached to them.
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("10", "803", "752", Dict_10_803_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("11", "803", "752", Dict_11_803_752));
            // For target "1054", sections "9" and "9.1" get their own lists, which have extra
            // rows. The other sections under this target, added below, reuse the lists built for
            // target "752".
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("9", "1042", "1054", Dict_9_1042_1054));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("9.1", "1043", "1054", Dict_91_1043_1054));

            // Item4 here is the same instance that was registered for ("8", "597", "752"), not a
            // copy. Anything done to the list returned for one of these triples is therefore
            // visible through the other.
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("8", "597", "1054", Dict_8_597_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("8.1", "801", "1054", Dict_81_801_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("10", "803", "1054", Dict_10_803_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("11", "803", "1054", Dict_11_803_752));

            // Target "1084" uses a third set of source templates. Sections "9" and "9.1" again get
            // dedicated lists, each longer than its "1054" counterpart by one row.
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("9", "1087", "1084", Dict_9_1087_1084));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("9.1", "1088", "1084", Dict_91_1088_1084));

            // Sections "8" and "8.1" under target "1084" have their own lists, each with an extra
            // row "21". They do not share the lists used for targets "752" and "1054".
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("8", "1085", "1084", Dict_8_1085_1084));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("8.1", "1086", "1084", Dict_81_1086_1084));

            // Sections "10" and "11" under "1084" use source "1089" but still point at the lists
            // first built for source "803". As a result, Dict_10_803_752 is reachable through
            // three different triples, and Dict_11_803_752 through three as well.
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("10", "1089", "1084", Dict_10_803_752));
            _listVariant.Add(new Tuple<string, string, string, List<TwoString>>("11", "1089", "1084", Dict_11_803_752));
        }

        /// <summary>
        /// Статический конструктор. Вызывается только 1 раз, первым вызываемым методом или полем.
        /// </summary>
        static ListBookToNds()
        {
            // The readonly fields have no initializers, so this constructor is the only place they
            // get a value. The variant list must exist before Fill_ListVariant adds to it, or the
            // first Add throws.
            _listVariant = new List<Tuple<string, string, string, List<TwoString>>>();

            // Every row list has to be created before Fill_ListVariant runs. Each tuple captures
            // the field's value at the moment it is added, and a readonly field cannot be
            // reassigned afterwards to repair a null captured there.
            Dict_8_597_752 = new List<TwoString>();
            Dict_9_598_752 = new List<TwoString>();
            Dict_81_801_752 = new List<TwoString>();
            Dict_91_802_752 = new List<TwoString>();
            // Only one list is created for section "10" and one for section "11". Fill_ListVariant
            // attaches each of them to several template pairs.
            Dict_10_803_752 = new List<TwoString>();
            Dict_11_803_752 = new List<TwoString>();
            Dict_9_1042_1054 = new List<TwoString>();
            Dict_91_1043_1054 = new List<TwoString>();


            // The four "1084" lists are created in a different order from the one used to fill
            // them. This makes no difference, because each fill method touches only its own list.
            Dict_8_1085_1084 = new List<TwoString>();
            Dict_81_1086_1084 = new List<TwoString>();
            Dict_9_1087_1084 = new List<TwoString>();
            Dict_91_1088_1084 = new List<TwoString>();

            // The name list is independent of the variant table. GetDictName reads only this list.
            DictName = new List<TwoString>();

            // Each fill method only adds to its own list, so the order of the calls from here up
            // to Fill_ListVariant does not change any result.
            Fill_Dict_Name();
            Fill_Dict_8_597_752();
            Fill_Dict_9_598_752();
            Fill_Dict_81_801_752();
            Fill_Dict_91_802_752();
            Fill_Dict_10_803_752();
            Fill_Dict_11_803_752();
            Fill_Dict_9_1042_1054();
            Fill_Dict_91_1043_1054();

            Fill_Dict_8_1085_1084();
            Fill_Dict_81_1086_1084();
            Fill_Dict_9_1087_1084();
            Fill_Dict_91_1088_1084();

            // This runs last, after all lists exist and hold their rows. If any step in this
            // constructor throws, the runtime reports a type initialization error on this and
            // every later use of the class.
            Fill_ListVariant();
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_8_597_752()
        {
            // Clearing first means that running the fill again would rebuild the list instead of
            // appending duplicate rows. When called from the static constructor, the list is
            // freshly created and already empty.
            Dict_8_597_752.Clear();
            // For each TwoString, the first argument is the row key, a row number written as text.
            // The second is the code text: either a single code, or a comma-separated group in
            // parentheses. The rows are not parsed here and are kept exactly as written.
            Dict_8_597_752.Add(new TwoString("1", "100000400001"));
            // This row wraps a single code in parentheses, unlike row "1". The bracketed or bare
            // form is part of the stored string and is handed to the caller unchanged.
            Dict_8_597_752.Add(new TwoString("2", "(100000400002)"));
            Dict_8_597_752.Add(new TwoString("3", "100000400003"));
            Dict_8_597_752.Add(new TwoString("4", "100000400004"));
            Dict_8_597_752.Add(new TwoString("5", "100000400005"));
            Dict_8_597_752.Add(new TwoString("6", "100000400006"));
            Dict_8_597_752.Add(new TwoString("7", "100000400007"));
            Dict_8_597_752.Add(new TwoString("8", "100000400008"));
            Dict_8_597_752.Add(new TwoString("9", "100000400009"));
            Dict_8_597_752.Add(new TwoString("10", "100000400010"));
            Dict_8_597_752.Add(new TwoString("11", "(100000400011,100000400012)"));
            Dict_8_597_752.Add(new TwoString("12", "(100000400013)"));
            Dict_8_597_752.Add(new TwoString("13", "(100000400014,100000400015)"));
            Dict_8_597_752.Add(new TwoString("14", "100000400016"));
            // The key jumps from "15" to "17", so this list has no row "16". A search for key "16"
            // in this list finds nothing.
            Dict_8_597_752.Add(new TwoString("15", "100000400017"));
            Dict_8_597_752.Add(new TwoString("17", "100000400019"));
            Dict_8_597_752.Add(new TwoString("18", "100000400020"));
            Dict_8_597_752.Add(new TwoString("19", "100000400021"));
            // The last row groups four codes in one string, so a caller gets all four from a
            // single entry.
            Dict_8_597_752.Add(new TwoString("20", "(100000400025,100000400026,100000400027,100000400028)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_9_598_752()
        {
            // Compared with the section "8" list, the row keys go higher here (up to "28").
            // Several of them are not in numeric order.
            Dict_9_598_752.Clear();
            Dict_9_598_752.Add(new TwoString("1", "120000400001"));
            Dict_9_598_752.Add(new TwoString("2", "(120000400002)"));
            Dict_9_598_752.Add(new TwoString("3", "120000400003"));
            Dict_9_598_752.Add(new TwoString("4", "120000400004"));

            // There is no row "5", and key "25" sits between "4" and "6". A List keeps insertion
            // order, so code that enumerates this list meets "25" in that position and not after
            // "24".
            Dict_9_598_752.Add(new TwoString("25", "(120000400027)"));
            Dict_9_598_752.Add(new TwoString("6", "120000400005"));
            Dict_9_598_752.Add(new TwoString("7", "120000400006"));
            Dict_9_598_752.Add(new TwoString("8", "120000400007"));
            Dict_9_598_752.Add(new TwoString("9", "120000400008"));
            Dict_9_598_752.Add(new TwoString("10", "120000400009"));
            Dict_9_598_752.Add(new TwoString("11", "120000400010"));
            Dict_9_598_752.Add(new TwoString("12", "(120000400011,120000400012)"));
            Dict_9_598_752.Add(new TwoString("13", "120000400013"));
            Dict_9_598_752.Add(new TwoString("14", "120000400014"));
            Dict_9_598_752.Add(new TwoString("15", "(120000400015,120000400016)"));
            Dict_9_598_752.Add(new TwoString("16", "120000400017"));
            Dict_9_598_752.Add(new TwoString("17", "120000400018"));
            Dict_9_598_752.Add(new TwoString("18", "120000400019"));

            // Key "26" is placed between "18" and "19". The same out-of-order pattern appears in
            // every section "9" and "9.1" list below.
            Dict_9_598_752.Add(new TwoString("26", "120000400028"));

            Dict_9_598_752.Add(new TwoString("19", "120000400020"));
            Dict_9_598_752.Add(new TwoString("20", "120000400021"));
            Dict_9_598_752.Add(new TwoString("21", "120000400022"));

            // Key "27" falls between "21" and "22". Its code continues the sequence of "25" and
            // "26": key 25 is …027, 26 is …028 and 27 is …029.
            Dict_9_598_752.Add(new TwoString("27", "120000400029"));

            Dict_9_598_752.Add(new TwoString("22", "120000400023"));
            Dict_9_598_752.Add(new TwoString("23", "120000400024"));
            Dict_9_598_752.Add(new TwoString("24", "120000400025"));

            // The final grouped row takes key "28", even though it follows key "24" in the list.
            Dict_9_598_752.Add(new TwoString("28", "(120000400033,120000400034,120000400035,120000400036)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_81_801_752()
        {
            // This list has the same keys, grouping and gaps as the section "8" list. Only the
            // leading digits of every code differ, 11 instead of 10.
            Dict_81_801_752.Clear();
            Dict_81_801_752.Add(new TwoString("1", "110000400001"));
            Dict_81_801_752.Add(new TwoString("2", "(110000400002)"));
            Dict_81_801_752.Add(new TwoString("3", "110000400003"));
            Dict_81_801_752.Add(new TwoString("4", "110000400004"));
            Dict_81_801_752.Add(new TwoString("5", "110000400005"));
            Dict_81_801_752.Add(new TwoString("6", "110000400006"));
            Dict_81_801_752.Add(new TwoString("7", "110000400007"));
            Dict_81_801_752.Add(new TwoString("8", "110000400008"));
            Dict_81_801_752.Add(new TwoString("9", "110000400009"));
            Dict_81_801_752.Add(new TwoString("10", "110000400010"));
            Dict_81_801_752.Add(new TwoString("11", "(110000400011,110000400012)"));
            Dict_81_801_752.Add(new TwoString("12", "(110000400013)"));
            Dict_81_801_752.Add(new TwoString("13", "(110000400014,110000400015)"));
            Dict_81_801_752.Add(new TwoString("14", "110000400016"));
            Dict_81_801_752.Add(new TwoString("15", "110000400017"));
            // As in the section "8" list, there is no row "16" here.
            Dict_81_801_752.Add(new TwoString("17", "110000400019"));
            Dict_81_801_752.Add(new TwoString("18", "110000400020"));
            Dict_81_801_752.Add(new TwoString("19", "110000400021"));
            Dict_81_801_752.Add(new TwoString("20", "(110000400025,110000400026,110000400027,110000400028)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_91_802_752()
        {
            // This list mirrors the section "9" list row for row, including the missing "5" and
            // the out-of-order keys "25" to "27". Only the leading digits change to 13.
            Dict_91_802_752.Clear();
            Dict_91_802_752.Add(new TwoString("1", "130000400001"));
            Dict_91_802_752.Add(new TwoString("2", "(130000400002)"));
            Dict_91_802_752.Add(new TwoString("3", "130000400003"));
            Dict_91_802_752.Add(new TwoString("4", "130000400004"));

            Dict_91_802_752.Add(new TwoString("25", "(130000400027)"));
            Dict_91_802_752.Add(new TwoString("6", "130000400005"));
            Dict_91_802_752.Add(new TwoString("7", "130000400006"));
            Dict_91_802_752.Add(new TwoString("8", "130000400007"));
            Dict_91_802_752.Add(new TwoString("9", "130000400008"));
            Dict_91_802_752.Add(new TwoString("10", "130000400009"));
            Dict_91_802_752.Add(new TwoString("11", "130000400010"));
            Dict_91_802_752.Add(new TwoString("12", "(130000400011,130000400012)"));
            Dict_91_802_752.Add(new TwoString("13", "130000400013"));
            Dict_91_802_752.Add(new TwoString("14", "130000400014"));
            Dict_91_802_752.Add(new TwoString("15", "(130000400015,130000400016)"));
            Dict_91_802_752.Add(new TwoString("16", "130000400017"));
            Dict_91_802_752.Add(new TwoString("17", "130000400018"));
            Dict_91_802_752.Add(new TwoString("18", "130000400019"));

            Dict_91_802_752.Add(new TwoString("26", "130000400028"));

            Dict_91_802_752.Add(new TwoString("19", "130000400020"));
            Dict_91_802_752.Add(new TwoString("20", "130000400021"));
            Dict_91_802_752.Add(new TwoString("21", "130000400022"));

            Dict_91_802_752.Add(new TwoString("27", "130000400029"));

            Dict_91_802_752.Add(new TwoString("22", "130000400023"));
            Dict_91_802_752.Add(new TwoString("23", "130000400024"));
            Dict_91_802_752.Add(new TwoString("24", "130000400025"));

            Dict_91_802_752.Add(new TwoString("28", "(130000400033,130000400034,130000400035,130000400036)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_10_803_752()
        {
            // Here the keys run from "1" to "24" with no gap. The codes carry 5 in the middle
            // segment instead of the 4 used by the lists above.
            Dict_10_803_752.Clear();
            Dict_10_803_752.Add(new TwoString("1", "140000500001"));
            // The code for row "2" is …500003, so the code sequence skips …500002. From this row
            // on, each code is one higher than the key: key 2 gives 3, and key 23 gives 24.
            Dict_10_803_752.Add(new TwoString("2", "(140000500003)"));
            Dict_10_803_752.Add(new TwoString("3", "140000500004"));
            Dict_10_803_752.Add(new TwoString("4", "140000500005"));
            Dict_10_803_752.Add(new TwoString("5", "140000500006"));
            Dict_10_803_752.Add(new TwoString("6", "140000500007"));
            Dict_10_803_752.Add(new TwoString("7", "140000500008"));
            Dict_10_803_752.Add(new TwoString("8", "140000500009"));
            Dict_10_803_752.Add(new TwoString("9", "140000500010"));
            Dict_10_803_752.Add(new TwoString("10", "140000500011"));
            Dict_10_803_752.Add(new TwoString("11", "140000500012"));
            Dict_10_803_752.Add(new TwoString("12", "140000500013"));
            Dict_10_803_752.Add(new TwoString("13", "140000500014"));
            Dict_10_803_752.Add(new TwoString("14", "140000500015"));
            Dict_10_803_752.Add(new TwoString("15", "140000500016"));
            Dict_10_803_752.Add(new TwoString("16", "140000500017"));
            Dict_10_803_752.Add(new TwoString("17", "140000500018"));
            Dict_10_803_752.Add(new TwoString("18", "140000500019"));
            Dict_10_803_752.Add(new TwoString("19", "140000500020"));
            Dict_10_803_752.Add(new TwoString("20", "140000500021"));
            Dict_10_803_752.Add(new TwoString("21", "140000500022"));
            Dict_10_803_752.Add(new TwoString("22", "140000500023"));
            Dict_10_803_752.Add(new TwoString("23", "140000500024"));
            // This list is attached to three variants (targets "752", "1054" and "1084"), so these
            // rows are what every one of them returns.
            Dict_10_803_752.Add(new TwoString("24", "(140000500028,140000500029,140000500030,140000500031)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_11_803_752()
        {
            // This has the same layout as the section "10" list with leading digits 15, but it
            // ends one row sooner. Here the grouped row is key "23" instead of "24".
            Dict_11_803_752.Clear();
            Dict_11_803_752.Add(new TwoString("1", "150000500001"));
            Dict_11_803_752.Add(new TwoString("2", "(150000500003)"));
            Dict_11_803_752.Add(new TwoString("3", "150000500004"));
            Dict_11_803_752.Add(new TwoString("4", "150000500005"));
            Dict_11_803_752.Add(new TwoString("5", "150000500006"));
            Dict_11_803_752.Add(new TwoString("6", "150000500007"));
            Dict_11_803_752.Add(new TwoString("7", "150000500008"));
            Dict_11_803_752.Add(new TwoString("8", "150000500009"));
            Dict_11_803_752.Add(new TwoString("9", "150000500010"));
            Dict_11_803_752.Add(new TwoString("10", "150000500011"));
            Dict_11_803_752.Add(new TwoString("11", "150000500012"));
            Dict_11_803_752.Add(new TwoString("12", "150000500013"));
            Dict_11_803_752.Add(new TwoString("13", "150000500014"));
            Dict_11_803_752.Add(new TwoString("14", "150000500015"));
            Dict_11_803_752.Add(new TwoString("15", "150000500016"));
            Dict_11_803_752.Add(new TwoString("16", "150000500017"));
            Dict_11_803_752.Add(new TwoString("17", "150000500018"));
            Dict_11_803_752.Add(new TwoString("18", "150000500019"));
            Dict_11_803_752.Add(new TwoString("19", "150000500020"));
            Dict_11_803_752.Add(new TwoString("20", "150000500021"));
            Dict_11_803_752.Add(new TwoString("21", "150000500022"));
            Dict_11_803_752.Add(new TwoString("22", "150000500023"));
            // Like Dict_10_803_752, this list is shared by three variants. Nothing copies it per
            // target.
            Dict_11_803_752.Add(new TwoString("23", "(150000500028,150000500029,150000500030,150000500031)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_9_1042_1054()
        {
            // Rows "1" to "28" repeat the section "9" list for target "752" exactly. This is still
            // a separate instance, so it can differ without affecting that list.
            Dict_9_1042_1054.Clear();
            Dict_9_1042_1054.Add(new TwoString("1", "120000400001"));
            Dict_9_1042_1054.Add(new TwoString("2", "(120000400002)"));
            Dict_9_1042_1054.Add(new TwoString("3", "120000400003"));
            Dict_9_1042_1054.Add(new TwoString("4", "120000400004"));

            Dict_9_1042_1054.Add(new TwoString("25", "(120000400027)"));
            Dict_9_1042_1054.Add(new TwoString("6", "120000400005"));
            Dict_9_1042_1054.Add(new TwoString("7", "120000400006"));
            Dict_9_1042_1054.Add(new TwoString("8", "120000400007"));
            Dict_9_1042_1054.Add(new TwoString("9", "120000400008"));
            Dict_9_1042_1054.Add(new TwoString("10", "120000400009"));
            Dict_9_1042_1054.Add(new TwoString("11", "120000400010"));
            Dict_9_1042_1054.Add(new TwoString("12", "(120000400011,120000400012)"));
            Dict_9_1042_1054.Add(new TwoString("13", "120000400013"));
            Dict_9_1042_1054.Add(new TwoString("14", "120000400014"));
            Dict_9_1042_1054.Add(new TwoString("15", "(120000400015,120000400016)"));
            Dict_9_1042_1054.Add(new TwoString("16", "120000400017"));
            Dict_9_1042_1054.Add(new TwoString("17", "120000400018"));
            Dict_9_1042_1054.Add(new TwoString("18", "120000400019"));

            Dict_9_1042_1054.Add(new TwoString("26", "120000400028"));

            Dict_9_1042_1054.Add(new TwoString("19", "120000400020"));
            Dict_9_1042_1054.Add(new TwoString("20", "120000400021"));
            Dict_9_1042_1054.Add(new TwoString("21", "120000400022"));

            Dict_9_1042_1054.Add(new TwoString("27", "120000400029"));

            Dict_9_1042_1054.Add(new TwoString("22", "120000400023"));
            Dict_9_1042_1054.Add(new TwoString("23", "120000400024"));
            Dict_9_1042_1054.Add(new TwoString("24", "120000400025"));

            Dict_9_1042_1054.Add(new TwoString("28", "(120000400033,120000400034,120000400035,120000400036)"));

            // These four rows are what the "1054" target adds. Keys "29" to "32" map one to one to
            // codes …037 to …040.
            Dict_9_1042_1054.Add(new TwoString("29", "120000400037"));
            Dict_9_1042_1054.Add(new TwoString("30", "120000400038"));
            Dict_9_1042_1054.Add(new TwoString("31", "120000400039"));
            Dict_9_1042_1054.Add(new TwoString("32", "120000400040"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_91_1043_1054()
        {
            // This is the section "9.1" counterpart of Dict_9_1042_1054. It has the same keys and
            // order, with leading digits 13.
            Dict_91_1043_1054.Clear();
            Dict_91_1043_1054.Add(new TwoString("1", "130000400001"));
            Dict_91_1043_1054.Add(new TwoString("2", "(130000400002)"));
            Dict_91_1043_1054.Add(new TwoString("3", "130000400003"));
            Dict_91_1043_1054.Add(new TwoString("4", "130000400004"));

            Dict_91_1043_1054.Add(new TwoString("25", "(130000400027)"));
            Dict_91_1043_1054.Add(new TwoString("6", "130000400005"));
            Dict_91_1043_1054.Add(new TwoString("7", "130000400006"));
            Dict_91_1043_1054.Add(new TwoString("8", "130000400007"));
            Dict_91_1043_1054.Add(new TwoString("9", "130000400008"));
            Dict_91_1043_1054.Add(new TwoString("10", "130000400009"));
            Dict_91_1043_1054.Add(new TwoString("11", "130000400010"));
            Dict_91_1043_1054.Add(new TwoString("12", "(130000400011,130000400012)"));
            Dict_91_1043_1054.Add(new TwoString("13", "130000400013"));
            Dict_91_1043_1054.Add(new TwoString("14", "130000400014"));
            Dict_91_1043_1054.Add(new TwoString("15", "(130000400015,130000400016)"));
            Dict_91_1043_1054.Add(new TwoString("16", "130000400017"));
            Dict_91_1043_1054.Add(new TwoString("17", "130000400018"));
            Dict_91_1043_1054.Add(new TwoString("18", "130000400019"));

            Dict_91_1043_1054.Add(new TwoString("26", "130000400028"));

            Dict_91_1043_1054.Add(new TwoString("19", "130000400020"));
            Dict_91_1043_1054.Add(new TwoString("20", "130000400021"));
            Dict_91_1043_1054.Add(new TwoString("21", "130000400022"));

            Dict_91_1043_1054.Add(new TwoString("27", "130000400029"));

            Dict_91_1043_1054.Add(new TwoString("22", "130000400023"));
            Dict_91_1043_1054.Add(new TwoString("23", "130000400024"));
            Dict_91_1043_1054.Add(new TwoString("24", "130000400025"));

            Dict_91_1043_1054.Add(new TwoString("28", "(130000400033,130000400034,130000400035,130000400036)"));

            // This has the same four added rows as the section "9" list for this target, with the
            // 13 prefix.
            Dict_91_1043_1054.Add(new TwoString("29", "130000400037"));
            Dict_91_1043_1054.Add(new TwoString("30", "130000400038"));
            Dict_91_1043_1054.Add(new TwoString("31", "130000400039"));
            Dict_91_1043_1054.Add(new TwoString("32", "130000400040"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_8_1085_1084()
        {
            // The first twenty rows match Dict_8_597_752, including the missing "16". This list is
            // a separate instance.
            Dict_8_1085_1084.Clear();
            Dict_8_1085_1084.Add(new TwoString("1", "100000400001"));
            Dict_8_1085_1084.Add(new TwoString("2", "(100000400002)"));
            Dict_8_1085_1084.Add(new TwoString("3", "100000400003"));
            Dict_8_1085_1084.Add(new TwoString("4", "100000400004"));
            Dict_8_1085_1084.Add(new TwoString("5", "100000400005"));
            Dict_8_1085_1084.Add(new TwoString("6", "100000400006"));
            Dict_8_1085_1084.Add(new TwoString("7", "100000400007"));
            Dict_8_1085_1084.Add(new TwoString("8", "100000400008"));
            Dict_8_1085_1084.Add(new TwoString("9", "100000400009"));
            Dict_8_1085_1084.Add(new TwoString("10", "100000400010"));
            Dict_8_1085_1084.Add(new TwoString("11", "(100000400011,100000400012)"));
            Dict_8_1085_1084.Add(new TwoString("12", "(100000400013)"));
            Dict_8_1085_1084.Add(new TwoString("13", "(100000400014,100000400015)"));
            Dict_8_1085_1084.Add(new TwoString("14", "100000400016"));
            Dict_8_1085_1084.Add(new TwoString("15", "100000400017"));
            Dict_8_1085_1084.Add(new TwoString("17", "100000400019"));
            Dict_8_1085_1084.Add(new TwoString("18", "100000400020"));
            Dict_8_1085_1084.Add(new TwoString("19", "100000400021"));
            Dict_8_1085_1084.Add(new TwoString("20", "(100000400025,100000400026,100000400027,100000400028)"));
            // This extra grouped row is the only difference from the section "8" list used for
            // targets "752" and "1054".
            Dict_8_1085_1084.Add(new TwoString("21", "(100000400029,100000400030)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_81_1086_1084()
        {
            // This follows the section "8.1" list row for row, plus one more grouped row.
            Dict_81_1086_1084.Clear();
            Dict_81_1086_1084.Add(new TwoString("1", "110000400001"));
            Dict_81_1086_1084.Add(new TwoString("2", "(110000400002)"));
            Dict_81_1086_1084.Add(new TwoString("3", "110000400003"));
            Dict_81_1086_1084.Add(new TwoString("4", "110000400004"));
            Dict_81_1086_1084.Add(new TwoString("5", "110000400005"));
            Dict_81_1086_1084.Add(new TwoString("6", "110000400006"));
            Dict_81_1086_1084.Add(new TwoString("7", "110000400007"));
            Dict_81_1086_1084.Add(new TwoString("8", "110000400008"));
            Dict_81_1086_1084.Add(new TwoString("9", "110000400009"));
            Dict_81_1086_1084.Add(new TwoString("10", "110000400010"));
            Dict_81_1086_1084.Add(new TwoString("11", "(110000400011,110000400012)"));
            Dict_81_1086_1084.Add(new TwoString("12", "(110000400013)"));
            Dict_81_1086_1084.Add(new TwoString("13", "(110000400014,110000400015)"));
            Dict_81_1086_1084.Add(new TwoString("14", "110000400016"));
            Dict_81_1086_1084.Add(new TwoString("15", "110000400017"));
            Dict_81_1086_1084.Add(new TwoString("17", "110000400019"));
            Dict_81_1086_1084.Add(new TwoString("18", "110000400020"));
            Dict_81_1086_1084.Add(new TwoString("19", "110000400021"));
            Dict_81_1086_1084.Add(new TwoString("20", "(110000400025,110000400026,110000400027,110000400028)"));
            // This is the same extra row as in Dict_8_1085_1084, with the 11 prefix.
            Dict_81_1086_1084.Add(new TwoString("21", "(110000400029,110000400030)"));
        }


        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_9_1087_1084()
        {
            // This contains every row of Dict_9_1042_1054 in the same order, plus one more row at
            // the end.
            Dict_9_1087_1084.Clear();
            Dict_9_1087_1084.Add(new TwoString("1", "120000400001"));
            Dict_9_1087_1084.Add(new TwoString("2", "(120000400002)"));
            Dict_9_1087_1084.Add(new TwoString("3", "120000400003"));
            Dict_9_1087_1084.Add(new TwoString("4", "120000400004"));

            Dict_9_1087_1084.Add(new TwoString("25", "(120000400027)"));
            Dict_9_1087_1084.Add(new TwoString("6", "120000400005"));
            Dict_9_1087_1084.Add(new TwoString("7", "120000400006"));
            Dict_9_1087_1084.Add(new TwoString("8", "120000400007"));
            Dict_9_1087_1084.Add(new TwoString("9", "120000400008"));
            Dict_9_1087_1084.Add(new TwoString("10", "120000400009"));
            Dict_9_1087_1084.Add(new TwoString("11", "120000400010"));
            Dict_9_1087_1084.Add(new TwoString("12", "(120000400011,120000400012)"));
            Dict_9_1087_1084.Add(new TwoString("13", "120000400013"));
            Dict_9_1087_1084.Add(new TwoString("14", "120000400014"));
            Dict_9_1087_1084.Add(new TwoString("15", "(120000400015,120000400016)"));
            Dict_9_1087_1084.Add(new TwoString("16", "120000400017"));
            Dict_9_1087_1084.Add(new TwoString("17", "120000400018"));
            Dict_9_1087_1084.Add(new TwoString("18", "120000400019"));

            Dict_9_1087_1084.Add(new TwoString("26", "120000400028"));

            Dict_9_1087_1084.Add(new TwoString("19", "120000400020"));
            Dict_9_1087_1084.Add(new TwoString("20", "120000400021"));
            Dict_9_1087_1084.Add(new TwoString("21", "120000400022"));

            Dict_9_1087_1084.Add(new TwoString("27", "120000400029"));

            Dict_9_1087_1084.Add(new TwoString("22", "120000400023"));
            Dict_9_1087_1084.Add(new TwoString("23", "120000400024"));
            Dict_9_1087_1084.Add(new TwoString("24", "120000400025"));

            Dict_9_1087_1084.Add(new TwoString("28", "(120000400033,120000400034,120000400035,120000400036)"));

            Dict_9_1087_1084.Add(new TwoString("29", "120000400037"));
            Dict_9_1087_1084.Add(new TwoString("30", "120000400038"));
            Dict_9_1087_1084.Add(new TwoString("31", "120000400039"));
            Dict_9_1087_1084.Add(new TwoString("32", "120000400040"));
            // Key "33" holds a two-code group. It is the only row that sets this list apart from
            // the "1054" version.
            Dict_9_1087_1084.Add(new TwoString("33", "(120000400041,120000400042)"));
        }

        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_91_1088_1084()
        {
            // This is the section "9.1" counterpart of Dict_9_1087_1084, with leading digits 13.
            Dict_91_1088_1084.Clear();
            Dict_91_1088_1084.Add(new TwoString("1", "130000400001"));
            Dict_91_1088_1084.Add(new TwoString("2", "(130000400002)"));
            Dict_91_1088_1084.Add(new TwoString("3", "130000400003"));
            Dict_91_1088_1084.Add(new TwoString("4", "130000400004"));

            Dict_91_1088_1084.Add(new TwoString("25", "(130000400027)"));
            Dict_91_1088_1084.Add(new TwoString("6", "130000400005"));
            Dict_91_1088_1084.Add(new TwoString("7", "130000400006"));
            Dict_91_1088_1084.Add(new TwoString("8", "130000400007"));
            Dict_91_1088_1084.Add(new TwoString("9", "130000400008"));
            Dict_91_1088_1084.Add(new TwoString("10", "130000400009"));
            Dict_91_1088_1084.Add(new TwoString("11", "130000400010"));
            Dict_91_1088_1084.Add(new TwoString("12", "(130000400011,130000400012)"));
            Dict_91_1088_1084.Add(new TwoString("13", "130000400013"));
            Dict_91_1088_1084.Add(new TwoString("14", "130000400014"));
            Dict_91_1088_1084.Add(new TwoString("15", "(130000400015,130000400016)"));
            Dict_91_1088_1084.Add(new TwoString("16", "130000400017"));
            Dict_91_1088_1084.Add(new TwoString("17", "130000400018"));
            Dict_91_1088_1084.Add(new TwoString("18", "130000400019"));

            Dict_91_1088_1084.Add(new TwoString("26", "130000400028"));

            Dict_91_1088_1084.Add(new TwoString("19", "130000400020"));
            Dict_91_1088_1084.Add(new TwoString("20", "130000400021"));
            Dict_91_1088_1084.Add(new TwoString("21", "130000400022"));

            Dict_91_1088_1084.Add(new TwoString("27", "130000400029"));

            Dict_91_1088_1084.Add(new TwoString("22", "130000400023"));
            Dict_91_1088_1084.Add(new TwoString("23", "130000400024"));
            Dict_91_1088_1084.Add(new TwoString("24", "130000400025"));

            Dict_91_1088_1084.Add(new TwoString("28", "(130000400033,130000400034,130000400035,130000400036)"));

            Dict_91_1088_1084.Add(new TwoString("29", "130000400037"));
            Dict_91_1088_1084.Add(new TwoString("30", "130000400038"));
            Dict_91_1088_1084.Add(new TwoString("31", "130000400039"));
            Dict_91_1088_1084.Add(new TwoString("32", "130000400040"));
            // This is the same added row "33" as in the section "9" list for this target.
            Dict_91_1088_1084.Add(new TwoString("33", "(130000400041,130000400042)"));
        }

        /// <summary>
        /// список Раздела
        /// </summary>
        private static readonly List<TwoString> Dict_8_597_752;
        /// <summary>
        /// These fields are assigned only in the static constructor. readonly fixes the reference
        /// but not the contents. Each list is reached through one or more tuples in _listVariant,
        /// and through no other path.
        /// </summary>
        private static readonly List<TwoString> Dict_9_598_752;
        private static readonly List<TwoString> Dict_81_801_752;
        private static readonly List<TwoString> Dict_91_802_752;
        private static readonly List<TwoString> Dict_10_803_752;
        private static readonly List<TwoString> Dict_11_803_752;
        private static readonly List<TwoString> Dict_9_1042_1054;
        private static readonly List<TwoString> Dict_91_1043_1054;
        private static readonly List<TwoString> Dict_8_1085_1084;
        private static readonly List<TwoString> Dict_81_1086_1084;
        private static readonly List<TwoString> Dict_9_1087_1084;
        private static readonly List<TwoString> Dict_91_1088_1084;
        /// <summary>
        /// Fill the dictionary.
        /// It is called from the constructor.
        /// </summary>
        private static void Fill_Dict_Name()
        {
            // The keys here are the same six section codes used as Item1 in the variant table. A
            // name and a set of rows can therefore be looked up with the same section string.
            DictName.Clear();
            DictName.Add(new TwoString("8", "Книга покупок"));
            DictName.Add(new TwoString("9", "Книга продаж"));
            DictName.Add(new TwoString("8.1", "Дополнительный лист книги покупок"));
            DictName.Add(new TwoString("9.1", "Дополнительный лист книги продаж"));
            DictName.Add(new TwoString("10", "Журнал учета выставленных и полученных СФ (выставленные СФ)"));
            DictName.Add(new TwoString("11", "Журнал учета выставленных и полученных СФ (полученные СФ)"));

        }
        /// <summary>
        /// Словарь названий видов
        /// </summary>
        private static readonly List<TwoString> DictName;
        /// <summary>
        /// По Разделу получит названое for value = Разделу
        /// </summary>
        /// <param name="part"> Раздел</param>
        /// <returns>Название раздела</returns>
        public static string GetDictName(string part)
        {

            // The list is searched from the start, and the first entry whose key equals part wins.
            // The comparison is an exact, case-sensitive string match. For example, "9.1" returns
            // the name of the additional sales book sheet, while "9.10" matches nothing.
            var val = DictName.FirstOrDefault(f => f.Value_K == part);
            if (val != null)
                return val.Value_V;
            // An unknown section, including null, returns an empty string instead of null. Callers
            // get a string either way.
            return "";
        }
        /// <summary>
        /// По названию вернет Словарь for value = Item1
        /// </summary>
        /// <param name="part">раздел</param>
        /// <param name="templateFrom">шаблон из того что выгружаем</param>
        /// <param name="templateTo">шаблон в который выгружаем</param>
        /// <returns>Словарь для выгрузки</returns>
        public static List<TwoString> GetDict(string part, string templateFrom, string templateTo)
        {
            // All three arguments must match a tuple. For example, ("10", "1089", "1084") returns
            // Dict_10_803_752, but ("10", "1089", "752") matches nothing, because source "1089" is
            // registered only for target "1084".
            var collection = _listVariant.FirstOrDefault(w => w.Item1 == part && w.Item2 == templateFrom && w.Item3 == templateTo);
            if (collection != null)
                return collection.Item4;
            // When no tuple matches, the result is null, not an empty list. Callers must check for
            // null before reading rows.
            return null;
        }

        /// <summary>
        /// Метод принимает - на что выгружаем и название строки раздела и 
        /// возвращает список из того что выгружаем
        /// </summary>
        /// <param name="templateTo">шаблон в который выгружаем</param>
        /// <param name="part">раздел</param>
        /// <returns></returns>
        public static List<string> GetTemplateList(string templateTo, string part)
        {
            // The parameter order here is target first, then section, unlike GetDict. The result
            // is the list of source templates registered for that pair, in registration order. For
            // example, ("1054", "9") gives ["1042"] and ("752", "8") gives ["597"]. Each target
            // and section pair registered above has exactly one source, so the list holds zero or
            // one item. An unknown pair gives an empty list, not null.
            return _listVariant.Where(w => w.Item3 == templateTo && w.Item1 == part).Select(s=>s.Item2).ToList();
        }
        /// <summary>
        /// Метод принимает - на что выгружаем и название строки раздела и 
        /// возвращает активна она или нет
        /// </summary>
        /// <param name="templateTo">шаблон в который выгружаем</param>
        /// <param name="part">раздел</param>
        /// <returns></returns>
        public static bool IsAccessible(string templateTo, string part)
        {
            // This gives the same answer as checking that GetTemplateList returns a non-empty
            // list, but stops at the first match. For example, ("1084", "11") is true, while
            // ("1084", "12") is false because section "12" is never registered.
            return _listVariant.Any(w => w.Item3 == templateTo && w.Item1 == part);
        }


    }
}
