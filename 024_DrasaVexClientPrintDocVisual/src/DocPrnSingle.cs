/*
 * Wraps one print run in a new CreateSingleXtra window: StartProcess clears the error state,
 * passes SilentLastError on, blocks in Execute, then copies the window's error flag and text so
 * callers can read them through IsLastError and LastErrorText.
 */
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public class DocPrnSingle : IDisposable
    {
        public bool SilentLastError;
        private string fLastErrorText;
        private bool fIsLastError;

        public void StartProcess(object aProvider)
        {
            CreateSingleXtra fP = new CreateSingleXtra();

            fIsLastError = false;
            fLastErrorText = "";
            fP.SilentLastError = SilentLastError;

            fP.Execute(aProvider);
            if (fP.IsLastError())
            {
                fIsLastError = true;
                fLastErrorText = fP.LastErrorText();
            }

            fP.Hide();
        }

        public bool IsLastError()
        {
            return fIsLastError;
        }

        public string LastErrorText()
        {
            return fLastErrorText;
        }

        public void Dispose()
        {
        }
    }
}
