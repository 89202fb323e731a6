/*
 * Sign constraint options: no limits, positive, or zero or above.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Enums
{
   public enum EnSignNeed
    {
       snNoLimits = 0,

       snPositive = 1,

       snZeroOrAbove = 2
    }
}
