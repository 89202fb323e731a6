/*
 * Sets fixed positions, sizes, borders and placeholder text on report labels, with light-cyan
 * boxes for filer name, category, address, TIN and GIN digits.
 */
using System.Drawing;

using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Export;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;

using System.Windows.Forms;
using System.Xml.Schema;

namespace DrasaVex.Client.Desktop.FATCA
{
    public partial class FATCA866 : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Only assigns properties, so every control it touches must already be constructed before
        /// this runs.
        /// </summary>
        private void InitializeComponentPart5()
        {
            // 
            // FLR_GIN15
            // 
            this.FLR_GIN15.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN15.Dpi = 96F;
            this.FLR_GIN15.LocationFloat = new DevExpress.Utils.PointFloat(353F, 288F);
            this.FLR_GIN15.Name = "FLR_GIN15";
            this.FLR_GIN15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN15.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_GIN15.StylePriority.UseBackColor = false;
            this.FLR_GIN15.StylePriority.UseBorders = false;
            this.FLR_GIN15.StylePriority.UseTextAlignment = false;
            this.FLR_GIN15.Text = "00";
            this.FLR_GIN15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN14
            // 
            this.FLR_GIN14.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN14.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.FLR_GIN14.Dpi = 96F;
            this.FLR_GIN14.LocationFloat = new DevExpress.Utils.PointFloat(331F, 288F);
            this.FLR_GIN14.Name = "FLR_GIN14";
            this.FLR_GIN14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN14.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_GIN14.StylePriority.UseBackColor = false;
            this.FLR_GIN14.StylePriority.UseBorders = false;
            this.FLR_GIN14.StylePriority.UseTextAlignment = false;
            this.FLR_GIN14.Text = "00";
            this.FLR_GIN14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN5
            // 
            this.FLR_GIN5.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN5.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN5.Dpi = 96F;
            this.FLR_GIN5.LocationFloat = new DevExpress.Utils.PointFloat(85F, 288F);
            this.FLR_GIN5.Name = "FLR_GIN5";
            this.FLR_GIN5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN5.SizeF = new System.Drawing.SizeF(20.03998F, 22F);
            this.FLR_GIN5.StylePriority.UseBackColor = false;
            this.FLR_GIN5.StylePriority.UseBorders = false;
            this.FLR_GIN5.StylePriority.UseTextAlignment = false;
            this.FLR_GIN5.Text = "00";
            this.FLR_GIN5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN16
            // 
            this.FLR_GIN16.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN16.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN16.Dpi = 96F;
            this.FLR_GIN16.LocationFloat = new DevExpress.Utils.PointFloat(375F, 288F);
            this.FLR_GIN16.Name = "FLR_GIN16";
            this.FLR_GIN16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN16.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_GIN16.StylePriority.UseBackColor = false;
            this.FLR_GIN16.StylePriority.UseBorders = false;
            this.FLR_GIN16.StylePriority.UseTextAlignment = false;
            this.FLR_GIN16.Text = "00";
            this.FLR_GIN16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN13
            // 
            this.FLR_GIN13.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN13.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN13.Dpi = 96F;
            this.FLR_GIN13.LocationFloat = new DevExpress.Utils.PointFloat(293.5F, 288F);
            this.FLR_GIN13.Name = "FLR_GIN13";
            this.FLR_GIN13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN13.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_GIN13.StylePriority.UseBackColor = false;
            this.FLR_GIN13.StylePriority.UseBorders = false;
            this.FLR_GIN13.StylePriority.UseTextAlignment = false;
            this.FLR_GIN13.Text = "00";
            this.FLR_GIN13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN12
            // 
            this.FLR_GIN12.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN12.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.FLR_GIN12.Dpi = 96F;
            this.FLR_GIN12.LocationFloat = new DevExpress.Utils.PointFloat(271.5F, 288F);
            this.FLR_GIN12.Name = "FLR_GIN12";
            this.FLR_GIN12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN12.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_GIN12.StylePriority.UseBackColor = false;
            this.FLR_GIN12.StylePriority.UseBorders = false;
            this.FLR_GIN12.StylePriority.UseTextAlignment = false;
            this.FLR_GIN12.Text = "00";
            this.FLR_GIN12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN10
            // 
            this.FLR_GIN10.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN10.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN10.Dpi = 96F;
            this.FLR_GIN10.LocationFloat = new DevExpress.Utils.PointFloat(210F, 288F);
            this.FLR_GIN10.Name = "FLR_GIN10";
            this.FLR_GIN10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN10.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_GIN10.StylePriority.UseBackColor = false;
            this.FLR_GIN10.StylePriority.UseBorders = false;
            this.FLR_GIN10.StylePriority.UseTextAlignment = false;
            this.FLR_GIN10.Text = "00";
            this.FLR_GIN10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN9
            // 
            this.FLR_GIN9.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN9.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN9.Dpi = 96F;
            this.FLR_GIN9.LocationFloat = new DevExpress.Utils.PointFloat(188F, 288F);
            this.FLR_GIN9.Name = "FLR_GIN9";
            this.FLR_GIN9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN9.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_GIN9.StylePriority.UseBackColor = false;
            this.FLR_GIN9.StylePriority.UseBorders = false;
            this.FLR_GIN9.StylePriority.UseTextAlignment = false;
            this.FLR_GIN9.Text = "00";
            this.FLR_GIN9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN3
            // 
            this.FLR_GIN3.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN3.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN3.Dpi = 96F;
            this.FLR_GIN3.LocationFloat = new DevExpress.Utils.PointFloat(44F, 288F);
            this.FLR_GIN3.Name = "FLR_GIN3";
            this.FLR_GIN3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN3.SizeF = new System.Drawing.SizeF(20.03998F, 22F);
            this.FLR_GIN3.StylePriority.UseBackColor = false;
            this.FLR_GIN3.StylePriority.UseBorders = false;
            this.FLR_GIN3.StylePriority.UseTextAlignment = false;
            this.FLR_GIN3.Text = "00";
            this.FLR_GIN3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_GIN4
            // 
            this.FLR_GIN4.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_GIN4.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_GIN4.Dpi = 96F;
            this.FLR_GIN4.LocationFloat = new DevExpress.Utils.PointFloat(64.95996F, 288F);
            this.FLR_GIN4.Name = "FLR_GIN4";
            this.FLR_GIN4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_GIN4.SizeF = new System.Drawing.SizeF(20.03998F, 22F);
            this.FLR_GIN4.StylePriority.UseBackColor = false;
            this.FLR_GIN4.StylePriority.UseBorders = false;
            this.FLR_GIN4.StylePriority.UseTextAlignment = false;
            this.FLR_GIN4.Text = "00";
            this.FLR_GIN4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel35
            // 
            this.xrLabel35.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel35.Dpi = 96F;
            this.xrLabel35.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(432F, 266F);
            this.xrLabel35.Name = "xrLabel35";
            this.xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel35.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel35.StylePriority.UseBorders = false;
            this.xrLabel35.StylePriority.UseFont = false;
            this.xrLabel35.StylePriority.UseTextAlignment = false;
            this.xrLabel35.Text = "5";
            this.xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel34
            // 
            this.xrLabel34.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel34.Dpi = 96F;
            this.xrLabel34.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(3F, 266F);
            this.xrLabel34.Name = "xrLabel34";
            this.xrLabel34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel34.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel34.StylePriority.UseBorders = false;
            this.xrLabel34.StylePriority.UseFont = false;
            this.xrLabel34.StylePriority.UseTextAlignment = false;
            this.xrLabel34.Text = "4";
            this.xrLabel34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel33
            // 
            this.xrLabel33.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel33.Dpi = 96F;
            this.xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(452F, 266F);
            this.xrLabel33.Name = "xrLabel33";
            this.xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel33.SizeF = new System.Drawing.SizeF(316.0001F, 22F);
            this.xrLabel33.StylePriority.UseBorders = false;
            this.xrLabel33.StylePriority.UseTextAlignment = false;
            this.xrLabel33.Text = "TIN";
            this.xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FLR_TIN
            // 
            this.FLR_TIN.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_TIN.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.FLR_TIN.Dpi = 96F;
            this.FLR_TIN.LocationFloat = new DevExpress.Utils.PointFloat(432F, 288F);
            this.FLR_TIN.Name = "FLR_TIN";
            this.FLR_TIN.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_TIN.SizeF = new System.Drawing.SizeF(335.9999F, 22F);
            this.FLR_TIN.StylePriority.UseBackColor = false;
            this.FLR_TIN.StylePriority.UseBorders = false;
            this.FLR_TIN.StylePriority.UseTextAlignment = false;
            this.FLR_TIN.Text = "xrLabel31";
            this.FLR_TIN.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel31
            // 
            this.xrLabel31.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel31.Dpi = 96F;
            this.xrLabel31.LocationFloat = new DevExpress.Utils.PointFloat(23F, 266F);
            this.xrLabel31.Name = "xrLabel31";
            this.xrLabel31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel31.SizeF = new System.Drawing.SizeF(409F, 22F);
            this.xrLabel31.StylePriority.UseBorders = false;
            this.xrLabel31.StylePriority.UseTextAlignment = false;
            this.xrLabel31.Text = "Global intermediary identification number (GIN)";
            this.xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel30
            // 
            this.xrLabel30.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel30.Dpi = 96F;
            this.xrLabel30.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(513F, 221F);
            this.xrLabel30.Name = "xrLabel30";
            this.xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel30.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel30.StylePriority.UseBorders = false;
            this.xrLabel30.StylePriority.UseFont = false;
            this.xrLabel30.StylePriority.UseTextAlignment = false;
            this.xrLabel30.Text = "3c";
            this.xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel29
            // 
            this.xrLabel29.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel29.Dpi = 96F;
            this.xrLabel29.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(258F, 221F);
            this.xrLabel29.Name = "xrLabel29";
            this.xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel29.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel29.StylePriority.UseBorders = false;
            this.xrLabel29.StylePriority.UseFont = false;
            this.xrLabel29.StylePriority.UseTextAlignment = false;
            this.xrLabel29.Text = "3b";
            this.xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel28
            // 
            this.xrLabel28.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel28.Dpi = 96F;
            this.xrLabel28.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(3F, 221F);
            this.xrLabel28.Name = "xrLabel28";
            this.xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel28.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel28.StylePriority.UseBorders = false;
            this.xrLabel28.StylePriority.UseFont = false;
            this.xrLabel28.StylePriority.UseTextAlignment = false;
            this.xrLabel28.Text = "3a";
            this.xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel26
            // 
            this.xrLabel26.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel26.Dpi = 96F;
            this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(533F, 221F);
            this.xrLabel26.Name = "xrLabel26";
            this.xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel26.SizeF = new System.Drawing.SizeF(234.9999F, 22F);
            this.xrLabel26.StylePriority.UseBorders = false;
            this.xrLabel26.StylePriority.UseTextAlignment = false;
            this.xrLabel26.Text = "Country, including postal code";
            this.xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FLR_COUNTRY
            // 
            this.FLR_COUNTRY.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_COUNTRY.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FLR_COUNTRY.Dpi = 96F;
            this.FLR_COUNTRY.LocationFloat = new DevExpress.Utils.PointFloat(513F, 243F);
            this.FLR_COUNTRY.Name = "FLR_COUNTRY";
            this.FLR_COUNTRY.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_COUNTRY.SizeF = new System.Drawing.SizeF(254.9999F, 22F);
            this.FLR_COUNTRY.StylePriority.UseBackColor = false;
            this.FLR_COUNTRY.StylePriority.UseBorders = false;
            this.FLR_COUNTRY.StylePriority.UseTextAlignment = false;
            this.FLR_COUNTRY.Text = "xrLabel22";
            this.FLR_COUNTRY.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel24
            // 
            this.xrLabel24.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrLabel24.Dpi = 96F;
            this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(278.08F, 221F);
            this.xrLabel24.Name = "xrLabel24";
            this.xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel24.SizeF = new System.Drawing.SizeF(234.92F, 22F);
            this.xrLabel24.StylePriority.UseBorders = false;
            this.xrLabel24.StylePriority.UseTextAlignment = false;
            this.xrLabel24.Text = "State, province, or region";
            this.xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FLR_STATE
            // 
            this.FLR_STATE.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_STATE.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_STATE.Dpi = 96F;
            this.FLR_STATE.LocationFloat = new DevExpress.Utils.PointFloat(258F, 243F);
            this.FLR_STATE.Name = "FLR_STATE";
            this.FLR_STATE.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_STATE.SizeF = new System.Drawing.SizeF(255F, 22F);
            this.FLR_STATE.StylePriority.UseBackColor = false;
            this.FLR_STATE.StylePriority.UseBorders = false;
            this.FLR_STATE.StylePriority.UseTextAlignment = false;
            this.FLR_STATE.Text = "xrLabel22";
            this.FLR_STATE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FLR_CITY
            // 
            this.FLR_CITY.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_CITY.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FLR_CITY.Dpi = 96F;
            this.FLR_CITY.LocationFloat = new DevExpress.Utils.PointFloat(3F, 243F);
            this.FLR_CITY.Name = "FLR_CITY";
            this.FLR_CITY.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_CITY.SizeF = new System.Drawing.SizeF(255F, 22F);
            this.FLR_CITY.StylePriority.UseBackColor = false;
            this.FLR_CITY.StylePriority.UseBorders = false;
            this.FLR_CITY.StylePriority.UseTextAlignment = false;
            this.FLR_CITY.Text = "xrLabel22";
            this.FLR_CITY.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel22
            // 
            this.xrLabel22.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel22.Dpi = 96F;
            this.xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(23F, 221F);
            this.xrLabel22.Name = "xrLabel22";
            this.xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel22.SizeF = new System.Drawing.SizeF(235F, 22F);
            this.xrLabel22.StylePriority.UseBorders = false;
            this.xrLabel22.StylePriority.UseTextAlignment = false;
            this.xrLabel22.Text = "City or town";
            this.xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FLR_STREET
            // 
            this.FLR_STREET.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_STREET.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FLR_STREET.Dpi = 96F;
            this.FLR_STREET.LocationFloat = new DevExpress.Utils.PointFloat(3F, 199F);
            this.FLR_STREET.Name = "FLR_STREET";
            this.FLR_STREET.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_STREET.SizeF = new System.Drawing.SizeF(764.9999F, 22F);
            this.FLR_STREET.StylePriority.UseBackColor = false;
            this.FLR_STREET.StylePriority.UseBorders = false;
            this.FLR_STREET.StylePriority.UseTextAlignment = false;
            this.FLR_STREET.Text = "999";
            this.FLR_STREET.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // xrLabel20
            // 
            this.xrLabel20.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel20.Dpi = 96F;
            this.xrLabel20.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(0F, 177F);
            this.xrLabel20.Name = "xrLabel20";
            this.xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel20.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel20.StylePriority.UseBorders = false;
            this.xrLabel20.StylePriority.UseFont = false;
            this.xrLabel20.StylePriority.UseTextAlignment = false;
            this.xrLabel20.Text = "2";
            this.xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel19
            // 
            this.xrLabel19.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel19.Dpi = 96F;
            this.xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(20F, 177F);
            this.xrLabel19.Name = "xrLabel19";
            this.xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel19.SizeF = new System.Drawing.SizeF(748F, 22F);
            this.xrLabel19.StylePriority.UseBorders = false;
            this.xrLabel19.StylePriority.UseTextAlignment = false;
            this.xrLabel19.Text = "Number, street, and room or suite no. ( if P.O. box, see instructions )";
            this.xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // FLR_CAT2
            // 
            this.FLR_CAT2.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_CAT2.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.FLR_CAT2.Dpi = 96F;
            this.FLR_CAT2.LocationFloat = new DevExpress.Utils.PointFloat(696.96F, 132.58F);
            this.FLR_CAT2.Name = "FLR_CAT2";
            this.FLR_CAT2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_CAT2.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_CAT2.StylePriority.UseBackColor = false;
            this.FLR_CAT2.StylePriority.UseBorders = false;
            this.FLR_CAT2.StylePriority.UseTextAlignment = false;
            this.FLR_CAT2.Text = "00";
            this.FLR_CAT2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_CAT1
            // 
            this.FLR_CAT1.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_CAT1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.FLR_CAT1.Dpi = 96F;
            this.FLR_CAT1.LocationFloat = new DevExpress.Utils.PointFloat(674.96F, 132.58F);
            this.FLR_CAT1.Name = "FLR_CAT1";
            this.FLR_CAT1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_CAT1.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.FLR_CAT1.StylePriority.UseBackColor = false;
            this.FLR_CAT1.StylePriority.UseBorders = false;
            this.FLR_CAT1.StylePriority.UseTextAlignment = false;
            this.FLR_CAT1.Text = "00";
            this.FLR_CAT1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // FLR_NAME
            // 
            this.FLR_NAME.BackColor = System.Drawing.Color.LightCyan;
            this.FLR_NAME.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.FLR_NAME.Dpi = 96F;
            this.FLR_NAME.LocationFloat = new DevExpress.Utils.PointFloat(2F, 155F);
            this.FLR_NAME.Name = "FLR_NAME";
            this.FLR_NAME.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FLR_NAME.SizeF = new System.Drawing.SizeF(449F, 22F);
            this.FLR_NAME.StylePriority.UseBackColor = false;
            this.FLR_NAME.StylePriority.UseBorders = false;
            this.FLR_NAME.StylePriority.UseTextAlignment = false;
            this.FLR_NAME.Text = "999";
            this.FLR_NAME.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // xrLabel15
            // 
            this.xrLabel15.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel15.Dpi = 96F;
            this.xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(473.96F, 132.58F);
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel15.SizeF = new System.Drawing.SizeF(199F, 22.08F);
            this.xrLabel15.StylePriority.UseBorders = false;
            this.xrLabel15.StylePriority.UseTextAlignment = false;
            this.xrLabel15.Text = "Enter the filer category (see instructions)";
            this.xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            this.xrLabel14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel14.Dpi = 96F;
            this.xrLabel14.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(453.96F, 132.66F);
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel14.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel14.StylePriority.UseBorders = false;
            this.xrLabel14.StylePriority.UseFont = false;
            this.xrLabel14.StylePriority.UseTextAlignment = false;
            this.xrLabel14.Text = "1b";
            this.xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel13
            // 
            this.xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrLabel13.Dpi = 96F;
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(22F, 132.58F);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel13.SizeF = new System.Drawing.SizeF(429F, 22F);
            this.xrLabel13.StylePriority.UseBorders = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = "Name of filer";
            this.xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            this.xrLabel12.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel12.Dpi = 96F;
            this.xrLabel12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(0F, 132.58F);
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel12.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel12.StylePriority.UseBorders = false;
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = "1a";
            this.xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel11
            // 
            this.xrLabel11.BackColor = System.Drawing.Color.Black;
            this.xrLabel11.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrLabel11.Dpi = 96F;
            this.xrLabel11.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel11.ForeColor = System.Drawing.Color.White;
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(2F, 110.58F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel11.SizeF = new System.Drawing.SizeF(55F, 22F);
            this.xrLabel11.StylePriority.UseBackColor = false;
            this.xrLabel11.StylePriority.UseBorders = false;
        }
    }
}
