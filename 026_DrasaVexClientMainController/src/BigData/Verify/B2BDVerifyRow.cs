/*
 * Evaluates row-level verification rules in a partial class that also holds report grids, report
 * parameters and a calculator. Each formula is passed through B2BaseFunctions.RelplaceKey with the
 * row and fixPart, evaluated by _calc, and then has its @@@ and ~~~ markers turned back into
 * parentheses. BigDataCheckup compares two such results with a Signs operator, gated by an
 * optional filter, while Calculate returns a single result as text.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public partial class B2BDVerifyRow
    {
        /*** Variables Fields ***/
        private bool _dIsNumCorrPresent = false;
        private bool _dIsAnyCorrPresent = false;

        //**********Table 1 **********
        private B2ReportBigPart _model;
        private B2BigGrid _grid;

        private B2BigGrid _grid_040043;

        private B2BigGrid _grid_051052;
        private B2BigGrid _grid_150;

        private B2BigGrid _grid_100110;

        private B2BigGrid _grid_120;
        private B2BigGrid _grid_130;

        private B2BigGrid _grid_100;
        private B2BigGrid _grid_120130;

        private B2BigGrid _grid_035;
        private B2BigGrid _grid_115;
        private B2BigGrid _grid_180;
        private B2BigGrid _grid_200210;

        private B2BigGrid _grid_120210;
        private B2BigGrid _grid_116;
        private B2BigGrid _grid_036;

        private B2BigGrid _grid_trace;

        //**********Table 1 *********

        private string _partCode;
        private string _partName;

        private ReportParams _rp;
        private Templates _version_prib;
        private Templates _version_nds;

        private MultiIncomesMode _mMode;

        private Dictionary<string, int> _uniqueNum;

        private List<B2BGLinearStruct> _listOneRow;

        /// <summary>
        /// Both methods below call _calc directly, so it must be assigned before either is used, or
        /// they throw a NullReferenceException.
        /// </summary>
        private B2Calculate _calc;

        public Dictionary<int, List<B2BGLinearStruct>> _allRow;

        /*** Checkups ***/
        public bool BigDataCheckup(string filter, string left, string right, Signs sign, Dictionary<int, string> row, string fixPart)
        {
            // Starts as true, so the check passes when the filter evaluates false or when the sign
            // is not one of the cases in the switch.
            bool result1 = true;

            // A null or whitespace filter means the rule always applies. Otherwise the filter text
            // goes through the same key replacement before _calc.Filter decides.
            if (string.IsNullOrWhiteSpace(filter) || _calc.Filter(B2BaseFunctions.RelplaceKey(filter, row, fixPart)))
            {
                //Выражения
                string l = (_calc.Express(B2BaseFunctions.RelplaceKey(left, row, fixPart)) ?? "").Replace("@@@", "(").Replace("~~~", ")");
                // A null expression result becomes an empty string, so the text comparisons below
                // never see null.
                string r = (_calc.Express(B2BaseFunctions.RelplaceKey(right, row, fixPart)) ?? "").Replace("@@@", "(").Replace("~~~", ")");

                //суррогат СМ
                decimal dL; decimal.TryParse(l, out dL);
                // A failed TryParse leaves zero, so empty or non-numeric text compares as 0: for
                // example, l = "abc" and r = "0" pass NumberEqually. Parsing uses the current
                // culture.
                decimal dR; decimal.TryParse(r, out dR);

                switch (sign)
                {
                    case Signs.Equally:
                        // Equally and NotEqually compare the raw text, so "1.0" and "1" differ
                        // here but are equal under NumberEqually.
                        result1 = l == r;
                        break;
                    case Signs.NotEqually:
                        result1 = l != r;
                        break;
                    case Signs.NumberEqually:
                        result1 = dL == dR;
                        break;
                    case Signs.NumberNotEqually:
                        result1 = dL != dR;
                        break;
                    case Signs.More:
                        result1 = dL > dR;
                        break;
                    case Signs.MoreOrEqually:
                        result1 = dL >= dR;
                        break;
                    case Signs.Less:
                        result1 = dL < dR;
                        break;
                    case Signs.LessOrEqually:
                        result1 = dL <= dR;
                        break;
                }
            }
            return result1;
        }

        public string Calculate(string formula, Dictionary<int, string> row, string fixPart)
        {
            // Uses the same evaluation and marker restoration as the operands in BigDataCheckup,
            // and returns an empty string when _calc.Express yields null.
            return (_calc.Express(B2BaseFunctions.RelplaceKey(formula, row, fixPart)) ?? "").Replace("@@@", "(").Replace("~~~", ")");
        }
    }
}
