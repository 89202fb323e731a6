/*
 * Declares an internal class with no members in the export namespace.
 */
namespace DrasaVex.Client.Main.Export {

  internal class ExportedFileErrorsState {
  }
}
