/*
 * Forwards both calls to PrnProvider, which must be set before either is called. Dynamic counts
 * always pass 0 as the third argument, and visual values pass CellExpressType converted to int.
 */
using DrasaVex.Client.Main.Module.Interface.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>Print provider for "SRC:" keys: reads them from the document's own provider.</summary>
    public class B2PrnProviderA
    {
        public IPrnProvider PrnProvider { get; set; }
        public VPD.EnCellTextExpressType CellExpressType { get; set; }

        public uint GetDynamicCount(string aKey, EnDynamicCount aType)
        {
            return PrnProvider.GetDynamicCount(aKey, aType, 0);
        }

        public object GetVisualValueByKey(string aKey)
        {
            return PrnProvider.GetVisualValueByKey(aKey, (int)CellExpressType);
        }
    }
}
