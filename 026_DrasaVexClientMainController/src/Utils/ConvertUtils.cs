/*
 * Extension method that maps the view model's cell alignment to a DevExpress horizontal alignment.
 */
using DevExpress.Utils;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.Utils
{
    public static class ConvertUtils
    {
        public static HorzAlignment ConvertHorizontalAlignment(this CellAlignmentEnum b2AlignmentEnum)
        {
            switch (b2AlignmentEnum)
            {
                case CellAlignmentEnum.Right:
                    return HorzAlignment.Far;

                case CellAlignmentEnum.Left:
                    return HorzAlignment.Near;

                case CellAlignmentEnum.Center:
                    return HorzAlignment.Center;
            }
            // Any value other than Right, Left or Center falls back to Near, which is the same
            // result as Left.
            return HorzAlignment.Near;
        }
    }
}
