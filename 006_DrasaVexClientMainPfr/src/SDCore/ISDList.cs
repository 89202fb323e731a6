namespace DrasaVex.Client.Main.Pfr.SDCore
{
  /// <summary>A list of records of a sub-document, read and written as one record.</summary>
  internal interface ISDList : ISDRecord { }
}
