/*
 * Runs the row checks for one part of a big-data document in batches. GetIterationList fetches the
 * stored row ids and turns each into an iteration key, and ProcessIteration loads a window of up
 * to rowCount rows from that id and verifies it. VerifyOneRow chooses the B2BDVerifyRow check by
 * template and part code and returns its messages, and ProcessIteration tags each message with the
 * delimiter and the iteration key. The constructor must run first, because it builds the
 * B2BDVerifyRow shared by all iterations and computes the sum passed to the checks for parts 8 and
 * 8.1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.BigData.Info;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.ResourceList;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public class B2BDVerifyProcess
    {
        private string _partCode;
        private string _partName;
        private ReportParams _rp = null;
        private LinearStruct _listRow = null;
        private B2BDVerifyRow _verRow = null;
        /// <summary>
        /// Counts ProcessIteration calls and is passed on as the row number; it starts at 0, so the
        /// first call passes 1.
        /// </summary>
        private int _numRow;
        private bool _checkUniqueAttr;
        private B2Calculate _calc;
        /// <summary>
        /// Computed once in the constructor and passed unchanged to every check for part 8 or 8.1.
        /// </summary>
        private Decimal _summ9_91;
        DateTime dat2;
        public B2BDVerifyProcess(string partCode, string partName, string partHint, ReportParams rp, B2Calculate calc, bool checkUniqueAttr=false)
        {
            SetPartCode(partCode, partName, partHint);
            _rp = rp;
            _listRow = new LinearStruct();
            _verRow = new B2BDVerifyRow(partCode, partName, partHint, rp,calc);
            _checkUniqueAttr = checkUniqueAttr;
            _calc = calc;
            // The calculator evaluates a SUM over a fixed list of cell codes, and
            // Convert.ToDecimal turns the result into a decimal; this runs for every part, though
            // only parts 8 and 8.1 receive it.
            _summ9_91 = Convert.ToDecimal(_calc.Express("SUM(090004400004;090004500004;090004800004;090004900004;090005200004;090005300004)"));
        }

        /// <summary>
        /// Sets only this object's part fields; _verRow keeps the part it was constructed with.
        /// </summary>
        public void SetPartCode(string partCode, string partName, string partHint)
        {
            _partCode = partCode;
            _partName = partName;
        }
        /// <summary>
        /// Largest number of rows loaded and checked in one iteration.
        /// </summary>
        int rowCount = 3000; 

        public List<string> GetIterationList()
        {
            List<string> pz = new List<string>();

            // new Guid throws FormatException when DocId is not GUID text; the criteria carry the
            // report's part code, database name and table number.
            ListRowIdInfo rowInfo = Csla.DataPortal.Fetch<ListRowIdInfo>(new ListRowIdInfoCriteria(new Guid(_rp.DocId), _partCode, _rp.DbName, false, _rp.TableNo, null));
            List<int> listDb = rowInfo.RowIds;

            IEnumerable<string> list = listDb.Select(s => Convert.ToString(s));
            foreach (string str in list)
                pz.Add(str);
            return pz;
        }

        /// <summary>
        /// iterationNum is a row id from GetIterationList and maxNum is the last row id. The window
        /// starts at that id and is clipped so it ends at maxNum.
        /// </summary>
        public List<string> ProcessIteration(string iterationNum, int maxNum, Enums.Templates doc)
        {
            int rowIdbegin = Convert.ToInt32(iterationNum);
            int iterRowCount = rowCount;


            // Example: a start of 9001 with maxNum 10000 gives 10000 - 9001 + 1 = 1000 rows, while
            // a start of 1 with maxNum 10000 keeps 3000.
            if (rowIdbegin + rowCount > maxNum) iterRowCount = maxNum - rowIdbegin + 1;

            // A start past maxNum makes the count zero or negative, and the full rowCount is used
            // instead.
            if (iterRowCount <= 0) iterRowCount = rowCount;



            //Чтение строк из базы
            _verRow.RefreshData(rowIdbegin, iterRowCount);
            // Incremented after loading, so the number passed on counts the iterations run on this
            // instance. VerifyOneRow then gets the window's first id, and each returned message
            // gets VerifyDocument._delimiter and iterationNum appended; a null result makes Select
            // throw ArgumentNullException.
            _numRow++;

            //Выбираем запись для проверки
            return VerifyOneRow(rowIdbegin, _numRow, doc).Select(s => s + VerifyDocument._delimiter + iterationNum).ToList();

            
        }

        /// <summary>
        /// Dispatches on the template and, for NDS and INO templates, also on _partCode; profit
        /// templates ignore the part code.
        /// </summary>
        public List<string> VerifyOneRow(int rowId, int rowNum, DrasaVex.Client.Main.Controller.BigData.Enums.Templates doc)
        {
            DateTime dat1 = DateTime.Now;
            switch (doc)
            {
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.PROFIT_2015:
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.PROFIT_2016:
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.PROFIT_2020:
                    return _verRow.Verify_Pribil_2(rowId, rowNum);

                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.NDS_2015:
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.NDS_2017:
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.NDS_2019:
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.NDS_2025:
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.NDS_2026:
                case DrasaVex.Client.Main.Controller.BigData.Enums.Templates.NDS_2021:
                    switch (_partCode)
                    {
                        case "8":
                        case "8.1":
                            // Parts 8 and 8.1 share one check, with a bool telling them apart;
                            // only this check receives _summ9_91.
                            return _verRow.Verify_NDS_8_81(rowId, rowNum, _partCode == "8.1", _checkUniqueAttr, _summ9_91);
                        case "9":
                        case "9.1":
                            return _verRow.Verify_NDS_9_91(rowId, rowNum, _partCode == "9.1", _checkUniqueAttr);
                        case "10":
                            // Part 10 uses the 2021 variant only for NDS_2021; every other NDS
                            // template uses Verify_NDS_10.
                            if (doc == Templates.NDS_2021) return _verRow.Verify_NDS_10_2021(rowId, rowNum, _checkUniqueAttr); else return _verRow.Verify_NDS_10(rowId, rowNum, _checkUniqueAttr);
                        case "11":
                            return _verRow.Verify_NDS_11(rowId, rowNum, _checkUniqueAttr);
                        case "12":
                            return _verRow.Verify_NDS_12(rowId, rowNum, _checkUniqueAttr);
                    }
                    break;
                case Templates.INO_2021:
                    switch (_partCode)
                    {
                        case "3":
                            return _verRow.Verify_Ino_3(rowId, rowNum);
                        case "31":
                            return _verRow.Verify_Ino_31(rowId, rowNum);
                        // Parts 4 and 41 of INO_2021 run no row checks and return an empty list
                        // rather than null.
                        case "4":
                            return new List<string>();
                        case "41":
                            return new List<string>();
                    }
                    break;
                case Templates.INO_2024:
                    switch (_partCode)
                    {
                        case "32":
                            return _verRow.Verify_Ino_32(rowId, rowNum);
                        case "33":
                            return _verRow.Verify_Ino_33(rowId, rowNum);
                        case "42":
                            return _verRow.Verify_Ino_42(rowId, rowNum);
                    }
                    break;
                // INO_2026 has its own variants of parts 32, 33 and 42, plus part 34, which
                // INO_2024 does not handle.
                case Templates.INO_2026:
                    switch (_partCode)
                    {
                        case "32":
                            return _verRow.Verify_Ino_32_2026(rowId, rowNum);
                        case "33":
                            return _verRow.Verify_Ino_33_2026(rowId, rowNum);
                        case "42":
                            return _verRow.Verify_Ino_42_2026(rowId, rowNum);
                        case "34":
                            return _verRow.Verify_Ino_34_2026(rowId, rowNum);
                    }
                    break;
            }
            // Reached for any template and part pair without a case, including NDS parts other
            // than 8, 8.1, 9, 9.1, 10, 11 and 12.
            return null;
        }
    }
}
