/*
 * Enumerates four check-source choices; None is the zero default value.
 */
namespace DrasaVex.Client.Main.Export.Forms
{
    internal enum EnXsdCheckSource
    {
        None,
        AutoDetect,
        ProgramStorage,
        CustomFile
    }
}
