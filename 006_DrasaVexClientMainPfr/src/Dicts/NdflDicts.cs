using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public static partial class NdflDicts
    {
        // The fields of this piece stand, with their initial values, in NdflDicts.Fields.cs.
    }
}
