#pragma warning disable 1591

namespace DrasaVex.Client.Desktop.FATCA {
    using DevExpress.XtraReports;
    
    public partial class FATCA866 : DevExpress.XtraReports.UI.XtraReport {

        private void InitializeComponentPart2(){
            // 
            // xrLabel172
            // 
            this.xrLabel172.Name = "xrLabel172";
            this.xrLabel172.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel172.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel172.StylePriority.UseBorders = false;
            this.xrLabel172.StylePriority.UseFont = false;
            this.xrLabel172.StylePriority.UseTextAlignment = false;
            this.xrLabel172.Text = "4a";
            this.xrLabel172.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel173
            // 
            this.xrLabel173.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel173.Dpi = 96F;
            this.xrLabel173.LocationFloat = new DevExpress.Utils.PointFloat(23F, 1071.5F);
            this.xrLabel173.Name = "xrLabel173";
            this.xrLabel173.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel173.SizeF = new System.Drawing.SizeF(360.0799F, 22F);
            this.xrLabel173.StylePriority.UseBorders = false;
            this.xrLabel173.StylePriority.UseTextAlignment = false;
            this.xrLabel173.Text = "Interest";
            this.xrLabel173.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel174
            // 
            this.xrLabel174.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel174.Dpi = 96F;
            this.xrLabel174.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel174.LocationFloat = new DevExpress.Utils.PointFloat(383.9999F, 1071.5F);
            this.xrLabel174.Name = "xrLabel174";
            this.xrLabel174.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel174.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel174.StylePriority.UseBorders = false;
            this.xrLabel174.StylePriority.UseFont = false;
            this.xrLabel174.StylePriority.UseTextAlignment = false;
            this.xrLabel174.Text = "4c";
            this.xrLabel174.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel175
            // 
            this.xrLabel175.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel175.Dpi = 96F;
            this.xrLabel175.LocationFloat = new DevExpress.Utils.PointFloat(404F, 1071.5F);
            this.xrLabel175.Name = "xrLabel175";
            this.xrLabel175.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel175.SizeF = new System.Drawing.SizeF(364.0001F, 22F);
            this.xrLabel175.StylePriority.UseBorders = false;
            this.xrLabel175.StylePriority.UseTextAlignment = false;
            this.xrLabel175.Text = "Gross proceeds/Redemtions";
            this.xrLabel175.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FI_GROSS_REDEMP
            // 
            this.FI_GROSS_REDEMP.BackColor = System.Drawing.Color.LightCyan;
            this.FI_GROSS_REDEMP.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FI_GROSS_REDEMP.Dpi = 96F;
            this.FI_GROSS_REDEMP.LocationFloat = new DevExpress.Utils.PointFloat(383.9999F, 1093.5F);
            this.FI_GROSS_REDEMP.Name = "FI_GROSS_REDEMP";
            this.FI_GROSS_REDEMP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FI_GROSS_REDEMP.SizeF = new System.Drawing.SizeF(384.0002F, 22F);
            this.FI_GROSS_REDEMP.StylePriority.UseBackColor = false;
            this.FI_GROSS_REDEMP.StylePriority.UseBorders = false;
            this.FI_GROSS_REDEMP.StylePriority.UseTextAlignment = false;
            this.FI_GROSS_REDEMP.Text = "xrLabel22";
            this.FI_GROSS_REDEMP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FI_INTEREST
            // 
            this.FI_INTEREST.BackColor = System.Drawing.Color.LightCyan;
            this.FI_INTEREST.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FI_INTEREST.Dpi = 96F;
            this.FI_INTEREST.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1093.5F);
            this.FI_INTEREST.Name = "FI_INTEREST";
            this.FI_INTEREST.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FI_INTEREST.SizeF = new System.Drawing.SizeF(381F, 22F);
            this.FI_INTEREST.StylePriority.UseBackColor = false;
            this.FI_INTEREST.StylePriority.UseBorders = false;
            this.FI_INTEREST.StylePriority.UseTextAlignment = false;
            this.FI_INTEREST.Text = "xrLabel22";
            this.FI_INTEREST.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel166
            // 
            this.xrLabel166.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel166.Dpi = 96F;
            this.xrLabel166.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel166.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1115.5F);
            this.xrLabel166.Name = "xrLabel166";
            this.xrLabel166.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel166.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel166.StylePriority.UseBorders = false;
            this.xrLabel166.StylePriority.UseFont = false;
            this.xrLabel166.StylePriority.UseTextAlignment = false;
            this.xrLabel166.Text = "4b";
            this.xrLabel166.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel167
            // 
            this.xrLabel167.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel167.Dpi = 96F;
            this.xrLabel167.LocationFloat = new DevExpress.Utils.PointFloat(23.46002F, 1115.5F);
            this.xrLabel167.Name = "xrLabel167";
            this.xrLabel167.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel167.SizeF = new System.Drawing.SizeF(360.54F, 22F);
            this.xrLabel167.StylePriority.UseBorders = false;
            this.xrLabel167.StylePriority.UseTextAlignment = false;
            this.xrLabel167.Text = "Dividents";
            this.xrLabel167.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel168
            // 
            this.xrLabel168.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel168.Dpi = 96F;
            this.xrLabel168.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel168.LocationFloat = new DevExpress.Utils.PointFloat(384F, 1115.5F);
            this.xrLabel168.Name = "xrLabel168";
            this.xrLabel168.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel168.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel168.StylePriority.UseBorders = false;
            this.xrLabel168.StylePriority.UseFont = false;
            this.xrLabel168.StylePriority.UseTextAlignment = false;
            this.xrLabel168.Text = "4d";
            this.xrLabel168.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel169
            // 
            this.xrLabel169.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrLabel169.Dpi = 96F;
            this.xrLabel169.LocationFloat = new DevExpress.Utils.PointFloat(404F, 1115.5F);
            this.xrLabel169.Name = "xrLabel169";
            this.xrLabel169.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel169.SizeF = new System.Drawing.SizeF(362.6199F, 22F);
            this.xrLabel169.StylePriority.UseBorders = false;
            this.xrLabel169.StylePriority.UseTextAlignment = false;
            this.xrLabel169.Text = "Other";
            this.xrLabel169.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FI_OTHER
            // 
            this.FI_OTHER.BackColor = System.Drawing.Color.LightCyan;
            this.FI_OTHER.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FI_OTHER.Dpi = 96F;
            this.FI_OTHER.LocationFloat = new DevExpress.Utils.PointFloat(384F, 1137.5F);
            this.FI_OTHER.Name = "FI_OTHER";
            this.FI_OTHER.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FI_OTHER.SizeF = new System.Drawing.SizeF(384.0001F, 22F);
            this.FI_OTHER.StylePriority.UseBackColor = false;
            this.FI_OTHER.StylePriority.UseBorders = false;
            this.FI_OTHER.StylePriority.UseTextAlignment = false;
            this.FI_OTHER.Text = "xrLabel22";
            this.FI_OTHER.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FI_DIVIDENTS
            // 
            this.FI_DIVIDENTS.BackColor = System.Drawing.Color.LightCyan;
            this.FI_DIVIDENTS.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FI_DIVIDENTS.Dpi = 96F;
            this.FI_DIVIDENTS.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1137.5F);
            this.FI_DIVIDENTS.Name = "FI_DIVIDENTS";
            this.FI_DIVIDENTS.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FI_DIVIDENTS.SizeF = new System.Drawing.SizeF(380.0799F, 22F);
            this.FI_DIVIDENTS.StylePriority.UseBackColor = false;
            this.FI_DIVIDENTS.StylePriority.UseBorders = false;
            this.FI_DIVIDENTS.StylePriority.UseTextAlignment = false;
            this.FI_DIVIDENTS.Text = "xrLabel22";
            this.FI_DIVIDENTS.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel160
            // 
            this.xrLabel160.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel160.Dpi = 96F;
            this.xrLabel160.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel160.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1027.5F);
            this.xrLabel160.Name = "xrLabel160";
            this.xrLabel160.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel160.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel160.StylePriority.UseBorders = false;
            this.xrLabel160.StylePriority.UseFont = false;
            this.xrLabel160.StylePriority.UseTextAlignment = false;
            this.xrLabel160.Text = "3a";
            this.xrLabel160.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel161
            // 
            this.xrLabel161.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel161.Dpi = 96F;
            this.xrLabel161.LocationFloat = new DevExpress.Utils.PointFloat(23F, 1027.5F);
            this.xrLabel161.Name = "xrLabel161";
            this.xrLabel161.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel161.SizeF = new System.Drawing.SizeF(361F, 22F);
            this.xrLabel161.StylePriority.UseBorders = false;
            this.xrLabel161.StylePriority.UseTextAlignment = false;
            this.xrLabel161.Text = "Account balance";
            this.xrLabel161.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FI_ACC_BALANCE
            // 
            this.FI_ACC_BALANCE.BackColor = System.Drawing.Color.LightCyan;
            this.FI_ACC_BALANCE.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.FI_ACC_BALANCE.Dpi = 96F;
            this.FI_ACC_BALANCE.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1049.5F);
            this.FI_ACC_BALANCE.Name = "FI_ACC_BALANCE";
            this.FI_ACC_BALANCE.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FI_ACC_BALANCE.SizeF = new System.Drawing.SizeF(381F, 22F);
            this.FI_ACC_BALANCE.StylePriority.UseBackColor = false;
            this.FI_ACC_BALANCE.StylePriority.UseBorders = false;
            this.FI_ACC_BALANCE.StylePriority.UseTextAlignment = false;
            this.FI_ACC_BALANCE.Text = "xrLabel22";
            this.FI_ACC_BALANCE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel163
            // 
            this.xrLabel163.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel163.Dpi = 96F;
            this.xrLabel163.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel163.LocationFloat = new DevExpress.Utils.PointFloat(384F, 1049.5F);
            this.xrLabel163.Name = "xrLabel163";
            this.xrLabel163.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel163.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel163.StylePriority.UseBorders = false;
            this.xrLabel163.StylePriority.UseFont = false;
            this.xrLabel163.StylePriority.UseTextAlignment = false;
            this.xrLabel163.Text = "3b";
            this.xrLabel163.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel164
            // 
            this.xrLabel164.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel164.Dpi = 96F;
            this.xrLabel164.LocationFloat = new DevExpress.Utils.PointFloat(404F, 1049.5F);
            this.xrLabel164.Name = "xrLabel164";
            this.xrLabel164.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel164.SizeF = new System.Drawing.SizeF(270F, 22F);
            this.xrLabel164.StylePriority.UseBorders = false;
            this.xrLabel164.StylePriority.UseTextAlignment = false;
            this.xrLabel164.Text = "Check if account closed during the year (see instruction)";
            this.xrLabel164.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // lab22
            // 
            this.lab22.BackColor = System.Drawing.Color.Transparent;
            this.lab22.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.lab22.Dpi = 96F;
            this.lab22.LocationFloat = new DevExpress.Utils.PointFloat(384F, 1027.5F);
            this.lab22.Name = "lab22";
            this.lab22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.lab22.SizeF = new System.Drawing.SizeF(384.0001F, 22F);
            this.lab22.StylePriority.UseBackColor = false;
            this.lab22.StylePriority.UseBorders = false;
            this.lab22.StylePriority.UseTextAlignment = false;
            this.lab22.Text = "xrLabel22";
            this.lab22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel154
            // 
            this.xrLabel154.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel154.Dpi = 96F;
            this.xrLabel154.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel154.LocationFloat = new DevExpress.Utils.PointFloat(3F, 983.5F);
            this.xrLabel154.Name = "xrLabel154";
            this.xrLabel154.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel154.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel154.StylePriority.UseBorders = false;
            this.xrLabel154.StylePriority.UseFont = false;
            this.xrLabel154.StylePriority.UseTextAlignment = false;
            this.xrLabel154.Text = "1";
            this.xrLabel154.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel155
            // 
            this.xrLabel155.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel155.Dpi = 96F;
            this.xrLabel155.LocationFloat = new DevExpress.Utils.PointFloat(23.92007F, 983.5F);
            this.xrLabel155.Name = "xrLabel155";
            this.xrLabel155.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel155.SizeF = new System.Drawing.SizeF(360.0799F, 22F);
            this.xrLabel155.StylePriority.UseBorders = false;
            this.xrLabel155.StylePriority.UseTextAlignment = false;
            this.xrLabel155.Text = "Account number";
            this.xrLabel155.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel156
            // 
            this.xrLabel156.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel156.Dpi = 96F;
            this.xrLabel156.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel156.LocationFloat = new DevExpress.Utils.PointFloat(384F, 983.5F);
            this.xrLabel156.Name = "xrLabel156";
            this.xrLabel156.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel156.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel156.StylePriority.UseBorders = false;
            this.xrLabel156.StylePriority.UseFont = false;
            this.xrLabel156.StylePriority.UseTextAlignment = false;
            this.xrLabel156.Text = "2";
            this.xrLabel156.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel157
            // 
            this.xrLabel157.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrLabel157.Dpi = 96F;
            this.xrLabel157.LocationFloat = new DevExpress.Utils.PointFloat(404.9601F, 983.5F);
            this.xrLabel157.Name = "xrLabel157";
            this.xrLabel157.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel157.SizeF = new System.Drawing.SizeF(361.6598F, 22F);
            this.xrLabel157.StylePriority.UseBorders = false;
            this.xrLabel157.StylePriority.UseTextAlignment = false;
            this.xrLabel157.Text = "Currency code (see instruction)";
            this.xrLabel157.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FI_ACC_NUM
            // 
            this.FI_ACC_NUM.BackColor = System.Drawing.Color.LightCyan;
            this.FI_ACC_NUM.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FI_ACC_NUM.Dpi = 96F;
            this.FI_ACC_NUM.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1005.5F);
            this.FI_ACC_NUM.Name = "FI_ACC_NUM";
            this.FI_ACC_NUM.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FI_ACC_NUM.SizeF = new System.Drawing.SizeF(380.0799F, 22F);
            this.FI_ACC_NUM.StylePriority.UseBackColor = false;
            this.FI_ACC_NUM.StylePriority.UseBorders = false;
            this.FI_ACC_NUM.StylePriority.UseTextAlignment = false;
            this.FI_ACC_NUM.Text = "xrLabel22";
            this.FI_ACC_NUM.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // FI_CURR_CODE
            // 
            this.FI_CURR_CODE.BackColor = System.Drawing.Color.LightCyan;
            this.FI_CURR_CODE.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.FI_CURR_CODE.Dpi = 96F;
            this.FI_CURR_CODE.LocationFloat = new DevExpress.Utils.PointFloat(384F, 1005.5F);
            this.FI_CURR_CODE.Name = "FI_CURR_CODE";
            this.FI_CURR_CODE.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.FI_CURR_CODE.SizeF = new System.Drawing.SizeF(384.0001F, 22F);
            this.FI_CURR_CODE.StylePriority.UseBackColor = false;
            this.FI_CURR_CODE.StylePriority.UseBorders = false;
            this.FI_CURR_CODE.StylePriority.UseTextAlignment = false;
            this.FI_CURR_CODE.Text = "xrLabel22";
            this.FI_CURR_CODE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel150
            // 
            this.xrLabel150.BackColor = System.Drawing.Color.LightCyan;
            this.xrLabel150.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrLabel150.Dpi = 96F;
            this.xrLabel150.LocationFloat = new DevExpress.Utils.PointFloat(735.96F, 87.16003F);
            this.xrLabel150.Name = "xrLabel150";
            this.xrLabel150.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel150.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.xrLabel150.StylePriority.UseBackColor = false;
            this.xrLabel150.StylePriority.UseBorders = false;
            this.xrLabel150.StylePriority.UseTextAlignment = false;
            this.xrLabel150.Text = "X";
            this.xrLabel150.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // REP_AMEND
            // 
            this.REP_AMEND.BackColor = System.Drawing.Color.LightCyan;
            this.REP_AMEND.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.REP_AMEND.Dpi = 96F;
            this.REP_AMEND.LocationFloat = new DevExpress.Utils.PointFloat(276.92F, 88.58002F);
            this.REP_AMEND.Name = "REP_AMEND";
            this.REP_AMEND.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.REP_AMEND.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.REP_AMEND.StylePriority.UseBackColor = false;
            this.REP_AMEND.StylePriority.UseBorders = false;
            this.REP_AMEND.StylePriority.UseTextAlignment = false;
            this.REP_AMEND.Text = "X";
            this.REP_AMEND.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // REP_CORRECTED
            // 
            this.REP_CORRECTED.BackColor = System.Drawing.Color.LightCyan;
            this.REP_CORRECTED.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.REP_CORRECTED.Dpi = 96F;
            this.REP_CORRECTED.LocationFloat = new DevExpress.Utils.PointFloat(104.92F, 87.16002F);
            this.REP_CORRECTED.Name = "REP_CORRECTED";
            this.REP_CORRECTED.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.REP_CORRECTED.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.REP_CORRECTED.StylePriority.UseBackColor = false;
            this.REP_CORRECTED.StylePriority.UseBorders = false;
            this.REP_CORRECTED.StylePriority.UseTextAlignment = false;
            this.REP_CORRECTED.Text = "X";
            this.REP_CORRECTED.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel153
            // 
            this.xrLabel153.BackColor = System.Drawing.Color.LightCyan;
            this.xrLabel153.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrLabel153.Dpi = 96F;
            this.xrLabel153.LocationFloat = new DevExpress.Utils.PointFloat(435.9601F, 87.16002F);
            this.xrLabel153.Name = "xrLabel153";
            this.xrLabel153.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel153.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.xrLabel153.StylePriority.UseBackColor = false;
            this.xrLabel153.StylePriority.UseBorders = false;
            this.xrLabel153.StylePriority.UseTextAlignment = false;
            this.xrLabel153.Text = "X";
            this.xrLabel153.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // REP_NO_ACC
            // 
            this.REP_NO_ACC.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.REP_NO_ACC.Dpi = 96F;
            this.REP_NO_ACC.LocationFloat = new DevExpress.Utils.PointFloat(492F, 87.16003F);
            this.REP_NO_ACC.Name = "REP_NO_ACC";
            this.REP_NO_ACC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.REP_NO_ACC.SizeF = new System.Drawing.SizeF(236.96F, 22F);
            this.REP_NO_ACC.StylePriority.UseBorders = false;
            this.REP_NO_ACC.StylePriority.UseTextAlignment = false;
            this.REP_NO_ACC.Text = "Check if no accounts to report (see instructions)";
            this.REP_NO_ACC.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // REP_VOID
            // 
            this.REP_VOID.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.REP_VOID.Dpi = 96F;
            this.REP_VOID.LocationFloat = new DevExpress.Utils.PointFloat(353.0001F, 87.16002F);
            this.REP_VOID.Name = "REP_VOID";
            this.REP_VOID.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.REP_VOID.SizeF = new System.Drawing.SizeF(75F, 22F);
            this.REP_VOID.StylePriority.UseBorders = false;
            this.REP_VOID.StylePriority.UseTextAlignment = false;
            this.REP_VOID.Text = "Voided report";
            this.REP_VOID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel147
            // 
            this.xrLabel147.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel147.Dpi = 96F;
            this.xrLabel147.LocationFloat = new DevExpress.Utils.PointFloat(182F, 88.58002F);
            this.xrLabel147.Name = "xrLabel147";
            this.xrLabel147.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel147.SizeF = new System.Drawing.SizeF(85F, 22F);
            this.xrLabel147.StylePriority.UseBorders = false;
            this.xrLabel147.StylePriority.UseTextAlignment = false;
            this.xrLabel147.Text = "Amended report";
            this.xrLabel147.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel146
            // 
            this.xrLabel146.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel146.Dpi = 96F;
            this.xrLabel146.LocationFloat = new DevExpress.Utils.PointFloat(9.039978F, 87.16003F);
            this.xrLabel146.Name = "xrLabel146";
            this.xrLabel146.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel146.SizeF = new System.Drawing.SizeF(85F, 22F);
            this.xrLabel146.StylePriority.UseBorders = false;
            this.xrLabel146.StylePriority.UseTextAlignment = false;
            this.xrLabel146.Text = "Corrected report";
            this.xrLabel146.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel144
            // 
            this.xrLabel144.BackColor = System.Drawing.Color.Black;
            this.xrLabel144.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrLabel144.Dpi = 96F;
            this.xrLabel144.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel144.ForeColor = System.Drawing.Color.White;
            this.xrLabel144.LocationFloat = new DevExpress.Utils.PointFloat(3F, 961.5F);
            this.xrLabel144.Name = "xrLabel144";
            this.xrLabel144.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel144.SizeF = new System.Drawing.SizeF(55F, 22F);
            this.xrLabel144.StylePriority.UseBackColor = false;
            this.xrLabel144.StylePriority.UseBorders = false;
            this.xrLabel144.StylePriority.UseFont = false;
            this.xrLabel144.StylePriority.UseForeColor = false;
            this.xrLabel144.StylePriority.UseTextAlignment = false;
            this.xrLabel144.Text = "Part IV";
            this.xrLabel144.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel145
            // 
            this.xrLabel145.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel145.Dpi = 96F;
            this.xrLabel145.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel145.LocationFloat = new DevExpress.Utils.PointFloat(58.47998F, 961.5F);
            this.xrLabel145.Name = "xrLabel145";
            this.xrLabel145.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel145.SizeF = new System.Drawing.SizeF(709.52F, 22F);
            this.xrLabel145.StylePriority.UseBorders = false;
            this.xrLabel145.StylePriority.UseFont = false;
            this.xrLabel145.Text = "Financial Information";
            // 
            // xrLabel141
            // 
            this.xrLabel141.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel141.Dpi = 96F;
            this.xrLabel141.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel141.LocationFloat = new DevExpress.Utils.PointFloat(3F, 917.5F);
            this.xrLabel141.Name = "xrLabel141";
            this.xrLabel141.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel141.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel141.StylePriority.UseBorders = false;
            this.xrLabel141.StylePriority.UseFont = false;
            this.xrLabel141.StylePriority.UseTextAlignment = false;
            this.xrLabel141.Text = "4";
            this.xrLabel141.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel142
            // 
            this.xrLabel142.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel142.Dpi = 96F;
            this.xrLabel142.LocationFloat = new DevExpress.Utils.PointFloat(23.84015F, 917.5F);
            this.xrLabel142.Name = "xrLabel142";
            this.xrLabel142.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel142.SizeF = new System.Drawing.SizeF(743.1599F, 22F);
            this.xrLabel142.StylePriority.UseBorders = false;
            this.xrLabel142.StylePriority.UseTextAlignment = false;
            this.xrLabel142.Text = "TIN of owner";
            this.xrLabel142.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // OI_TIN
            // 
            this.OI_TIN.BackColor = System.Drawing.Color.LightCyan;
            this.OI_TIN.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.OI_TIN.Dpi = 96F;
            this.OI_TIN.LocationFloat = new DevExpress.Utils.PointFloat(3F, 939.5F);
            this.OI_TIN.Name = "OI_TIN";
            this.OI_TIN.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.OI_TIN.SizeF = new System.Drawing.SizeF(765.0001F, 22F);
            this.OI_TIN.StylePriority.UseBackColor = false;
            this.OI_TIN.StylePriority.UseBorders = false;
            this.OI_TIN.StylePriority.UseTextAlignment = false;
            this.OI_TIN.Text = "xrLabel31";
            this.OI_TIN.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel132
            // 
            this.xrLabel132.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel132.Dpi = 96F;
            this.xrLabel132.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel132.LocationFloat = new DevExpress.Utils.PointFloat(3F, 872.54F);
            this.xrLabel132.Name = "xrLabel132";
            this.xrLabel132.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel132.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel132.StylePriority.UseBorders = false;
            this.xrLabel132.StylePriority.UseFont = false;
            this.xrLabel132.StylePriority.UseTextAlignment = false;
            this.xrLabel132.Text = "3a";
            this.xrLabel132.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OI_CITY
            // 
            this.OI_CITY.BackColor = System.Drawing.Color.LightCyan;
            this.OI_CITY.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.OI_CITY.Dpi = 96F;
            this.OI_CITY.LocationFloat = new DevExpress.Utils.PointFloat(3F, 894.54F);
            this.OI_CITY.Name = "OI_CITY";
            this.OI_CITY.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.OI_CITY.SizeF = new System.Drawing.SizeF(255F, 22F);
            this.OI_CITY.StylePriority.UseBackColor = false;
            this.OI_CITY.StylePriority.UseBorders = false;
            this.OI_CITY.StylePriority.UseTextAlignment = false;
            this.OI_CITY.Text = "xrLabel22";
            this.OI_CITY.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel134
            // 
            this.xrLabel134.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel134.Dpi = 96F;
            this.xrLabel134.LocationFloat = new DevExpress.Utils.PointFloat(23F, 872.54F);
            this.xrLabel134.Name = "xrLabel134";
            this.xrLabel134.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel134.SizeF = new System.Drawing.SizeF(235F, 22F);
            this.xrLabel134.StylePriority.UseBorders = false;
            this.xrLabel134.StylePriority.UseTextAlignment = false;
            this.xrLabel134.Text = "City or town";
            this.xrLabel134.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel135
            // 
            this.xrLabel135.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel135.Dpi = 96F;
            this.xrLabel135.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel135.LocationFloat = new DevExpress.Utils.PointFloat(258F, 872.54F);
            this.xrLabel135.Name = "xrLabel135";
            this.xrLabel135.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel135.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel135.StylePriority.UseBorders = false;
            this.xrLabel135.StylePriority.UseFont = false;
            this.xrLabel135.StylePriority.UseTextAlignment = false;
            this.xrLabel135.Text = "3b";
            this.xrLabel135.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel136
            // 
            this.xrLabel136.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xrLabel136.Dpi = 96F;
            this.xrLabel136.LocationFloat = new DevExpress.Utils.PointFloat(279.0001F, 872.54F);
            this.xrLabel136.Name = "xrLabel136";
            this.xrLabel136.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel136.SizeF = new System.Drawing.SizeF(233.9999F, 22F);
            this.xrLabel136.StylePriority.UseBorders = false;
            this.xrLabel136.StylePriority.UseTextAlignment = false;
            this.xrLabel136.Text = "State, province, or region";
            this.xrLabel136.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel137
            // 
            this.xrLabel137.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel137.Dpi = 96F;
            this.xrLabel137.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel137.LocationFloat = new DevExpress.Utils.PointFloat(513F, 872.54F);
            this.xrLabel137.Name = "xrLabel137";
            this.xrLabel137.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel137.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel137.StylePriority.UseBorders = false;
            this.xrLabel137.StylePriority.UseFont = false;
            this.xrLabel137.StylePriority.UseTextAlignment = false;
            this.xrLabel137.Text = "3c";
            this.xrLabel137.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel138
            // 
            this.xrLabel138.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel138.Dpi = 96F;
            this.xrLabel138.LocationFloat = new DevExpress.Utils.PointFloat(533.0001F, 872.54F);
            this.xrLabel138.Name = "xrLabel138";
            this.xrLabel138.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel138.SizeF = new System.Drawing.SizeF(234.9999F, 22F);
            this.xrLabel138.StylePriority.UseBorders = false;
            this.xrLabel138.StylePriority.UseTextAlignment = false;
            this.xrLabel138.Text = "Country, including postal code";
            this.xrLabel138.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // OI_COUNTRY
            // 
            this.OI_COUNTRY.BackColor = System.Drawing.Color.LightCyan;
            this.OI_COUNTRY.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.OI_COUNTRY.Dpi = 96F;
            this.OI_COUNTRY.LocationFloat = new DevExpress.Utils.PointFloat(513F, 894.54F);
            this.OI_COUNTRY.Name = "OI_COUNTRY";
            this.OI_COUNTRY.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.OI_COUNTRY.SizeF = new System.Drawing.SizeF(254.9999F, 22F);
            this.OI_COUNTRY.StylePriority.UseBackColor = false;
            this.OI_COUNTRY.StylePriority.UseBorders = false;
            this.OI_COUNTRY.StylePriority.UseTextAlignment = false;
            this.OI_COUNTRY.Text = "xrLabel22";
        }
    }
}

#pragma warning restore 1591
