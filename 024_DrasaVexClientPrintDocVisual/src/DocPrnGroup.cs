/*
 * Runs a group print job by passing the collection to a new CreateGroupXtra window's Execute, then
 * hiding it; Dispose does nothing.
 */
using System;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public class DocPrnGroup : IDisposable
    {
        public void StartProcess(object aCollection)
        {
            CreateGroupXtra fP = new CreateGroupXtra();
            fP.Execute(aCollection);
            fP.Hide();
        }

        public void Dispose()
        {
        }
    }
}
