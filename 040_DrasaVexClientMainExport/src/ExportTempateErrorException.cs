/*
 * Exception for export template errors that carries an optional location in the file;
 * FullErrorMessage ends the message with a period and appends that location.
 */
using System;

namespace DrasaVex.Client.Main.Export
{
  public class ExportTempateErrorException : InvalidOperationException
  {
    public string Path;

    public ExportTempateErrorException(string aMessage, string aPath = "") : base(aMessage)
    {
      Path = aPath;
    }

    public string FullErrorMessage()
    {
      return
        this.Message + (this.Message.EndsWith(".") ? "" : ".") +
        (!String.IsNullOrEmpty(Path) ? " Место в файле: "+Path : "");
    }

  }
}
