/*
 * Contract for getting the tester path and calling the tester on one or many document Guids.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.ExternalComm.Module.Interface.GnivcTester
{
    public interface IGnivcTester
    {
        string GetTesterPath();
        void CallTester(Guid docId);
        void CallsTester(List<Guid> docId);
    }
}
