/*
 * Specializes the generic record box for CertificateEdit records, adding no members.
 */
using DrasaVex.Client.Main.Pfr.RBox;
using DrasaVex.Domain.Certificate.Edit;


namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
  public class Passport_BoxBase : CslaRecordBoxBase<CertificateEdit>
  {
  }
}
