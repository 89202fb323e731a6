/*
 * Holds the chosen import mode, a main file path and further sub-file paths.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.BigNds
{
    class BigNdsImportOptions
    {
        public EnImportMode ImportMode;

        public string MainFileName;

        public List<string> SubFileNames;
    }
}
