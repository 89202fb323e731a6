/*
 * Specializes the generic record box for PfrAddressEdit records, adding no members.
 */
using DrasaVex.Client.Main.Pfr.RBox;
using DrasaVex.Domain.PfrAddress.Edit;


namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
  public class PfrAddress_BoxBase : CslaRecordBoxBase<PfrAddressEdit>
  {
  }
}
