/*
 * Pairs a namespace URN with a schema file name for ExportedFile.SchemaSet.
 */
namespace DrasaVex.Client.Main.Export {
  public class ExportedSchema {
    public string NamespaceUrn;
    public string SchemaFile;
  }
}
