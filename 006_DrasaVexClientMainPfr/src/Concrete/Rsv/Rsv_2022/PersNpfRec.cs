using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
    internal partial class PersNpfRec : DrasaVex.Client.Main.Pfr.SDCore.SDChildRecord<PersNpfRec>
    {
    }
}
