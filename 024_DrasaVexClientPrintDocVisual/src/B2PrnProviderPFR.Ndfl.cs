/*
 * Builds fDataArray, a grid of printable pages, for the certificates of the batch selected by
 * iСправки, in three layouts: 6NDFL2, 2NDFL and strips only (ПолосСправки). Each method makes two
 * passes over the same fPFRDocWrapper_GetCount data. The first pass works out how many pages every
 * certificate needs and keeps the counts in temp3. The second pass allocates fDataArray with one
 * column per page and fills each certificate's pages into a consecutive run of columns, tracked by
 * vShift, with values from fPFRDocWrapper_GetValue. Rows of fDataArray are field slots on a page,
 * and row 0 always gets a form code or section marker. Each call replaces fDataArray and returns
 * the page count, which is also the last column used.
 */
using System;
using System.Linq;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class B2PrnProviderPFR
    {
        #region Generate 6NDFL

        /// <summary>
        /// Lays out the 6NDFL2 form. Each certificate gets main pages, each holding up to 10
        /// withheld-tax rows and 2 transfer rows, followed by strip pages of 14 income slots.
        /// Returns the total number of pages.
        /// </summary>
        private int GenerateArray6NDFL2(Int32 iСправки)
        {
            // vReportRecords adds up the main and strip pages of every certificate and becomes the
            // column count of fDataArray.
            int vReportRecords = 0;
            // Certificates, like every nested entry below, are addressed by 1-based indexes, which
            // is why temp3 and fDataArray carry an unused index 0.
            var vСправки = fPFRDocWrapper_GetCount(iСправки, PfrKey.СТД101_ПачкаXML_улФЛ_СумВыпл);
            // temp3[1, n] keeps the main-page count and temp3[2, n] the strip-page count of
            // certificate n. The layout pass reads these instead of recounting, so both passes
            // must use the same per-page capacities (10, 2 and 14) or rows spill into another
            // certificate's columns.
            var temp3 = new int[3, vСправки + 1];
            for (int iСправка = 1; iСправка <= vСправки; iСправка++)
            {
                // The main-page count is the larger of the pages needed by the two tables, and
                // never less than one. Example: 23 withheld rows need Ceiling(23, 10) = 3 pages
                // and 5 transfer rows need Ceiling(5, 2) = 3, so the certificate gets 3 main
                // pages; with no rows at all it still gets 1.
                int vPage1Count = 1;
                var vФЛ = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог);
                int vCount = _Lib2.Ceiling(vФЛ, 10);
                vPage1Count = Math.Max(vPage1Count, vCount);
                var vНалПер = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД104_ПачкаXML_улФЛ_НалПер);
                vCount = _Lib2.Ceiling(vНалПер, 2);
                vPage1Count = Math.Max(vPage1Count, vCount);
                int vPage1CountПолоса = 0;
                var vСведДох = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД103_ПачкаXML_улФЛ_СведДох);
                for (int iСведДох = 1; iСведДох <= vСведДох; iСведДох++)
                {
                    var vСведДохОсвоб = fPFRDocWrapper_GetCount(iСправки, iСправка, iСведДох,
                        PfrKey.СТД108_СведДох_СведДохОсвоб);
                    // An income entry with no exemption rows still takes one strip slot, so 3
                    // entries with 0, 2 and 4 exemptions take 1 + 2 + 4 = 7 slots.
                    vPage1CountПолоса = vPage1CountПолоса + Math.Max(1, vСведДохОсвоб);
                }
                // Strip pages hold 14 slots each: 7 slots fit on Ceiling(7, 14) = 1 page, 15 slots
                // need 2, and a certificate with no income entries gets no strip page.
                var vPage1CountРекв = _Lib2.Ceiling(vPage1CountПолоса, 14);
                vReportRecords = vReportRecords + vPage1Count + vPage1CountРекв;
                temp3[1, iСправка] = vPage1Count;
                temp3[2, iСправка] = vPage1CountРекв;
            }
            int As = vReportRecords;
            // The first index is the field slot on a page (0..99) and the second is the page
            // number from 1 to As. The array is rebuilt on every call, dropping whatever an
            // earlier generate method left there.
            this.fDataArray = new object[100, As + 1];
            // vShift counts the page columns already used by earlier certificates, so page i of
            // the current certificate lands in column vShift + i.
            var vShift = 0;
            // The count is read again for the layout pass and must match the sizing pass, because
            // temp3 was sized and filled from the first reading.
            vСправки = fPFRDocWrapper_GetCount(iСправки, PfrKey.СТД101_ПачкаXML_улФЛ_СумВыпл);
            for (int iСправка = 1; iСправка <= vСправки; iСправка++)
            {
                // Every main page of the certificate gets the same form code, batch-level fields
                // (rows 4, 6, 7) and certificate totals; only row 99 differs between its pages.
                for (int i = 1; i <= temp3[1, iСправка]; i++)
                {
                    this.fDataArray[0, vShift + i] = "2310-2040";
                    this.fDataArray[4, vShift + i] =
                        fPFRDocWrapper_GetValue(iСправки, PfrKey.СТД001_Файл_ИННЮЛ);
                    this.fDataArray[6, vShift + i] =
                        fPFRDocWrapper_GetValue(iСправки, PfrKey.СТД004_ПачкаXML_КПП);
                    this.fDataArray[7, vShift + i] =
                        fPFRDocWrapper_GetValue(iСправки, PfrKey.СТД003_ПачкаXML_Период);
                    this.fDataArray[26, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД109_ПачкаXML_улФЛ_НомСпр);
                    this.fDataArray[98, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД110_ПачкаXML_улФЛ_ДатаСпр);
                    this.fDataArray[27, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД118_ПачкаXML_улФЛ_СумВыпл_НалБаза);
                    this.fDataArray[28, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД114_ПачкаXML_улФЛ_СумВыпл_ВыплСумНал);
                    this.fDataArray[29, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД119_ПачкаXML_улФЛ_СумВыпл_НалИсч);
                    this.fDataArray[30, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД113_ПачкаXML_улФЛ_СумВыпл_НеУдержНал);
                    this.fDataArray[31, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД120_ПачкаXML_улФЛ_СумВыпл_НалУдерж);
                    this.fDataArray[32, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД112_ПачкаXML_улФЛ_СумВыпл_ИзлУдержНал);
                    this.fDataArray[33, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД115_ПачкаXML_улФЛ_СумВыпл_НалПер);
                    this.fDataArray[34, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД120_ПачкаXML_улФЛ_СумВыпл_СтавкаНал);
                    this.fDataArray[67, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД116_ПачкаXML_улФЛ_СумВыпл_ДатаУдержНал);
                    this.fDataArray[68, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД110_ПачкаXML_улФЛ_СумВыпл_ДатаВыпл);
                    this.fDataArray[69, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД121_ПачкаXML_улФЛ_СумВыпл_ДатаНалПеречисл);
                    // Row 99 is "1" only on the certificate's first main page and "0" on its
                    // continuation pages.
                    if (i == 1)
                    {
                        this.fDataArray[99, vShift + i] = "1";
                    }
                    else
                    {
                        this.fDataArray[99, vShift + i] = "0";
                    }
                }

                var vСтрФЛ = fPFRDocWrapper_GetCount(iСправки, iСправка,
                    PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог);
                // Withheld-tax row r goes to page Ceiling(r, 10) of this certificate and slot (r -
                // 1) % 10, each slot using rows 35 + 2k and 36 + 2k, so slots 0..9 cover rows
                // 35..54. Example: r = 13 lands on page 2, slot 2, rows 39 and 40.
                for (int iСтрФЛ = 1; iСтрФЛ <= vСтрФЛ; iСтрФЛ++)
                {
                    var vPage = _Lib2.Ceiling(iСтрФЛ, 10);
                    var vИндекс = (iСтрФЛ - 1) % 10;
                    this.fDataArray[35 + 2 * vИндекс, vShift + vPage] = fPFRDocWrapper_GetValue(
                        iСправки, iСправка, iСтрФЛ,
                        PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог_СумДохНалУдерж);
                    this.fDataArray[36 + 2 * vИндекс, vShift + vPage] = fPFRDocWrapper_GetValue(
                        iСправки, iСправка, iСтрФЛ,
                        PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог_СумНалПредВычет);
                }
                var vСтрНалПер = fPFRDocWrapper_GetCount(iСправки, iСправка,
                    PfrKey.СТД104_ПачкаXML_улФЛ_НалПер);
                // Transfer row r goes to page Ceiling(r, 2) and slot (r - 1) % 2, with four rows
                // per slot: slot 0 uses rows 55..58 and slot 1 rows 59..62. Example: r = 3 lands
                // on page 2, rows 55..58. The page never passes the certificate's main pages,
                // since their count already covers Ceiling(count, 2).
                for (int iСтрНал = 1; iСтрНал <= vСтрНалПер; iСтрНал++)
                {
                    var vPage = _Lib2.Ceiling(iСтрНал, 2);
                    var vИндекс = (iСтрНал - 1) % 2;
                    this.fDataArray[55 + 4 * vИндекс, vShift + vPage] = fPFRDocWrapper_GetValue(
                        iСправки, iСправка, iСтрНал,
                        PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_СумНалПер);
                    this.fDataArray[56 + 4 * vИндекс, vShift + vPage] =
                        fPFRDocWrapper_GetValue(iСправки, iСправка, iСтрНал,
                            PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_НомПор);
                    this.fDataArray[57 + 4 * vИндекс, vShift + vPage] =
                        fPFRDocWrapper_GetValue(iСправки, iСправка, iСтрНал,
                            PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_ДатаПл);
                    this.fDataArray[58 + 4 * vИндекс, vShift + vPage] =
                        fPFRDocWrapper_GetValue(iСправки, iСправка, iСтрНал,
                            PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_НомПл);
                }
                // vShift moves past the main pages only after both tables are written, because
                // their page numbers are relative to the start of this certificate's block.
                vShift = vShift + temp3[1, iСправка];
                //ПолосСправки
                for (int i = 1; i <= temp3[2, iСправка]; i++)
                {
                    // Strip pages carry their own form code, and row 6 holds the certificate
                    // number here rather than the batch-level value used on main pages.
                    this.fDataArray[0, vShift + i] = "2310-2057";
                    // Row 4 is read here through the certificate-indexed overload, unlike the
                    // batch-level read on main pages.
                    this.fDataArray[4, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД001_Файл_ИННЮЛ);
                    this.fDataArray[6, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД109_ПачкаXML_улФЛ_НомСпр);
                    this.fDataArray[98, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД110_ПачкаXML_улФЛ_ДатаСпр);
                    if (i == 1)
                    {
                        this.fDataArray[99, vShift + i] = "1";
                    }
                    else
                    {
                        this.fDataArray[99, vShift + i] = "0";
                    }
                }
                // vj3 is the strip page offset within this certificate and vi3 the slot on that
                // page (0..13); both restart for each certificate.
                var vj3 = 0;
                var vi3 = 0;
                var vСведДоходов = fPFRDocWrapper_GetCount(iСправки, iСправка,
                    PfrKey.СТД103_ПачкаXML_улФЛ_СведДох);
                for (int iСведДох = 1; iСведДох <= vСведДоходов; iСведДох++)
                {
                    var vСведДохОсвоб = fPFRDocWrapper_GetCount(iСправки, iСправка, iСведДох,
                        PfrKey.СТД108_СведДох_СведДохОсвоб);
                    // At least one slot is used per income entry, the same Math.Max(1, …) rule as
                    // the sizing pass, so the slots written here never exceed 14 times temp3[2,
                    // iСправка].
                    var vTemp6 = Math.Max(1, vСведДохОсвоб);
                    for (int iСведДохОсвоб = 1; iСведДохОсвоб <= vTemp6; iСведДохОсвоб++)
                    {
                        // Slot vi3 takes five consecutive rows starting at 7 + 5 * vi3, so slot 0
                        // uses rows 7..11 and slot 13 rows 72..76, clear of rows 98 and 99.
                        // Example: the 16th slot of a certificate has vj3 = 1 and vi3 = 1, so it
                        // goes to column vShift + 2, rows 12..16.
                        var pos4 = vShift + vj3 + 1;
                        var pos5 = vi3 * 5 + 1;
                        // Income code and period are written only with the first exemption, so
                        // further exemptions of the same entry fill only their amount and
                        // deduction-code rows.
                        if (iСведДохОсвоб == 1)
                        {
                            this.fDataArray[6 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД105_СведДох_КодДохода);
                            this.fDataArray[7 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД106_СведДох_НачПер);
                            this.fDataArray[8 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД107_СведДох_КонПер);
                        }
                        if (iСведДохОсвоб <= vTemp6)
                        {
                            this.fDataArray[9 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох, iСведДохОсвоб,
                                PfrKey.СТД108_СведДох_СведДохОсвоб_СумСтавка);
                            this.fDataArray[10 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох, iСведДохОсвоб,
                                PfrKey.СТД109_СведДох_СведДохОсвоб_КодВычета);
                        }
                        // After the 14th slot on a page, filling continues on the next strip page
                        // from slot 0.
                        vi3++;
                        if (vi3 == 14)
                        {
                            vi3 = 0;
                            vj3++;
                        }
                    }
                }
                // Skips past this certificate's strip pages so the next certificate starts at the
                // following column.
                vShift = vShift + temp3[2, iСправка];
            }
            // As equals the sum of temp3 over all certificates. With zero certificates it is 0 and
            // fDataArray holds only the unused column 0.
            return As;
        }
        
        // 2-NDFL

        private int GenerateArray2NDFL(Int32 iСправки)
        {
            // Uses the same two-pass layout as GenerateArray6NDFL2, but with 6 withheld-tax rows
            // and 1 transfer row per main page and 15 strip slots per page. It also returns the
            // total page count.
            int vReportRecords = 0;
            var vСправки = fPFRDocWrapper_GetCount(iСправки, PfrKey.СТД101_ПачкаXML_улФЛ_СумВыпл);
            var temp3 = new int[3, vСправки + 1];
            for (int iСправка = 1; iСправка <= vСправки; iСправка++)
            {
                var vPage1Count = 1;
                var vФЛ = fPFRDocWrapper_GetCount(iСправки, iСправка,
                    PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог);
                int vCount = _Lib2.Ceiling(vФЛ, 6);
                vPage1Count = Math.Max(vPage1Count, vCount);
                var vНалПер = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД104_ПачкаXML_улФЛ_НалПер);
                // Each transfer row needs its own main page, so Ceiling(n, 1) is just n. Example:
                // 8 withheld rows (Ceiling(8, 6) = 2 pages) and 3 transfers give the certificate 3
                // main pages.
                int vPage1Count3 = _Lib2.Ceiling(vНалПер, 1);
                vPage1Count = Math.Max(vPage1Count, vPage1Count3);
                int vPage1CountПолоса = 0;
                var vСведДох = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД103_ПачкаXML_улФЛ_СведДох);
                for (int iСведДох = 1; iСведДох <= vСведДох; iСведДох++)
                {
                    var vСведДохОсвоб = fPFRDocWrapper_GetCount(iСправки, iСправка, iСведДох,
                        PfrKey.СТД108_СведДох_СведДохОсвоб);
                    vPage1CountПолоса = vPage1CountПолоса + Math.Max(1, vСведДохОсвоб);
                }
                // Strip pages here hold 15 slots, matching the wrap at vi3 == 15 in the layout
                // pass.
                int vPage1CountРекв = _Lib2.Ceiling(vPage1CountПолоса, 15);
                vReportRecords = vReportRecords + vPage1Count + vPage1CountРекв;
                temp3[1, iСправка] = vPage1Count;
                temp3[2, iСправка] = vPage1CountРекв;
            }
            int As = vReportRecords;
            this.fDataArray = new object[100, As + 1];
            var vShift = 0;
            vСправки = fPFRDocWrapper_GetCount(iСправки, PfrKey.СТД101_ПачкаXML_улФЛ_СумВыпл);
            for (int iСправка = 1; iСправка <= vСправки; iСправка++)
            {
                for (int i = 1; i <= temp3[1, iСправка]; i++)
                {
                    // Main pages use their own form code and get no row 98. Row 34 takes the
                    // ДатаВыпл value that the 6NDFL2 layout writes to row 68.
                    this.fDataArray[0, vShift + i] = "3991-0011";
                    this.fDataArray[4, vShift + i] = fPFRDocWrapper_GetValue(iСправки,
                        PfrKey.СТД001_Файл_ИННЮЛ);
                    this.fDataArray[6, vShift + i] = fPFRDocWrapper_GetValue(iСправки,
                        PfrKey.СТД004_ПачкаXML_КПП);
                    this.fDataArray[7, vShift + i] = fPFRDocWrapper_GetValue(iСправки,
                        PfrKey.СТД003_ПачкаXML_Период);
                    this.fDataArray[26, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД109_ПачкаXML_улФЛ_НомСпр);
                    this.fDataArray[27, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД118_ПачкаXML_улФЛ_СумВыпл_НалБаза);
                    this.fDataArray[28, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД114_ПачкаXML_улФЛ_СумВыпл_ВыплСумНал);
                    this.fDataArray[29, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД119_ПачкаXML_улФЛ_СумВыпл_НалИсч);
                    this.fDataArray[30, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД113_ПачкаXML_улФЛ_СумВыпл_НеУдержНал);
                    this.fDataArray[31, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД120_ПачкаXML_улФЛ_СумВыпл_НалУдерж);
                    this.fDataArray[32, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД112_ПачкаXML_улФЛ_СумВыпл_ИзлУдержНал);
                    this.fDataArray[33, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД115_ПачкаXML_улФЛ_СумВыпл_НалПер);
                    this.fDataArray[34, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД110_ПачкаXML_улФЛ_СумВыпл_ДатаВыпл);
                    if (i == 1)
                    {
                        this.fDataArray[99, vShift + i] = "1";
                    }
                    else
                    {
                        this.fDataArray[99, vShift + i] = "0";
                    }
                }
                var vСтрФЛ = fPFRDocWrapper_GetCount(iСправки, iСправка,
                    PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог);
                // Six withheld-tax slots per page use rows 35..46. Row r goes to page Ceiling(r,
                // 6) and slot (r - 1) % 6, so r = 7 opens page 2 at rows 35 and 36.
                for (int iСтрФЛ = 1; iСтрФЛ <= vСтрФЛ; iСтрФЛ++)
                {
                    var vPage = _Lib2.Ceiling(iСтрФЛ, 6);
                    var vИндекс = (iСтрФЛ - 1) % 6;
                    this.fDataArray[35 + 2 * vИндекс, vShift + vPage] = fPFRDocWrapper_GetValue(
                        iСправки, iСправка, iСтрФЛ,
                        PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог_СумДохНалУдерж);
                    this.fDataArray[36 + 2 * vИндекс, vShift + vPage] = fPFRDocWrapper_GetValue(
                        iСправки, iСправка, iСтрФЛ,
                        PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог_СумНалПредВычет);
                }
                var vСтрНалПер1 = fPFRDocWrapper_GetCount(iСправки, iСправка,
                    PfrKey.СТД104_ПачкаXML_улФЛ_НалПер);
                // With one transfer per page, transfer row r sits directly in column vShift + r,
                // rows 47..50. Because the main-page count is at least the transfer count, r never
                // runs past this certificate's block.
                for (int iСтрНал = 1; iСтрНал <= vСтрНалПер1; iСтрНал++)
                {
                    this.fDataArray[47, vShift + iСтрНал] = fPFRDocWrapper_GetValue(iСправки,
                        iСправка, iСтрНал, PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_СумНалПер);
                    this.fDataArray[48, vShift + iСтрНал] = fPFRDocWrapper_GetValue(iСправки,
                        iСправка, iСтрНал, PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_НомПор);
                    this.fDataArray[49, vShift + iСтрНал] = fPFRDocWrapper_GetValue(iСправки,
                        iСправка, iСтрНал, PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_ДатаПл);
                    this.fDataArray[50, vShift + iСтрНал] = fPFRDocWrapper_GetValue(iСправки,
                        iСправка, iСтрНал, PfrKey.СТД104_ПачкаXML_улФЛ_НалПер_НомПл);
                }
                vShift = vShift + temp3[1, iСправка];
                //ПолосСправки()
                for (int i = 1; i <= temp3[2, iСправка]; i++)
                {
                    // Strip pages use their own form code and, unlike the 6NDFL2 variant, get no
                    // row 98.
                    this.fDataArray[0, vShift + i] = "3991-0028";
                    this.fDataArray[4, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД001_Файл_ИННЮЛ);
                    this.fDataArray[6, vShift + i] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                        PfrKey.СТД109_ПачкаXML_улФЛ_НомСпр);
                    if (i == 1)
                    {
                        this.fDataArray[99, vShift + i] = "1";
                    }
                    else
                    {
                        this.fDataArray[99, vShift + i] = "0";
                    }
                }
                var vj3 = 0;
                var vi3 = 0;
                var vСведДоходов = fPFRDocWrapper_GetCount(iСправки, iСправка,
                    PfrKey.СТД103_ПачкаXML_улФЛ_СведДох);
                for (int iСведДох = 1; iСведДох <= vСведДоходов; iСведДох++)
                {
                    var vСведДохОсвоб = fPFRDocWrapper_GetCount(iСправки, iСправка, iСведДох,
                        PfrKey.СТД108_СведДох_СведДохОсвоб);
                    var vTemp6 = Math.Max(1, vСведДохОсвоб);
                    for (int iСведДохОсвоб = 1; iСведДохОсвоб <= vTemp6; iСведДохОсвоб++)
                    {
                        // Slots take five rows from 7 + 5 * vi3, so the last of the 15 slots per
                        // page reaches rows 77..81.
                        var pos4 = vShift + vj3 + 1;
                        var pos5 = vi3 * 5 + 1;
                        if (iСведДохОсвоб == 1)
                        {
                            this.fDataArray[6 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД105_СведДох_КодДохода);
                            this.fDataArray[7 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД106_СведДох_НачПер);
                            this.fDataArray[8 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД107_СведДох_КонПер);
                        }
                        if (iСведДохОсвоб <= vTemp6)
                        {
                            this.fDataArray[9 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох, iСведДохОсвоб,
                                PfrKey.СТД108_СведДох_СведДохОсвоб_СумСтавка);
                            this.fDataArray[10 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох, iСведДохОсвоб,
                                PfrKey.СТД109_СведДох_СведДохОсвоб_КодВычета);
                        }
                        vi3++;
                        // Wraps after 15 slots, the capacity used in the sizing pass.
                        if (vi3 == 15)
                        {
                            vi3 = 0;
                            vj3++;
                        }
                    }
                }
                // Skips this certificate's strip pages so the next one starts right after them.
                vShift = vShift + temp3[2, iСправка];
            }
            return As;
        }
        // ПолосСправки()
        private int GenerateArrayПолосСправки(Int32 iСправки)
        {
            // Lays out three sections per certificate: income-slot pages (2 slots each),
            // withheld-tax pages (4 rows each) and one totals page. Every page is labelled in rows
            // 0..2 with a section marker, its 1-based ordinal within the section and the
            // certificate's НомСпр value.
            int vReportRecords = 0;
            var vСправки = fPFRDocWrapper_GetCount(iСправки, PfrKey.СТД101_ПачкаXML_улФЛ_СумВыпл);
            var temp3 = new int[3, vСправки + 1];
            for (int iСправка = 1; iСправка <= vСправки; iСправка++)
            {
                var vСведДохОсвоб = 0;
                var vСведДохов = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД103_ПачкаXML_улФЛ_СведДох);
                for (int iСведДох = 1; iСведДох <= vСведДохов; iСведДох++)
                {
                    var vСведДох = fPFRDocWrapper_GetCount(iСправки, iСправка, iСведДох,
                        PfrKey.СТД108_СведДох_СведДохОсвоб);
                    vСведДохОсвоб = vСведДохОсвоб + Math.Max(1, vСведДох);
                }
                // Example: 5 income slots need Ceiling(5, 2) = 3 pages. No income entries still
                // give one page, because of the Math.Max below.
                var vPageCount = _Lib2.Ceiling(vСведДохОсвоб, 2);
                vPageCount = Math.Max(vPageCount, 1);
                var vСтрНалПер = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог);
                // Withheld-tax pages hold 4 rows each, with at least one page. The + 1 below
                // reserves the single totals page written at the end of each certificate. Example:
                // 5 slots and 9 withheld rows give 3 + 3 + 1 = 7 pages.
                int vНалПерPageCount = _Lib2.Ceiling(vСтрНалПер, 4);
                vНалПерPageCount = Math.Max(vНалПерPageCount, 1);
                vReportRecords = vReportRecords + vPageCount + vНалПерPageCount + 1;
                temp3[1, iСправка] = vPageCount;
                temp3[2, iСправка] = vНалПерPageCount;
            }
            int As = vReportRecords;
            this.fDataArray = new object[100, As + 1];
            var vShift = 0;
            vСправки = fPFRDocWrapper_GetCount(iСправки, PfrKey.СТД101_ПачкаXML_улФЛ_СумВыпл);
            for (int iСправка = 1; iСправка <= vСправки; iСправка++)
            {
                // vИННФЛ holds the НомСпр value and labels every page of this certificate.
                // ToString is called on it, so a null value here throws NullReferenceException.
                string vИННФЛ = fPFRDocWrapper_GetValue(iСправки, iСправка, PfrKey.СТД109_ПачкаXML_улФЛ_НомСпр).ToString();
                var vi3 = 0;
                var vPageCount = temp3[1, iСправка];
                var vj3 = 0;
                var vСведДохов = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД103_ПачкаXML_улФЛ_СведДох);
                // At least one income entry is processed, so the page reserved by the sizing pass
                // gets its labels even when the certificate has none.
                vСведДохов = Math.Max(1, vСведДохов);
                for (int iСведДох = 1; iСведДох <= vСведДохов; iСведДох++)
                {
                    var vСведДохОсвоб = fPFRDocWrapper_GetCount(iСправки, iСправка, iСведДох,
                        PfrKey.СТД108_СведДох_СведДохОсвоб);
                    var vTemp8 = Math.Max(1, vСведДохОсвоб);
                    for (int iСведДохОсвоб = 1; iСведДохОсвоб <= vTemp8; iСведДохОсвоб++)
                    {
                        // Slots fill across pages before going down. vj3 picks the page and
                        // advances with every slot, while vi3, the slot row, advances only after a
                        // pass over all vPageCount pages. Example: 5 slots on 3 pages go to pages
                        // 1, 2 and 3 in row 0 (rows 30..34), then to pages 1 and 2 in row 1 (rows
                        // 35..39). Because vPageCount is Ceiling(slots, 2), vi3 never goes past 1.
                        var pos4 = vShift + vj3 + 1;
                        var pos5 = vi3 * 5 + 1;
                        if (iСведДохОсвоб == 1)
                        {
                            this.fDataArray[29 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД105_СведДох_КодДохода);
                            this.fDataArray[30 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД106_СведДох_НачПер);
                            this.fDataArray[31 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох,
                                PfrKey.СТД107_СведДох_КонПер);
                        }
                        if (iСведДохОсвоб <= vTemp8)
                        {
                            this.fDataArray[32 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох, iСведДохОсвоб,
                                PfrKey.СТД108_СведДох_СведДохОсвоб_СумСтавка);
                            this.fDataArray[33 + pos5, pos4] = fPFRDocWrapper_GetValue(iСправки,
                                iСправка, iСведДох, iСведДохОсвоб,
                                PfrKey.СТД109_СведДох_СведДохОсвоб_КодВычета);
                        }
                        // vj3 is incremented before it is written, so row 1 gets the 1-based page
                        // ordinal. The labels are rewritten with the same values each time a page
                        // receives another slot.
                        vj3++;
                        this.fDataArray[0, pos4] = "3";
                        this.fDataArray[1, pos4] = vj3.ToString();
                        this.fDataArray[2, pos4] = vИННФЛ;
                        // After the last income page the next slot wraps to the first page, one
                        // slot row lower.
                        if (vj3 == vPageCount)
                        {
                            vj3 = 0;
                            vi3++;
                        }
                    }
                }
                vShift = vShift + temp3[1, iСправка];
                var vСтрНалПер = fPFRDocWrapper_GetCount(iСправки, iСправка, PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог);
                // At least one iteration runs, so the single reserved withheld-tax page still gets
                // its labels when there are no rows.
                vСтрНалПер = Math.Max(1, vСтрНалПер);
                for (int iСтрНал = 1; iСтрНал <= vСтрНалПер; iСтрНал++)
                {
                    // Four withheld-tax rows fit per page, in rows 41..48. Row r goes to page
                    // Ceiling(r, 4) and slot (r - 1) % 4, and that page is labelled with marker
                    // "4" and its page number. Example: r = 6 lands on page 2, rows 43 and 44.
                    var vPage = _Lib2.Ceiling(iСтрНал, 4);
                    var vИндекс = (iСтрНал - 1) % 4;
                    this.fDataArray[41 + 2 * vИндекс, vShift + vPage] = fPFRDocWrapper_GetValue(
                        iСправки, iСправка, iСтрНал,
                        PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог_СумДохНалУдерж);
                    this.fDataArray[42 + 2 * vИндекс, vShift + vPage] = fPFRDocWrapper_GetValue(
                        iСправки, iСправка, iСтрНал,
                        PfrKey.СТД102_ПачкаXML_улФЛ_УдержНалог_СумНалПредВычет);
                    this.fDataArray[0, vShift + vPage] = "4";
                    this.fDataArray[1, vShift + vPage] = vPage.ToString();
                    this.fDataArray[2, vShift + vPage] = vИННФЛ;
                }
                vShift = vShift + temp3[2, iСправка];
                // The totals page directly follows the withheld-tax pages and takes the
                // certificate totals in rows 51..58.
                this.fDataArray[0, vShift + 1] = "5";
                this.fDataArray[1, vShift + 1] = "1";
                this.fDataArray[2, vShift + 1] = vИННФЛ;
                this.fDataArray[51, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД118_ПачкаXML_улФЛ_СумВыпл_НалБаза);
                this.fDataArray[52, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД115_ПачкаXML_улФЛ_СумВыпл_НалПер);
                this.fDataArray[53, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД119_ПачкаXML_улФЛ_СумВыпл_НалИсч);
                this.fDataArray[54, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД113_ПачкаXML_улФЛ_СумВыпл_НеУдержНал);
                this.fDataArray[55, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД120_ПачкаXML_улФЛ_СумВыпл_НалУдерж);
                this.fDataArray[56, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД112_ПачкаXML_улФЛ_СумВыпл_ИзлУдержНал);
                this.fDataArray[57, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД114_ПачкаXML_улФЛ_СумВыпл_ВыплСумНал);
                this.fDataArray[58, vShift + 1] = fPFRDocWrapper_GetValue(iСправки, iСправка,
                    PfrKey.СТД110_ПачкаXML_улФЛ_СумВыпл_ДатаВыпл);
                // Counts the totals page so the next certificate starts after it, matching the + 1
                // in the sizing pass.
                vShift = vShift + 1;
            }
            // Returns the total page count, which equals the last column written.
            return As;
        }
        #endregion
    }
}
