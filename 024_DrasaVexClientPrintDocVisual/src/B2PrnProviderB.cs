/*
 * Serves printable values to a print template from a big-data document reached through Provider4,
 * answering string keys split on colons. GetVisualValueByKey keeps a cursor over one volume's
 * sub-documents: a new volume type in the second key part reloads the volume and selects its first
 * sub-document, while any other change of that part under the same type steps to the next one.
 * Three-part keys read one header field of the current sub-document; four-part keys read a cell of
 * fDataArray. That table is built only through GetDynamicCount, which picks a Generate method by
 * name and returns its page count, so the count call for a table must come before reads of its
 * cells.
 */
using System;
using Microsoft.VisualBasic;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.Module.Interface.BigData.PrintProvider;
using DrasaVex.Domain.BigData.Info;
using Lib2 = RENBERIO.SysLib.Lib2._Lib2;

namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// All state is per instance: the volume cursor and fDataArray are overwritten by later calls,
    /// so the value a key returns depends on the calls made before it.
    /// </summary>
    public class B2PrnProviderB
    {
        #region "Private Fields"

        /// <summary>
        /// The constructor sets this false and nothing in this class changes it; when true, both
        /// public methods skip all work and return 0 or an empty string.
        /// </summary>
        private bool TestMode;
        /// <summary>
        /// Created on first use from Provider4.GetBigPart(); every fBigDocWrapper_ helper calls
        /// through it.
        /// </summary>
        private IBdPrintProvider fBigDocWrapper;
        /// <summary>
        /// Second key part from the last GetVisualValueByKey call; comparing against it decides
        /// whether the cursor moves.
        /// </summary>
        private string fKeyRS1;
        /// <summary>
        /// Volume type currently loaded; it starts at 0, and a different type in a key triggers a
        /// reload.
        /// </summary>
        private int fVolumeType;
        /// <summary>
        /// Id returned by InitVolumeData; when it is zero no sub-document is picked and fSubDocID
        /// stays 0.
        /// </summary>
        private double fVolumeID;
        /// <summary>
        /// Ids of the loaded volume's sub-documents and the cursor over them; in single-row mode
        /// the list stays null and the count stays 0, so stepping never changes fSubDocID.
        /// </summary>
        private ListRowIdInfo fSubDocs;
        private int fSubDocsElementsCount;
        private int fSubDocsCurrentElementIndex;
        /// <summary>
        /// Current sub-document id read by GetCell and passed to every generator; the wrapper
        /// helpers truncate it to int.
        /// </summary>
        private double fSubDocID;

        /// <summary>
        /// Table for repeated sections, indexed [column, page] with both counted from 1; each
        /// Generate method replaces it and GetVisualValueByKey reads it for four-part keys.
        /// </summary>
        private string[,] fDataArray;

        private object fParameters;
        /// <summary>
        /// Set only when the parameters' runtime type is exactly BigDataRowPrintParameters; its
        /// RowNumber is then used as the sub-document id.
        /// </summary>
        private BigDataRowPrintParameters fbigDataParams;

        #endregion

        /// <summary>
        /// Must be assigned before the first GetDynamicCount or GetVisualValueByKey call, because
        /// InitBigDocWrapper dereferences it.
        /// </summary>
        public IPrnProvider Provider4 { get; set; }

        #region "Constructor And Destructor"

        public B2PrnProviderB() { TestMode = false; }

        #endregion


        #region "Private Services"
        private void InitBigDocWrapper()
        {
            fBigDocWrapper = (IBdPrintProvider)Provider4.GetBigPart();

            fParameters = Provider4.GetParameters();

            // The exact-type comparison excludes subclasses and null parameters; in those cases
            // fbigDataParams stays null and the volume's full sub-document list is used.
            if (fParameters != null && fParameters.GetType() == typeof(BigDataRowPrintParameters)) {
                fbigDataParams = (BigDataRowPrintParameters)fParameters;
            }
        }

        /// <summary>
        /// Drops the references to the wrapper and the provider when the object is finalized.
        /// </summary>
        ~B2PrnProviderB()
        {
            fBigDocWrapper = null;
            Provider4 = null;
        }

        private object GetCell(double aSubDocID, string aKey)
        {
            dynamic result = "";
            string sType = Strings.Left(aKey,1);
            int iField = Convert.ToInt32(Strings.Mid(aKey,2));
            switch (sType)
            {
                case "S":
                    result = fBigDocWrapper_GetString(fSubDocID, iField, 0);
                    break;
                case "M":
                    result = fBigDocWrapper_GetVMoney(fSubDocID, iField, 0);
                    break;
                case "D":
                    result = fBigDocWrapper_GetDate(fSubDocID, iField, 0);
                    break;
                case "L":
                    result = fBigDocWrapper_GetVLong(fSubDocID, iField, 0);
                    break;
            }
            // Every branch ends here, so callers get the value formatted by Lib2.ToString rather
            // than the wrapper's raw type.
            result = Lib2.ToString(result);
            return result;
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Tells the template how often to repeat a section. Two-part keys such as X:8 count
        /// sub-documents of that volume type; keys with a third part name a table whose Generate
        /// method fills fDataArray and returns its page count. aType is not read, and an unknown
        /// table name returns 0 without touching fDataArray.
        /// </summary>
        public UInt32 GetDynamicCount(string aKey, EnDynamicCount aType)
        {
            UInt32 result = 0;
            if (!TestMode)
            {
                if (fBigDocWrapper == null) InitBigDocWrapper();
                string[] sKeyParts;
                sKeyParts = Strings.Split(aKey, ":");
                int fVolType;
                // At most two parts, so the second part is the volume type. FindVolume only looks
                // the volume up and leaves GetVisualValueByKey's cursor state as it was.
                if (sKeyParts.GetUpperBound(0) <= 1)
                {
                    fVolType = Convert.ToInt32(sKeyParts[1]);
                    double fVolID;
                    fVolID = fBigDocWrapper_FindVolume(fVolType);
                    if (fVolID != 0)
                    {
                        // In single-row mode one pass prints one row, so the count is 1 whatever
                        // the volume size; a zero volume id leaves the result at 0.
                        if (fbigDataParams != null)
                            result = 1;
                        else
                            result = (UInt32)fBigDocWrapper_GetSubDocsCountInVolume(fVolID);
                    }
                }
                else {
                    result = 0;
                    // add20 works on whatever sub-document the cursor already holds, with no
                    // positioning read first.
                    if (sKeyParts[2] == "add20")
                        result = (UInt32)GenerateAdd20(fSubDocID);
                    else if(sKeyParts[2] == "add80_11" )
                    {
                        // The header read is done for its side effect: it moves the cursor for the
                        // RS part in the key, so the generator below works on that sub-document.
                        // The value read is discarded.
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S8024");
                        result = (UInt32)GenerateAdd80_11(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add80_12")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S8024");
                        result = (UInt32)GenerateAdd80_12(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add81_13")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S8124");
                        result = (UInt32)GenerateAdd81_13(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add81_14")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S8124");
                        result = (UInt32)GenerateAdd81_14(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add90_15")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S9030");
                        result = (UInt32)GenerateAdd90_15(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add90_16")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S9030");
                        result = (UInt32)GenerateAdd90_16(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add90_17")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S9030");
                        result = (UInt32)GenerateAdd90_17(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add91_19")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S9130");
                        result = (UInt32)GenerateAdd91_19(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add91_20")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S9130");
                        result = (UInt32)GenerateAdd91_20(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add91_21")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S9130");
                        result = (UInt32)GenerateAdd91_21(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add10_22")
                    {
                        // The 10xx, 11xx and 12xx tables position the cursor the same way, each
                        // through a header field of its own family.
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S1024");
                        result = (UInt32)GenerateAdd10_22(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add10_23")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S1024");
                        result = (UInt32)GenerateAdd10_23(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add10_24")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S1024");
                        result = (UInt32)GenerateAdd10_24(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add11_24")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S1124");
                        result = (UInt32)GenerateAdd11_24(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add11_26")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S1126");
                        result = (UInt32)GenerateAdd11_26(fSubDocID);
                    }
                    else if (sKeyParts[2] == "add12_27")
                    {
                        GetVisualValueByKey("RS:" + sKeyParts[1] + ":S1208");
                        result = (UInt32)GenerateAdd12_27(fSubDocID);
                    }
                }

            }
            return result;
        }
        /// <summary>
        /// Answers keys of the form RS:&lt;part&gt;:&lt;field&gt; or
        /// RS:&lt;part&gt;:&lt;name&gt;(&lt;band&gt;):&lt;column&gt;. The second part moves the
        /// cursor before anything is read; the value is then a header field of fSubDocID or a cell
        /// of fDataArray.
        /// </summary>
        public object GetVisualValueByKey(string aKey)
        {
            object result = "";
            if (!TestMode)
            {
                if (fBigDocWrapper == null) InitBigDocWrapper();

                string[] sKeyParts;
                sKeyParts = Strings.Split(aKey, ":");

                string[] sKeyPartsRS;

                // The cursor moves only when the second part differs from the last one seen, so
                // repeated reads with the same part stay on one sub-document. Example: RS:80 then
                // RS:80(1) keeps type 80 and steps to the next sub-document, and going back to
                // RS:80 steps once more.
                if (sKeyParts[1] != fKeyRS1)
                {
                    string sKeyRS1 = sKeyParts[1];
                    sKeyPartsRS = Strings.Split(sKeyRS1, "(");
                    // Only the text before any '(' is the volume type; a non-numeric type makes
                    // Convert.ToInt32 throw.
                    int fVolType = Convert.ToInt32(sKeyPartsRS[0]);
                    if (fVolType != fVolumeType)
                    {
                        fVolumeType = fVolType;
                        // A new type reloads the volume and clears the list, id and count before
                        // anything is picked, so a zero volume id leaves fSubDocID at 0.
                        fVolumeID = fBigDocWrapper.InitVolumeData(fVolType.ToString());
                        fSubDocs = null; fSubDocID = 0; fSubDocsElementsCount = 0;

                        if (fVolumeID != 0)
                        {
                            if (fbigDataParams != null)
                            {
                                // Single-row mode: the row number itself becomes the sub-document
                                // id, and the count stays 0 so later steps never replace it.
                                fSubDocsCurrentElementIndex = 0;
                                fSubDocID = fbigDataParams.RowNumber;
                            }
                            else
                            {
                                fSubDocs = fBigDocWrapper.GetSubDocsInVolume((int)fVolumeID);
                                fSubDocsElementsCount = fSubDocs.RowIds.Count;
                                fSubDocsCurrentElementIndex = 0;

                                // An empty volume leaves fSubDocID at 0.
                                if (fSubDocsCurrentElementIndex < fSubDocsElementsCount)
                                    fSubDocID = fSubDocs.RowIds[fSubDocsCurrentElementIndex];
                            }
                        }
                    }
                    else
                    {
                        // Same type with a different part advances one element. Past the end the
                        // index keeps growing, but fSubDocID stays on the last element.
                        fSubDocsCurrentElementIndex = fSubDocsCurrentElementIndex + 1;
                        if (fSubDocsCurrentElementIndex < fSubDocsElementsCount)
                            fSubDocID = fSubDocs.RowIds[fSubDocsCurrentElementIndex];
                    }
                    // Stored only after the cursor has moved, so the next call compares against
                    // this part.
                    fKeyRS1 = sKeyRS1;
                }
                // Three parts read a header field; longer keys read the table built by the most
                // recent GetDynamicCount call.
                if (sKeyParts.GetUpperBound(0) <= 2)
                {
                    string sKey = sKeyParts[2];
                    result = GetCell(fSubDocID, sKey);
                }
                else
                {
                    // Band numbers in keys start at 0 while table pages start at 1. Example:
                    // RS:80:T(2):19 splits T(2) into "2)" and then "2", giving page 3 and column
                    // 19. Text before '(' in that part is ignored, and indexes outside the table
                    // throw.
                    sKeyPartsRS = Strings.Split(sKeyParts[2], "(");
                    sKeyPartsRS = Strings.Split(sKeyPartsRS[1], ")");
                    int iBand = Convert.ToInt32(sKeyPartsRS[0]) + 1;
                    int iCol = Convert.ToInt32(sKeyParts[3]);
                    result = Lib2.ToString(fDataArray[iCol,iBand], false);
                }

            }
            return result;
        }

        /// <summary>
        /// Builds one table from two lists. Items of counter 2038 fill columns 37-40, two per page:
        /// (1+i)%2 sends odd items to 37/38 and even items to 39/40. Payments of counter 2033 fill
        /// three bands of twelve columns per page (columns 1-36); each band has a type/nominal
        /// header pair followed by up to five name/sum pairs. Returns the larger of the two page
        /// counts.
        /// </summary>
        private int GenerateAdd20(double aSubDocID)
        {
            int result;

            int iCountRM = fBigDocWrapper_GetCounter(aSubDocID, 2038);
            int iCountRMP = Lib2.Ceiling(iCountRM, 2);

            // 41 columns so that indexes up to 40 exist; column 0 and page 0 are never written.
            fDataArray = new string[41, iCountRMP + 1];

            int iCountPay;
            for (int i = 1; i <= iCountRM; ++i)
            {
                int iPage = Lib2.Ceiling(i, 2);
                int iCol = (1+i) % 2;
                fDataArray[2 * iCol + 37, iPage] = fBigDocWrapper_GetString(aSubDocID, 2040, i);
                fDataArray[2 * iCol + 38, iPage] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 2041, i));
            }

            iCountPay = fBigDocWrapper_GetCounter(aSubDocID, 2033);

            // Payment pages start from the pages already allocated for the first list, so the
            // table grows only beyond them.
            int iCountPayP = iCountRMP;

            if (iCountPay > 0)
            {
                int iPage = 1;
                int iBand = 0;
                int iCountF = 0;
                string sPayType ="Null";

                for (int i = 1; i <= iCountPay; ++i)
                {
                    string sPayTypeX = fBigDocWrapper_GetString(aSubDocID, 2034, i);
                    string sPayNomX = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 2035, i));
                    string sPayFIO = fBigDocWrapper_GetString(aSubDocID, 2036, i);
                    string sPaySum = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 2037, i));

                    bool NeedHead = false;

                    // && binds tighter than ||, so the first payment always opens a band; after
                    // that a band opens only for a non-empty type that differs from the current
                    // one, and an empty type continues the current group.
                    if (sPayType =="Null" || !(string.IsNullOrEmpty(sPayTypeX)) && sPayTypeX != sPayType)
                    {
                        NeedHead = true;
                        sPayType = sPayTypeX;
                        iBand = iBand + 1;
                        iCountF = 0;
                    }

                    // A sixth entry of one group spills into the next band without a new header.
                    // Example with seven payments of one type: items 1-5 take band 1, columns
                    // 3-12; item 6 goes to band 2 at columns 15/16, leaving its header columns
                    // 13/14 empty.
                    iCountF = iCountF + 1 ;
                    if (iCountF > 5)
                    {
                        iBand = iBand + 1;
                        iCountF = 1;
                    }

                    // A fourth band wraps to band 1 of the next page.
                    if (iBand > 3)
                    {
                        iPage = iPage + 1;
                        iBand = 1;
                    }

                    // Grows the table to the new page when payments run past it, keeping what is
                    // already written.
                    if (iPage > iCountPayP)
                    {
                        ReDimfDataArray(40, iPage, iCountPayP);
                        iCountPayP = iPage;
                    }                    

                    // Band 1 starts at column 1, band 2 at 13 and band 3 at 25; entry n of a band
                    // uses offsets 3+2(n-1) and 4+2(n-1) from that start, so the fifth entry of
                    // band 3 lands in columns 35/36.
                    int iCol = 12 * (iBand - 1);

                    if (NeedHead)
                    {
                        fDataArray[1 + iCol, iPage] = sPayTypeX;
                        fDataArray[2 + iCol, iPage] = sPayNomX;
                    }

                    iCol = iCol + 2 * (iCountF - 1);

                    fDataArray[3 + iCol, iPage] = sPayFIO;
                    fDataArray[4 + iCol, iPage] = sPaySum;
                    
                }

                // iPage is the last page used, so it becomes the payment page count.
                iCountPayP = iPage;
            }
            else
            {
                // Without payments only the first list sets the result.
                iCountPayP = 0;
            }
            result = Math.Max(iCountRMP, iCountPayP);
            return result;
        }

        /// <summary>
        /// Items of counter 8000 fill columns 3-9, seven per page via (i-1)%7, and three more lists
        /// place one item per page: 8010 in columns 18/19, 8013 in 20, 8032 in 21/22. The page
        /// count is the largest of these and at least 1, so an empty section still prints once.
        /// </summary>
        private Int32 GenerateAdd80_11(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 8000);
            int nPageM = Lib2.Ceiling(count, 7);

            result = Math.Max(1, nPageM);

            int countTEA = fBigDocWrapper_GetCounter(aSubDocID, 8010);

            if (countTEA > result)
                result = countTEA;

            int countTPP = fBigDocWrapper_GetCounter(aSubDocID, 8013);

            if (countTPP > result)
                result = countTPP;

            int countPRD = fBigDocWrapper_GetCounter(aSubDocID, 8032);

            if (countPRD > result)
                result = countPRD;

            // result is at least every list's page count, so result + 1 pages hold all of them;
            // page 0 stays unused.
            fDataArray = new string[23, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 7);
                int col = (i - 1) % 7;
                fDataArray[3 + col, page] = fBigDocWrapper_GetString(aSubDocID, 8001, i);
            }

            for (int i = 1; i <= countTEA; i++)
            {
                fDataArray[18, i] = fBigDocWrapper_GetString(aSubDocID, 8011, i);
                fDataArray[19, i] = fBigDocWrapper_GetString(aSubDocID, 8012, i);
            }

            for (int i = 1; i <= countTPP; i++)
            {
                fDataArray[20, i] = fBigDocWrapper_GetString(aSubDocID, 8014, i);
            }

            for (int i = 1; i <= countPRD; i++)
            {
                fDataArray[21, i] = fBigDocWrapper_GetString(aSubDocID, 8033, i);
                fDataArray[22, i] = fBigDocWrapper_GetString(aSubDocID, 8034, i);
            }
            return result;
        }

        /// <summary>
        /// Same pattern with nine items per page: counter 8025 fills columns 5-13, 8015 places one
        /// item per page in columns 1/2, and 8027 in columns 18-21, with money in 20 and 21.
        /// </summary>
        private Int32 GenerateAdd80_12(double aSubDocID)
        {
            int result;
            int count = fBigDocWrapper_GetCounter(aSubDocID, 8025);
            int nPageM = Lib2.Ceiling(count, 9);
            result = Math.Max(1, nPageM);

            int countTEA = fBigDocWrapper_GetCounter(aSubDocID, 8015);

            if (countTEA > result)
                result = countTEA;

            int countEB = fBigDocWrapper_GetCounter(aSubDocID, 8027);

            if (countEB > result)
                result = countEB;

            fDataArray = new string[22, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 9);
                int col = (i - 1) % 9;
                fDataArray[5 + col, page] = fBigDocWrapper_GetString(aSubDocID, 8026, i);
            }

            for (int i = 1; i <= countTEA; i++)
            {
                fDataArray[1, i] = fBigDocWrapper_GetString(aSubDocID, 8016, i);
                fDataArray[2, i] = fBigDocWrapper_GetString(aSubDocID, 8017, i);
            }

            for (int i = 1; i <= countEB; i++)
            {
                fDataArray[18, i] = fBigDocWrapper_GetString(aSubDocID, 8028, i);
                fDataArray[19, i] = fBigDocWrapper_GetString(aSubDocID, 8029, i);
                fDataArray[20, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 8030, i));
                fDataArray[21, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 8031, i));
            }
            return result;
        }

        /// <summary>
        /// Same layout as GenerateAdd80_11 read from the 81xx fields: 8100 in columns 3-9, 8110 in
        /// 18/19, 8113 in 20, 8132 in 21/22.
        /// </summary>
        private Int32 GenerateAdd81_13(double aSubDocID)
        {
            int result;
            int count = fBigDocWrapper_GetCounter(aSubDocID, 8100);
            int nPageM = Lib2.Ceiling(count, 7);
            result = Math.Max(1, nPageM);

            int countTEA = fBigDocWrapper_GetCounter(aSubDocID, 8110);

            if (countTEA > result)
                result = countTEA;

            int countTPP = fBigDocWrapper_GetCounter(aSubDocID, 8113);

            if (countTPP > result)
                result = countTPP;

            int countOSN = fBigDocWrapper_GetCounter(aSubDocID, 8132);

            if (countOSN > result)
                result = countOSN;

            fDataArray = new string[23, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 7);
                int col = (i - 1) % 7;
                fDataArray[3 + col, page] = fBigDocWrapper_GetString(aSubDocID, 8101, i);
            }

            for (int i = 1; i <= countTEA; i++)
            {
                fDataArray[18, i] = fBigDocWrapper_GetString(aSubDocID, 8111, i);
                fDataArray[19, i] = fBigDocWrapper_GetString(aSubDocID, 8112, i);
            }

            for (int i = 1; i <= countTPP; i++)
            {
                fDataArray[20, i] = fBigDocWrapper_GetString(aSubDocID, 8114, i);
            }

            for (int i = 1; i <= countOSN; i++)
            {
                fDataArray[21, i] = fBigDocWrapper_GetString(aSubDocID, 8133, i);
                fDataArray[22, i] = fBigDocWrapper_GetString(aSubDocID, 8134, i);
            }
            return result;
        }
        /// <summary>
        /// Same layout as GenerateAdd80_12 read from the 81xx fields.
        /// </summary>
        private Int32 GenerateAdd81_14(double aSubDocID)
        {
            int result;
            int count = fBigDocWrapper_GetCounter(aSubDocID, 8125);
            int nPageM = Lib2.Ceiling(count, 9);
            result = Math.Max(1, nPageM);

            int countTEA = fBigDocWrapper_GetCounter(aSubDocID, 8115);

            if (countTEA > result)
                result = countTEA;

            int countEB = fBigDocWrapper_GetCounter(aSubDocID, 8127);

            if (countEB > result)
                result = countEB;

            fDataArray = new string[22, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 9);
                int col = (i - 1) % 9;
                fDataArray[5 + col, page] = fBigDocWrapper_GetString(aSubDocID, 8126, i);
            }

            for (int i = 1; i <= countTEA; i++)
            {
                fDataArray[1, i] = fBigDocWrapper_GetString(aSubDocID, 8116, i);
                fDataArray[2, i] = fBigDocWrapper_GetString(aSubDocID, 8117, i);
            }

            for (int i = 1; i <= countEB; i++)
            {
                fDataArray[18, i] = fBigDocWrapper_GetString(aSubDocID, 8128, i);
                fDataArray[19, i] = fBigDocWrapper_GetString(aSubDocID, 8129, i);
                fDataArray[20, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 8130, i));
                fDataArray[21, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 8131, i));
            }
                return result;
        }


        /// <summary>
        /// Combines lists of different widths: 9000 seven per page in columns 3-9, 9015 one per
        /// page in 18/19, and 9031 and 9034 two per page in columns 20/21 and 22/23. Each list's
        /// page count is found separately and the largest wins, so shorter lists leave later pages
        /// empty.
        /// </summary>
        private Int32 GenerateAdd90_15(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 9000);
            int nPageM = Lib2.Ceiling(count, 7);

            result = Math.Max(1, nPageM);

            int countOS = fBigDocWrapper_GetCounter(aSubDocID, 9015);

            if (countOS > result)
                result = countOS;

            int countPP = fBigDocWrapper_GetCounter(aSubDocID,9031);
            int nPagePP = Lib2.Ceiling(countPP,2);
            result = Math.Max(result, nPagePP);

            int countES = fBigDocWrapper_GetCounter(aSubDocID, 9034);
            int nPageES = Lib2.Ceiling(countES, 2);
            result = Math.Max(result, nPageES);

            fDataArray = new string[24, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i,7);
                int col = (i-1) % 7;
                fDataArray[3 + col, page] = fBigDocWrapper_GetString(aSubDocID, 9001, i);
            }

            for (int i = 1; i <= countOS; i++)
            {
                fDataArray[18, i] = fBigDocWrapper_GetString(aSubDocID, 9016, i);
                fDataArray[19, i] = fBigDocWrapper_GetString(aSubDocID, 9017, i);
            }

            for (int i = 1; i <= countPP; i++)
            {
                int page = Lib2.Ceiling(i, 2);
                int col = (i - 1) % 2;
                // (i-1)%2 alternates columns: item 1 goes to column 20, item 2 to 21, and item 3
                // back to 20 on the next page.
                fDataArray[20 + col, page] = fBigDocWrapper_GetString(aSubDocID, 9032, i);
            }

            for (int i = 1; i <= countES; i++)
            {
                int page = Lib2.Ceiling(i, 2);
                int col = (i - 1) % 2;
                fDataArray[22 + col, page] = fBigDocWrapper_GetString(aSubDocID, 9035, i);
            }

            return result;

        }

        /// <summary>
        /// One page per item: counter 9010 fills columns 3/4 and 9051 fills 5/6, with at least one
        /// page.
        /// </summary>
        private Int32 GenerateAdd90_16(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 9010);

            result = Math.Max(1, count);

            int countSUP = fBigDocWrapper_GetCounter(aSubDocID, 9051);

            if (countSUP > result)
                result = countSUP;

            fDataArray = new string[7, result + 1];

            for (int i = 1; i <= count; i++)
            {                
                fDataArray[3, i] = fBigDocWrapper_GetString(aSubDocID, 9011, i);
                fDataArray[4, i] = fBigDocWrapper_GetString(aSubDocID, 9012, i);
            }

            for (int i = 1; i <= countSUP; i++)
            {
                fDataArray[5, i] = fBigDocWrapper_GetString(aSubDocID, 9052, i);
                fDataArray[6, i] = fBigDocWrapper_GetString(aSubDocID, 9053, i);
            }

            return result;

        }

        /// <summary>
        /// One page per item of counter 9040 across columns 1-4, with formatted money in 3 and 4.
        /// </summary>
        private Int32 GenerateAdd90_17(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 9040);

            result = Math.Max(1, count);

            fDataArray = new string[5, result + 1];

            for (int i = 1; i <= count; i++)
            {
                fDataArray[1, i] = fBigDocWrapper_GetString(aSubDocID, 9041, i);
                fDataArray[2, i] = fBigDocWrapper_GetString(aSubDocID, 9042, i);
                fDataArray[3, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 9043, i));
                fDataArray[4, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 9044, i));
            }          

            return result;

        }

        /// <summary>
        /// Mirrors GenerateAdd90_15 with the 91xx fields, except that the one-per-page list 9115
        /// goes to columns 17/18 rather than 18/19.
        /// </summary>
        private Int32 GenerateAdd91_19(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 9100);
            int nPageM = Lib2.Ceiling(count, 7);

            result = Math.Max(1, nPageM);

            int countOS = fBigDocWrapper_GetCounter(aSubDocID, 9115);

            if (countOS > result)
                result = countOS;

            int countPP = fBigDocWrapper_GetCounter(aSubDocID, 9131);
            int nPagePP = Lib2.Ceiling(countPP, 2);
            result = Math.Max(result, nPagePP);

            int countES = fBigDocWrapper_GetCounter(aSubDocID, 9134);
            int nPageES = Lib2.Ceiling(countES, 2);
            result = Math.Max(result, nPageES);

            fDataArray = new string[24, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 7);
                int col = (i - 1) % 7;
                fDataArray[3 + col, page] = fBigDocWrapper_GetString(aSubDocID, 9101, i);
            }

            for (int i = 1; i <= countOS; i++)
            {
                fDataArray[17, i] = fBigDocWrapper_GetString(aSubDocID, 9116, i);
                fDataArray[18, i] = fBigDocWrapper_GetString(aSubDocID, 9117, i);
            }

            for (int i = 1; i <= countPP; i++)
            {
                int page = Lib2.Ceiling(i, 2);
                int col = (i - 1) % 2;
                fDataArray[20 + col, page] = fBigDocWrapper_GetString(aSubDocID, 9132, i);
            }

            for (int i = 1; i <= countES; i++)
            {
                int page = Lib2.Ceiling(i, 2);
                int col = (i - 1) % 2;
                fDataArray[22 + col, page] = fBigDocWrapper_GetString(aSubDocID, 9135, i);
            }
            return result;

        }
        /// <summary>
        /// Mirrors GenerateAdd90_16 with fields 9110 and 9151.
        /// </summary>
        private Int32 GenerateAdd91_20(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 9110);

            result = Math.Max(1, count);

            int countSUP = fBigDocWrapper_GetCounter(aSubDocID, 9151);

            if (countSUP > result)
                result = countSUP;

            fDataArray = new string[7, result + 1];

            for (int i = 1; i <= count; i++)
            {
                fDataArray[3, i] = fBigDocWrapper_GetString(aSubDocID, 9111, i);
                fDataArray[4, i] = fBigDocWrapper_GetString(aSubDocID, 9112, i);
            }

            for (int i = 1; i <= countSUP; i++)
            {
                fDataArray[5, i] = fBigDocWrapper_GetString(aSubDocID, 9152, i);
                fDataArray[6, i] = fBigDocWrapper_GetString(aSubDocID, 9153, i);
            }

            return result;

        }

        /// <summary>
        /// Mirrors GenerateAdd90_17 with field 9140.
        /// </summary>
        private Int32 GenerateAdd91_21(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 9140);

            result = Math.Max(1, count);

            fDataArray = new string[5, result + 1];

            for (int i = 1; i <= count; i++)
            {
                fDataArray[1, i] = fBigDocWrapper_GetString(aSubDocID, 9141, i);
                fDataArray[2, i] = fBigDocWrapper_GetString(aSubDocID, 9142, i);
                fDataArray[3, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 9143, i));
                fDataArray[4, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 9144, i));
            }

            return result;

        }
        /// <summary>
        /// Items of counter 1000, seven per page in columns 4-10.
        /// </summary>
        private Int32 GenerateAdd10_22(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 1000);
            int nPageM = Lib2.Ceiling(count, 7);

            result = Math.Max(1, nPageM);

            fDataArray = new string[11, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 7);
                int col = (i - 1) % 7;
                fDataArray[4 + col, page] = fBigDocWrapper_GetString(aSubDocID, 1001, i);
            }

            return result;
        }
        /// <summary>
        /// One page per item of counter 1012 across columns 1-11: text in 1-3 and 5, a date in 4,
        /// money in 6-11.
        /// </summary>
        private Int32 GenerateAdd10_23(double aSubDocID)
        {
            int result;

            int countRasp = fBigDocWrapper_GetCounter(aSubDocID, 1012);
                
            result = Math.Max(1, countRasp);

            fDataArray = new string[12, result + 1];

            for (int i = 1; i <= countRasp; i++)
            {                
                fDataArray[1, i] = fBigDocWrapper_GetString(aSubDocID, 1013, i);
                fDataArray[2, i] = fBigDocWrapper_GetString(aSubDocID, 1014, i);
                fDataArray[3, i] = fBigDocWrapper_GetString(aSubDocID, 1015, i);
                fDataArray[4, i] = Lib2.ToString(fBigDocWrapper_GetDate(aSubDocID, 1016, i));
                fDataArray[5, i] = fBigDocWrapper_GetString(aSubDocID, 1017, i);
                fDataArray[6, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1018, i));
                fDataArray[7, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1019, i));
                fDataArray[8, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1020, i));
                fDataArray[9, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1021, i));
                fDataArray[10, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1022, i));
                fDataArray[11, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1023, i));
            }
            return result;
        }
        /// <summary>
        /// One page per item of counter 1026 in columns 12-15, plus the header-level values of
        /// fields 1013-1023 placed once on page 1 in columns 1-11, the same columns
        /// GenerateAdd10_23 uses for its per-item rows.
        /// </summary>
        private Int32 GenerateAdd10_24(double aSubDocID)
        {
            int result;

            int countRasp = fBigDocWrapper_GetCounter(aSubDocID, 1026);

            result = Math.Max(1, countRasp);

            fDataArray = new string[16, result + 1];

            for (int i = 1; i <= countRasp; i++)
            {
                fDataArray[12, i] = fBigDocWrapper_GetString(aSubDocID, 1027, i);
                fDataArray[13, i] = fBigDocWrapper_GetString(aSubDocID, 1028, i);
                fDataArray[14, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1029, i));
                fDataArray[15, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1030, i));
            }



            fDataArray[1, 1] = fBigDocWrapper_GetString(aSubDocID, 1013, 0);
            fDataArray[2, 1] = fBigDocWrapper_GetString(aSubDocID, 1014, 0);
            fDataArray[3, 1] = fBigDocWrapper_GetString(aSubDocID, 1015, 0);
            fDataArray[4, 1] = Lib2.ToString(fBigDocWrapper_GetDate(aSubDocID, 1016, 0));
            fDataArray[5, 1] = fBigDocWrapper_GetString(aSubDocID, 1017, 0);
            fDataArray[6, 1] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1018, 0));
            fDataArray[7, 1] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1019, 0));
            fDataArray[8, 1] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1020, 0));
            fDataArray[9, 1] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1021, 0));
            fDataArray[10, 1] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1022, 0));
            fDataArray[11, 1] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1023, 0));


            return result;
        }

        /// <summary>
        /// Same as GenerateAdd10_22 with fields 1100 and 1101.
        /// </summary>
        private Int32 GenerateAdd11_24(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 1100);
            int nPageM = Lib2.Ceiling(count, 7);

            result = Math.Max(1, nPageM);

            fDataArray = new string[11, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 7);
                int col = (i - 1) % 7;
                fDataArray[4 + col, page] = fBigDocWrapper_GetString(aSubDocID, 1101, i);
            }

            return result;
        }
        /// <summary>
        /// One page per item of counter 1126 in columns 11-14, with money in 13 and 14.
        /// </summary>
        private Int32 GenerateAdd11_26(double aSubDocID)
        {
            int result;

            int countRasp = fBigDocWrapper_GetCounter(aSubDocID, 1126);
                
            result = Math.Max(1, countRasp);

            fDataArray = new string[15, result + 1];

            for (int i = 1; i <= countRasp; i++)
            {
                fDataArray[11, i] = fBigDocWrapper_GetString(aSubDocID, 1127, i);
                fDataArray[12, i] = fBigDocWrapper_GetString(aSubDocID, 1128, i);
                fDataArray[13, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1129, i));
                fDataArray[14, i] = Lib2.ToString(fBigDocWrapper_GetVMoney(aSubDocID, 1130, i));
            }

            return result;
        }

        /// <summary>
        /// Items of counter 1208, two per page in columns 2/3.
        /// </summary>
        private Int32 GenerateAdd12_27(double aSubDocID)
        {
            int result;

            int count = fBigDocWrapper_GetCounter(aSubDocID, 1208);
            int nPageM = Lib2.Ceiling(count, 2);

            result = Math.Max(1, nPageM);

            fDataArray = new string[12, result + 1];

            for (int i = 1; i <= count; i++)
            {
                int page = Lib2.Ceiling(i, 2);
                int col = (i - 1) % 2;
                fDataArray[2 + col, page] = fBigDocWrapper_GetString(aSubDocID, 1209, i);
            }

            return result;
        }

        /// <summary>
        /// Replaces fDataArray with one of aCountField + 1 columns and aCountPage + 1 pages,
        /// copying columns 1..aCountField of pages 1..aCountPageOld; index 0 is not copied. It does
        /// nothing unless the page count grows, and aCountPageOld must not exceed the old array's
        /// last page, since the copy reads up to it.
        /// </summary>
        private void ReDimfDataArray(int aCountField, int aCountPage, int aCountPageOld)
        {
            if (aCountPage > aCountPageOld) {
                string[,] newDataArray = new string[aCountField + 1, aCountPage + 1];

                for (int i = 1; i <= aCountPageOld; i++) {
                    for (int j = 1; j <= aCountField; j++) {
                        newDataArray[j, i] = fDataArray[j, i];
                    }
                }
                fDataArray = newDataArray;
            }
        }

        #endregion

        #region "Access BigDocWrapper.dll"

        /// <summary>
        /// The wrapper takes the volume type as text; callers treat a returned 0 as no volume.
        /// </summary>
        private double fBigDocWrapper_FindVolume(int aVolType)
        {
            double result;
            result = fBigDocWrapper.FindVolume(aVolType.ToString());
            return result;
        }

        private int fBigDocWrapper_GetSubDocsCountInVolume(double aVolumeID)
        {
            int result;
            result = fBigDocWrapper.GetSubDocsCountInVolume((int)aVolumeID);
            return result;
        }

        /// <summary>
        /// Each accessor truncates the double sub-document id to int before calling the wrapper.
        /// </summary>
        private int fBigDocWrapper_GetCounter(double aSubDocID, int aKey)
        {
            int result;
            result = fBigDocWrapper.GetCounter((int)aSubDocID, aKey);
            return result;
        }

        private string fBigDocWrapper_GetString(double aSubDocID, int aKey,  int aLineNum=0)
        {
            string result;
            result = Convert.ToString(fBigDocWrapper.GetString((int)aSubDocID, aKey, aLineNum));
            return result;
        }
        /// <summary>
        /// Money and date values come back as dynamic and are formatted by Lib2.ToString at the
        /// call sites.
        /// </summary>
        private dynamic fBigDocWrapper_GetVMoney(double aSubDocID, int aKey, int aLineNum=0)
        {
            dynamic result;
            result = fBigDocWrapper.GetVMoney((int)aSubDocID, aKey, aLineNum);
            return result;
        }
        private dynamic fBigDocWrapper_GetDate(double aSubDocID, int aKey, int aLineNum=0)
        {
            dynamic result;
            result = fBigDocWrapper.GetDate((int)aSubDocID, aKey, aLineNum);
            return result;
        }
        /// <summary>
        /// Only GetCell calls this, for keys starting with L.
        /// </summary>
        private object fBigDocWrapper_GetVLong(double aSubDocID, int aKey, int aLineNum=0)
        {
            object result;
            result = fBigDocWrapper.GetVLong((int)aSubDocID, aKey, aLineNum);
            return result;
        }
        #endregion

    }
}
