/*
 * Kinds of check: plain checkup, dynamic row or dynamic sheet.
 */
namespace DrasaVex.Client.Main.Controller.VerifyKS
{
    public enum CheckupEnum
    {
        CheckUp = 0,
        DynamicRow = 1,
        DynamicSheet = 2
    }
}
