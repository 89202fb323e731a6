/*
 * Pairs one B2WImportResultEnum result with a text string, both set by the constructor.
 */
namespace DrasaVex.Client.Main.Controller.ImportFromB2W
{
    public class LogText
    {
        public B2WImportResultEnum rez;
        public string text;

        public LogText(B2WImportResultEnum rz, string txt)
        {
            rez = rz;
            text = txt;
        }
    }
}
