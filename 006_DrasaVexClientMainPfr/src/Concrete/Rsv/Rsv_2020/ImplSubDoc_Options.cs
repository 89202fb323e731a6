/*
 * Implements the options subdocument, a RootRec(true) that holds a new document's default
 * settings. New data subdocs copy these defaults when they are created. PopulateNewSubDoc turns on
 * CopyCorrOrigin and AutoCalc and adds one MainRec with code "НР". The subdoc has a fixed caption,
 * the lowest sort weight and cannot be cloned, so the document keeps a single copy that
 * AddSpecialSubdocIfAbsent in ImplDoc creates under the "static" key.
 */
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020
{
    class ImplSubDoc_Options :
        IPfrSubDocImplementer
    {
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(true));
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec(true);
        }

        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, DrasaVex.Domain.QueryRecords.TrRecords.TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            RootRec dRec = aRecord as RootRec;

            //дефолтные настройки нового документа

            dRec.CopyCorrOrigin = true;//так будет потому что...так похоже на всех остальных и так возми! мало ли че.
            dRec.AutoCalc = true;//лучше по контрольным соотношениям не ловить лишние баги.

            {
                // Starts the list with exactly one main record; ImplSubDoc_Data copies it into
                // each new person subdoc via AssignFrom.
                MainRec dMainSource = new MainRec();
                dRec.MainRecs.Add(dMainSource);

                dMainSource.Code = "НР";
            }
        }

        public bool IsSpecial()
        {
            return false;
        }

        public SubDocCaptionRule CaptionRule()
        {
            return SubDocCaptionRule.Static;
        }

        public string GetCaption(ISubDocExItem aItem = null)
        {
            return "Начальные данные, настройки";
        }

        public int GetSortWeight()
        {
            return -70;//выше всего
        }

        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
        {
            return false;
        }
    }
}
