/*
 * Cleans up text taken from spreadsheet cells before import. Blank cells become empty strings,
 * one-character values get a leading zero, and numeric text loses its spaces and has commas turned
 * into points. tochka always applies that numeric cleanup, while delim applies it only when
 * B2CellInfoList gives the cell's type as "N" or "M", or when forced. part reads from the shared
 * part_ grid, which must be filled before part is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Module.Interface;
using DevExpress.XtraEditors;
using dBASE.NET;
using System.ServiceProcess;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.ViewModel.Parsing;
using Csla;
using DrasaVex.Client.Main.Module.Interface;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DocumentFormat.OpenXml;
using DrasaVex.Client.Main.ViewModel;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using Ico = System.Drawing.Icon;

namespace DrasaVex.Client.Desktop
{
    public partial class ImportExcelBD : DevExpress.XtraEditors.XtraForm, IExcelForm
    {
        /// <summary>
        /// Shared grid read by part; calling part before it is assigned fails on indexing.
        /// </summary>
        dynamic[,] part_;
        string no_comma_spaces(string value_)
        {
            return str.replace(value_, ", ", ",");
        }

        string mustbe2(string value_)
        {
            // Example: "7" becomes "07", while "12" and "" are returned as they are.
            if (str.len(value_) == 1) return "0" + value_;
            else return value_;
        }

        string get_string(dynamic value_, int x, int y)
        {
            // The null check comes first, so a blank cell returns "" instead of being converted.
            if (value_[x, y] == null) return "";
            else return Convert.ToString(value_[x, y]);
        }

        string tochka(string value)
        {
            string temp = "";
            if (String.IsNullOrWhiteSpace(value)) return "";
            temp = value;
            // Этот код убирает пробелы из числовых значений
            temp = str.replace(temp, " ", "");
            // Example: "1 234,5" becomes "1234.5".
            temp = str.replace(temp, ",", ".");
            return temp;
        }

        string delim(string value, string adres, bool force = false)
        {
            // Both the value and the cell address are required; if either is missing, the result
            // is "".
            if ((String.IsNullOrWhiteSpace(value)) || (String.IsNullOrWhiteSpace(adres))) return "";
            string temp = value;
            // Этот код убирает пробелы из числовых значений
            bool tobereplaced = false;
            // The type is looked up by the current report and address; a null type leaves the
            // value unchanged unless force is set.
            string t = B2CellInfoList.Instance.GetTypeCell(report_id_, adres);
            if (t != null)
                if ((t == "N") || (t == "M"))
                    tobereplaced = true;
            // Example: with type "N", "2 500,75" becomes "2500.75"; for other types the text is
            // returned untouched.
            if ((tobereplaced) || (force))
            {
                temp = str.replace(temp, " ", "");
                temp = str.replace(temp, ",", ".");
            }
            return temp;
        }

        string part(int index_, int num)
        {
            string r = "";
            // A null cell returns "" at once; if conversion throws, r stays empty, so the caller
            // also gets "".
            if (part_[index_, num] == null) return "";
            else try 
            {
                r = Convert.ToString(part_[index_, num]);
            }
            catch { }
            return str.trim(r);
        }

    } // class
} // namespace
