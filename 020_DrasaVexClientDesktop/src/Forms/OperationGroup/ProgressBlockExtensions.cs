using System;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Desktop.Forms.OperationGroup
{
    internal static class ProgressBlockExtensions
    {
        /// <summary>Runs method on the UI thread (through the main window), as the work of a progress block runs beside it.</summary>
        public static void Invoke(this IProgressBlock block, Delegate method)
        {
            var main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.InvokeRequired)
                main.Invoke(method);
            else
                method.DynamicInvoke();
        }
    }
}
