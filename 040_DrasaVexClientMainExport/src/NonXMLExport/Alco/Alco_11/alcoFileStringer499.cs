/*
 * Prefixes the base file ID with "R1", so "_X" becomes "R1_X".
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11
{
   public abstract class alcoFileStringer499 : alcoFileStringer
   {
      protected override string createFileID()
      {
         return "R1" + base.createFileID();
      }
   }
}
