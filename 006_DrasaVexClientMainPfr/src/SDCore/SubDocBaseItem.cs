/*
 * Holds a sub-document's ID, person ID and type in public fields, and exposes them read-only only
 * through the explicit ISubDocBaseItem implementation.
 */
using System;

using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
  internal class SubDocBaseItem : ISubDocBaseItem
  {
    public long ID;
    public Guid PersonID;
    public PfrSubDocType SubDocType;

    #region ISubDocBaseItem

    long ISubDocBaseItem.ID 
    {
      get { return ID; }
    }

    Guid ISubDocBaseItem.PersonID 
    {
      get { return PersonID; }
    }

    PfrSubDocType ISubDocBaseItem.SubDocType
    {
      get { return SubDocType; }
    }

    #endregion ISubDocBaseItem
  }
}
