/*
 * Represents a loaded file of the B2WMain kind through IB2XmlFileType, keeping the code text
 * passed to its constructor.
 */
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel.Parsing.B2W
{
  public class B2WMainTemplate : IB2XmlFileType
  {
    public XmlFileEnum FileType
    {
      get { return XmlFileEnum.B2WMain; }
    }

    public string Code { get; set; }

    public void ParsingFile(string code)
    {
    }

    /// <summary>
    /// Code is stored before ParsingFile is called, and ParsingFile receives the same string.
    /// </summary>
    public B2WMainTemplate(string code)
    {
      Code = code;
      ParsingFile(code);
    }

  }
}
