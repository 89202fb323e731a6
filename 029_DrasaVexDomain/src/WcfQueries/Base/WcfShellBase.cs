/*
 * Base for query shells that either borrow a WcfQuerier passed in or lazily create and own one.
 * Only an owned client is disposed, so a shared client stays usable for the other shells that hold
 * it.
 */
using System;

namespace DrasaVex.Domain.WcfQueries.Base
{
  public class WcfShellBase : IDisposable
  {
    #region Fields
    protected WcfQuerier fClient;
    protected bool fIsClientOwner;
    #endregion

    #region Constructors
    protected WcfShellBase()
    {
    }
    protected WcfShellBase(WcfQuerier aClientToShare)
    {
      fClient = aClientToShare;
      fIsClientOwner = false;
    }
    #endregion

    #region Properties
    protected WcfQuerier Client
    {
      get
      {
        // The first access without a shared client creates one and takes ownership of it.
        if (fClient == null)
        {
          fClient= new WcfQuerier();
          fIsClientOwner = true;
        }
        return fClient;
      }
    }
    #endregion

    #region Implement IDisposable
    /// <summary>
    /// This is an explicit implementation, so callers must dispose through IDisposable, for example
    /// with a using block.
    /// </summary>
    void IDisposable.Dispose()
    {
      Dispose(true);
    }

    protected virtual void Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        // throw away the client
        if (fIsClientOwner  &&  fClient != null)
        {
          ((IDisposable)fClient).Dispose();     // guaranteed implementation of IDisposable !
          fIsClientOwner = false;
          // Clearing the field means a later Client access creates a fresh owned client.
          fClient = null;
        }
        GC.SuppressFinalize(this);
      }
    }
    #endregion
  }
}
