/*
 * Empty base class that ties the generic SD root box to this namespace's RootRec.
 */
using DrasaVex.Client.Main.Pfr.SDCore;


#pragma warning disable 108

#region Заголовок
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024
{
  internal class RootBox_Base: SDRootBox<RootRec>
  {

  } //  RootBox_Base
} //  DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024
#endregion
