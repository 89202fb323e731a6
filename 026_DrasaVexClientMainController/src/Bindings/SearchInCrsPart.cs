using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>The find dialog of an account sheet; it asks the same as the big-data sheet's one.</summary>
    public class SearchInCrsPart : SearchInBigPart
    {
        public SearchInCrsPart(FindSettings settings) : base(settings) { }
    }
}
