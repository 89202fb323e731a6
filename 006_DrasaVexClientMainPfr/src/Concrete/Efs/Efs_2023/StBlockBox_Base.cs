/*
 * Declares a box type over StBlockRec records that adds nothing beyond its SDBox base.
 */
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    internal class StBlockBox_Base : SDBox<StBlockRec>
    {

        public StBlockBox_Base()
        {
        }

    }
}
