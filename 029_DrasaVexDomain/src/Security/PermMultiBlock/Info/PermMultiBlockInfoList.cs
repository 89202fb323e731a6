/*
 * Read-only CSLA collection of PermMultiBlockInfo items with no members of its own.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.Security.PermMultiBlock.Info
{
    [Serializable]
    public class PermMultiBlockInfoList : ReadOnlyListBase<PermMultiBlockInfoList, PermMultiBlockInfo>
    {
    }
}
