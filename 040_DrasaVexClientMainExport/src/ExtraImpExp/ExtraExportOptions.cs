/*
 * Holds options for the extra export, which is just the sender's properties.
 */
namespace DrasaVex.Client.Main.Export.ExtraImpExp
{
    public class ExtraExportOptions
    {
        public SenderProperties Sender;
    }
}
