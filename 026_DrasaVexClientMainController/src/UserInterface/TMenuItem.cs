using DevExpress.XtraBars;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>A menu item a document form adds to the main menu: its name, the bar item's unique name, the bar item and its click handler.</summary>
    public class TMenuItem
    {
        public string Name { get; set; }
        public string DxName { get; set; }
        public BarItem DxItem { get; set; }
        public ItemClickEventHandler Handler { get; set; }
    }
}
