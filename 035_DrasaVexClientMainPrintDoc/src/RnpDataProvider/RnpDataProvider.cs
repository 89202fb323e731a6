namespace DrasaVex.Client.Main.PrintDoc.RnpDataProvider
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Csla;
    using DrasaVex.Domain.CertificateType.Info;
    using DrasaVex.Domain.Document.Info;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.NsiCountry.Info;
    using DrasaVex.Domain.Pfr.PfrCell.Command;
    using DrasaVex.Domain.Pfr.PfrCell.Info;
    using DrasaVex.Domain.Pfr.PfrSubdoc.Criteria;
    using DrasaVex.Domain.Pfr.PfrSubdoc.Info;
    using DrasaVex.Domain.Pfr.PfrVolume.Criteria;
    using DrasaVex.Domain.Pfr.PfrVolume.Info;
    using DrasaVex.Domain.PfrPerson.Criteria;
    using DrasaVex.Domain.PfrPerson.Info;

    /// <summary>A print data provider over one document's pension-fund part.</summary>
    public abstract class RnpDataProviderAbstract
    {
        public DocumentInfo Document { get; }

        protected RnpDataProviderAbstract(DocumentInfo document)
        {
            Document = document;
        }
    }

    /// <summary>
    /// The root provider: reads the document's volumes and subdocs through the data portal, and the
    /// cells and person card of the subdoc made current.
    /// </summary>
    public class RnpDataProvider : RnpDataProviderAbstract
    {
        private bool _loaded;

        /// <summary>Subdocs to print; null or empty prints them all.</summary>
        public List<long> SubdocIdList { get; set; }
        public List<PfrVolumeInfo> VolumeList { get; private set; }
        public List<PfrSubdocInfo> SubdocList { get; set; }
        public PfrSubdocInfo CurrentSubdoc { get; private set; }
        public PfrCellList CurrentCellList { get; private set; }
        public PfrPersonInfo PfrPerson { get; private set; }
        public List<CountryInfo> CountryList { get; private set; }
        public List<CertificateTypeInfo> CertTypeList { get; private set; }

        public RnpDataProvider(DocumentInfo document) : base(document)
        {
        }

        /// <summary>Loads the volumes, subdocs and reference lists once.</summary>
        public void InitData()
        {
            if (_loaded)
                return;
            VolumeList = DataPortal.Fetch<PfrVolumeInfoList>(new PfrVolumeCriteria(Document.Id, string.Empty)).ToList();
            var main = VolumeList.Where(v => v.Code == "main").Select(v => v.Id).ToList();
            // The id filter applies to the main volume only, so the static data stays readable.
            var filter = SubdocIdList ?? new List<long>();
            SubdocList = DataPortal.Fetch<PfrSubdocInfoList>(new DocPfrSubdocCriteria(Document.Id, string.Empty))
                .Where(s => filter.Count == 0 || !main.Contains(s.VolumeId) || filter.Contains(s.Id)).ToList();
            CountryList = DataPortal.Fetch<CountryInfoList>().ToList();
            CertTypeList = CertificateTypeInfoList.GetRecordsByGroup((int)CertificateGroup.IdentityDocument).ToList();
            _loaded = true;
        }

        public PfrCellList GetSubdocCells(long subdocId)
        {
            return SelectPfrCellCommand.Execute(subdocId, string.Empty) ?? new PfrCellList();
        }

        /// <summary>Makes the aIndex-th subdoc of the volume current; false when there is none.</summary>
        public bool SetCurrent(int aIndex, int volumeId)
        {
            InitData();
            var subdoc = SubdocList.Where(s => s.VolumeId == volumeId).ElementAtOrDefault(aIndex);
            if (aIndex < 0 || subdoc == null)
                return false;
            if (CurrentSubdoc == null || CurrentSubdoc.Id != subdoc.Id)
            {
                CurrentSubdoc = subdoc;
                CurrentCellList = GetSubdocCells(subdoc.Id);
                PfrPerson = subdoc.PfrPersonId == Guid.Empty ? null
                    : DataPortal.Fetch<PfrPersonInfo>(new PfrPersonCriteria(subdoc.PfrPersonId, string.Empty));
            }
            return true;
        }
    }

    /// <summary>
    /// A form's view of the root provider. Cells are addressed by key and by the zero-based table,
    /// line and mini numbers they are stored with; a count key (500, 550...) stands for its item
    /// keys, the 49 keys that follow it.
    /// </summary>
    public abstract class RnpDataProviderDecorator : RnpDataProviderAbstract
    {
        protected RnpDataProvider RootProvider { get; }

        protected RnpDataProviderDecorator(DocumentInfo document, RnpDataProviderAbstract rootProvider) : base(document)
        {
            RootProvider = rootProvider as RnpDataProvider ?? ((RnpDataProviderDecorator)rootProvider).RootProvider;
        }

        protected bool SetCurrentData(int aIndex, int volumeId)
        {
            return RootProvider.SetCurrent(aIndex, volumeId);
        }

        private static int Level(PfrCell c, int level)
        {
            switch (level)
            {
                case 0: return c.TableNum;
                case 1: return c.LineNum;
                case 2: return c.MiniNum;
                case 3: return c.MicroNum;
                default: return c.NanoNum;
            }
        }

        private IEnumerable<PfrCell> Cells(Func<int, bool> key, int[] indexes)
        {
            var cells = (IEnumerable<PfrCell>)RootProvider.CurrentCellList ?? new PfrCell[0];
            return cells.Where(c => key(c.Key) && indexes.Select((n, l) => Level(c, l) == n).All(b => b));
        }

        protected object GetTableValue(PfrKey key, params int[] indexes)
        {
            var cell = Cells(k => k == (int)key, indexes).OrderBy(c => c.TableNum).ThenBy(c => c.LineNum).ThenBy(c => c.MiniNum).FirstOrDefault();
            return cell?.Value;
        }

        protected int GetTableCount(PfrKey countKey, params int[] indexes)
        {
            int k0 = (int)countKey;
            return Cells(k => k >= k0 && k < k0 + 50, indexes).Select(c => Level(c, indexes.Length)).Distinct().Count();
        }

        protected object GetTableValue(int aIndex1, PfrKey key)
        {
            return GetTableValue(key, new[] { aIndex1 });
        }
    }
}
