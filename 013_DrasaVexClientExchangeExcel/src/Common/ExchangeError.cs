/*
 * Carries one error message as a settable text property.
 */
namespace DrasaVex.Client.Exchange.Excel.Common
{
  public class ExchangeError
  {
    public string ErrorMsg
    {
      get;
      set;
    }
  }
}
