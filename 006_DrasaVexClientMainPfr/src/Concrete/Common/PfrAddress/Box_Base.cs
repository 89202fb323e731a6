/*
 * Specializes BindableRecordBox for Rec and adds no members of its own.
 */
using System.Windows.Forms ;
using DevExpress.XtraEditors ;
using DrasaVex.Domain.Interfaces ;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress
{
  internal class Box_Base : SDCore.BindableRecordBox<Rec>
  {
  }
}
