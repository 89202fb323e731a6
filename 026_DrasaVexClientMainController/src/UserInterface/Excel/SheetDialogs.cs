using System.Windows.Forms;
using DrasaVex.Client.Exchange.Excel;

namespace DrasaVex.Client.Main.Controller.UserInterface.Excel
{
    /// <summary>Sheet settings of the MGK import (form 727).</summary>
    public class excelDialogMGK : MasterBookTabbed
    {
        public excelDialogMGK(DialogSetting DS) : base(DS) { }
        public static bool initByExcelForm(DialogSetting DS) { using (var f = new excelDialogMGK(DS)) return f.ShowDialog() == DialogResult.Yes; }
    }

    /// <summary>Sheet settings of the MGK import of the other forms.</summary>
    public class excelDialogMGK2 : MasterBookTabbed
    {
        public excelDialogMGK2(DialogSetting DS) : base(DS) { }
        public static bool initByExcelForm(DialogSetting DS) { using (var f = new excelDialogMGK2(DS)) return f.ShowDialog() == DialogResult.Yes; }
    }

    /// <summary>Sheet settings of the cash-flow import (form 1039).</summary>
    public class excelDialogMGK_1039 : MasterBookTabbed
    {
        public excelDialogMGK_1039(DialogSetting DS) : base(DS) { }
        public static bool initByExcelForm(DialogSetting DS) { using (var f = new excelDialogMGK_1039(DS)) return f.ShowDialog() == DialogResult.Yes; }
    }

    /// <summary>Sheet settings of the UOKS import by sections (form 1052).</summary>
    public class ExcelDialogUOKS : MasterBookTabbed
    {
        public ExcelDialogUOKS(DialogSetting DS) : base(DS) { }
        public static bool initByExcelForm(DialogSetting DS) { using (var f = new ExcelDialogUOKS(DS)) return f.ShowDialog() == DialogResult.Yes; }
    }

    /// <summary>Sheet settings of the UOKS import (form 784).</summary>
    public class excelUOKS : MasterBookTabbed
    {
        public excelUOKS(DialogSetting DS) : base(DS) { }
        public static bool initByExcelForm(DialogSetting DS) { using (var f = new excelUOKS(DS)) return f.ShowDialog() == DialogResult.Yes; }
    }
}

namespace DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs
{
    /// <summary>Sheet settings of a one-sheet workbook import.</summary>
    public class ExcelBook : Excel.MasterBookTabbed
    {
        public ExcelBook(DialogSetting DS) : base(DS) { }
        public static bool initByExcelForm(DialogSetting DS) { using (var f = new ExcelBook(DS)) return f.ShowDialog() == DialogResult.Yes; }
    }

    /// <summary>Sheet settings of the OECD (CRS) import.</summary>
    public class excelOESR : Excel.MasterBookTabbed
    {
        public excelOESR(DialogSetting DS) : base(DS) { }
        public static bool initByExcelForm(DialogSetting DS) { using (var f = new excelOESR(DS)) return f.ShowDialog() == DialogResult.Yes; }
    }
}
