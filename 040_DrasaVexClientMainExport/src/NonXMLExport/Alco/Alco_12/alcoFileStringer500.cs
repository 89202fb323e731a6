/*
 * Builds the file ID for the Alco_12 writers by prefixing "R2" to the ID the base writer creates.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12
{
    public abstract class alcoFileStringer500 : alcoFileStringer
    {
        protected override string createFileID()
        {
            // For example, if the base returns "X1", the result is "R2X1".
            return "R2" + base.createFileID();
        }
    }
}
