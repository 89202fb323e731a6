/*
 * Registers five schema file names under one shared format name, each paired with a format version
 * from 5.01 through 5.05.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Stringer668
{
    public class FileStringer668_2 : FileStringer668
    {
        protected override void initFormatsInfo()
        {
            addFormatInfo("KO_RRAVNNDS.2_1_814_02_05_01_01.xsd", "KO_RRAVNNDS.2", "5.01");
            addFormatInfo("KO_RRAVNNDS.2_1_814_02_05_02_01.xsd", "KO_RRAVNNDS.2", "5.02");
            addFormatInfo("KO_RRAVNNDS.2_1_814_02_05_03_01.xsd", "KO_RRAVNNDS.2", "5.03");
            addFormatInfo("KO_RRAVNNDS.2_1_814_02_05_04_01.xsd", "KO_RRAVNNDS.2", "5.04");
            addFormatInfo("KO_RRAVNNDS.2_1_814_02_05_05_01.xsd", "KO_RRAVNNDS.2", "5.05");
        }
    }
}
