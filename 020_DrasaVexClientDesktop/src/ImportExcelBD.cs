/*
 * Holds the shared state and fixed lookup tables for a DevExpress form that imports data from an
 * Excel file into a document, as the licence message shows, and that implements IExcelForm. Each
 * init_cells_* method allocates one or two code arrays (vert_cells, hor_cells or
 * big_data_hor_cells) and fills them by position from index 1. A position number is then turned
 * into a code string with a single array read. These arrays are shared fields, so whichever init
 * method ran last decides their contents. correct_cur and correct_dict tidy single text values,
 * and the remaining fields hold late-bound workbook objects, import flags, counters and control
 * references for the rest of the class.
 */
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.Document;
using RENBERIO.SysLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Desktop
{
    public partial class ImportExcelBD : DevExpress.XtraEditors.XtraForm, IExcelForm
    {
        #region Поля

        /// <summary>
        /// Message text saying that in the basic, unlicensed mode, importing from an Excel file
        /// into the OECD-standard report document is limited to at most four accounts. Being const,
        /// it is compiled into each place that reads it.
        /// </summary>
        private const string lic_er =
            "В базовом (нелицензионном) режиме возможность импортировать сведения из Excel-файла в " +
            "документ «Отчет по стандарту ОЭСР» ограничена, не более 4-х счетов.";
        private List<B2BGLinearStruct> list;
        private List<B2BGLinearStruct> list2;
        private bool partial_import = false;
        private bool partial2_import = false;
        private bool partial_all_import = false;
        private bool used = false;
        private int max_line;
        /// <summary>
        /// Starts at -1 rather than 0; a List Count is never negative, so -1 cannot be mistaken for
        /// a real count.
        /// </summary>
        private int list_count = -1;
        private int lic_sheets;
        private int line_number_created;
        private bool utoch;
        private bool has_data;
        private bool big;
        private string template_file;
        private int cycle;
        private string[] types;
        private string[] codes;
        private string[] types2;
        private string[] codes2;
        private bool add_data = false;
        private int last_line;
        private string DocId;
        private string PartCode;

        private string DocFormNum;
        private int max_len;

        /// <summary>
        /// These four are typed dynamic, so member calls on them are resolved at run time. A
        /// misspelled member or a wrong argument compiles cleanly and fails only when it runs, with
        /// a RuntimeBinderException.
        /// </summary>
        private dynamic ws;
        private dynamic ws2;
        private dynamic wb;
        private dynamic excel_core;

        private Dictionary<string, string> col_names;
        private int master_count;
        private string[] vert_cells;
        private string[] hor_cells;
        private string[] big_data_hor_cells;
        private bool data_found;
        /// <summary>
        /// Created here rather than left null, so code can add entries to it before any other
        /// set-up runs.
        /// </summary>
        private Dictionary<string, string> dict = new Dictionary<string, string>();

        /// <summary>
        /// Plain bool flags like this one and keep_open_excel default to false, so the explicit
        /// initialisers in this block only restate that default.
        /// </summary>
        private bool we_see_rules;

        private bool keep_open_excel = false;

        private string fd;
        private int er_line;
        private byte er_group;
        private Guid Guid1;

        #endregion

        #region Вертикальные ячейки
        /// <summary>
        /// Replaces vert_cells only and leaves hor_cells untouched. Pairing it with
        /// init_cells_989_4_2 or init_cells_989 therefore sets both axes, in either order.
        /// </summary>
        private void init_cells_989_4_1()
        {
            // Length 10 gives usable slots 1 to 9. Slot 0 is never assigned in any of these tables
            // and stays null, so callers index from 1.
            vert_cells = new string[10];
            vert_cells[1] = "004";
            vert_cells[2] = "007";
            vert_cells[3] = "016";
            vert_cells[4] = "009";
            vert_cells[5] = "008";
            vert_cells[6] = "010";
            vert_cells[7] = "013";
            vert_cells[8] = "014";
            vert_cells[9] = "012";

        }

        /// <summary>
        /// Sets both axes at once: vert_cells gets slots 1 to 10 and hor_cells gets slots 1 to 20.
        /// Any earlier contents of either array are discarded.
        /// </summary>
        private void init_cells_624()
        {
            vert_cells = new string[11];
            hor_cells = new string[21];
            vert_cells[1] = "004";
            vert_cells[2] = "006";
            vert_cells[3] = "007";
            vert_cells[4] = "016";
            vert_cells[5] = "009";
            vert_cells[6] = "008";
            vert_cells[7] = "010";
            vert_cells[8] = "013";
            vert_cells[9] = "014";
            vert_cells[10] = "012";
            hor_cells[1] = "01";
            hor_cells[2] = "02";
            hor_cells[3] = "03";
            hor_cells[4] = "04";
            hor_cells[5] = "05";
            hor_cells[6] = "06";
            hor_cells[7] = "07";
            hor_cells[8] = "08";
            hor_cells[9] = "09";
            hor_cells[10] = "10";
            hor_cells[11] = "11";
            hor_cells[12] = "12";
            // The mapping goes by position, not by numeric order: slot 13 holds "27", and codes
            // "13" to "19" move down one slot to 14 to 20. To look up code "14", for example, read
            // slot 15.
            hor_cells[13] = "27";
            hor_cells[14] = "13";
            hor_cells[15] = "14";
            hor_cells[16] = "15";
            hor_cells[17] = "16";
            hor_cells[18] = "17";
            hor_cells[19] = "18";
            hor_cells[20] = "19";

        }

        /// <summary>
        /// Fills hor_cells with 22 codes, inserting "29" and "30" after "01" and "31" after "27".
        /// It does not touch vert_cells.
        /// </summary>
        private void init_cells_989()
        {
            hor_cells = new string[23];
            hor_cells[1] = "01";
            hor_cells[2] = "29";
            hor_cells[3] = "30";
            hor_cells[4] = "02";
            hor_cells[5] = "03";
            hor_cells[6] = "04";
            hor_cells[7] = "05";
            hor_cells[8] = "06";
            hor_cells[9] = "07";
            hor_cells[10] = "08";
            hor_cells[11] = "09";
            hor_cells[12] = "10";
            hor_cells[13] = "11";
            hor_cells[14] = "12";
            hor_cells[15] = "27";
            hor_cells[16] = "31";
            hor_cells[17] = "14";
            hor_cells[18] = "15";
            hor_cells[19] = "16";
            hor_cells[20] = "17";
            hor_cells[21] = "18";
            hor_cells[22] = "32";
        }

        /// <summary>
        /// Writes only big_data_hor_cells, a separate array, so it never disturbs hor_cells. Both
        /// this table and the one from init_cells_989 have length 23.
        /// </summary>
        private void init_cells_990_32()
        {
            // Position for position, this matches init_cells_989 in the slots holding "29", "30",
            // "31" and "32" (2, 3, 16 and 22). The other slots carry different literals without
            // leading zeros. Slot 1, for example, is "2" here and "01" there, and slot 17 is "16"
            // here and "14" there.
            big_data_hor_cells = new string[23];
            big_data_hor_cells[1] = "2";
            big_data_hor_cells[2] = "29";
            big_data_hor_cells[3] = "30";
            big_data_hor_cells[4] = "3";
            big_data_hor_cells[5] = "4";
            big_data_hor_cells[6] = "5";
            big_data_hor_cells[7] = "6";
            big_data_hor_cells[8] = "7";
            big_data_hor_cells[9] = "8";
            big_data_hor_cells[10] = "9";
            big_data_hor_cells[11] = "10";
            big_data_hor_cells[12] = "11";
            big_data_hor_cells[13] = "12";
            big_data_hor_cells[14] = "13";
            big_data_hor_cells[15] = "14";
            big_data_hor_cells[16] = "31";
            big_data_hor_cells[17] = "16";
            big_data_hor_cells[18] = "17";
            big_data_hor_cells[19] = "18";
            big_data_hor_cells[20] = "19";
            big_data_hor_cells[21] = "20";
            big_data_hor_cells[22] = "32";
        }

        /// <summary>
        /// A shorter horizontal table of 13 codes, starting like init_cells_989 ("01", "29", "30",
        /// "02" to "06") and then jumping to "12", "27", "31", "15" and "16".
        /// </summary>
        private void init_cells_989_4_2()
        {
            hor_cells = new string[14];
            hor_cells[1] = "01";
            hor_cells[2] = "29";
            hor_cells[3] = "30";
            hor_cells[4] = "02";
            hor_cells[5] = "03";
            hor_cells[6] = "04";
            hor_cells[7] = "05";
            hor_cells[8] = "06";
            hor_cells[9] = "12";
            hor_cells[10] = "27";
            hor_cells[11] = "31";
            hor_cells[12] = "15";
            hor_cells[13] = "16";
        }

        /// <summary>
        /// Slots 1 and 13 to 22 all hold "000". Any lookup in that range returns the same string,
        /// so those positions cannot be told apart by code.
        /// </summary>
        private void init_cells_683()
        {
            vert_cells = new string[31];
            vert_cells[1] = "000";
            vert_cells[2] = "005";
            vert_cells[3] = "007";
            vert_cells[4] = "009";
            vert_cells[5] = "108";
            vert_cells[6] = "008";
            vert_cells[7] = "109";
            vert_cells[8] = "010";
            vert_cells[9] = "011";
            vert_cells[10] = "012";
            vert_cells[11] = "013";
            vert_cells[12] = "020";
            vert_cells[13] = "000";
            vert_cells[14] = "000";
            vert_cells[15] = "000";
            vert_cells[16] = "000";
            vert_cells[17] = "000";
            vert_cells[18] = "000";
            vert_cells[19] = "000";
            vert_cells[20] = "000";
            vert_cells[21] = "000";
            vert_cells[22] = "000";
            vert_cells[23] = "026";
            vert_cells[24] = "027";
            vert_cells[25] = "028";
            vert_cells[26] = "029";
            vert_cells[27] = "030";
            vert_cells[28] = "032";
            vert_cells[29] = "034";
            vert_cells[30] = "036";
        }

        /// <summary>
        /// Some codes appear in more than one slot ("012" in slots 6 and 7, "172" in slots 30 to
        /// 35). A reverse lookup from code to position is therefore not unique for these codes.
        /// </summary>
        private void init_cells_739_fl()
        {
            vert_cells = new string[36];
            vert_cells[1] = "000";
            vert_cells[2] = "117";
            vert_cells[3] = "007";
            vert_cells[4] = "010";
            vert_cells[5] = "011";
            vert_cells[6] = "012";
            vert_cells[7] = "012";
            vert_cells[8] = "013";
            vert_cells[9] = "119";
            vert_cells[10] = "009";
            vert_cells[11] = "108";
            vert_cells[12] = "008";
            vert_cells[13] = "109";
            vert_cells[14] = "026";
            vert_cells[15] = "126";
            vert_cells[16] = "027";
            vert_cells[17] = "028";
            vert_cells[18] = "029";
            vert_cells[19] = "129";
            vert_cells[20] = "030";
            vert_cells[21] = "032";
            vert_cells[22] = "034";
            vert_cells[23] = "036";
            vert_cells[24] = "067";
            vert_cells[25] = "068";
            vert_cells[26] = "069";
            vert_cells[27] = "100";
            vert_cells[28] = "098";
            vert_cells[29] = "097";
            // Six consecutive slots (30 to 35) share "172", giving this table seven more entries
            // than init_cells_739_ul.
            vert_cells[30] = "172";
            vert_cells[31] = "172";
            vert_cells[32] = "172";
            vert_cells[33] = "172";
            vert_cells[34] = "172";
            vert_cells[35] = "172";
        }

        /// <summary>
        /// From slot 9 on, this table is the same as init_cells_739_fl from slot 10 on, shifted
        /// down one position: "009" is at 9 here and at 10 there, and "097" is at 28 here and at 29
        /// there.
        /// </summary>
        private void init_cells_739_ul()
        {
            vert_cells = new string[29];
            vert_cells[1] = "000";
            vert_cells[2] = "020";
            vert_cells[3] = "106";
            vert_cells[4] = "006";
            vert_cells[5] = "012";
            vert_cells[6] = "012";
            vert_cells[7] = "013";
            vert_cells[8] = "119";
            vert_cells[9] = "009";
            vert_cells[10] = "108";
            vert_cells[11] = "008";
            vert_cells[12] = "109";
            vert_cells[13] = "026";
            vert_cells[14] = "126";
            vert_cells[15] = "027";
            vert_cells[16] = "028";
            vert_cells[17] = "029";
            vert_cells[18] = "129";
            vert_cells[19] = "030";
            vert_cells[20] = "032";
            vert_cells[21] = "034";
            vert_cells[22] = "036";
            vert_cells[23] = "067";
            vert_cells[24] = "068";
            vert_cells[25] = "069";
            vert_cells[26] = "100";
            vert_cells[27] = "098";
            vert_cells[28] = "097";
        }

        /// <summary>
        /// Builds on the init_cells_716_01 table: allocate first, then fill the shared part, then
        /// overwrite and extend the tail.
        /// </summary>
        private void init_cells_777_01()
        {
            // The allocation must come before the call below. That call is passed false and so
            // writes into whatever vert_cells already refers to; a smaller or null array there
            // would throw when slots up to 60 are written.
            vert_cells = new string[64];
            init_cells_716_01(false);
            // Slots 51 to 57 were left as "" by init_cells_716_01 and are replaced here with "080"
            // to "084", "096" and "".
            vert_cells[51] = "080";
            vert_cells[52] = "081";
            vert_cells[53] = "082";
            vert_cells[54] = "083";
            vert_cells[55] = "084";
            vert_cells[56] = "096";
            vert_cells[57] = "";
            // Slots 58 and 59 keep "098" and "100" from the shared fill. Slot 60 changes from
            // "097" to "099", and slots 61 to 63 are new.
            vert_cells[60] = "099";
            vert_cells[61] = "099";
            vert_cells[62] = "018";
            vert_cells[63] = "019";
        }

        /// <summary>
        /// Same build pattern as init_cells_777_01, based on the init_cells_716_02 table and one
        /// size larger.
        /// </summary>
        private void init_cells_777_02()
        {
            vert_cells = new string[66];
            // Fills slots 1 to 62 of the 66-slot array allocated just above, without replacing it.
            init_cells_716_02(false);
            // Slots 52 to 59 were "" after the shared fill. Here they become "090" to "096"
            // followed by "".
            vert_cells[52] = "090";
            vert_cells[53] = "091";
            vert_cells[54] = "092";
            vert_cells[55] = "093";
            vert_cells[56] = "094";
            vert_cells[57] = "095";
            vert_cells[58] = "096";
            vert_cells[59] = "";
            // Slots 60 and 61 keep "098" and "100". Slot 62 changes from "097" to "099", and slots
            // 63 to 65 are added.
            vert_cells[62] = "099";
            vert_cells[63] = "099";
            vert_cells[64] = "018";
            vert_cells[65] = "019";
        }

        /// <summary>
        /// With the default true it allocates 62 slots and fills 1 to 60. With false it only writes
        /// slots 1 to 60 into the existing array, which init_cells_777_01 relies on after
        /// allocating a larger one.
        /// </summary>
        private void init_cells_716_01(bool set_size = true)
        {
            if (set_size)
            {
                vert_cells = new string[62];
            }
            // Runs of repeated codes (for example "015" in slots 12 to 14, and "073" in 30 to 35)
            // mean several positions map to one code.
            vert_cells[1] = "604";
            vert_cells[2] = "004";
            vert_cells[3] = "005";
            vert_cells[4] = "006";
            vert_cells[5] = "505";
            vert_cells[6] = "060";
            vert_cells[7] = "007";
            vert_cells[8] = "507";
            vert_cells[9] = "510";
            vert_cells[10] = "012";
            vert_cells[11] = "012";
            vert_cells[12] = "015";
            vert_cells[13] = "015";
            vert_cells[14] = "015";
            vert_cells[15] = "016";
            vert_cells[16] = "016";
            vert_cells[17] = "016";
            vert_cells[18] = "017";
            vert_cells[19] = "017";
            vert_cells[20] = "017";
            vert_cells[21] = "008";
            vert_cells[22] = "008";
            vert_cells[23] = "008";
            vert_cells[24] = "535";
            vert_cells[25] = "538";
            vert_cells[26] = "538";
            vert_cells[27] = "538";
            vert_cells[28] = "035";
            vert_cells[29] = "572";
            vert_cells[30] = "073";
            vert_cells[31] = "073";
            vert_cells[32] = "073";
            vert_cells[33] = "073";
            vert_cells[34] = "073";
            vert_cells[35] = "073";
            vert_cells[36] = "065";
            vert_cells[37] = "076";
            vert_cells[38] = "064";
            vert_cells[39] = "032";
            vert_cells[40] = "033";
            vert_cells[41] = "534";
            vert_cells[42] = "034";
            vert_cells[43] = "540";
            vert_cells[44] = "077";
            vert_cells[45] = "043";
            vert_cells[46] = "043";
            vert_cells[47] = "043";
            vert_cells[48] = "043";
            vert_cells[49] = "043";
            vert_cells[50] = "047";
            // Slots 51 to 57 hold empty strings rather than null, so a lookup there returns "" and
            // not a null reference.
            vert_cells[51] = "";
            vert_cells[52] = "";
            vert_cells[53] = "";
            vert_cells[54] = "";
            vert_cells[55] = "";
            vert_cells[56] = "";
            vert_cells[57] = "";
            vert_cells[58] = "098";
            vert_cells[59] = "100";
            vert_cells[60] = "097";
        }

        /// <summary>
        /// Sets both arrays: vert_cells gets slots 1 to 17 and hor_cells gets slots 1 to 33. Slot 1
        /// of vert_cells is "", and "003", "004" and "005" each appear twice.
        /// </summary>
        private void init_cells_968()
        {
            vert_cells = new string[18];
            hor_cells = new string[34];
            vert_cells[1] = "";
            vert_cells[2] = "003";
            vert_cells[3] = "003";
            vert_cells[4] = "004";
            vert_cells[5] = "005";
            vert_cells[6] = "004";
            vert_cells[7] = "005";
            vert_cells[8] = "006";
            vert_cells[9] = "007";
            vert_cells[10] = "020";
            vert_cells[11] = "021";
            vert_cells[12] = "022";
            vert_cells[13] = "023";
            vert_cells[14] = "009";
            vert_cells[15] = "010";
            vert_cells[16] = "012";
            vert_cells[17] = "013";
            hor_cells[1] = "01";
            hor_cells[2] = "02";
            hor_cells[3] = "03";
            hor_cells[4] = "04";
            // Horizontal codes are again out of numeric order. For example, "31" sits in slot 5
            // between "04" and "05", and "34" sits in slot 10.
            hor_cells[5] = "31";
            hor_cells[6] = "05";
            hor_cells[7] = "06";
            hor_cells[8] = "07";
            hor_cells[9] = "08";
            hor_cells[10] = "34";
            hor_cells[11] = "09";
            hor_cells[12] = "33";
            hor_cells[13] = "35";
            hor_cells[14] = "12";
            hor_cells[15] = "13";
            hor_cells[16] = "14";
            hor_cells[17] = "15";
            hor_cells[18] = "16";
            hor_cells[19] = "32";
            hor_cells[20] = "17";
            hor_cells[21] = "18";
            hor_cells[22] = "19";
            hor_cells[23] = "20";
            hor_cells[24] = "21";
            hor_cells[25] = "23";
            hor_cells[26] = "22";
            hor_cells[27] = "24";
            hor_cells[28] = "25";
            hor_cells[29] = "27";
            hor_cells[30] = "26";
            hor_cells[31] = "28";
            hor_cells[32] = "29";
            hor_cells[33] = "30";
        }

        /// <summary>
        /// Seven codes in slots 1 to 7, skipping "002" and "005".
        /// </summary>
        private void init_cells_728()
        {
            vert_cells = new string[8];
            vert_cells[1] = "001";
            vert_cells[2] = "003";
            vert_cells[3] = "004";
            vert_cells[4] = "006";
            vert_cells[5] = "007";
            vert_cells[6] = "008";
            vert_cells[7] = "009";
        }

        /// <summary>
        /// Fills slots 1 to 22. Slot 1 holds "035", ahead of "001".
        /// </summary>
        private void init_cells_635_09()
        {
            vert_cells = new string[23];
            vert_cells[1] = "035";
            vert_cells[2] = "001";
            vert_cells[3] = "002";
            vert_cells[4] = "003";
            vert_cells[5] = "030";
            vert_cells[6] = "011";
            vert_cells[7] = "012";
            vert_cells[8] = "004";
            vert_cells[9] = "005";
            vert_cells[10] = "051";
            vert_cells[11] = "010";
            vert_cells[12] = "013";
            vert_cells[13] = "016";
            vert_cells[14] = "019";
            vert_cells[15] = "046";
            vert_cells[16] = "047";
            vert_cells[17] = "048";
            vert_cells[18] = "022";
            vert_cells[19] = "025";
            vert_cells[20] = "032";
            vert_cells[21] = "044";
            vert_cells[22] = "034";
        }
        /// <summary>
        /// Slots 3 to 28 list each code twice in a row ("001", "001", "002", "002", ...). Positions
        /// 2k+1 and 2k+2 therefore both map to the same code; slots 3 and 4, for example, both give
        /// "001".
        /// </summary>
        private void init_cells_748()
        {
            vert_cells = new string[43];
            vert_cells[1] = "011";
            vert_cells[2] = "027";

            vert_cells[3] = "001";
            vert_cells[4] = "001";
            vert_cells[5] = "002";
            vert_cells[6] = "002";
            vert_cells[7] = "003";
            vert_cells[8] = "003";
            vert_cells[9] = "004";
            vert_cells[10] = "004";
            vert_cells[11] = "005";
            vert_cells[12] = "005";
            vert_cells[13] = "006";
            vert_cells[14] = "006";
            vert_cells[15] = "007";
            vert_cells[16] = "007";
            vert_cells[17] = "008";
            vert_cells[18] = "008";
            vert_cells[19] = "009";
            vert_cells[20] = "009";
            vert_cells[21] = "010";
            vert_cells[22] = "010";
            vert_cells[23] = "029";
            vert_cells[24] = "029";
            vert_cells[25] = "030";
            vert_cells[26] = "030";
            vert_cells[27] = "031";
            vert_cells[28] = "031";

            // From slot 29 the codes are single and not in numeric order.
            vert_cells[29] = "016";
            vert_cells[30] = "013";
            vert_cells[31] = "017";
            vert_cells[32] = "014";
            vert_cells[33] = "032";
            vert_cells[34] = "020";
            vert_cells[35] = "021";
            vert_cells[36] = "037";
            vert_cells[37] = "023";
            vert_cells[38] = "033";
            vert_cells[39] = "025";
            vert_cells[40] = "026";
            vert_cells[41] = "034";
            vert_cells[42] = "028";
        }

        /// <summary>
        /// Same layout and length as init_cells_748, with some positions blanked.
        /// </summary>
        private void init_cells_747()
        {
            vert_cells = new string[43];
            vert_cells[1] = "011";
            vert_cells[2] = "027";

            vert_cells[3] = "001";
            vert_cells[4] = "001";
            vert_cells[5] = "002";
            vert_cells[6] = "002";
            vert_cells[7] = "003";
            vert_cells[8] = "003";
            vert_cells[9] = "004";
            vert_cells[10] = "004";
            vert_cells[11] = "005";
            vert_cells[12] = "005";
            vert_cells[13] = "006";
            vert_cells[14] = "006";
            vert_cells[15] = "007";
            vert_cells[16] = "007";
            vert_cells[17] = "008";
            vert_cells[18] = "008";
            vert_cells[19] = "009";
            vert_cells[20] = "009";
            vert_cells[21] = "010";
            vert_cells[22] = "010";
            // Slots 23 to 28 are "" here, where init_cells_748 has the pairs "029", "030" and
            // "031".
            vert_cells[23] = "";
            vert_cells[24] = "";
            vert_cells[25] = "";
            vert_cells[26] = "";
            vert_cells[27] = "";
            vert_cells[28] = "";

            vert_cells[29] = "016";
            vert_cells[30] = "013";
            vert_cells[31] = "017";
            vert_cells[32] = "014";
            vert_cells[33] = "";
            vert_cells[34] = "020";
            vert_cells[35] = "021";
            // Slot 36 is "030" here but "037" in init_cells_748. Slots 33, 38 and 41 are "" here,
            // where that table has codes.
            vert_cells[36] = "030";
            vert_cells[37] = "023";
            vert_cells[38] = "";
            vert_cells[39] = "025";
            vert_cells[40] = "026";
            vert_cells[41] = "";
            vert_cells[42] = "028";
        }

        /// <summary>
        /// Parallel to init_cells_716_01 but three slots longer. With the default true it allocates
        /// 65 slots and fills 1 to 62; with false it writes into the existing array, as
        /// init_cells_777_02 uses it.
        /// </summary>
        private void init_cells_716_02(bool set_size = true)
        {
            if (set_size)
            {
                vert_cells = new string[65];
            }

            vert_cells[1] = "604";
            vert_cells[2] = "004";
            vert_cells[3] = "005";
            vert_cells[4] = "006";
            vert_cells[5] = "505";
            vert_cells[6] = "060";
            vert_cells[7] = "007";
            vert_cells[8] = "507";
            vert_cells[9] = "510";
            vert_cells[10] = "012";
            vert_cells[11] = "012";
            vert_cells[12] = "015";
            vert_cells[13] = "015";
            vert_cells[14] = "015";
            vert_cells[15] = "016";
            vert_cells[16] = "016";
            vert_cells[17] = "016";
            vert_cells[18] = "017";
            vert_cells[19] = "017";
            vert_cells[20] = "017";
            vert_cells[21] = "008";
            vert_cells[22] = "008";
            vert_cells[23] = "008";
            vert_cells[24] = "535";
            vert_cells[25] = "538";
            vert_cells[26] = "538";
            vert_cells[27] = "538";
            vert_cells[28] = "035";
            // Slots 29 to 36 all hold "063", where init_cells_716_01 has "572" and a run of "073"
            // at nearly the same positions.
            vert_cells[29] = "063";
            vert_cells[30] = "063";
            vert_cells[31] = "063";
            vert_cells[32] = "063";
            vert_cells[33] = "063";
            vert_cells[34] = "063";
            vert_cells[35] = "063";
            vert_cells[36] = "063";
            vert_cells[37] = "065";
            vert_cells[38] = "066";
            vert_cells[39] = "566";
            vert_cells[40] = "026";
            vert_cells[41] = "526";
            vert_cells[42] = "027";
            vert_cells[43] = "067";
            vert_cells[44] = "028";
            vert_cells[45] = "068";
            vert_cells[46] = "043";
            vert_cells[47] = "043";
            vert_cells[48] = "043";
            vert_cells[49] = "043";
            vert_cells[50] = "043";
            vert_cells[51] = "047";
            vert_cells[52] = "";
            vert_cells[53] = "";
            vert_cells[54] = "";
            vert_cells[55] = "";
            vert_cells[56] = "";
            vert_cells[57] = "";
            vert_cells[58] = "";
            vert_cells[59] = "";
            vert_cells[60] = "098";
            vert_cells[61] = "100";
            vert_cells[62] = "097";
        }

        /// <summary>
        /// Differs from init_cells_748_3 only in slots 11 and 17, which are "" here and "018" and
        /// "019" there.
        /// </summary>
        private void init_cells_747_3()
        {
            vert_cells = new string[21];

            vert_cells[1] = "001";
            vert_cells[2] = "002";
            vert_cells[3] = "020";
            vert_cells[4] = "003";
            vert_cells[5] = "005";
            vert_cells[6] = "006";
            vert_cells[7] = "007";
            vert_cells[8] = "008";
            vert_cells[9] = "009";
            vert_cells[10] = "010";
            vert_cells[11] = "";
            vert_cells[12] = "011";
            vert_cells[13] = "012";
            vert_cells[14] = "021";
            vert_cells[15] = "022";
            vert_cells[16] = "014";
            vert_cells[17] = "";
            vert_cells[18] = "015";
            vert_cells[19] = "016";
            vert_cells[20] = "017";
        }

        private void init_cells_748_3()
        {
            vert_cells = new string[21];
            vert_cells[1] = "001";
            vert_cells[2] = "002";
            vert_cells[3] = "020";
            vert_cells[4] = "003";
            vert_cells[5] = "005";
            vert_cells[6] = "006";
            vert_cells[7] = "007";
            vert_cells[8] = "008";
            vert_cells[9] = "009";
            vert_cells[10] = "010";
            vert_cells[11] = "018";
            vert_cells[12] = "011";
            vert_cells[13] = "012";
            vert_cells[14] = "021";
            vert_cells[15] = "022";
            vert_cells[16] = "014";
            vert_cells[17] = "019";
            vert_cells[18] = "015";
            vert_cells[19] = "016";
            vert_cells[20] = "017";
        }

        #endregion

        /// <summary>
        /// Passes the str.ucase form of the input to str.replace with "RUR" and "RUB". Case is
        /// folded before the replacement, so "rur" as well as "RUR" should match.
        /// </summary>
        private string correct_cur(string wrong_cur)
        {
            return str.replace(str.ucase(wrong_cur), "RUR", "RUB");
        }

        /// <summary>
        /// Lower-cases and trims the input, then maps certain words to fixed spellings. "entity",
        /// "organisation" and "organization" become "Organisation", and "individual" becomes
        /// "Individual". Any other value, such as "TRUE " becoming "true", comes back in its
        /// trimmed lower-case form.
        /// </summary>
        private string correct_dict(string wrong_dict)
        {
            // Normalising first means " Entity ", "ENTITY" and "entity" all reach the same
            // comparison below.
            wrong_dict = str.trim(str.lcase(wrong_dict));
            // These are separate ifs, not else-ifs. Once a value is rewritten to "Organisation" or
            // "Individual" it holds a capital letter, so none of the later lower-case literals can
            // match it and no second branch fires.
            if (wrong_dict == "entity" || wrong_dict == "organisation" || wrong_dict == "organization")
            {
                wrong_dict = "Organisation";
            }

            if (wrong_dict == "individual")
            {
                wrong_dict = "Individual";
            }

            if (wrong_dict == "true")
            {
                wrong_dict = "true";
            }

            // An empty string stays empty, because none of the literals match it.
            return wrong_dict;
        }

        /// <summary>
        /// Win32 import from user32.dll. It returns the identifier of the thread that created the
        /// window hWnd, and writes the identifier of the owning process to lpdwProcessId.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId([In] IntPtr hWnd, out int lpdwProcessId);

        #region Дизайнер

        /// <summary>
        /// Control fields of the form's layout: labels, text boxes, buttons, radio buttons, check
        /// boxes, combo boxes, file dialogs, a progress bar, group boxes and the data_table grid
        /// with its five text columns.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit excel_file_text;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;
        private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit line_num_text;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.RadioButton empty_radio;
        private System.Windows.Forms.RadioButton equal_radio;
        private DevExpress.XtraEditors.CheckEdit add_lines_check;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit import_file_text;
        private System.Windows.Forms.DataGridView data_table;
        private System.Windows.Forms.ComboBox list_num_combo;
        private System.Windows.Forms.ComboBox line_num_combo;
        private System.Windows.Forms.OpenFileDialog open_dialog;
        private DevExpress.XtraEditors.LabelControl Doc_Description_Label;
        private DevExpress.XtraEditors.SimpleButton simpleButton11;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_excel;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_st1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_separator;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_st2;
        private System.Windows.Forms.ComboBox Excel_Column_Combo;
        private System.Windows.Forms.SaveFileDialog save_dialog;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl stage_lbl;
        private DevExpress.XtraEditors.LabelControl vers_format_label;
        private System.Windows.Forms.ComboBox vers_format_combo;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private CheckEdit edit_rules_chk;
        private SimpleButton simpleButton12;
        private GroupBox rules_editor_grp;
        private GroupBox import_modes_grp;
        private RadioButton standart_radio;
        private RadioButton auto_radio;

        #endregion
    }
}
