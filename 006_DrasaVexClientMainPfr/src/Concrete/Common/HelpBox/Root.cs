using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.HelpBox
{
  /// <summary>
  /// Корневая запись специальной страницы помощи
  /// </summary>
  internal class Root : SDRootRecord<Root>
  {
  } //end of class Root
}
