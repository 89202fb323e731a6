/*
 * Event data that carries one value, a sub-document ID of type long, for an error click.
 */
using System;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public class PfrErrorClickEventArgs : EventArgs
    {
        public long SubDocID { get; set; }
    }
}
