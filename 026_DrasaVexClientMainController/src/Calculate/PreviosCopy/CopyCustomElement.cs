/*
 * Plain data holder that pairs a string key and column number with an element type and a short
 * value.
 */
using DrasaVex.Client.Main.Controller;

namespace DrasaVex.Client.Main.Controller.Calculate.PreviosCopy
{
    public class CopyCustomElement
    {
        public string Key;
        public short NumCol;
        public CopyCustomElementEnum TypeElement;
        public short Value;
    }
}
