/*
 * Closes the generic BindableRecordBox over the passport record type Rec, giving Box_Passport a
 * non-generic base class.
 */
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.Passport
{
  internal class Box_Base : BindableRecordBox<Rec>
  {
  }
}
