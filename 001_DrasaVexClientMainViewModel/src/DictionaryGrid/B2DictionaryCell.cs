/*
 * Holds one named string value within a dictionary row.
 */
namespace DrasaVex.Client.Main.ViewModel.DictionaryGrid
{
  public class B2DictionaryCell
  {
    public string Name { get; set; }

    public string Value { get; set; }
  }
}
