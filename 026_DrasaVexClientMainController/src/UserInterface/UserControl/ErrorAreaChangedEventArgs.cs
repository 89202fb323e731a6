using System;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>The area of the document an error row points at; null when the selection was cleared.</summary>
    public class ErrorAreaChangedEventArgs : EventArgs
    {
        public ErrorAreaChangedEventArgs(AffectedArea area) { Area = area; }
        public AffectedArea Area { get; private set; }
    }
}
