using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022
{
    internal class ImplSubDoc : IPfrSubDocImplementer
    {
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // Boxes are cached under the implementer's short type name, so repeated calls reuse
            // one RootBox instead of building a new one each time.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec();
        }

        /// <summary>
        /// Этот метод вызывается каждый раз при создании нового САДа
        /// </summary>
        /// <param name="aRecord">запись</param>
        /// <param name="aDocCtx">контекст</param>
        /// <param name="aPfrPerson">специфичные данные</param>
        /// <param name="aBatchMode">флаг, что происходит добавление в одном из пакетных режимов</param>
        /// <param name="aBatchCache">кэш, конкретная ссылка ref которого хранится в коллекции пакетных заданий. Значение останется живым до конца всего пакетного задания</param>
        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            // Expects the RootRec produced by CreateRecord. The other parameters are not used, so
            // batch and interactive creation give the same result.
            RootRec aInRec = aRecord as RootRec;
            // All four defaults start switched on: automatic tax calculation, withheld equals
            // calculated, transferred equals withheld, and a single most common rate.
            aInRec.AutoCalcTax = true;
            aInRec.TakenTaxSameAsCalc = true;
            aInRec.TransferredTaxSameAsTaken = true;
            aInRec.AddOneRate = true;
       }

        public bool IsSpecial()
        {
            return true;
        }

        public SubDocCaptionRule CaptionRule()
        {
            return SubDocCaptionRule.Static;
        }

        public string GetCaption(ISubDocExItem aItem = null)
        {
            // The caption is fixed, which matches the Static caption rule above and ignores aItem.
            return "Титульный лист, настройки";
        }

        public int GetSortWeight()
        {
            // A negative weight, so this page sorts apart from items with zero or positive
            // weights.
            return -50;
        }

        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
        {
            // Never offered for cloning, whatever the volume or item.
            return false;
        }
    }
}
