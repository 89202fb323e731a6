/*
 * Modes for handling multiple incomes, numbered 0 to 2.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Enums
{
   public enum MultiIncomesMode
    {
       PdiAllowMultiIncomes = 0,
       PdiNoMultiIncomes = 1,
       MnBalanced = 2
    }
}
